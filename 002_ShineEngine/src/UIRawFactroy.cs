/*
 * Builds the raw-material factory panel, with its workshop slots and raw-material buttons, and
 * keeps its workload text up to date. onInit adds one ItemMaterial slot per entry of getItemList
 * when the factory data exists, and two slots otherwise. It then adds one ItemRawBtn per output,
 * adds empty filler buttons so there are at least five, and writes the workload text. The close
 * button disposes the panel, runs showData.overcall, and on guide step 5_5 moves to 5_6 with
 * onclickSmelt as the step callback. A global workTextRefresh listener keeps the workload text
 * current, and the static dispose removes it.
 */
using shine_framework.a_Ctrl.a_Module;
using shine_framework.a_Ctrl.b_Model;
using System;
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;
using a_Game.FactorySystem;
using a_Game.Constant;
using a_Game.BuildSystem;
using a_Game.a_Ctrl;

public class UIRawFactroyLogic : BaseLogic
{
    public UIRawFactroyLogic() : base(UIEnum.UIRawFactroy)
    {
        bindChilds();
    }

    public UIRawFactroyLogic(string name = "") : base(name)
    {
        bindChilds();
    }

    /// <summary>
    /// 绑定子节点
    /// </summary>
    private void bindChilds()
    {

    }
        
    private UIRawFactroy model
    {
        get { return ( UIRawFactroy)_model; }
    }

    private UIRawFactroyData showData
    {
        get
        {
            return ( UIRawFactroyData)_showData;
        }
    }


    public override void onShow()
    {
        onInit();
        listenHandler();
    }

    private void onInit()
    {
        SDFactoryData sdFactoryData = FactorySystemUtils.getFactroyData(showData.buildKey);
        // Without factory data the slot count cannot come from the factory's item list, so two
        // slots are shown.
        if(sdFactoryData != null)
        {
            List<int> dataList = FactorySystemUtils.getItemList(showData.factroyId);
            for(int i = 0; i < dataList.Count; i++)
            {
                ItemMaterial itemTemp = (ItemMaterial)model.itemList.AddItemFromPool();
                itemTemp.logic.onInit(i,showData.buildKey,model);
            }
        }
        else
        {
            for(int i = 0;i < 2; i++)
            {
                ItemMaterial itemTemp = (ItemMaterial)model.itemList.AddItemFromPool();
                itemTemp.logic.onInit(i,showData.buildKey,model);
            }
        }

        // 初始化按钮列表
        Dictionary<int, SDOutputData> outputDic = FactorySystemUtils.getItemOutPutList(showData.buildKey, showData.factroyId);
        foreach(KeyValuePair<int, SDOutputData> temp in outputDic)
        {
            ItemRawBtn itemTemp = (ItemRawBtn)model.rawButtonList.AddItemFromPool();
            itemTemp.logic.onInit(GFactoryoutputConfig.getG(temp.Value.outputconfigid).name,temp.Value.outputconfigid,model);
        }
        // 设置工厂工作量 
        refreshworktext();
        // 放补齐按钮
        for (int j = 0; j < 5 - outputDic.Count; j++)
        {
            ItemRawBtn itemTemp = (ItemRawBtn)model.rawButtonList.AddItemFromPool();
            itemTemp.logic.onInit("",0,null);
        }
    }

    private void listenHandler()
    {
        model.closePanelBtn.onClick.Add(() =>
        {
            Utils.playsound(GameSound.closeButton);

            // The static dispose with no id closes every recorded panel and drops the listener
            // before the close callback and guide step run.
            dispose();
            if (showData.overcall != null)
            {
                showData.overcall();
            }

            if(GuideSystemUtils.getCurGuideStep()== "5_5")
            {
                OhayooSdkSystemUtils.ohayooDot(OhayooEnum.guide_end, new string[] { "5_5", StaticData.guideInterface[5][5] });
                OhayooSdkSystemUtils.ohayooDot(OhayooEnum.guide_start, new string[] { "5_6", StaticData.guideInterface[5][6] });
                GuideSystemUtils.nextStep(onclickSmelt);
             }
        });

        // 监听每次产生的工作量原料。 
        EventManager.getInstance().addEventListener(EnumC.EnumSysEvent.workTextRefresh, refreshworktext);

    }

    /// <summary>
    /// Guide step 5_6: disables the bottom view and opens the melt factory with factoryId 2.
    /// </summary>
    private void onclickSmelt()
    {
        ShineEngine.Ctrl.log("下一步流程 5_6");
        // 禁用玩家不能点
        GameManager.game.bottonView.setEnable(false);
        UMeltFactoryData tempData = UMeltFactoryData.newData();
        tempData.factoryId = 2;
        UMeltFactoryLogic.show(tempData);
    }

    /// <summary>
    /// Shows worktext/workmax, with the current value in red while below the max; for example,
    /// 40/100 shows a red 40. Without factory data it shows 0 over the build type's workload.
    /// </summary>
    private void refreshworktext()
    {
        SDFactoryData sdFactoryData = FactorySystemUtils.getFactroyData(showData.buildKey);

        if (sdFactoryData == null)
        { 
            model.workText.text = "0/" + BuildSystemUtils.getBuildWorkload(FactorySystemUtils.getBuildType(showData.factroyId));
        }
        else
        {
            model.workText.text = sdFactoryData.worktext + "/" + sdFactoryData.workmax;
            if(sdFactoryData.worktext < sdFactoryData.workmax)
            {
                model.workText.text = "[color=#f35a5c]" + sdFactoryData.worktext+"[/color]" + "/" + sdFactoryData.workmax;
            }
        }
    }


    /// <summary>
    /// 获取当前界面的数据类型,需要子类实现
    /// </summary>
    /// <returns></returns>
    public override string getModelName()
    {
        return UIEnum.UIRawFactroy;
    }

    public override int getViewType()
    {
        return ViewUseType.StandardView;
    }

    public override string getPackageName()
    {
        return UIEnum.FactroyName;
    }

    public static UIRawFactroyData newData()
    {
        return new UIRawFactroyData();
    }

    public override IShowData getData()
    {
        //返回相应数据类型
        return newData();
    }


    /// <summary>
    /// Static, so views opened from any instance are all removed by dispose with no id.
    /// </summary>
    private static ShineEngine.IntIntMap serialIDDict = new ShineEngine.IntIntMap();
    /// <summary>
    /// 显示方法
    /// </summary>
    /// <param name="showData">显示数据</param>
    /// <returns></returns>
    public static int show(UIRawFactroyData showData = null)
    {
        if(showData == null)
        {
            // 默认初始化
            showData = newData();
        }
        int serialID=GameC.fgui.addView(new UIRawFactroyLogic(),showData);
        serialIDDict.put(serialID, serialID);
        return serialID;
    }

    /// <summary>
    /// Both branches also remove the workTextRefresh listener, passing only the event id.
    /// </summary>
    public static void dispose(int serialID = -1)
    {
        if (serialID == -1)
        {
            int[] keys=serialIDDict.getKeys();
            for(int i=0;i< keys.Length;i++)
            {
                GameC.fgui.removeView(keys[i],false);
            }
            EventManager.getInstance().removeEventListener(EnumC.EnumSysEvent.workTextRefresh);
            return;
        }

        GameC.fgui.removeView(serialID, false);
        EventManager.getInstance().removeEventListener(EnumC.EnumSysEvent.workTextRefresh);
    }
}
