/*
 * Logic for the buy button; it writes log lines on show and dispose and does nothing per update.
 */
using FairyGUI;
using ShineEngine;

/// <summary>
/// storeBuyButton
/// </summary>
public class storeBuyButtonLogic : ItemLogic
{
    public override void onShow()
    {
        ShineEngine.Ctrl.log("[storeBuyButton] model 显示完成 ...");
    }

    public override void onUpdate(int dt)
    {
    }

    public override void onDispose()
    {
        ShineEngine.Ctrl.log("[storeBuyButton] model 销毁完成 ...");
    }

    /// <summary>
    /// Casts the bound model, which is valid only after bindModel has run in the storeBuyButton
    /// constructor.
    /// </summary>
    private storeBuyButton model
    {
        get
        {
            return (storeBuyButton)_model;
        }
    }
}
