/*
 * Shows a scene bubble above a factory that holds one clickable item icon per workshop whose
 * output is waiting to be collected. create spawns the bubble, and once it is dispatched, initItem
 * stores the factory key and adds an icon for every workshop whose state equals the stock-out
 * constant. After that, the bubbles list is driven by system events: a completed item adds an
 * icon, a successful delivery removes one, and removing the factory disposes the whole bubble.
 * Every add or remove lays the icons out again through RefreshIcon. Clicking any icon requests
 * delivery for the first entry in the list.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using System.Linq;
using ShineEngine;
using UnityEngine;



public class ItemFactoryBubbleLogic : ItemLogic
{
    /// <summary>
    /// Set by initItem. Each event handler compares this key so it only reacts to its own factory.
    /// </summary>
    private string factorykey = "";
    /// <summary>
    /// Ordered list of shown icons. Index 0 is the one receiveItem collects, and RefreshIcon gives
    /// it the front slot and the highest sortingOrder.
    /// </summary>
    private List<FactoryBubbleData> bubbles = new List<FactoryBubbleData>();
    public static EventAddSceneBubbleData create(GameObject target, float target_h, string factorykey)
    {
        Vector2 follow_offset = new Vector2(0, 0F);
        var _event = EventAddSceneBubbleData.addBubble("ItemFactoryBubble", target, target_h, follow_offset);
        // The item exists only once the bubble is dispatched, so initialisation runs inside the
        // dispatch callback instead of right after addBubble.
        _event.dispatch(() => {
            ((ItemFactoryBubble)_event.item).logic.initItem(factorykey);
        });

        return _event;
    }
    public void initItem(string factorykey)
    {
        this.factorykey = factorykey;
        var workShopNum = FactorySystemUtils.getWorkShopNum(factorykey);
        for (int i = 0; i < workShopNum; i++)
        {
            var workshopState = FactorySystemUtils.getWorkShopState(factorykey, i);
            // Workshops in any other state get no icon here. They get one later when an
            // itemCompleted event names them.
            if (workshopState == TCommonMachine.SOnePeopleMachineDataStateStockOut)
            {
                addBubble(i);
            }

        }
    }
    public override void onShow()
    {
        Ctrl.log("[ItemFactoryBubble] model 显示完成 ...");
    }
    public override void onUpdate(int dt)
    {

    }
    public override void onDispose()
    {
        Ctrl.log("[ItemFactoryBubble] model 销毁完成 ...");
    }
    /// <summary>
    /// Typed view of the base _model, giving access to the layout anchors pos0_0 … pos2_2.
    /// </summary>
    private ItemFactoryBubble model { get => (ItemFactoryBubble)_model; }
    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        eventBindMap[EnumSysEvent.removeFactory] = handleRemoveFactory;
        eventBindMap[EnumSysEvent.itemCompleted] = handleItemCompleted;
        eventBindMap[EnumSysEvent.delivery] = handleDelivery;
    }

    /// <summary>
    /// Disposing the model ends the whole bubble, icons included, when its factory is removed.
    /// </summary>
    public void handleRemoveFactory(BaseSystemEvt evt)
    {
        var e = (EventRemoveFactoryData)evt;
        if (e.factoryKey == factorykey)
        {
            model.Dispose();
        }
    }


    public void handleItemCompleted(BaseSystemEvt evt)
    {
        var e = (EventItemCompletedData)evt;
        if (e.key != factorykey)
        { return; }
        addBubble(e.workshop);
    }

    public void handleDelivery(BaseSystemEvt evt)
    {
        var e = (EventDeliveryData)evt;
        if (e.factoryKey != factorykey)
        {
            return;
        }
        // Only an error code of 0 removes the icon, so a failed delivery leaves the bubble in
        // place for another try.
        if (e.errcode == 0)//领取水果
        {
            removeBubble(e.workshop);
        }
    }
    public void addBubble(int workshop)
    {
        // Maps the workshop's current item data type through GFactoryoutputConfig to the item id
        // shown on the icon.
        var itemid = GFactoryoutputConfig.getG(FactorySystemUtils.getItemData(factorykey, workshop).type).itemid;
        var item = Utils.createItemMaterialIcon(itemid);
        item.logic.playAinm();
        // Every icon's click handler calls receiveItem, which always collects bubbles[0], not
        // necessarily the icon that was clicked.
        item.onClick.Add(() =>
        {
            receiveItem();
        });
        var bubbleData = new FactoryBubbleData();
        bubbleData.workshop = workshop;
        bubbleData.itemid = itemid;
        bubbleData.icon = item;
        model.AddChild(item);
        // New icons are appended, so they land in the last slot. RefreshIcon(true) then scales the
        // newest one in.
        bubbles.Add(bubbleData);
        RefreshIcon(true);
    }

    /// <summary>
    /// Removes only the first entry with this workshop. If none matches, the list is unchanged, but
    /// the layout is still refreshed.
    /// </summary>
    public void removeBubble(int workshop)
    {
        for (int i = 0; i < bubbles.Count; i++)
        {
            var data = bubbles[i];
            if (data.workshop == workshop)
            {
                data.icon.RemoveFromParent();
                data.icon.Dispose();
                bubbles.RemoveAt(i);
                break;
            }
        }
        RefreshIcon(false);
    }



    /// <summary>
    /// Picks a set of anchor positions by icon count: 1 uses pos0_0, 2 uses pos1_0 and pos1_1, and
    /// 3 or more use pos2_0 to pos2_2. Icons beyond the third are hidden. With 4 bubbles, indices
    /// 0–2 tween to the three anchors with sortingOrder 4, 3 and 2, and index 3 is hidden at the
    /// origin with order 1.
    /// </summary>
    public void RefreshIcon(bool isAdd)
    {
        // Default for the empty list. With no bubbles, the loop below never runs.
        Vector3[] pos = new Vector3[] { model.pos0_0.position };
        if (bubbles.Count == 1)
        {
            pos = new Vector3[] { model.pos0_0.position };
        }
        else if (bubbles.Count == 2)
        {
            pos = new Vector3[] { model.pos1_0.position, model.pos1_1.position };
        }
        else if (bubbles.Count >= 3)
        {
            pos = new Vector3[] { model.pos2_0.position, model.pos2_1.position, model.pos2_2.position };
        }

        if (bubbles.Count > 0)
        {
            for (int i = 0; i < bubbles.Count; i++)
            {
                if (i < pos.Length)
                {
                    bubbles[i].icon.visible = true;
                    bubbles[i].icon.sortingOrder = bubbles.Count - i;
                    bubbles[i].icon.TweenMove(pos[i], 0.3F);
                    // The scale-in only happens while every icon fits a slot (count 1 to 3) and
                    // only for the icon in the last slot, which is the one just appended. For
                    // example, with 2 bubbles, index 1 grows from 0 to 1 over 0.3 s.
                    if (isAdd)
                    {
                        if (bubbles.Count <= pos.Length)
                        {
                            if (i == pos.Length - 1)
                            {
                                bubbles[i].icon.SetScale(0, 0);
                                bubbles[i].icon.TweenScale(new Vector2(1, 1), 0.3F);
                            }

                        }

                    }
                    // Only the front icon calls showGuang. All others call hideGuang, so the
                    // effect follows whichever icon is at index 0 after adds and removes.
                    if (i == 0)
                    {
                        bubbles[i].icon.logic.showGuang();
                    }
                    else
                    {
                        bubbles[i].icon.logic.hideGuang();
                    }
                }
                else
                {
                    // Hidden overflow icons keep an ordering below the visible ones, so they
                    // reappear correctly when earlier icons are removed.
                    bubbles[i].icon.visible = false;
                    bubbles[i].icon.position = Vector3.zero;
                    bubbles[i].icon.sortingOrder = bubbles.Count - i;
                }
            }
        }

    }
    /// <summary>
    /// Sends a delivery request for the front icon's workshop. It returns at once when the list is
    /// empty.
    /// </summary>
    private void receiveItem()
    {
        if (bubbles.Count <= 0)
        { return; }
        Utils.playsound(GameSound.factroyReceive);
        var bubbledata = bubbles[0];
        // The world position is read before the request, so the fly animation has a start point
        // even if handleDelivery disposes this icon when the delivery succeeds.
        Vector3 pos = (Vector3)Utils.getGObjectWorldPos(bubbledata.icon);
        EventDeliveryData.delivery(factorykey, bubbledata.workshop, false, (errorCode) =>
        {
            // Success flies the item from the icon's position. Two error codes show a text tip, a
            // full bag opens the store tips panel, and any other code does nothing.
            if (errorCode == (int)EnumMaterialGetError.Success)
            {
                Utils.createMoveItem(pos, bubbledata.itemid);

            }
            else if (errorCode == (int)EnumMaterialGetError.FactoryNotExist)
            {
                Utils.Tip("工厂不存在");
            }
            else if (errorCode == (int)EnumMaterialGetError.WorkshopNotExist)
            {
                Utils.Tip("车间不存在");
            }
            else if (errorCode == (int)EnumMaterialGetError.BagFull)
            {
                UIStoreTipsLogic.show(null);
            }
        });
    }
}



/// <summary>
/// One entry per shown icon: the icon itself, the item id it displays and the workshop index it
/// belongs to.
/// </summary>
public class FactoryBubbleData
{
    public ItemMaterialIcon icon;
    public int itemid;
    public int workshop;
}
