/*
 * Item logic for LevelButton that only logs when it is shown and when it is disposed; its
 * per-frame update does nothing.
 */
using FairyGUI;

using UnityEngine;

using ShineEngine;
public class LevelButtonLogic:ItemLogic
{
	
	public override void onShow()
	{
		Ctrl.log("[LevelButton] model 显示完成 ...");
	}
	
	public override void onUpdate(int dt)
	{
	}
	
	public override void onDispose()
	{
		Ctrl.log("[LevelButton] model 销毁完成 ...");
	}
	
	private LevelButton model
	{
		get {return (LevelButton)_model;}
	}
}
