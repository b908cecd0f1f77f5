/*
 * Runs the house build panel in the same shape as the factory panel: show plays the house music
 * and adds one ItemHouse per GBuildinghouseConfig entry, with callbacks back to this logic. It
 * also registers the close handler and the touch handler that hides the info popup. The tutorial
 * moves from step 6_1 to 6_2 on show, while closing rewinds 6_2 or turns 6_4 into 7_1 before
 * restoring music, closing the view and reshowing the build buttons. InfoPanelData carries an
 * item's details into showInfoPanel.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public class UIHousePanelData:IShowData
{
}

/// <summary>
/// UIHousePanel逻辑
/// </summary>
public class UIHousePanelLogic:BaseLogic
{
    GList list;
    public static UIHousePanel housePanel;

    public override void onShow()
    {
        MainC.audio.playMusic(GameSound.houseViewBg, true , true);
        housePanel = this.model;
        // Here index 0 is the hidden-popup state, the reverse of the factory panel; showInfoPanel
        // sets 1 and hideInfoPanel sets 0.
        model.showInfo.selectedIndex = 0;
        list = model.houseList.asList;
        GBuildinghouseConfig.getGDic().forEach((int index, GBuildinghouseConfig config) =>
        {
	        ItemHouse item = (ItemHouse)UIPackage.CreateObject("UIBuildButtonView", "ItemHouse");
	        item.isguide.selectedIndex = 0;
	        // Unlike the factory list, items are initialised with each config's id rather than its
	        // position.
	        item.logic.init(config.id);
	        item.logic.showInfo = new Action<InfoPanelData>(showInfoPanel);
	        item.logic.setMentVisible = new Action(setMentVisible);
	        item.logic.hideHousePanel = new Action(hidePanel);
            list.AddChild(item);
        });

        // close house
        model.closePanelBtn.onClick.Add(()=>
        {
            string guideStep = GuideSystemUtils.getCurGuideStep();
            // Closing before the drag is done points the guide back at the house button and
            // rewinds one step.
            if(guideStep == "6_2")
            {
                GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.houseButton;
                Utils.hideGuideEffect();
                GuideSystemUtils.returnStep();
            }
            if(GuideSystemUtils.getCurGuideStep() == "6_4")
            {
            	// sdk count point
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[]{"6_4", "完成6_4引导"});
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[]{"7_1", "点击工地升级箭头"});
                
            	
                List<StructureModel> builder_list = GameManager.game.buildManager.getModelOfType(EBuildType.House);
                // Inside this loop model is the structure, shadowing the panel property; if
                // several level-0 houses exist the last one wins, and if none does the guide
                // sprite is left unchanged.
                foreach (StructureModel model in builder_list) 
                {
                	if(model.data.lv == 0) // is the builder
                	{
						GameManager.game.guideSprite = model.curBubble().item;
                	}
                }
                GuideSystemUtils.nextStep();
            }
            MainC.audio.playMusic(GameSound.BGM, true , true);
            Utils.playsound(GameSound.closeButton);
            // Removes every view recorded by show via the static dispose with its default -1.
            dispose();
            SceneBubbleViewLogic.setModelVisiable(true);
            GameManager.game.mapBlockManager.setMapGrid(false);
            UIBuildButtonViewLogic.showPanel();
        });
        SceneBubbleViewLogic.setModelVisiable(false);

        STouchControl.touchOneFunc += this.hideInfoPanel;

        // Checked after the close and touch handlers are registered, so the panel is fully wired
        // before the first item becomes the guide target for the drag step.
        string curGuideStep = GuideSystemUtils.getCurGuideStep();
        if (curGuideStep == "6_1") // 如果是点击工地   
        {
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[]{"6_1", "完成6_1引导"});
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[]{"6_2", "将工地拖拽到有效区域"});
            
            GameManager.game.guideSprite = list.GetChildAt(0);
            ItemHouse houseModel = (ItemHouse)list.GetChildAt(0);
            houseModel.isguide.selectedIndex = 1;
            GuideSystemUtils.nextStep();
            GameManager.game.mapBlockManager.instanceGuidePointOf6_2();
        }
    }

    public void showInfoPanel(InfoPanelData infoData)
    {
        model.showInfo.selectedIndex = 1;
        model.infoName.text = infoData.infoName;
        // Same placement rule as the factory panel: item x plus list container x, capped at 550
        // with no lower bound, e.g. 700 + 0 gives 550.
        float newX = infoData.x + this.list.container.x;
        if (newX > 550)
        {
            newX = 550;
        }
        model.infoPanel.position = new Vector2(newX, model.infoPanel.position.y);
        model.lockLevel.text = "解锁条件：" + infoData.lockLevel.ToString() + "级";
        model.livePeople.text = infoData.livePeople.ToString();
    }
    public void hideInfoPanel(bool isdown)
    {
        model.showInfo.selectedIndex = 0;
    }
    private void setMentVisible()
    {
        model.housePanel.visible = true;
    }

    private void hidePanel()
    {
        model.housePanel.visible = false;
    }

    /// <summary>
    /// Undoes onShow: unsubscribes the touch handler, clears housePanel, restores building
    /// renderers and scene bubbles, and re-enables camera gestures.
    /// </summary>
    public override void doDispose()
    {
        base.doDispose();
        STouchControl.touchOneFunc -= this.hideInfoPanel;
        housePanel = null;
        Building.RevertRenderer();
        SceneBubbleViewLogic.setModelVisiable(true);
        GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
    }

    public override void onUpdate(int dt)
    {
        base.onUpdate(dt);
    }

    #region data
    private UIHousePanel model
    {
        get
        {
            return (UIHousePanel)_model;
        }
    }

    private UIHousePanelData showData
    {
        get
        {
            return (UIHousePanelData)_showData;
        }
    }

    #endregion

    #region init

    public UIHousePanelLogic() : base("UIHousePanel")
    {
        bindChilds();
    }

    public UIHousePanelLogic(string name = "") : base(name)
    {
        bindChilds();
    }

    void bindChilds()
    {
    }

    public override string getModelName()
    {
        return "UIHousePanel";
    }

    public override int getViewType()
    {
        return (int)ViewType.WindowExtra;
    }

    public override string getPackageName()
    {
        return "UIBuildButtonView";
    }

    #endregion

    #region show
    /// <summary>
    /// Keys are the serial IDs returned by addView; dispose(-1) closes every key it holds.
    /// </summary>
    private static IntIntMap serialIDDict = new IntIntMap();

    public static UIHousePanelData newData()
    {
        return new UIHousePanelData();
    }

    public override IShowData getData()
    {
        return newData();
    }

    public static int show(UIHousePanelData showData = null)
    {
        if (showData == null)
            showData = newData();

        int serialID = GameC.fgui.addView(new UIHousePanelLogic(), showData);
        serialIDDict[serialID] = serialID;

        return serialID;
    }

    public static void dispose(int serialID = -1)
    {
        if (serialID == -1)
        {
            int[] keys = serialIDDict.getKeys();

            foreach (int value in keys)
            {
                GameC.fgui.removeView(value, false);
            }
        }
        else
        {
            GameC.fgui.removeView(serialID, false);
        }
    }

    #endregion
}

/// <summary>
/// Shared popup payload: the house panel reads livePeople and the factory panel reads buildPrice,
/// while x is the item offset that showInfoPanel shifts by the list container's x.
/// </summary>
public class InfoPanelData
{
	public string infoName;
	public int livePeople;
	public int buildPrice;
	public int lockLevel;
	public float x;
}
