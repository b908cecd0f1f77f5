/*
 * Adapts the engine's FairyGUI control to this game. It installs the text lookup hook, scales the
 * screen to a 1080 by 1920 design size, turns each view show and dispose into a dispatched event,
 * and binds FairyGUI package items to the game's component classes. Each override runs its base
 * version first and only then adds its own step. The lookup hook is a static delegate on
 * FGUIControl, so it is shared rather than held per instance.
 */
using FairyGUI;
using ShineEngine;

/// <summary>
/// FGUI控制
/// </summary>
public class GFGUIControl:FGUIControl
{
	/** 初始化 */

	public override void init()
	{
		// Runs first, so the lambda assigned below is what getlanguage holds once init returns.
		base.init();

		// The incoming text is used as the key into the language table.
		FGUIControl.getlanguage=(string text)=>
		{
			GLanguageConfig config=GLanguageConfig.getG(text);

			// With no config the key itself is returned, so a label whose text has no table entry
			// keeps showing its raw text instead of going blank.
			if(config==null)
				return text;

			// The language type is read on every call, not captured at init, so a later change to
			// CommonSetting.languageType affects all text resolved after it.
			return config.getStr(CommonSetting.languageType);
		};
	}

	/// <summary>
	/// 适配屏幕
	/// </summary>
	public override void onAdapterScreen()
	{
		base.onAdapterScreen();
		
		// Set before the scale factor below, so the scaler's orientation option is already off
		// when the design size is applied.
		Stage.inst.gameObject.GetComponent<UIContentScaler>().ignoreOrientation = true;
		// For example, a 540 by 960 screen gives width and height ratios of 0.5 each, so the
		// factor is 0.5 however MatchWidthOrHeight combines them.
		GRoot.inst.SetContentScaleFactor(1080, 1920, UIContentScaler.ScreenMatchMode.MatchWidthOrHeight);
	}

	/// <summary>
	/// 展示界面
	/// </summary>
	protected override void onShowView(BaseLogic logic)
	{
		// The open event is raised only after the base show step, and it carries the logic so
		// listeners can tell which view opened.
		base.onShowView(logic);
		EventOpenUIData eventByPool = EventOpenUIData.create();
		eventByPool.logic = logic;
		eventByPool.dispatch();
	}

	/// <summary>
	/// 界面销毁
	/// </summary>
	protected override void onDisposeView(BaseLogic logic)
	{
		base.onDisposeView(logic);
		// Same order as onShowView: the close event follows the base dispose and carries the logic
		// of the closed view.
		EventCloseUIData eventByPool = EventCloseUIData.create();
		eventByPool.logic = logic;
		eventByPool.dispatch();
		// logic.name is read after the base dispose, so the name must still be readable on the
		// logic at this point.
		Ctrl.log("[GFGUIControl] 销毁:"+logic.name);
	}

	/// <summary>
	/// 注册FGUI组件扩展
	/// </summary>
	protected override void onRegisteredCom()
	{
		// Each line maps one package item URL to a factory, so when FairyGUI builds that item it
		// creates the listed game class instead of a plain component. These bindings must be in
		// place before the items are first created, or those items lack the game's behaviour. A
		// new custom component needs one more line of this form.
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2d82m10", () => new ServerEnoughtIconBtn());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2d82mz", () => new ItemServerEnoughBubble());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2dtbmf", () => new ServerIconBtn());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2dtbmg", () => new ServerTipBtn());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2g1494", () => new ItemFactoryBubble());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2k9x2b", () => new SceneBubbleView());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2k9x2e", () => new ItemServerBubble());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2mcfo6", () => new ItemHouseUpgrade());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2mcfo8", () => new Button2());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2w6zpm", () => new ItemTaskBubble());
		UIObjectFactory.SetPackageItemExtension("ui://7667tii2w6zpn", () => new ItemVideoBubble());
		UIObjectFactory.SetPackageItemExtension("ui://47pu7kcpi0sq6", () => new ItemConfirm());
		UIObjectFactory.SetPackageItemExtension("ui://47pu7kcpietm12", () => new ItemTip());
		UIObjectFactory.SetPackageItemExtension("ui://47pu7kcpkpqp0", () => new SceneUIView());
		UIObjectFactory.SetPackageItemExtension("ui://stirm153d3k01", () => new TopGuildePanel());
		UIObjectFactory.SetPackageItemExtension("ui://stirm153dgpi2", () => new TopMaskPanel());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw229y1g1d", () => new cityButton());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw229y1g1x", () => new UIHousePanel());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22a0ce4", () => new UIBuildButtonView());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22a0ce6", () => new houseButton());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22a0ce7", () => new factoryButton());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22c9662c", () => new ItemHouse());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22e5wk38", () => new UIServerInfoView());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22f1fj2k", () => new UICityType());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22f1fj2l", () => new ItemLiveIcon());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22mb322g", () => new UIFactoryPanel());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22mb322h", () => new ItemFactroy());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22mb322i", () => new ItemCityServer());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22mb322j", () => new UICityServerPanel());
		UIObjectFactory.SetPackageItemExtension("ui://9ex6mw22n1r3m", () => new UIRoadPanel());
		UIObjectFactory.SetPackageItemExtension("ui://xh3w4dcxw6zp0", () => new UIBuildInfo());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovthgxvx11", () => new unlockBtn());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovthidiw13", () => new ItemMake());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovthidiw14", () => new ItemFormula());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovthidiw15", () => new ItemSmallMaterInfo());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovtho64u0", () => new UIMakeFactroy());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovtho64u1", () => new UIRawFactroy());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovtho64uo", () => new ItemMaterial());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovtho64ut", () => new quickBtn());
		UIObjectFactory.SetPackageItemExtension("ui://mz9oovthqgudv", () => new ItemRawBtn());
		UIObjectFactory.SetPackageItemExtension("ui://9ok8xe5k5s4e4", () => new UILoading());
		UIObjectFactory.SetPackageItemExtension("ui://xnt1wkrfw6zp0", () => new UILockMapBlock());
		UIObjectFactory.SetPackageItemExtension("ui://xnt1wkrfw6zp1", () => new UnLockMapBtn());
		UIObjectFactory.SetPackageItemExtension("ui://it08n9kqpjb50", () => new UIPlayerView());
		UIObjectFactory.SetPackageItemExtension("ui://it08n9kqpjb52", () => new ItemUnlock());
		UIObjectFactory.SetPackageItemExtension("ui://it08n9kqpjb53", () => new ItemReward());
		UIObjectFactory.SetPackageItemExtension("ui://it08n9kqpjb55", () => new UISetNameView());
		UIObjectFactory.SetPackageItemExtension("ui://it08n9kqpjb57", () => new UIUpreward());
		UIObjectFactory.SetPackageItemExtension("ui://it08n9kqpjb5a", () => new ItemUpReward());
		UIObjectFactory.SetPackageItemExtension("ui://it08n9kqpjb5b", () => new UILockView());
		UIObjectFactory.SetPackageItemExtension("ui://2qrzace8mb320", () => new UIRemove());
		UIObjectFactory.SetPackageItemExtension("ui://toxm3tmuqmyk0", () => new UISetting());
		UIObjectFactory.SetPackageItemExtension("ui://toxm3tmuqmyk1", () => new Button1());
		UIObjectFactory.SetPackageItemExtension("ui://x0bqsemqw6zp1", () => new UIStoreHouse());
		UIObjectFactory.SetPackageItemExtension("ui://x0bqsemqw6zp3", () => new ItemStore());
		UIObjectFactory.SetPackageItemExtension("ui://x0bqsemqw6zp6", () => new ProgressBar1());
		UIObjectFactory.SetPackageItemExtension("ui://x0bqsemqw6zp7", () => new UIStoreTips());
		UIObjectFactory.SetPackageItemExtension("ui://x0bqsemqw6zp9", () => new UIunlockStore());
		UIObjectFactory.SetPackageItemExtension("ui://x0bqsemqw6zpa", () => new ItemLockItem());
		UIObjectFactory.SetPackageItemExtension("ui://x0bqsemqw6zpb", () => new storeBuyButton());
		UIObjectFactory.SetPackageItemExtension("ui://q1rf4s12pj0q0", () => new UITaskView());
		UIObjectFactory.SetPackageItemExtension("ui://q1rf4s12pj0q3", () => new ItemTask());
		UIObjectFactory.SetPackageItemExtension("ui://9779l2cgj0f0g", () => new buyItemInfo());
		UIObjectFactory.SetPackageItemExtension("ui://9779l2cgj2zw8", () => new buyButton());
		UIObjectFactory.SetPackageItemExtension("ui://9779l2cgj2zw9", () => new UIChange());
		UIObjectFactory.SetPackageItemExtension("ui://9779l2cgovgsc", () => new UIChanging());
		UIObjectFactory.SetPackageItemExtension("ui://9779l2cgrlt00", () => new UIUpgrade());
		UIObjectFactory.SetPackageItemExtension("ui://9779l2cgrlt03", () => new ItemUpgradeInfo());
		UIObjectFactory.SetPackageItemExtension("ui://9779l2cgxafe7", () => new UIBuyShortItem());
		UIObjectFactory.SetPackageItemExtension("ui://z4nqkx77pjb515", () => new LevelButton());
		UIObjectFactory.SetPackageItemExtension("ui://z4nqkx77t0xg6", () => new UIUserView());
		UIObjectFactory.SetPackageItemExtension("ui://z4nqkx77ucdg1g", () => new UIGiftView());
		UIObjectFactory.SetPackageItemExtension("ui://vlaxsuu6dgpi5d", () => new Hand());
		UIObjectFactory.SetPackageItemExtension("ui://vlaxsuu6mgxy1", () => new TipsText());
		UIObjectFactory.SetPackageItemExtension("ui://vlaxsuu6ny3e51", () => new ItemUpIcon());
		UIObjectFactory.SetPackageItemExtension("ui://vlaxsuu6pj0q55", () => new ItemMaterialIcon());
		UIObjectFactory.SetPackageItemExtension("ui://vlaxsuu6sj2q5k", () => new ItemGuide());
		UIObjectFactory.SetPackageItemExtension("ui://k1j9mexrhbyt9", () => new UIShengji());
		UIObjectFactory.SetPackageItemExtension("ui://k1j9mexrib6nj", () => new UIShengjinew());
	}
}
