/*
 * Builds a service-award bubble above a structure. create raises an add-bubble event, and its
 * dispatch callback calls initItem, records the UI item on the structure under the given type and
 * subtype, and removes that record when the UI item is removed. initItem sets the icon and a
 * random tip from GTipsbubbleConfig. Clicking the icon switches showTip to page 1. Clicking the
 * tip may grant a random reward, then clears the award data and disposes the bubble.
 */
using System;
using ShineEngine;
using UnityEngine;

public class ItemServerEnoughBubbleLogic:ItemLogic
{

    private ItemServerEnoughBubble model { get { return (ItemServerEnoughBubble)_model; } }

    private string itemBuildKey = "";

    /** 构造 */
    public ItemServerEnoughBubbleLogic () {}


    /** 显示完成(显示即初始化) */
    public override void onShow()
    {
        Ctrl.log("[ItemServerBubble] model 显示完成 ...");
    }

    /** 猜测gui线程(做些动画什么的)猜测在显示是完成后生效 */
    public override void onUpdate(int dt)
    {

    }


    /** 销毁完成 */
    public override void onDispose()
    {
        Ctrl.log("[ItemServerBubble] model 销毁完成 ...");
    }

    public static EventAddSceneBubbleData create(StructureModel model,int type,int subtype,int bubbleId)
    {
        Vector2 offset = new Vector2(0f,0f);
        // SceneBubbleViewLogic.handleAddItem fills in the event's id and item, so they are read
        // only inside the dispatch callback.
        EventAddSceneBubbleData _event = EventAddSceneBubbleData.addBubble("ItemServerEnoughBubble",model.gameObject,model.getHeight(),offset);
        _event.dispatch(()=>{
            //设置数据
            ((ItemServerEnoughBubbleLogic)((ItemServerEnoughBubble)_event.item).logic).initItem(model.structurekey, bubbleId);
            SceneUIItemBase uiItem = SceneBubbleViewLogic.getBubble(_event.id);
            model.addBubble(type, subtype, uiItem);
            uiItem.registerRemoveListener((itme) =>
            {
                BubbleSystemUtils.removeBubble(model.structurekey,type,subtype);
            });
 	    });
        return _event;
    }


    public void initItem(string buildKey,int bubbleId)
    {
        itemBuildKey = buildKey;
        //初始化
        model.showTip.selectedIndex = 0;
        // bubbleId is looked up again on each use, so it must stay valid in GTipsbubbleConfig for
        // as long as the bubble lives.
        string iconurl = GTipsbubbleConfig.getG(bubbleId).icon;
        model.serverIcon.loaderIcon.asLoader.url = "ui://Common/" + iconurl;
        string[] tips = GTipsbubbleConfig.getG(bubbleId).tips.Split(',');
        if (tips.Length>= 1)
        {
            int index = Utils.getRandom(0,tips.Length-1);
            model.serverTip.tipText.text = tips[index];
        }

        model.serverTip.onClick.Add(()=>{
            // getRandom(0,100) yields 0..99, and the roll wins when it is less than or equal to the
            // constant. For example, a value of 30 gives 31 winning rolls in 100, and any value of
            // 99 or more always wins.
            if (Utils.getRandom(0,100) <= int.Parse(GConstantConfig.getG("serviceaward").value))
            {
                string[] rewards = GTipsbubbleConfig.getG(bubbleId).reward.Split(',');
                // The upper bound of getRandom is exclusive, so any entry from 0 to Length-1 can be
                // picked.
                int rewardIndex =Utils.getRandom(0,rewards.Length);
                // Each reward entry must parse as an int, or int.Parse throws. The granted item's
                // reward string is read as ';'-separated entries, and only entries with at least
                // two comma-separated fields start a flying-item effect, using the first field as
                // the id.
                int itemid = int.Parse(rewards[rewardIndex]);
                BagSystemUtils.rewardItems(itemid);
                string rewardid = GRewardConfig.getG(itemid).reward;
                foreach (string rewarditem in rewardid.Split(';'))
                {
                    string[] item = rewarditem.Split(',');
                    if (item.Length >= 2){
                        int itemId = Convert.ToInt32(item[0]);
                        Utils.createMoveItem(model.serverTip,itemId);
                    }
                }
                
            }
            // This runs whether or not the roll won, so any click on the tip consumes the award
            // and disposes the bubble.
            HouseSystemUtils.removeServerEnoughAwardData(itemBuildKey);
            model.Dispose();
        });
        model.serverIcon.onClick.Add(()=>{
            model.showTip.selectedIndex = 1;
        });
    }


}
