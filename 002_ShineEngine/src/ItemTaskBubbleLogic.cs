/*
 * Builds a task bubble above a structure. create raises an add-bubble event, and its callback
 * initializes the item with the structure key and task id. It then records the UI item under
 * EnumHouseServeType.NeedTask with subtype 0 and removes that record when the UI item goes.
 * Clicking the task button opens the task view and passes this logic along.
 */
using ShineEngine;
using UnityEngine;

public class ItemTaskBubbleLogic:ItemLogic
{

    private ItemTaskBubble model { get { return (ItemTaskBubble)_model; } }

    private string itemBuildKey = "";
    private int taskid;

    /** 构造 */
    public ItemTaskBubbleLogic () {}

    public static EventAddSceneBubbleData create(StructureModel model,int taskId)
    {
        Ctrl.log("添加任务气泡");
        Vector2 offset = new Vector2(0f,0f);
        EventAddSceneBubbleData _event = EventAddSceneBubbleData.addBubble("ItemTaskBubble",model.gameObject,model.getHeight(),offset);
        _event.dispatch(()=>{
            //设置数据
            ((ItemTaskBubbleLogic)((ItemTaskBubble)_event.item).logic).initItem(model.structurekey, taskId);
            SceneUIItemBase uiItem = SceneBubbleViewLogic.getBubble(_event.id);
            model.addBubble(EnumHouseServeType.NeedTask, 0, uiItem);
            uiItem.registerRemoveListener((itme) =>
            {
                BubbleSystemUtils.removeBubble(model.structurekey,EnumHouseServeType.NeedTask,0);
            });
 	    });
        return _event;
    }

    public void initItem(string buildKey,int taskId)
    {
        itemBuildKey = buildKey;
        taskid = taskId;
        //初始化
        model.taskButton.onClick.Add(()=>{
            // taskid is read when the click happens, not when the handler is added.
            UITaskViewLogic.show(new UITaskViewData(){taskid=taskid,buildKey=buildKey,uibubble=this});
        });
    }


}
