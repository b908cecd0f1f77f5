/*
 * Drives one recipe entry in the factory production panel. onInit fills the icon, output count and
 * unlock level from the output config, builds the material rows from the formula string, and wires
 * the touch handlers only when the user's level meets the unlock level. A click or a drag starts
 * production, and both first check every material row. A click hands the output id to the first
 * ItemMake slot in the parent's itemList whose isCanUse is true, while a drag hands it to the slot
 * under the release point. When materials are short, a click opens the buy-short-items view and a
 * drag shows a tip; showTip limits each prompt to once until the next touch end.
 */
using UnityEngine;
using FairyGUI;
using System.Collections.Generic;
using System;

   public class ItemFormulaLogic : ItemLogic
{
    /// <summary>
    /// Floating icon created on the first touchMove that has enough materials; non-null means a
    /// drag is in progress, and touchEnd disposes and clears it.
    /// </summary>
    private ItemMaterialIcon dragObj;
    /// <summary>
    /// Output config id later passed to ItemMake createItem; onInit sets it from config.id.
    /// </summary>
    private int iconIndex;
    private UIMakeFactroy selfParent=null;
    private GFactoryoutputConfig selfConfig = null;
    private string selfBuildKey = null;
    
    public void onInit(GFactoryoutputConfig config,UIMakeFactroy parent,string buildKey)
    {
        selfConfig = config;
        iconIndex = config.id;
        selfParent = parent;
        selfBuildKey = buildKey;
        // Controller index 0 means unlocked and 1 means locked; e.g. user level 5 with unlocklevel
        // 8 gives 1, so no handlers are attached below and the entry ignores touches.
        model.unlock.selectedIndex = UserSystemUtils.getUserLv() >= GFactoryoutputConfig.getG(config.id).unlocklevel ? 0 : 1;
        model.formulaIcon.asLoader.url = Utils.getItemTextureUrl(config.itemid);
        model.productNum.text = GFactoryoutputConfig.getG(config.id).num.ToString();
        model.unlockLevelText.text = GFactoryoutputConfig.getG(config.id).unlocklevel.ToString()+"级解锁";
        if (model.unlock.selectedIndex==0)
        {
            listenHandler();
        }
        initList();
    }

    private void initList()
    {
        // formula holds entries separated by ';', each as 'id,count'; e.g. "101,3;102,2" adds two
        // rows. An entry with fewer than two comma parts is skipped, and a non-numeric part makes
        // Convert.ToInt32 throw.
        string[] formulaArr = selfConfig.formula.Split(';');
        foreach (string item in formulaArr)
        {
            string[] materialData = item.Split(',');
            if (materialData.Length>=2)
            {
                ItemSmallMaterInfo material = model.formulaList.AddItemFromPool() as ItemSmallMaterInfo;
                material.logic.onInit(Convert.ToInt32(materialData[0]), Convert.ToInt32(materialData[1]));
            }
        }
    }

    private bool checkEnoughMaterial()
    {
        // Returns true for an empty list, so a recipe with no material rows counts as having
        // enough.
        for (int i = 0; i < model.formulaList.numItems; i++)
        {
            if (!(model.formulaList.GetChildAt(i) as ItemSmallMaterInfo).logic.getIsEnough())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Stops the shortage prompt from repeating; the first prompt in produceItem or touchMove
    /// clears it, and only touchEnd sets it back.
    /// </summary>
    private bool showTip=true;
    private void listenHandler()
    {
        model.onTouchBegin.Add(touchStart);
        model.onTouchMove.Add(touchMove);
        model.onTouchEnd.Add(touchEnd);
        model.onClick.Add(produceItem);
    }

    private void produceItem()
    {
        Utils.playsound(GameSound.commonButton);
        if (!checkEnoughMaterial())
        {
            if (showTip)
            {
                showTip = false;
                showBuyShortItemView();
            }
            return;
        }
        // Takes the first slot in list order whose isCanUse is true; if there is none, the tip
        // below is shown and nothing is produced.
        GList gList = selfParent.itemList;
        for (int i = 0; i < gList.numChildren; i++)
        {
            ItemMake itemMake = gList.GetChildAt(i) as ItemMake;
            if (itemMake.logic.isCanUse())
            {
                itemMake.logic.createItem(iconIndex);
                return;
            }
        }

        Utils.Tip("当前没有空闲位置");
    }
    public void showBuyShortItemView()
    {
        List<SDItemData> needItemList = new List<SDItemData>();
        for (int i = 0; i < model.formulaList.numItems; i++)
        {
            ItemSmallMaterInfo item = model.formulaList.GetChildAt(i) as ItemSmallMaterInfo;
            if (!item.logic.getIsEnough())
            {
                SDItemData data = new SDItemData();
                data.type = item.logic.selfId;
                // The shortfall is needNum minus alreadyNum; e.g. need 5 and have 2 requests 3.
                data.num = item.logic.needNum - item.logic.alreadyNum;
                needItemList.Add(data);
            }
        }
        UIBuyShortItemData uIBuyShortItemData = UIBuyShortItemLogic.newData();
        // The factory panel is disposed just below, so this callback reopens it with the same
        // buildKey and factory id when the purchase view calls back.
        uIBuyShortItemData.callback = delegate ()
        {
            UIMakeFactroyData uIMakeFactroyData = UIMakeFactroyLogic.newData();
            uIMakeFactroyData.buildKey = selfBuildKey;
            uIMakeFactroyData.factoryId = selfConfig.factoryid;
            UIMakeFactroyLogic.show(uIMakeFactroyData);
        };
        uIBuyShortItemData.shortItemsData = needItemList;
        uIBuyShortItemData.IsFactroy = true;
        UIBuyShortItemLogic.show(uIBuyShortItemData);
        UIMakeFactroyLogic.dispose(-1);
    }

    #region 拖拽有关方法
    private void touchStart(EventContext context)
    {
        model.formulaIcon.TweenScale(new Vector2(0.8f, 0.8f), 0.01f);
        // Capturing the touch keeps move and end events coming to this entry after the finger
        // leaves it, which the drag depends on.
        context.CaptureTouch();
    }

    private void touchMove(EventContext context)
    {
        // The first move only creates the drag icon, or shows the shortage tip and returns; later
        // moves reposition the icon.
        if (dragObj == null)
        {
            if (!checkEnoughMaterial())
            {
                if (showTip)
                {
                    showTip = false;
                    Utils.Tip("材料不足");
                }
                return;
            }
            createItem(context.inputEvent.position);
            return;
        }
        // Input positions are in screen pixels, and dividing by scaleFactor converts them to GRoot
        // coordinates; e.g. x 1080 at factor 1.5 gives 720.
        dragObj.position = new Vector2(context.inputEvent.position.x / UIContentScaler.scaleFactor,
           context.inputEvent.position.y / UIContentScaler.scaleFactor);

    }

    private void touchEnd(EventContext context)
    {
        if (dragObj != null)
        {
            dragObj.Dispose();
            dragObj = null;
            // A drop outside every slot yields null and nothing is produced; a slot found here
            // gets createItem without an isCanUse check.
            ItemMake itemMake = getItemMakeSeat(context.inputEvent.position);
            itemMake?.logic.createItem(iconIndex);  
        }
        showTip = true;
        model.formulaIcon.TweenScale(new Vector2(1f, 1f), 0.01f);
    }

    private void createItem(Vector2 position)
    {
        // The icon is added straight to GRoot rather than to this entry, so it can follow the
        // finger anywhere on screen.
        GObject go = UIPackage.CreateObject("Common", "ItemMaterialIcon");
        ItemMaterialIcon itemMaterialIcon = go as ItemMaterialIcon;
        itemMaterialIcon.loadIcon.asLoader.url = Utils.getItemTextureUrl(selfConfig.itemid);
        GRoot.inst.AddChild(go);
        go.position = new Vector2(position.x / UIContentScaler.scaleFactor, position.y / UIContentScaler.scaleFactor);
        dragObj = itemMaterialIcon;
    }

    private ItemMake getItemMakeSeat(Vector2 position)
    {
        ItemMake selectChiled = null;
        GList GItemList = selfParent.itemList;
        for (int i = 0; i < GItemList.numChildren; i++)
        {
            ItemMake item = GItemList.GetChildAt(i) as ItemMake;
            List<Vector2> group = item.logic.getSelfRange();
            bool isin = checkInObject(position, group);
            if (isin)
            {
                selectChiled = item;
                break;
            }
        }
        return selectChiled;
    }

    private bool checkInObject(Vector2 position, List<Vector2> range)
    {
        // range is expected as [min corner, max corner], as getSelfRange builds it; fewer than two
        // points never match.
        if (range.Count < 2)
        {
            return false;
        }
        else
        {
            // The bounds are inclusive, so a point exactly on an edge counts as inside.
            if (position.x >= range[0].x && position.x <= range[1].x
            && position.y >= range[0].y && position.y <= range[1].y)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    private ItemFormula model { get { return (ItemFormula)_model; } }
}
