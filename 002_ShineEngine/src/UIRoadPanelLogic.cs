/*
 * Runs the road-editing panel. onShow caches the road manager, object detector and camera mover,
 * wires the buttons, and saves the keys of three touch listeners; doDispose removes those
 * listeners by the same keys. UIState picks the mode (0 build, 1 upgrade, 2 remove), and each
 * touch handler turns the screen position into a map cell and passes it to the matching
 * roadManager began/move/end call. In remove mode, a touch end selects a road section into
 * removePartRoad and highlights it until removeRoad deletes it or the panel closes.
 */
using FairyGUI;
using UnityEngine;
using System.Collections.Generic;
using ShineEngine;
using System;

public class UIRoadPanelLogic : BaseLogic
{
	private RoadManager roadManager;
	private ObjectDetector objectDetector;
	private CameraMovement cameraMovement;
	public int UIState;

	private int begankey;
	private int movekey;
	private int endkey;
	List<StructureModel> removePartRoad = new List<StructureModel>();
	/// <summary>
	/// Set on every show so other code can reach the current panel model without holding this logic
	/// instance.
	/// </summary>
	public static UIRoadPanel roadPanel;

	public override void onShow()
	{
		roadPanel = model;
		MainC.audio.playMusic(GameSound.roadViewBg, true, true);
		roadManager = GameManager.game.buildManager.roadManager;
		objectDetector = GameManager.game.objectDetector;
		cameraMovement = GameManager.game.mainCamera.GetComponent<CameraMovement>();

		model.buildButton.onClick.Add(() =>
		{
			Utils.playsound(GameSound.commonButton);
			model.desText.text = "道路修建3";
			setUIState(0);
		});
		model.upgradeButton.onClick.Add(() =>
		{
			Utils.playsound(GameSound.commonButton);
			setUIState(1);
		});
		model.removeButton.onClick.Add(() =>
		{
			Utils.playsound(GameSound.commonButton);
			model.desText.text = "手点选中需要拆除的路段";
			setUIState(2);
		});
		model.removePanelBtn.onClick.Add(() =>
		{
			Utils.playsound(GameSound.commonButton);
			removeRoad();
		});
		model.upgradePanelBtn.onClick.Add(() =>
		{
			Utils.playsound(GameSound.commonButton);
		});
		model.closeButton.onClick.Add(() =>
		{
			Utils.playsound(GameSound.closeButton);

			// Clears the highlight before disposing, while the selected structures can still be
			// reached through removePartRoad.
			setPartRoadRemoveEffect(false);
			dispose();
			roadManager.removeTempRoad();
			// If the guide is still on step 2_2 when the panel closes, the guide target goes back
			// to the road button and the guide steps back.
			if(GuideSystemUtils.getCurGuideStep() == "2_2")
			{
				GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.roadButton;
				GuideSystemUtils.returnStep();
				
			}
		});

		SceneBubbleViewLogic.setModelVisiable(false);

		begankey = GTouchManager.touchMgr.addBeganListener(touchBegan);
		movekey = GTouchManager.touchMgr.addMoveListener(touchMove);
		endkey = GTouchManager.touchMgr.addEndListener(touchEnd);

        // Opening the panel during step 2_1 advances the guide to 2_2. The check below then runs
        // on the new step, so removal is also disabled right after that advance.
        if (GuideSystemUtils.getCurGuideStep() == "2_1"){
			OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd",new string[]{ "2_1","完成2_1引导"});
			OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart",new string[]{ "2_2","绘制公路"});
            GuideSystemUtils.nextStep();
            // 显示任务引导
			GameManager.game.mapBlockManager.instanceGuidePointOf2_2();

		}
		if (GuideSystemUtils.getCurGuideStep() == "2_2") {
			//屏蔽拆除功能
			model.removeButton.touchable = false;
			model.removeButton.grayed = true;
		}

	}

	//设置按钮状态
	public void setUIState(int state)
	{
		// UIState starts at 0, so setUIState(0) returns here until another mode has been chosen,
		// and the marker stays where the layout put it.
		if (UIState == state)
		{
			return;
		}
		UIState = state;
		switch (state)
		{
			case 0: model.buildSelected.x = model.buildButton.x; break;
			case 1: model.buildSelected.x = model.upgradeButton.x; break;
			case 2: model.buildSelected.x = model.removeButton.x; break;
		}
		// Centres the marker under the chosen button. For example, a button width of 200 and a
		// marker width of 80 give x = button.x + 60.
		model.buildSelected.x += (model.buildButton.width / 2 - model.buildSelected.width / 2);
	}

	public void touchBegan(Vector2 position)
	{
		if(Stage.isTouchOnUI)
		{
			return;
		}
		
		// Taps on UI, cells outside the map and cells holding a non-road structure are ignored, so
		// a drag can only start on empty ground or road.
		Vector2Int id = (Vector2Int)objectDetector.getMapGround(position);
		if (GameManager.game.mapBlockManager.IsOutSide(id)){
			return;
		}
        //地块如果有建筑则不能放置
        StructureModel model = GameManager.game.buildManager.getModel(id);
        if (model && model.data.type != EBuildType.Road){
            return;
        }

		switch (UIState)
		{
			case 0: roadManager.touchBuildBegan(id); break;
			case 1: roadManager.touchUpLvBegan(id); break;
			case 2: roadManager.touchRemoveBegan(id); break;
		}
	}

	public void touchMove(GTouch touch)
	{
		if(Stage.isTouchOnUI)
		{
			return;
		}
		// Unlike touchBegan, moves are forwarded without the outside-map and structure checks.
		Vector2Int id = (Vector2Int)objectDetector.getMapGround(touch.position);
		switch (UIState)
		{
			case 0: roadManager.touchBuildMove(id); break;
			case 1: roadManager.touchUpLvMove(id); break;
			case 2: roadManager.touchRemoveMove(id); break;
		}
	}

	public void touchEnd(Vector2 position)
	{
		Vector2Int id = (Vector2Int)objectDetector.getMapGround(position);
		switch (UIState)
		{
			case 0: roadManager.touchBuildEnd(id); break;
			case 1: roadManager.touchUpLvEnd(id); break;
			case 2:
                // The UI-touch check applies only in remove mode; build and upgrade ends always
                // reach roadManager.
                if (Stage.isTouchOnUI)
                {
                    return;
                }
                
                List<StructureModel> partRoad = roadManager.getPartRoad(id);
				if (partRoad.Count > 0)
				{
					// Turns off the old selection's highlight before replacing it, so only the
					// newest section shows the remove effect.
					setPartRoadRemoveEffect(false);
					removePartRoad = partRoad;
					// Page 2 of roadControl is left only by removeRoad, which resets it to 0.
					model.roadControl.selectedIndex = 2;
					setPartRoadRemoveEffect(true);
				}
				break;
		}
	}

	private void removeRoad()
	{
		foreach (StructureModel structureModel in removePartRoad)
		{
			GameManager.game.buildManager.RemoveOneFromStructureDictionary(structureModel.structurekey);
		}
		// Called once after all the removals rather than once per removed piece.
		roadManager.removeAfterSetNeight();
		model.roadControl.selectedIndex = 0;
		// Emptying the list makes later setPartRoadRemoveEffect calls do nothing, so closing
		// afterwards does not touch the destroyed objects.
		removePartRoad.Clear();
		Utils.playsound(GameSound.buildDestroy);
	}

	private void setPartRoadRemoveEffect(bool isActive)
	{
		if (removePartRoad.Count <= 0)
		{
			return;
		}
		foreach (StructureModel structureModel in removePartRoad)
		{
			// Assumes each road structure's first child carries a RoadHelper.
			structureModel.transform.GetChild(0).GetComponent<RoadHelper>().setRemoveEffectActive(isActive);
		}
	}

	public override void doDispose()
	{
		base.doDispose();
		// Undoes what onShow changed: scene bubbles, camera gestures, music, touch listeners and
		// the map grid. It then shows the build button panel again.
		Building.RevertRenderer();

		SceneBubbleViewLogic.setModelVisiable(true);
		GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
		MainC.audio.playMusic(GameSound.BGM, true, true);
		GTouchManager.touchMgr.removeListener(begankey);
		GTouchManager.touchMgr.removeListener(movekey);
		GTouchManager.touchMgr.removeListener(endkey);
		GameManager.game.mapBlockManager.setMapGrid(false);
		
		cameraMovement.isGesture = true;
        UIBuildButtonViewLogic.showPanel();
    }

	UIRoadPanel model
	{
		get
		{
			return (UIRoadPanel)_model;
		}
	}

	UIRoadPanelData showData
	{
		get
		{
			return (UIRoadPanelData)_showData;
		}
	}
	public UIRoadPanelLogic() : base(UIName.UIRoadPanel){ bindChilds(); }
	public UIRoadPanelLogic(string name = "") : base(name){ bindChilds(); }
	private void bindChilds(){}
	public override string getModelName(){ return UIName.UIRoadPanel; }
	public override int getViewType(){ return 3; }
	public override string getPackageName(){ return UIName.UIBuildButtonView; }

	static IntIntMap serialIDDict = new IntIntMap();

	public static UIRoadPanelData newData()
	{
		return new UIRoadPanelData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(UIRoadPanelData showData = null)
	{
		if (showData == null)
		{
			showData = UIRoadPanelLogic.newData();
		}
		int serialID = GameC.fgui.addView(new UIRoadPanelLogic(), showData);
		UIRoadPanelLogic.serialIDDict[serialID] = serialID;
		return serialID;
	}

	/// <summary>
	/// With the default -1, it removes every view whose ID show recorded in serialIDDict; otherwise
	/// it removes only the given one.
	/// </summary>
	public static void dispose(int serialID = -1)
	{
		if (serialID == -1)
		{
			int[] keys = UIRoadPanelLogic.serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
			return;
		}
		GameC.fgui.removeView(serialID, false);
	}
}
