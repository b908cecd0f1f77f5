/*
 * Item logic that only writes a log line when its view is shown and when it is disposed; the
 * per-frame update does nothing.
 */
using ShineEngine;

/// <summary>
/// BuildButtonsPanel界面
/// 创建时间：01/11/2021 22:22:37
/// </summary>
public class BuildButtonsPanelLogic : ItemLogic
{
	public override void onShow()
	{
		Ctrl.log("[upgradeLockButton] model 显示完成 ...");
	}

	public override void onUpdate(int dt)
	{
	}

	public override void onDispose()
	{
		Ctrl.log("[upgradeLockButton] model 销毁完成 ...");
	}

}
