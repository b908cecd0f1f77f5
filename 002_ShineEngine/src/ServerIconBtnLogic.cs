/*
 * Item logic for ServerIconBtn that logs on show and on dispose. onUpdate does nothing, and the
 * model property casts the bound model to ServerIconBtn.
 */
using ShineEngine;

public class ServerIconBtnLogic:ItemLogic
{

    private ServerIconBtn model { get { return (ServerIconBtn)_model; } }

    /** 构造 */
    public ServerIconBtnLogic () {}

    /** 显示完成(显示即初始化) */
    public override void onShow()
    {
        Ctrl.log("[ServerIconBtn] model 显示完成 ...");
    }

    /** 猜测gui线程(做些动画什么的)猜测在显示是完成后生效 */
    public override void onUpdate(int dt)
    {

    }

    /** 销毁完成 */
    public override void onDispose()
    {
        Ctrl.log("[ServerIconBtn] model 销毁完成 ...");
    }

}
