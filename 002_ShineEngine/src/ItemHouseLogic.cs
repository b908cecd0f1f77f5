/*
 * Drives one house entry in the build list: it shows the configured name, icon and remaining house
 * count, and lets the player drag upward from the entry to place a temporary building in the
 * scene. On the first valid drag it creates a confirm item whose two callbacks either save or
 * remove that temporary model. While the global touch callback reports the pointer down, onUpdate
 * moves the model if the touch is on it and otherwise lets the camera pan. showTip turns the
 * getPlaceDir result into a tip over the building. init must run first, since it sets the config,
 * camera reference and listeners.
 */
using FairyGUI;
using ShineEngine;
using System;
using UnityEngine;
public class ItemHouseLogic : ItemLogic
{
	/// <summary>
	/// These three callbacks are called directly, so the owner must assign them before the entry is
	/// clicked or a confirm item is answered.
	/// </summary>
	public Action<InfoPanelData> showInfo;
	public Action setMentVisible;
	public Action hideHousePanel;
	public ItemTip tipitem;
	private GBuildinghouseConfig houseConfig;
	private CameraMovement cameraMovement;
	private int selfIndex;
	private Vector3 startTouchPos;
	/// <summary>
	/// Keeps one confirm item per placement; both confirm callbacks reset it.
	/// </summary>
	private bool IsAlreadyShow;
	private bool isMouseDown;
	/// <summary>
	/// Once a held touch lands on the model this stays true, so the drag continues even when the
	/// pointer leaves the footprint; setMouseDown clears it.
	/// </summary>
	private bool isDragModel;
	/// <summary>
	/// Screen position where a map pan began; a release at exactly this position counts as a tap in
	/// setMouseDown.
	/// </summary>
	private Vector3? dragMapStartPos;
	private ItemConfirm confirmitem;
	private new ItemHouse model
	{
		get
		{
			return (ItemHouse)_model;
		}
	}
	public override void onShow()
	{
		Ctrl.log("[ItemHouse] model 显示完成 ...");
	}
	public override void onDispose()
	{
		Ctrl.log("[ItemHouse] model 销毁完成 ...");
	}
	public void init(int index)
	{
		selfIndex = index;
		houseConfig = GBuildinghouseConfig.getG(index);
		model.houseName.text = houseConfig.name;
		refreshHouseNumber();
		model.houseIcon.asLoader.url = "ui://UIBuildButtonView/" + houseConfig.icon;
		Ctrl.print("ui://UIBuildButtonView/" + houseConfig.icon);
		// listenHandler treats index 0 as locked and skips the touch listeners, so this must be
		// set before it runs.
		model.lockHouse.selectedIndex = 1;
		model.onClick.Add(onClickHandler);
		cameraMovement = GameManager.game.mainCamera.GetComponent<CameraMovement>();
		listenHandler();
		areaGuangAni();
	}
	/// <summary>
	/// Each completion starts the next shrink, so the pulse between 0.8 and 1 scale (0.5 s each
	/// way) repeats for as long as the entry lives.
	/// </summary>
	public void areaGuangAni()
	{
		model.areaGuang.TweenScale(new Vector2(0.8f, 0.8f), 0.5f).OnComplete(delegate
		{
			model.areaGuang.TweenScale(new Vector2(1f, 1f), 0.5f).OnComplete(areaGuangAni);
		});
	}
	public void refreshHouseNumber()
	{
		// Remaining = level cap minus built count; for example, a cap of 5 with 3 built shows 2.
		model.houseNumber.text = (GLeveConfig.getG(UserSystemUtils.getUserLv()).neshousemax - GameManager.game.buildManager.houseManager.getGroundBuildNumber()).ToString();
	}
	public void onClickHandler()
	{
		Utils.playsound(GameSound.commonButton);
		InfoPanelData infoPanelData = new InfoPanelData();
		infoPanelData.infoName = houseConfig.name;
		infoPanelData.livePeople = houseConfig.volume;
		infoPanelData.lockLevel = 1;
		infoPanelData.buildPrice = 1;
		infoPanelData.x = model.position.x;
		showInfo(infoPanelData);
	}
	private void listenHandler()
	{
		// doDispose removes this with a new delegate for the same method and target, which
		// Delegate.Remove matches by equality.
		STouchControl.touchOneFunc = (Action<bool>)Delegate.Combine(STouchControl.touchOneFunc, new Action<bool>(setMouseDown));
		if (model.lockHouse.selectedIndex == 0)
		{
			Ctrl.print("未解锁");
			return;
		}
		model.onTouchBegin.Add(delegate(EventContext context)
		{
			startTouchPos = Input.mousePosition;
			context.CaptureTouch();
			if (tipitem != null)
			{
				tipitem.Dispose();
				tipitem = null;
			}
		});
		// Shared by the move and end handlers so the cap-reached tip shows only once per touch.
		bool isShow = false;
		model.onTouchMove.Add(delegate
		{
			// Input.mousePosition y grows upward, so this needs an upward drag of more than 80
			// pixels from the touch start.
			if (Input.mousePosition.y - startTouchPos.y > 80f)
			{
				bool showTip = false;
				if (!isShow)
				{
					showTip = true;
					isShow = true;
				}
				if (checkCanBuild(showTip))
				{
					Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
					Vector2Int point = GameManager.game.objectDetector.RaycastGround(ray);
					// Runs on every move past the threshold, so the temporary model follows the
					// pointer.
					GameManager.game.buildManager.houseManager.buildStructure(selfIndex, point);
					if (!IsAlreadyShow)
					{
						IsAlreadyShow = true;
						// The first callback confirms: it saves the temporary model and disposes
						// this entry. The second cancels: it removes the model. Both clear the
						// confirm and tip state.
						EventAddSceneItemData eventAddSceneItemData = ItemConfirmLogic.create(GameManager.game.buildManager.buildGoSM.gameObject, new Vector2(0f, 50f), delegate(ItemLogic logic)
						{
							if (GuideSystemUtils.getCurGuideStep() == "6_3")
							{
								OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "6_3", "完成6_3引导");
								OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "6_4", "关闭住宅界面");
								GameManager.game.guideSprite = UIHousePanelLogic.housePanel.closePanelBtn;
								Utils.hideGuideEffect();
								((ItemHouse)UIHousePanelLogic.housePanel.houseList.GetChildAt(0)).isguide.selectedIndex = 0;
								GuideSystemUtils.nextStep();
							}
							Utils.playsound(GameSound.housePlace);
							ItemConfirmLogic itemConfirmLogic = (ItemConfirmLogic)logic;
							if (tipitem != null)
							{
								tipitem.Dispose();
								tipitem = null;
							}
							GameManager.game.buildManager.houseManager.saveTempModel();
							setMentVisible();
							IsAlreadyShow = false;
							dispose();
							confirmitem = null;
							refreshHouseNumber();
							itemConfirmLogic.model.Dispose();
						}, delegate(ItemLogic logic)
						{
							// Cancelling during step 6_3 sends the guide back to 6_2.
							if (GuideSystemUtils.getCurGuideStep() == "6_3")
							{
								GameManager.game.guideSprite = UIHousePanelLogic.housePanel.houseList.GetChildAt(0);
								GuideSystemUtils.returnStep(null, "6_2");
							}
							ItemConfirmLogic itemConfirmLogic2 = (ItemConfirmLogic)logic;
							GameManager.game.buildManager.houseManager.removeTempModel();
							setMentVisible();
							confirmitem = null;
							if (tipitem != null)
							{
								tipitem.Dispose();
								tipitem = null;
							}
							IsAlreadyShow = false;
							itemConfirmLogic2.model.Dispose();
						});
						hideHousePanel();
						confirmitem = (ItemConfirm)eventAddSceneItemData.item;
					}
					if (confirmitem != null)
					{
						// Both buttons are enabled only while getPlaceDir is non-negative, the
						// only case showTip treats as valid.
						confirmitem.rightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
						confirmitem.norightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
					}
					// Step 6_2 advances to 6_3 and points the guide at the confirm item's
					// norightBtn.
					if (GuideSystemUtils.getCurGuideStep() == "6_2")
					{
						OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "6_2", "完成6_2引导");
						OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "6_3", "点击工地建造对号按钮");
						GameManager.game.guideSprite = confirmitem.norightBtn;
						GuideSystemUtils.nextStep();
					}
				}
			}
		});
		model.onTouchEnd.Add(delegate
		{
			isShow = false;
			if (checkCanBuild())
			{
				startTouchPos = new Vector3(0f, 0f, 0f);
				showTip();
			}
		});
	}
	private bool checkCanBuild(bool showTip = false)
	{
		// Full when remaining is at most 0; with cap 5 and 5 built, the result is false, plus a
		// tip if showTip is set.
		bool flag = GLeveConfig.getG(UserSystemUtils.getUserLv()).neshousemax - GameManager.game.buildManager.houseManager.getGroundBuildNumber() <= 0;
		if (flag & showTip)
		{
			Utils.Tip("目标建筑已达上限！");
			return false;
		}
		return !flag;
	}
	public override void onUpdate(int dt)
	{
		base.onUpdate(dt);
		// Only works while the global touch callback reports the pointer down.
		if (!isMouseDown)
		{
			return;
		}
		Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
		Vector2Int point = GameManager.game.objectDetector.RaycastGround(ray);
		StructureModel buildGoSM = GameManager.game.buildManager.buildGoSM;
		// Unity's bool conversion also treats a destroyed object as absent.
		if ((bool)buildGoSM)
		{
			if (confirmitem != null)
			{
				confirmitem.rightBtn.enabled = GameManager.game.buildManager.getPlaceDir(buildGoSM) >= 0;
				confirmitem.norightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
				if (GuideSystemUtils.getCurGuideStep() == "6_3")
				{
					// During step 6_3 the guide hand shows only while placement is valid.
					TopGuildePanelLogic.selfModel.logic.curHand.displayObject.visible = confirmitem.norightBtn.enabled;
					if (confirmitem.norightBtn.enabled)
					{
						TopGuildePanelLogic.selfModel.logic.resetHand();
					}
				}
			}
			// A touch on the model's footprint stops camera gestures and drags the model instead.
			if (GameManager.game.buildManager.getModelHoldPosition(buildGoSM).Contains(point) || isDragModel)
			{
				cameraMovement.isGesture = false;
				isDragModel = true;
				GameManager.game.buildManager.houseManager.buildStructure(selfIndex, point);
				if (tipitem != null)
				{
					tipitem.logic.hideModel();
				}
			}
			else if (!dragMapStartPos.HasValue)
			{
				dragMapStartPos = Input.mousePosition;
			}
			else
			{
				cameraMovement.isGesture = true;
			}
		}
	}
	private void setMouseDown(bool isDown)
	{
		isMouseDown = isDown;
		isDragModel = false;
		if (!isDown && !Stage.isTouchOnUI)
		{
			Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
			Vector2Int point = GameManager.game.objectDetector.RaycastGround(ray);
			// A lifted comparison with a null start is false, so without a recorded pan the model
			// does not move.
			if (Input.mousePosition == dragMapStartPos)
			{
				GameManager.game.buildManager.houseManager.buildStructure(selfIndex, point);
			}
			dragMapStartPos = null;
			cameraMovement.isGesture = true;
		}
		// Runs after every press and release, so the tip tracks the latest placement.
		showTip();
	}
	public void showTip()
	{
		// Does nothing until a confirm item and a temporary model both exist.
		if (confirmitem != null && (UnityEngine.Object)GameManager.game.buildManager.buildGoSM != (UnityEngine.Object)null)
		{
			int placeDir = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM);
			string tip = "";
			if (placeDir == -3)
			{
				tip = "[color=#e35f4d]地块未解锁，无法建筑！[/color]";
			}
			else if (placeDir == -2)
			{
				tip = "[color=#e35f4d]与其他建筑重叠，无法建造！[/color]";
			}
			else if (placeDir == -1)
			{
				tip = "[color=#e35f4d]必须沿着道路建造！[/color]";
			}
			// A valid placement hides an existing tip; an invalid one reuses the tip item, or
			// creates it on first need. Negative codes other than -1 to -3 give an empty tip.
			if (placeDir >= 0)
			{
				if (tipitem != null && tipitem.logic != null)
				{
					tipitem.logic.hideModel();
				}
			}
			else if (tipitem != null && tipitem.logic != null)
			{
				tipitem.logic.showModel(tip);
			}
			else
			{
				EventAddSceneItemData eventAddSceneItemData = ItemTipLogic.create(GameManager.game.buildManager.buildGoSM, tip);
				tipitem = (ItemTip)eventAddSceneItemData.item;
			}
		}
	}
	public override void doDispose()
	{
		base.doDispose();
		STouchControl.touchOneFunc = (Action<bool>)Delegate.Remove(STouchControl.touchOneFunc, new Action<bool>(setMouseDown));
	}
}
