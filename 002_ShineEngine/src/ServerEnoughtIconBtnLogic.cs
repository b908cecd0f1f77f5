/*
 * Item logic for ServerEnoughtIconBtn that only logs on show and on dispose. onUpdate does
 * nothing, and the model property casts the bound model to that component type.
 */
using ShineEngine;

public class ServerEnoughtIconBtnLogic:ItemLogic
{

    private ServerEnoughtIconBtn model { get { return (ServerEnoughtIconBtn)_model; } }

    /** 构造 */
    public ServerEnoughtIconBtnLogic () {}

    /** 显示完成(显示即初始化) */
    public override void onShow()
    {
        Ctrl.log("[ServerEnoughtIconBtn] model 显示完成 ...");
    }

    /** 猜测gui线程(做些动画什么的)猜测在显示是完成后生效 */
    public override void onUpdate(int dt)
    {

    }

    /** 销毁完成 */
    public override void onDispose()
    {
        Ctrl.log("[ServerEnoughtIconBtn] model 销毁完成 ...");
    }
}
