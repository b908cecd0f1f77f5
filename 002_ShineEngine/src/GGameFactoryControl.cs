/*
 * Game factory: each create method returns the game's own subclass for one engine part, so the
 * engine builds GGameApp, GPlayer, GFGUIControl and the rest through this class.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 游戏工厂控制
/// </summary>
[Hotfix]
public class GGameFactoryControl:GameFactoryControl
{
	public override GameApp createGameApp()
	{
		return new GGameApp();
	}

	public override ConfigReadData createConfigReadData()
	{
		return new GConfigReadData();
	}

	public override GameMainControl createGameMainControl()
	{
		return new GGameMainControl();
	}

	public override KeyboardControl createKeyboardControl()
	{
		return new GKeyboardControl();
	}

	public override Player createPlayer()
	{
		return new GPlayer();
	}

	public override FGUIControl createFGUIControl()
	{
		Debug.Log("H层 createFGUIControl");
		return new GFGUIControl();
	}
}
