/*
 * Game-level application: main and mainForEditor each build a GGameApp and start it in runtime or
 * editor mode, with the game factory and simplified Chinese as the language.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using ShineEngine;

/// <summary>
/// 供游戏使用的GameApp
/// </summary>
[Hotfix]
public class GGameApp:GameApp
{
	public static void main()
	{
		new GGameApp().start();
	}
	
	public static void mainForEditor()
	{
		new GGameApp().startForEditor();
	}
	
	protected override GameFactoryControl createGameFactoryControl()
	{
		return new GGameFactoryControl();
	}

	protected override void initSetting()
	{
		base.initSetting();

		//游戏设定
		CommonSetting.languageType = LanguageType.Zh_CN;
	}
}
