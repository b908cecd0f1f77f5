/*
 * Drives the step-by-step guide overlay. show() opens a panel through GameC.fgui and records its
 * serial ID. onShow starts the current step unless the guide has ended, and each setGuideStep
 * system event ends the previous step and starts the next. startGuideStep clears any mask and
 * pointing hand, shows or hides the dialog from the step config, places the dialog and a guide
 * character, then points a hand at GameManager.game.guideSprite. For factory steps 5_3 and 5_4 it
 * first opens the raw factory panel and passes it the pointing routine to run later.
 */
using ShineEngine;
using System;

/// <summary>
/// TopGuildePanel界面
/// 创建时间：08/02/2021 15:33:04
/// </summary>
public class TopGuildePanelLogic:BaseLogic
{
	/// <summary>
	/// Set in onShow to the model most recently shown; being static, it refers to the last panel
	/// opened.
	/// </summary>
	public static TopGuildePanel selfModel;
	/// <summary>
	/// Pointer created by the overcall routine in startGuideStep, disposed at the start of each
	/// step and moved by resetHand.
	/// </summary>
	public Hand curHand;
	/// <summary>
	/// Guide character created when a step shows the dialog; disposed when a later step hides the
	/// dialog, or replaced when it shows one again.
	/// </summary>
	private FairyGUI.GObject guideRole;

	/// <summary>
	/// Serial IDs returned by addView, stored as both key and value so dispose(-1) can reach every
	/// recorded view.
	/// </summary>
	private static IntIntMap serialIDDict = new IntIntMap();

	private TopGuildePanel model { get { return (TopGuildePanel)_model; } }

	private TopGuildePanelData showData { get { return (TopGuildePanelData)_showData; } }

	public TopGuildePanelLogic():base("TopGuildePanel")
	{
		bindChilds();
	}

	/// <summary>
	/// 构造
	/// </summary>
	public TopGuildePanelLogic(string name="") : base(name)
	{
		bindChilds();
	}

	//绑定child
	private void bindChilds()
	{
		
	}

	public override string getModelName()
	{
		return "TopGuildePanel";
	}

	public override int getViewType()
	{
		return 7;
	}

	public override string getPackageName()
	{
		return "TopGuide";
	}

	public static TopGuildePanelData newData()
	{
		return new TopGuildePanelData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	/// <summary>
	/// Falls back to fresh empty data when none is given, and returns the serial ID so a caller can
	/// close just this view.
	/// </summary>
	public static int show(TopGuildePanelData showData = null)
	{
		if (showData == null)
		{
			showData = newData();
		}
		int serialID = GameC.fgui.addView(new TopGuildePanelLogic(), showData);
		serialIDDict[serialID] = serialID;
		return serialID;
	}

	/// <summary>
	/// A serial ID of -1 removes each view recorded by show; any other value removes only that
	/// view.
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

	/// <summary>
	/// The model is published before the guide check, so selfModel is set even when the panel
	/// closes itself at once because the guide has ended.
	/// </summary>
	public override void onShow()
	{
		selfModel = model;
		if (GuideSystemUtils.isGuideEnd())
		{
			dispose(-1); return;
		}
		startGuideStep(GuideSystemUtils.getCurGuideStep());
	}

	/** 获取消息注册表(链式) */
	public override void onGetSysRegisters(SMap<int,Action<BaseSystemEvt>> eventBindMap)
	{
		eventBindMap[EnumSysEvent.setGuideStep] = handleSetGuideStepData;
	}

	public void handleSetGuideStepData(BaseSystemEvt evt)
	{
		EventSetGuideStepData eventData = ((EventSetGuideStepData)evt);
		// Checking for the end first closes all guide panels instead of starting another step.
		if (GuideSystemUtils.isGuideEnd())
		{
			dispose(-1); return;
		}

		endGuidelStep(eventData.preStep);
		startGuideStep(eventData.step);
	}

	public void endGuidelStep(string step)
	{
	}

	public void startGuideStep(string step)
	{
		// Any mask from the previous step is removed before this step decides whether to show its
		// own.
		TopMaskPanelLogic.dispose(-1);
		if (curHand != null)
		{
			curHand.Dispose();
			curHand = null;
		}
		GGuideStepConfig config = GGuideStepConfig.getG(step);
		// showDialog, checked below as 0 or 1, selects the tipvisible controller page that shows
		// or hides the tip.
		model.tipvisible.selectedIndex = config.showDialog;
		if (config.showDialog == 0 && guideRole != null)
		{
			guideRole.Dispose();
			guideRole = null;
		}
		if (config.showDialog == 1)
		{
			// Step 7_4 places the tip at a fraction of the screen height; e.g. a root height of
			// 1334 and dialogPos 0.5 give y 667.
			if(step == "7_4")
			{
				model.tip.position = new UnityEngine.Vector3(model.tip.position.x, FairyGUI.GRoot.inst.height* config.dialogPos);
			}
			else
			{
				// Other steps place the tip 550 units above the guide sprite's global y in UI
				// units; e.g. global y 1800 at scale factor 1.5 gives 1200, so the tip sits at
				// 650.
				UnityEngine.Vector2 PubPos = GameManager.game.guideSprite.LocalToGlobal(UnityEngine.Vector2.zero);
				model.tip.position = new UnityEngine.Vector3(model.tip.position.x, PubPos.y/ FairyGUI.UIContentScaler.scaleFactor - 550);
			}		

            model.guideTip.text = config.dialogText;
			if (guideRole != null)
			{
				guideRole.Dispose();
			}
			// A fresh guide character is built from the Common package for each such step and
			// added as a child of the panel.
			guideRole = FairyGUI.UIPackage.CreateObject("Common", "ItemGuide");
			ItemGuide guide = (ItemGuide)guideRole;
			model.AddChild(guide);
			// The effect prefab is scaled 2.5 times, turned 180 degrees about y and parented under
			// the guide's GameObject so it moves with the guide.
			UnityEngine.GameObject sfx = LoadControl.getAsset("sceneEffect/juese.prefab");
			sfx.transform.localScale = new UnityEngine.Vector3(2.5f, 2.5f, 2.5f);
			sfx.transform.localEulerAngles = new UnityEngine.Vector3(0, 180, 0);
			sfx.transform.parent = guideRole.displayObject.gameObject.transform;
			guide.position = new UnityEngine.Vector3(model.bg.position.x- 500, model.bg.position.y+150, model.bg.position.z-50);

		}
		// In step 5_1 the guide target becomes the build view's guide button, moved to the screen
		// position of the first factory model so the hand points at that factory.
		if (GuideSystemUtils.getCurGuideStep() == "5_1")
		{
			var arr = GameManager.game.buildManager.getModelOfType(EnumBuildType.Factroy);//易拉罐制作机

			GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.guideButton;
			UnityEngine.Vector2 pos2 = Utils.worldToScene(arr[0].gameObject.transform.position);
			GameManager.game.guideSprite.position = pos2;
		}
		// Deferred routine that shows the mask when configured and places the hand; it runs at the
		// end of this method or is handed to the raw factory panel.
		System.Action overcall = () =>
		{
			if (config.showMask== 1)
			{
				Utils.showMask();
			}
            if (GameManager.game.guideSprite != null)
			{
				float width = GameManager.game.guideSprite.size.x;
				float height = GameManager.game.guideSprite.size.y;
				UnityEngine.Vector2 buttonPivot = GameManager.game.guideSprite.pivot;
				UnityEngine.Vector2 buttonSize = GameManager.game.guideSprite.size*GameManager.game.guideSprite.scale;
				UnityEngine.Vector2 buttonbPubPos = GameManager.game.guideSprite.LocalToGlobal(UnityEngine.Vector2.zero);
				buttonbPubPos = new UnityEngine.Vector2(buttonbPubPos.x / FairyGUI.UIContentScaler.scaleFactor, buttonbPubPos.y / FairyGUI.UIContentScaler.scaleFactor);
				UnityEngine.Vector2 buttonbPos = new UnityEngine.Vector2(buttonbPubPos.x+width, buttonbPubPos.y+height);
				// With the pivot as anchor the global point is the pivot, so the scaled size times
				// the pivot is subtracted first; e.g. origin (400,300), scaled size (200,100),
				// pivot (0.5,0.5) and size (200,100) give (300,250), then (500,350).
				if (GameManager.game.guideSprite.pivotAsAnchor)
				{
					UnityEngine.Vector3 pos = new UnityEngine.Vector3(buttonbPubPos.x - buttonSize.x * buttonPivot.x, buttonbPubPos.y - buttonSize.y * buttonPivot.y, 0);
					buttonbPos = new UnityEngine.Vector2(pos.x + width, pos.y + height); 
				}
				// handtype 1 turns into the boolean second argument of Utils.showHand.
				curHand = Utils.showHand(buttonbPos, config.handtype==1);
			}
		};
		// When the factory guide flag is set, steps 5_3 and 5_4 open the raw factory panel for the
		// first factory and let it run overcall; with no factory the method returns without a
		// hand.
		if (GameManager.game.buildManager.isFactroyGuide)
		{
			if (GuideSystemUtils.getCurGuideStep() == "5_3" || GuideSystemUtils.getCurGuideStep() == "5_4")
			{
				var arr = GameManager.game.buildManager.getModelOfType(EnumBuildType.Factroy);
				if (arr.Count <= 0) return;
				UIRawFactroyData data = UIRawFactroyLogic.newData();
				data.buildKey = arr[0].structurekey;
				data.factroyId = arr[0].data.subtype;
				data.overcall = overcall;
				UIRawFactroyLogic.show(data);
				return;
			}
		}
		// All other cases point the hand immediately.
		overcall();

	}

	/// <summary>
	/// Moves the existing hand onto the guide sprite using the same offset calculation as
	/// startGuideStep; nothing happens when no hand exists.
	/// </summary>
	public void resetHand()
	{
		if (curHand != null)
		{
			float width = GameManager.game.guideSprite.size.x;
			float height = GameManager.game.guideSprite.size.y;
			UnityEngine.Vector2 buttonPivot = GameManager.game.guideSprite.pivot;
			UnityEngine.Vector2 buttonSize = GameManager.game.guideSprite.size * GameManager.game.guideSprite.scale;
			UnityEngine.Vector2 buttonbPubPos = GameManager.game.guideSprite.LocalToGlobal(UnityEngine.Vector2.zero);
			buttonbPubPos = new UnityEngine.Vector2(buttonbPubPos.x / FairyGUI.UIContentScaler.scaleFactor, buttonbPubPos.y / FairyGUI.UIContentScaler.scaleFactor);
			UnityEngine.Vector2 buttonbPos = new UnityEngine.Vector2(buttonbPubPos.x + width, buttonbPubPos.y + height);
			if (GameManager.game.guideSprite.pivotAsAnchor)
			{
				UnityEngine.Vector3 pos = new UnityEngine.Vector3(buttonbPubPos.x - buttonSize.x * buttonPivot.x, buttonbPubPos.y - buttonSize.y * buttonPivot.y, 0);
				buttonbPos = new UnityEngine.Vector2(pos.x + width, pos.y + height);
			}

			curHand.position = buttonbPos;
		}
	}
}
