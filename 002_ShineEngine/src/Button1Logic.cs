/*
 * Item logic for Button1 that only logs when its model is shown and when it is disposed; its
 * per-frame update does nothing.
 */
using FairyGUI;
using ShineEngine;


/// <summary>
/// 默认皮肤的开关按钮
/// </summary>
public class Button1Logic:ItemLogic
{
	public override void onShow()
	{
        Ctrl.log("[Button1] model 显示完成 ...");
    }

    public override void onUpdate(int dt)
    {
        
    }

	public override void onDispose()
	{
        Ctrl.log("[Button1] model 销毁完成 ...");
    }

	private Button1 model {get{return ((Button1) _model);}}

}
