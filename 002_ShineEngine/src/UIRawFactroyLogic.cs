/*
 * Drives the raw-material factory panel. On show it builds the source list, fills both lists and
 * the factory name, hooks the close button, then runs the caller's overcall. Each update hides the
 * close button until guide step 5_5, and closing at that step moves the guide on.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;

public partial class UIRawFactroyLogic : BaseLogic
{
    private GList rawButtonList;
    /// <summary>
    /// setRawInfo appends to this, and onInit makes one list button per entry.
    /// </summary>
    private List<RawButton> rawInfo = new List<RawButton>();

    public override void onShow()
    {
        // rawInfo must be filled before onInit reads it, and overcall runs only after the close
        // handler is attached.
        setRawInfo();
        onInit();
        listenHandler();
        if (showData.overcall != null)
        {
            showData.overcall();
        }
    }


    private void setRawInfo()
    {
        // There are six entries, the last two with empty names, and i + 1 gives them icon ids 1 to
        // 6.
        String[] rawName = new[] { "林场","石料厂","矿山","原油","" ,""};
        for (int i = 0; i < rawName.Length; i++)
        {
            RawButton rawButton = new RawButton(rawName[i],i + 1);
            rawInfo.Add(rawButton);
        }
    }

    private void onInit()
    {
        rawButtonList = model.rawButtonList.asList;
        //刷新素材按钮
        for (int i = 0; i < 6; i++)
        {
            // There are always six material items, indexed 0 to 5, whatever rawInfo holds.
            var itemMaterial = (ItemMaterial)model.itemList.AddItemFromPool();
            itemMaterial.logic.onInit(i, showData.buildKey, model);
        }
        
        //刷新加工产品按钮
        for (int i = 0; i < rawInfo.Count; i++)
        {
            var cItem = (ItemRawBtn)model.rawButtonList.AddItemFromPool();
            cItem.logic.onInit(rawInfo[i].name,rawInfo[i].icon, model);
            // Only at step 5_1 and only for the first button: it becomes the guide target and the
            // guide advances.
            if (GuideSystemUtils.getCurGuideStep() == "5_1" && i == 0)
            {
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new []{"5_1", "完成5_1引导"});
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new []{"5_2", "点击林场按钮"});
                GameManager.game.guideSprite = cItem;
                GuideSystemUtils.nextStep();
            }
        }
        model.factroyName.text = GFactoryConfig.getG(showData.factroyId).name;
    }

    private void listenHandler()
    {
	    model.closePanelBtn.onClick.Add(onclickclose);
    }

    private void onclickclose()
    {
        if (GuideSystemUtils.getCurGuideStep() == "5_5")
        {
            // At step 5_5, closing completes that step and points the guide at the house button.
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new []{"5_5", "完成5_5引导"});
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new []{"6_1", "点击住房按钮"});
            GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.houseButton;
            GuideSystemUtils.nextStep();
        }
        Utils.playsound(GameSound.closeButton);
        dispose();
    }

    public override void onUpdate(int dt)
    {
        base.onUpdate(dt);
        
        if (this.model != null)
        {
            // Step ids are major_minor: 5_3 hides the button, while 5_5 and 6_1 show it.
            var str = GuideSystemUtils.getCurGuideStep().Split('_');
            if (int.Parse(str[0]) > 5 || (int.Parse(str[0]) == 5 && int.Parse(str[1])>= 5))
            {
                model.closePanelBtn.visible = true;
            }
            else
            {
                model.closePanelBtn.visible = false;
            }
        }
    }
}

public class RawButton
{
    public string name;
    public int icon;
    public RawButton(string name,int icon)
    {
        this.name = name;
        this.icon = icon;
    }
}

/// <summary>
/// factroyId selects the config row whose name is shown.
/// </summary>
public class UIRawFactroyData : IShowData
{
    public string buildKey;
    public int factroyId; 
    public Action overcall;
}
