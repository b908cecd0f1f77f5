/*
 * Controls a tip bubble over a structure that shows an icon, opens a random tip text when clicked,
 * and, if configured, grants a random reward and disappears when the tip is clicked. create spawns
 * it, initialises it only when the dispatched item exists, and registers it on the structure under
 * its type and subtype. The removal listener clears that same record. For the water type, onUpdate
 * watches the structure's buffs and disposes the bubble shortly after the buff with id servertype
 * appears.
 */
using System;
using FairyGUI;
using ShineEngine;
using UnityEngine;
using static EventAddSceneBubbleData;

public class ItemServerBubbleLogic : ItemLogic
{
    public override void onShow()
    {
        Ctrl.log("[ItemServerBubble] model 显示完成 ...");
    }

    private StructureModel structuremodel;
    private int type;
    private int servertype;

    public override void onUpdate(int dt)
    {
        if (type == (int)EnumTreeServerType.Water
       && structuremodel != null
           && structuremodel.buffs.getBuff(servertype) != null)
        {
            // Clearing structuremodel makes this condition fail on later frames, so the delayed
            // dispose is scheduled only once.
            structuremodel = null;
            TimeDriver.instance.setTimeOut(() =>
            {
                // The timeout re-checks model before disposing.
                if (model != null)
                {
                    model.Dispose();
                }
            }, 1);
        }
    }

    public override void onDispose()
    {
        Ctrl.log("[ItemServerBubble] model 销毁完成 ...");
    }
    public static EventAddSceneBubbleData create(StructureModel model, int type, int subtype,int bubbleId)
    {
        Vector2 follow_offset = new Vector2(0, 0F);

        var _event = EventAddSceneBubbleData.addBubble("ItemServerBubble", model.gameObject, model.getHeight(), follow_offset);
        _event.dispatch(() =>
        {
            if (_event.item != null)
            {
                ((ItemServerBubble)_event.item).logic.initItem(model, bubbleId, subtype, type);
                var itemBase = SceneBubbleViewLogic.getBubble(_event.id);
                model.addBubble(type, subtype, itemBase);
                itemBase.registerRemoveListener((itme) =>
                {
                    BubbleSystemUtils.removeBubble(model.structurekey, type, subtype);
                });
            }
        });

        return _event;
    }
    public void initItem(StructureModel model, int bubbleId, int servertype, int type)
    {
        this.structuremodel = model;
        this.type = type;
        this.servertype = servertype;
        // Tip controller index 0 hides the tip and 1 shows it. The icon click below switches to 1.
        this.model.showTip.selectedIndex = 0;//默认是不显示tip
        var icon = GTipsbubbleConfig.getG(bubbleId).icon;
        this.model.serverIcon.loaderIcon.asLoader.url = $"ui://Common/{icon}";
        // tips is a comma-separated list, and one entry is chosen at random for display.
        var tipstringArr = GTipsbubbleConfig.getG(bubbleId).tips.Split(',');
        if (tipstringArr.Length >= 1)
        {
            var randomIndex = Utils.getRandom(0, (tipstringArr.Length - 1));
            this.model.serverTip.tipText.text = tipstringArr[randomIndex];
        }

        this.model.serverTip.onClick.Add(() =>
        {
            // A reward of "-1" means no reward: the click only hides the tip again. Otherwise one
            // comma-separated item id is picked at random, one unit is granted, and the bubble is
            // disposed.
            if (GTipsbubbleConfig.getG(bubbleId).reward != "-1")
            {
                //发奖
                var rewardArr = GTipsbubbleConfig.getG(bubbleId).reward.Split(',');
                var index = Utils.getRandom(0, rewardArr.Length);
                BagSystemUtils.rewardItems(int.Parse(rewardArr[index]), 1);

                this.model.Dispose();
                //消失
            }
            else
            {
                this.model.showTip.selectedIndex = 0;
            }

        });
        this.model.serverIcon.onClick.Add(() =>
        {
            this.model.showTip.selectedIndex = 1;
        });
    }
    private ItemServerBubble model { get => (ItemServerBubble)_model; }
}
