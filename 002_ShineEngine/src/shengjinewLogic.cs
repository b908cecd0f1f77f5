/*
 * Item logic whose show and dispose hooks only write log lines and whose update hook does nothing.
 */
using ExcelConfig;
using UnityEngine;
using ShineEngine;
using FairyGUI;

/// <summary>
/// 模块逻辑
/// </summary>
public class shengjinewLogic:ItemLogic
{
	public override void onShow()
	{
		Ctrl.log("[shengjinew] model 显示完成 ...");
	}
	
	public override void onUpdate(int dt)
	{
	}
	
	public override void onDispose()
	{
		Ctrl.log("[shengjinew] model 销毁完成 ...");
	}
}
