/*
 * Item logic that wiggles the red point. On show it chains six 0.1 s rotation tweens (10, -10, 10,
 * -10, 10, then back to 0). After the last one ends it waits a 500 timeout and starts the chain
 * again.
 */
using ExcelConfig;
using UnityEngine;
using ShineEngine;
using FairyGUI;

/// <summary>
/// 模块逻辑
/// </summary>
public class houseButtonLogic:ItemLogic
{
	private houseButton model{get{return (houseButton)_model;}}
	
	public override void onShow()
	{
		runAnimation();
	}
	
	public override void onUpdate(int dt)
	{
	}
	
	public override void onDispose()
	{
		Ctrl.log("[houseButton] model 销毁完成 ...");
	}

	public void runAnimation()
	{
		model.redpoint.TweenRotate(10, 0.1f).OnComplete(() =>{
			model.redpoint.TweenRotate(-10, 0.1f).OnComplete(() =>{
				model.redpoint.TweenRotate(10, 0.1f).OnComplete(() =>{
					model.redpoint.TweenRotate(-10, 0.1f).OnComplete(() =>{
						model.redpoint.TweenRotate(10, 0.1f).OnComplete(() =>{
							model.redpoint.TweenRotate(0, 0.1f).OnComplete(() =>{
								TimeDriver.instance.setTimeOut(()=>{runAnimation();}, 500);
							});
						});
					});
				});
			});
		});
	}
}
