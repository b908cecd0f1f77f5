/*
 * Extends startup: game start dispatches the enter-game event and shows the loading view, and step
 * 3 completes only in the font load callback, after FZY4JW becomes the default font.
 */
using UnityEngine;
using FairyGUI;
using ShineEngine;

/// <summary>
/// 游戏主控制
/// </summary>
public class GGameMainControl:GameMainControl
{
	protected override void stepGameStart()
	{
		base.stepGameStart();
		EventEnterGameData.create().dispatch();
		UILoadingLogic.show(UILoadingLogic.newData());
		
	}

	protected override void stepLoadFirstResource()
	{
		LoadControl.loadOne("fonts/FZY4JW.TTF", () =>
		{
			Font font = (Font)LoadControl.getResource("fonts/FZY4JW.TTF");
			Ctrl.print();
			FontManager.RegisterFont(new DynamicFont("FZY4JW", font));
			UIConfig.defaultFont = "FZY4JW";
			_stepTool.completeStep(3);
		});
	}
}
