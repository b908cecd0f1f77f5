/*
 * Handles one raw-material button of the factory panel, which starts production in a free slot by
 * a click or by a drag. onInit shows the name, icon and unlock level, and attaches click and drag
 * handlers only when the player's level reaches the output's unlocklevel (unlock index 1). A click
 * starts production in the first slot whose isCanUse is true. A drag creates a floating
 * ItemMaterialIcon on GRoot that follows the pointer. On release, the slot under the pointer,
 * found by testing each slot's getSelfRange, gets createItem.
 */
using shine_framework.a_Ctrl.b_Model;
using System;
using FairyGUI;
using UnityEngine;
using a_Game.a_Ctrl;
using System.Collections.Generic;
using shine_framework.a_Ctrl.a_Module;
using a_Game.UserSystem;

public class ItemRawBtnLogic : ItemLogic
{

    private ItemMaterialIcon dragObj;
    private int iconIndex;
    private UIRawFactroy selfParent;

    public void onInit(string name,int icon,UIRawFactroy parent)
    {
        iconIndex = icon;
        selfParent = parent;
        // An empty name marks a filler button: unlock index 2, no icon and no handlers, so its
        // parent and icon values are never used.
        if(name != "")
        {
            // 0 (locked) when the player level is below the output's unlocklevel, otherwise 1.
            model.unlock.selectedIndex = (UserSystemUtils.getUserLv() < GFactoryoutputConfig.getG(icon).unlocklevel) ? 0 : 1;
            model.btnIcon.asLoader.url = "ui://UIFactroy/rawIcon_" + icon;
            model.btnName.text = name;
            model.unlockText.text = GFactoryoutputConfig.getG(icon).unlocklevel + "级解锁";
        }
        else
        {
            model.unlock.selectedIndex = 2;
        }
        
        if(model.unlock.selectedIndex == 1)
        {
            listenHandler();
        }

    }

    private void listenHandler()
    {
        model.onTouchBegin.Add(touchStart);
        model.onTouchMove.Add(touchMove);
        model.onTouchEnd.Add(touchEnd);

        // 制造按钮
        model.onClick.Add(produceItem);
    }


    /// <summary>
    /// 制造item 
    /// </summary>
    private void produceItem()
    {
        Utils.playsound(GameSound.commonButton);

        GList itemList = selfParent.itemList;

        // Slots are scanned in list order; only the first free one is used, and the return stops
        // the search. During step 5_2 the guide then moves to that slot's speed-up button.
        for(int i = 0; i < itemList.numChildren; i++)
        {
            ItemMaterial tempCom = (ItemMaterial)itemList.GetChildAt(i);
            if (tempCom.logic.isCanUse())
            {
                tempCom.logic.createItem(iconIndex);
                if (GuideSystemUtils.getCurGuideStep() == "5_2")
                {
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "5_2", "完成5_2引导" });
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "5_3", "点击加速按钮" });
                    GameManager.game.guideSprite = tempCom.quickButton;
                    GuideSystemUtils.nextStep(null);
                }
                return;
            }
        }
        // Reached only when no slot is in state 2.
        Utils.Tip("当前没有空闲位置");


    }

    private ItemRawBtn model
    {
        get { return (ItemRawBtn)_model; }
    }

    private void touchStart(EventContext context)
    {
        // Capturing the touch keeps move and end events coming to this button after the pointer
        // leaves it, which the drag depends on.
        context.CaptureTouch();
        model.btnIcon.TweenScale(new Vector2(0.8f,0.8f),0.01f); 

    }

    private void touchMove(EventContext context)
    {
        // The first move event creates the floating icon; later ones move it. Screen positions are
        // divided by the scale factor to get GRoot coordinates, so x 600 at factor 2 becomes 300.
        if(dragObj == null)
        {
            createItem(context.inputEvent.position);
        }
        else
        {
            dragObj.position = new Vector2(context.inputEvent.position.x/ UIContentScaler.scaleFactor , context.inputEvent.position.y/ UIContentScaler.scaleFactor);
        }

    }

    private void touchEnd(EventContext context)
    {
        // The floating icon is disposed before the hit test. A drop on any slot calls createItem;
        // whether it is accepted is decided by the manufacture callback's error code. A release
        // without a drag only restores the icon scale.
        if (dragObj != null)
        {
            dragObj.Dispose();
            dragObj = null;

            ItemMaterial tempCom = getItemMaterialSeat(context.inputEvent.position);
            if (tempCom != null)
            {
                tempCom.logic.createItem(iconIndex);
            }

        }

        model.btnIcon.TweenScale(new Vector2(1, 1), 0.01f); 
    }

    /// <summary>
    /// 创建一个框
    /// </summary>
    private void createItem(Vector2 position)
    {
        GObject frameObject = UIPackage.CreateObject("Common", "ItemMaterialIcon");
        ItemMaterialIcon item = (ItemMaterialIcon)frameObject;
        item.loadIcon.asLoader.url = Utils.getItemTextureUrl(GFactoryoutputConfig.getG(iconIndex).itemid);

        GRoot.inst.AddChild(frameObject);

        frameObject.position = new Vector2(position.x / UIContentScaler.scaleFactor, position.y / UIContentScaler.scaleFactor);
        dragObj = item;
    }

    /// <summary>
    /// Tests slots in list order using the raw input position against each slot's global range;
    /// returns null when the pointer is over none of them.
    /// </summary>
    private ItemMaterial getItemMaterialSeat(Vector2 position)
    {
        ItemMaterial temp = null;
        // 从物品栏列表里面获取 
        GList itemList = selfParent.itemList;
        for (int i = 0; i < itemList.numChildren; i++ )
        {
            ItemMaterial tempCom = (ItemMaterial)itemList.GetChildAt(i);
            // 取得自己的范围
            List<Vector2> rangeList = tempCom.logic.getSelfRange();
            if(checkInObject(position,rangeList))
            {
                temp = tempCom;
                break;
            }
        }

        return temp;
    }

    /// <summary>
    /// Bounds are inclusive on all four edges; a range with fewer than two points never matches.
    /// </summary>
    private bool checkInObject(Vector2 position,List<Vector2> range)
    {
        if(range.Count < 2)
        {
            return false;
        }

        if(position.x >= range[0].x && position.x <= range[1].x && position.y >= range[0].y && position.y <= range[1].y)
        {
            return true;
        }
        return false;
    }

}
