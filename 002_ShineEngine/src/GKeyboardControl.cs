/*
 * Language switch on key press only: F selects English, G traditional Chinese and D simplified
 * Chinese, while releases and other keys do nothing.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// 键盘控制
/// </summary>
public class GKeyboardControl:KeyboardControl
{
	protected override void onKey(KeyCode code,bool isDown)
	{
		if(!isDown)
			return;
		
		switch(code)
		{
			

			case KeyCode.F:
			{
				GameC.player.setLanguage(LanguageType.English);
			}
				break;
			case KeyCode.G:
			{
				GameC.player.setLanguage(LanguageType.TraditionalChinese);
			}
				break;
			case KeyCode.D:
			{
				GameC.player.setLanguage(LanguageType.Zh_CN);
			}
				break;
		}
	}
}
