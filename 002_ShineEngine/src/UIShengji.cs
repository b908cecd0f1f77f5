/*
 * Generated container model for the level-up screen; it binds child 1 as the nested UIShengjinew
 * component, which UIShengjiLogic drives through its child logic "shengji".
 */
using ExcelConfig;
using UnityEngine;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;

/// <summary>
/// 模块模型
/// </summary>
public class UIShengji:BaseModel 
{
	public UIShengjinew shengji;
	public const string URL = "ui://k1j9mexrhbyt9";

	public UIShengjiLogic logic{get{return (UIShengjiLogic)_logic;}}
		
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		shengji = (UIShengjinew)(GetChildAt(1));
	}
	
}
