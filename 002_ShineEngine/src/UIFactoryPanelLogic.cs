/*
 * Runs the factory build panel: on show it swaps the background music, fills the list with one
 * ItemFactroy per GFactoryConfig entry and wires each item's callbacks back to this logic, so
 * items can open the info popup or hide and restore the panel. It also advances the tutorial from
 * step 4_1. The close button rewinds or advances the tutorial, restores the main music, closes the
 * view and reshows the build buttons. While the panel is open, touch input hides the info popup,
 * and doDispose undoes the subscriptions and scene changes made on show.
 */
using System;
using ShineEngine;
using FairyGUI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIFactoryPanelData:IShowData
{
}

/// <summary>
/// UIFactoryPanel逻辑
/// </summary>
public class UIFactoryPanelLogic:BaseLogic
{    
    GList list;
    /// <summary>
    /// Points at the shown model from onShow until doDispose sets it back to null, letting code
    /// outside this logic reach the open panel.
    /// </summary>
    public static UIFactoryPanel factroyPanel;

    public override void onShow()
    {
        factroyPanel = this.model;
        // when create the ui chage the audio of the bg;(
        MainC.audio.playMusic(GameSound.factroyViewBg, true , true);

        // Index 1 is the state hideInfoPanel sets, so the info popup starts hidden.
        model.showInfo.selectedIndex = 1;
        list = model.factoryList.asList;
        for (int i = 0; i < GFactoryConfig.getGDic().Count; i++)
        {
            ItemFactroy item = (ItemFactroy)UIPackage.CreateObject("UIBuildButtonView", "ItemFactroy");
            item.isguide.selectedIndex = 0;
            // Item IDs are 1-based loop positions, not config keys: with three config entries the
            // items receive 1, 2 and 3.
            item.logic.init(i + 1);
            item.logic.showInfo = new Action<InfoPanelData>(showInfoPanel);
            item.logic.setMentVisible = new Action(setMentVisible);
            item.logic.hideFactroyPanel = new Action(hidePanel);
            list.AddChild(item);
        }

        // guide 
        string guideStep = GuideSystemUtils.getCurGuideStep();
        // During this step the first list item becomes the guide target and is switched into its
        // guide state, then the tutorial advances and a guide point is placed for dragging it onto
        // the map.
        if (guideStep == "4_1") // 如果是点击原料厂按钮 4_1 
        {
            
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[]{"4_1", "完成4_1引导"});
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[]{"4_2", "将原料厂拖拽到有效区域"});
        	
            GameManager.game.guideSprite = list.GetChildAt(0);
            ItemFactroy factorModel = (ItemFactroy)list.GetChildAt(0);
            factorModel.isguide.selectedIndex = 1;
            GuideSystemUtils.nextStep();
            GameManager.game.mapBlockManager.instanceGuidePointOf4_2();
        }

        // close factory
        model.closePanelBtn.onClick.Add(()=>
        {
            string guideStep_ = GuideSystemUtils.getCurGuideStep();
            // Closing while the drag step is still pending sends the guide back to the factory
            // button and rewinds one step.
            if(guideStep_ == "4_2")
            {
                GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.factroyButton;
                Utils.hideGuideEffect();
                GuideSystemUtils.returnStep();
            }
            // Reads the step again rather than reusing guideStep_, so a value changed by the
            // branch above is what is tested here.
            if(GuideSystemUtils.getCurGuideStep() == "4_4")
            {
            	// sdk count point
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[]{"4_4", "完成4_4引导"});
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[]{"5_1", "点击原料厂模型"});
            	
                // Assumes at least one factory model already exists; the guide marker is moved to
                // the first one's scene position.
                List<StructureModel> factoryList = GameManager.game.buildManager.getModelOfType(EBuildType.Factory);
                GameManager.game.guideSprite =  UIBuildButtonViewLogic.selfModel.guideButton;
                Vector2 factoryPoint = Utils.worldToScene(factoryList[0].transform.position);
                GameManager.game.guideSprite.position = factoryPoint;
                GuideSystemUtils.nextStep();
            }
            MainC.audio.playMusic(GameSound.BGM, true , true);
            Utils.playsound(GameSound.closeButton);
            // Static dispose with -1 removes every view recorded by show, not just this instance.
            dispose();
            SceneBubbleViewLogic.setModelVisiable(true);
            GameManager.game.mapBlockManager.setMapGrid(false);
            UIBuildButtonViewLogic.showPanel();
        });

        SceneBubbleViewLogic.setModelVisiable(false);

        // This handler is added on each show, and doDispose removes it.
        STouchControl.touchOneFunc += this.hideInfoPanel;
    }

    public void showInfoPanel(InfoPanelData infoData)
    {
        model.showInfo.selectedIndex = 0;
        model.infoName.text = infoData.infoName;
        // The item's x is shifted by the list container's x and only the right edge is clamped,
        // e.g. 600 + (-20) = 580 becomes 550 while 300 + (-20) stays 280.
        float newX = infoData.x + this.list.container.x;
        if (newX > 550)
        {
            newX = 550;
        }
        model.infoPanel.position = new Vector2(newX, model.infoPanel.position.y);
        model.lockLevel.text = "解锁条件：" + infoData.lockLevel.ToString() + "级";
        model.buildPrice.text = infoData.buildPrice.ToString();
    }
    public void hideInfoPanel(bool isdown)
    {
        model.showInfo.selectedIndex = 1;
    }
    private void setMentVisible()
    {
        model.factoryPanel.visible = true;
    }

    private void hidePanel()
    {
        model.factoryPanel.visible = false;
    }

    /// <summary>
    /// Reverses what onShow changed: drops the touch handler, clears the static panel reference,
    /// restores building renderers and scene bubbles, and re-enables camera gestures.
    /// </summary>
    public override void doDispose()
    {
        base.doDispose();
        STouchControl.touchOneFunc -= this.hideInfoPanel;
        factroyPanel = null;
        Building.RevertRenderer();
        SceneBubbleViewLogic.setModelVisiable(true);
        GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
    }

    public override void onUpdate(int dt)
    {
        base.onUpdate(dt);
    }

    #region data
    private UIFactoryPanel model
    {
        get
        {
            return (UIFactoryPanel)_model;
        }
    }

    private UIFactoryPanelData showData
    {
        get
        {
            return (UIFactoryPanelData)_showData;
        }
    }

    #endregion

    #region init

    public UIFactoryPanelLogic() : base("UIFactoryPanel")
    {
        bindChilds();
    }

    public UIFactoryPanelLogic(string name = "") : base(name)
    {
        bindChilds();
    }

    void bindChilds()
    {
    }

    public override string getModelName()
    {
        return "UIFactoryPanel";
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
    private static IntIntMap serialIDDict = new IntIntMap();

    public static UIFactoryPanelData newData()
    {
        return new UIFactoryPanelData();
    }

    public override IShowData getData()
    {
        return newData();
    }

    public static int show(UIFactoryPanelData showData = null)
    {
        if (showData == null)
            showData = newData();

        int serialID = GameC.fgui.addView(new UIFactoryPanelLogic(), showData);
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
