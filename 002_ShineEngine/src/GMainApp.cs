/*
 * Boot setup that keeps the base factory, enables hotfix and disables local loading without
 * bundles.
 */
using ShineEngine;

/// <summary>
/// 主引导器
/// </summary>
public class GMainApp:MainApp
{
	protected override MainFactoryControl createFactoryControl()
	{
		return base.createFactoryControl();
	}

	protected override void initSetting()
	{
		ShineSetting.useHotFix=true;
		ShineSetting.localLoadWithOutBundle=false;
	}
}
