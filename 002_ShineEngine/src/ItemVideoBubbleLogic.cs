/*
 * Builds a video bubble above a structure. The add-bubble event's callback stores the structure
 * key on the item logic and records the UI item on the structure with type 4 and subtype 0.
 */
using ShineEngine;
using UnityEngine;

public class ItemVideoBubbleLogic:ItemLogic
{

    private ItemVideoBubble model { get { return (ItemVideoBubble)_model; } }

    private string itemBuildKey = "";

    /** 构造 */
    public ItemVideoBubbleLogic () {}

    public static EventAddSceneBubbleData create(StructureModel model)
    {
        Vector2 offset = new Vector2(0f,0f);
        EventAddSceneBubbleData _event = EventAddSceneBubbleData.addBubble("ItemVideoBubble",model.gameObject,model.getHeight(),offset);
        _event.dispatch(()=>{
            //设置数据
            ((ItemVideoBubbleLogic)((ItemVideoBubble)_event.item).logic).initItem(model.structurekey);
            SceneUIItemBase uiItem = SceneBubbleViewLogic.getBubble(_event.id);
            model.addBubble(4, 0, uiItem);
        });
        return _event;
    }

    public void initItem(string buildKey)
    {
        itemBuildKey = buildKey;
    }


}
