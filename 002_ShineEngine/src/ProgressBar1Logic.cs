/*
 * Item logic for ProgressBar1 that only logs on show and on dispose; its per-frame update is
 * empty.
 */
using FairyGUI;
using ShineEngine;


/// <summary>
/// 同UI下的进度条
/// </summary>
public class ProgressBar1Logic:ItemLogic
{

	public override void onShow()
	{
        Ctrl.log("[ProgressBar1] model 显示完成 ...");
    }

    public override void onUpdate(int dt)
    {
        
    }

	public override void onDispose()
	{
        Ctrl.log("[ProgressBar1] model 销毁完成 ...");
    }

	private ProgressBar1 model {get{return ((ProgressBar1) _model);}}

}
