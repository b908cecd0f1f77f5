/*
 * Item logic that only logs when its component finishes showing and when it is disposed. onUpdate
 * does nothing, and no typed model accessor is declared.
 */
using ShineEngine;

public class ServerEnoughIconBtnLogic:ItemLogic
{

    /** 构造 */
    public ServerEnoughIconBtnLogic () {}

    /** 显示完成(显示即初始化) */
    public override void onShow()
    {
        Ctrl.log("[ServerEnoughIconBtn] model 显示完成 ...");
    }

    /** 猜测gui线程(做些动画什么的)猜测在显示是完成后生效 */
    public override void onUpdate(int dt)
    {

    }

    /** 销毁完成 */
    public override void onDispose()
    {
        Ctrl.log("[ServerEnoughIconBtn] model 销毁完成 ...");
    }
}
