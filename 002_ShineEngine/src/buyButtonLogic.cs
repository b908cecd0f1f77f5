/*
 * Item logic for buyButton that only logs on show and on dispose; its update does nothing.
 */
using ShineEngine;
using shineFgui;

/// <summary>
/// buyButton逻辑
/// </summary>
public class buyButtonLogic:ItemLogic
{
	public override void onShow()
	{
		Ctrl.log("[buyButton] model 显示完成 ...");
	}

	public override void onUpdate(int dt)
	{

	}

	public override void onDispose()
	{
		Ctrl.log("[buyButton] model 销毁完成 ...");
	}

	private buyButton model => (buyButton)_model;
}
