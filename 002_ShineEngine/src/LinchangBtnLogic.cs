/*
 * Entry-button logic that only logs when its model is shown and disposed; its per-frame update
 * does nothing.
 */
using shine_framework.a_Ctrl.b_Model;
using UnityEngine;

/// <summary>
/// 林场功能入口按钮
/// </summary>
public class LinchangBtnLogic : ItemLogic
{

    public override void onShow()
    {
        ShineEngine.Ctrl.log("[LinchangBtn] model 显示完成 ...");
    }

    public override void onUpdate(int dt)
    {

    }

    public override void onDispose()
    {
        ShineEngine.Ctrl.log("[LinchangBtn] model 销毁完成 ...");
    }
}
