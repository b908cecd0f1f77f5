/*
 * Item logic for the item area that logs on show and on dispose and does nothing per update.
 */
using ShineEngine;

/// <summary>
/// ItemArea逻辑
/// 创建时间：04/20/2021 16:35:29
/// </summary>
public class ItemAreaLogic : ItemLogic
{
	public override void onShow()
	{
		Ctrl.log("[ItemArea] model 显示完成 ...");
	}

	public override void onUpdate(int dt)
	{
	}

	public override void onDispose()
	{
		Ctrl.log("[ItemArea] model 销毁完成 ...");
	}
}
