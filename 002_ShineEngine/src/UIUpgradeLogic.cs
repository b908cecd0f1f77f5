/*
 * Drives the house-upgrade window for the structure given by showData.modelKey. onShow collects
 * the ten material slots and fills the rewards, icons and slot contents from the house's upgrade
 * data. At tutorial step 1_1 or 7_1 it also advances the guide, then wires the buttons. The
 * upgrade button either applies exp, gold, item removal and the house upgrade, or opens the buy
 * dialog when materials are short. The refresh and change buttons open the confirmation dialog
 * instead. Each of these dialogs gets a callback that reopens a fresh upgrade window for the same
 * key.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;
using shineFgui;

/// <summary>
/// UIUpgrade逻辑
/// </summary>
public class UIUpgradeLogic:BaseLogic
{
	/// <summary>
	/// Slot models in one-to-ten order, so a config grid number n maps to index n-1.
	/// </summary>
	private List<GObject> itemList = new List<GObject>();

	/// <summary>
	/// Static, so it is shared by all instances; it records the serial ID of every view opened
	/// through show so the parameterless dispose can remove them all.
	/// </summary>
	private static IntIntMap serialIDDict = new IntIntMap();

	public UIUpgradeLogic():base("UIUpgrade")
	{
		bindChilds();
	}

	/// <summary>
	/// A call with no arguments binds to the parameterless constructor above, so this one runs only
	/// when a name is passed.
	/// </summary>
	public UIUpgradeLogic(string name = ""):base(name)
	{
		bindChilds();
	}

	private void bindChilds()
	{

	}

	public override void onShow()
	{
		// This order sets the indices that onInit and getCanUpgrade use, so the list must be
		// filled before onInit runs.
		itemList.Add(model.one);
		itemList.Add(model.two);
		itemList.Add(model.three);
		itemList.Add(model.four);
		itemList.Add(model.five);
		itemList.Add(model.six);
		itemList.Add(model.seven);
		itemList.Add(model.eight);
		itemList.Add(model.nine);
		itemList.Add(model.ten);
		onInit();
		listenButtonHandler();
	}

	private void onInit()
	{
		HouseManager houseManager = GameManager.game.buildManager.houseManager;
		SDHouseItemData upData = HouseSystemUtils.getUpHouseDatas()[showData.modelKey];
		StructureModel structureModel = GameManager.game.buildManager.getStructureModelOfKey(showData.modelKey);
		// The upgrade record and people bonus are stored on the structure model as well as being
		// displayed.
		structureModel.uphouseData = upData;
		model.addpeople.text = "+" + houseManager.getUpgradePeople(showData.modelKey);
		structureModel.uphousePeopleNumber = houseManager.getUpgradePeople(showData.modelKey);
		model.addexp.text = "+" + upData.addexp;
		model.addgold.text = "+" + upData.addgold;

		int lv = GameManager.game.buildManager.getStructureModelOfKey(showData.modelKey).data.lv;
		// A level of 0 or below keeps this fixed icon name; only a positive level is looked up in
		// GBuildingupConfig.
		string curIcon = "qt1001";
		if (lv > 0)
		{
			curIcon = GBuildingupConfig.getG(lv).icon.ToString();
		}
		string nextIcon = GBuildingupConfig.getG(upData.nextId).icon.ToString();
		model.curModelIcon.asLoader.url = "ui://Common/" + curIcon;
		model.nextModeIcon.asLoader.url = "ui://Common/" + nextIcon;

		List<SDItemData> items = upData.items;
		// The config row for the item count gives a comma list of slot numbers. For example, 3
		// items with "2,5,8" put item 0 in index 1, item 1 in index 4 and item 2 in index 7. The
		// list needs at least items.Count entries, each from 1 to 10. Slots not named in the list
		// are not initialized.
		string[] grids = GBuildingupxyConfig.getG(items.Count).gridxy.Split(',');
		for (int i = 0; i < items.Count; i++)
		{
			int index = Convert.ToInt32(grids[i]) - 1;
			((ItemUpgradeInfo)itemList[index]).logic.init(items[i]);
		}

		Ctrl.print("当前引导步骤", GuideSystemUtils.getCurGuideStep());
		// At step 1_1 or 7_1 this window is the tutorial target. Analytics events end the current
		// step and start the next one, the upgrade button becomes the highlighted sprite, and the
		// guide advances.
		if (GuideSystemUtils.getCurGuideStep() == "1_1" || GuideSystemUtils.getCurGuideStep() == "7_1")
		{
			if (GuideSystemUtils.getCurGuideStep() == "1_1")
			{
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "1_1", "完成1_1引导" });
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "1_2", "点击升级按钮" });
			}
			if (GuideSystemUtils.getCurGuideStep() == "7_1")
			{
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "7_1", "完成7_1引导" });
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "7_2", "点击升级按钮" });
			}
			GameManager.game.guideSprite = model.upgradeButton;
			GuideSystemUtils.nextStep(null);
		}
	}

	/// <summary>
	/// The glow turns 1 degree per call regardless of dt, and wraps at 360 to keep the value
	/// bounded. Refresh and change stay disabled on every update until the guide has ended.
	/// </summary>
	public override void onUpdate(int dt)
	{
		base.onUpdate(dt);
		if (model != null)
		{
			model.nextGuang.rotation += 1f;
			if (model.nextGuang.rotation >= 360f)
			{
				model.nextGuang.rotation -= 360f;
			}
			if (!GuideSystemUtils.isGuideEnd())
			{
				model.refreshMatButton.grayed = true;
				model.refreshMatButton.enabled = false;
				model.changeButton.grayed = true;
				model.changeButton.enabled = false;
				return;
			}
			model.refreshMatButton.grayed = false;
			model.refreshMatButton.enabled = true;
			model.changeButton.grayed = false;
			model.changeButton.enabled = true;
		}
	}

	private void listenButtonHandler()
	{
		model.upgradeButton.onClick.Add(upgradeHandler);
		// The close button passes true so that closeHandler can rewind tutorial steps 1_2 and 7_2;
		// a completed upgrade passes false instead.
		model.clostButton.onClick.Add(() => { closeHandler(true); });
		model.refreshMatButton.onClick.Add(refreshMatHandler);
		model.changeButton.onClick.Add(changeHandler);
	}

	/// <summary>
	/// Opens the confirmation dialog in material-only mode, then disposes this window. The dialog's
	/// callback opens a new upgrade window for the same house, and that window's own callback makes
	/// the scene bubble models visible again.
	/// </summary>
	private void refreshMatHandler()
	{
		Utils.playsound(GameSound.commonButton);
		UIChangeData data = UIChangeLogic.newData();
		data.title = "更换升级材料？";
		data.descript = "市长大人，您确定要更换升级材料吗？";
		data.modelKey = showData.modelKey;
		data.onlyChangeMat = true;
		data.callback = () =>
		{
			UIUpgradeData upgradeData = newData();
			upgradeData.modelKey = showData.modelKey;
			upgradeData.callback = () => { SceneBubbleViewLogic.setModelVisiable(true); };
			show(upgradeData);
		};
		UIChangeLogic.show(data);
		dispose();
	}

	/// <summary>
	/// Same flow as refreshMatHandler, except onlyChangeMat is false.
	/// </summary>
	private void changeHandler()
	{
		Utils.playsound(GameSound.commonButton);
		UIChangeData data = UIChangeLogic.newData();
		data.title = "更换升级住宅？";
		data.descript = "市长大人，您确定要更其他建筑来升级？";
		data.modelKey = showData.modelKey;
		data.onlyChangeMat = false;
		data.callback = () =>
		{
			UIUpgradeData upgradeData = newData();
			upgradeData.modelKey = showData.modelKey;
			upgradeData.callback = () => { SceneBubbleViewLogic.setModelVisiable(true); };
			show(upgradeData);
		};
		UIChangeLogic.show(data);
		dispose();
	}

	/// <summary>
	/// If getCanUpgrade fails, the buy dialog receives this house's full item list and a reopen
	/// callback, and this window is disposed. Otherwise the order is: reselect the bubble, add exp,
	/// add gold, remove items, do the tutorial bookkeeping, upgrade to nextId, then close with
	/// false.
	/// </summary>
	private void upgradeHandler()
	{
		Utils.playsound(GameSound.commonButton);
		if (!getCanUpgrade())
		{
			UIBuyShortItemData buyData = UIBuyShortItemLogic.newData();
			buyData.callback = () =>
			{
				UIUpgradeData upgradeData = newData();
				upgradeData.modelKey = showData.modelKey;
				upgradeData.callback = () => { SceneBubbleViewLogic.setModelVisiable(true); };
				show(upgradeData);
			};
			buyData.shortItemsData = HouseSystemUtils.getUpHouseDatas()[showData.modelKey].items;
			UIBuyShortItemLogic.show(buyData);
			dispose();
			return;
		}

		HouseManager houseManager = GameManager.game.buildManager.houseManager;
		SDHouseItemData upData = HouseSystemUtils.getUpHouseDatas()[showData.modelKey];
		GameManager.game.buildManager.houseManager.reselectBubble(showData.modelKey);
		EventAddExpData.createAndDispatch(upData.addexp);
		EventAddCurrencyData.addCurrency(CurrencySystemUtils.CURRENCY_TYPE_GOLD, upData.addgold);
		BagSystemUtils.removeItems(upData.items);

		// This check must come before nextStep, because the later calls move the guide off step
		// 1_2.
		if (GuideSystemUtils.getCurGuideStep() == "1_2")
		{
			UserSystemUtils.setUserLv();
		}
		if (GuideSystemUtils.getCurGuideStep() == "1_2" || GuideSystemUtils.getCurGuideStep() == "7_2")
		{
			if (GuideSystemUtils.getCurGuideStep() == "1_2")
			{
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "1_2", "完成1_2引导" });
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "2_1", "点击公路按钮" });
			}
			if (GuideSystemUtils.getCurGuideStep() == "7_2")
			{
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "7_2", "完成7_2引导" });
				OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "7_3", "进入升级奖励解锁界面" });
			}
			GameManager.game.guideSprite = null;
			GuideSystemUtils.nextStep(null);
		}
		houseManager.upgradeHouse(showData.modelKey, upData.nextId);
		closeHandler(false);
	}

	/// <summary>
	/// Runs the caller's callback before disposing. When the close button is used during step 1_2
	/// or 7_2, it points the guide back at a house bubble and steps the guide back.
	/// </summary>
	private void closeHandler(bool isClose)
	{
		Utils.playsound(GameSound.closeButton);
		if (showData.callback != null)
		{
			showData.callback();
		}
		dispose();

		if (GuideSystemUtils.getCurGuideStep() == "1_2" && isClose)
		{
			GameManager.game.guideSprite = null;
			List<StructureModel> models = GameManager.game.buildManager.getModelOfType(EBuildType.House);
			if (models.Count > 0)
			{
				// Step 1_2 targets the first house in the list; with no houses, guideSprite stays
				// null.
				GameManager.game.guideSprite = models[0].curBubble().item;
			}
			GuideSystemUtils.returnStep(null, "");
		}
		if (GuideSystemUtils.getCurGuideStep() == "7_2" && isClose)
		{
			GameManager.game.guideSprite = null;
			// The loop never breaks, so the last level-0 house in list order becomes the target.
			// If there is none, guideSprite stays null.
			foreach (StructureModel structureModel in GameManager.game.buildManager.getModelOfType(EBuildType.House))
			{
				if (structureModel.data.lv == 0)
				{
					GameManager.game.guideSprite = structureModel.curBubble().item;
				}
			}
			GuideSystemUtils.returnStep(null, "");
		}
	}

	public override void onDispose()
	{

	}

	/// <summary>
	/// Slots where canuse is false are counted as unused and skipped, and the first used slot that
	/// fails canUpgrade returns false. For example, 3 satisfied slots and 7 unused ones return
	/// true, while 10 unused slots return false, so an empty material set never allows an upgrade.
	/// </summary>
	public bool getCanUpgrade()
	{
		int unusedCount = 0;
		for (int i = 0; i < itemList.Count; i++)
		{
			ItemUpgradeInfo item = (ItemUpgradeInfo)itemList[i];
			if (!item.logic.canuse())
			{
				unusedCount++;
			}
			else if (!item.logic.canUpgrade())
			{
				return false;
			}
		}
		if (unusedCount == itemList.Count)
		{
			return false;
		}
		return true;
	}

	private UIUpgrade model => (UIUpgrade)_model;

	private UIUpgradeData showData => (UIUpgradeData)_showData;

	public override string getModelName()
	{
		return "UIUpgrade";
	}

	public override int getViewType()
	{
		return 3;
	}

	public override string getPackageName()
	{
		return "UIUpgrade";
	}

	public static UIUpgradeData newData()
	{
		return new UIUpgradeData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	/// <summary>
	/// Null data is replaced with a fresh default, and each opened view's serial ID is recorded for
	/// the bulk dispose.
	/// </summary>
	public static int show(UIUpgradeData showData = null)
	{
		if (showData == null)
		{
			showData = newData();
		}
		int serialID = GameC.fgui.addView(new UIUpgradeLogic(), showData);
		serialIDDict[serialID] = serialID;
		return serialID;
	}

	/// <summary>
	/// Passing -1 removes every view recorded by show; any other value removes only that view.
	/// </summary>
	public static void dispose(int serialID = -1)
	{
		if (serialID == -1)
		{
			int[] keys = serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
			return;
		}
		GameC.fgui.removeView(serialID, false);
	}
}
