/*
 * Logic for a task row that logs on show and dispose and passes an id and count on to the row's
 * material cell.
 */
using FairyGUI;
using ShineEngine;

/// <summary>
/// ItemTask
/// </summary>
public class ItemTaskLogic : ItemLogic
{
    public override void onShow()
    {
        ShineEngine.Ctrl.log("[ItemTask] model 显示完成 ...");
    }

    public override void onUpdate(int dt)
    {
    }

    public override void onDispose()
    {
        ShineEngine.Ctrl.log("[ItemTask] model 销毁完成 ...");
    }

    public void onInit(int id,int number)
    {
        // ConstructFromXML must have bound item first, otherwise model.item is still null here.
        model.item.logic.onInit(id, number);
    }

    private ItemTask model
    {
        get
        {
            return (ItemTask)_model;
        }
    }
}
