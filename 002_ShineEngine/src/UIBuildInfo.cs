/*
 * Generated view model for the building info panel: once the base class has built the component
 * from XML, fixed child indices are cast to the typed fields that UIBuildInfoLogic reads.
 */
using ExcelConfig;
using UnityEngine;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;

/// <summary>
/// 模块模型
/// </summary>
public class UIBuildInfo:BaseModel 
{
	public FairyGUI.GButton clostBtn;
	public FGUITextField infoName;
	public FGUILoader buildIcon;
	public FGUITextField valueText;
	public FairyGUI.GButton longpressBtn;
	public FGUILoader titleIcon;
	public const string URL = "ui://xh3w4dcxw6zp0";

	public UIBuildInfoLogic logic{get{return (UIBuildInfoLogic)_logic;}}
		
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		// Indices follow the component's child order; children 0, 2 and 4 are not bound, and a
		// child of another type makes its cast throw.
		clostBtn = (FairyGUI.GButton)(GetChildAt(1));
		infoName = (FGUITextField)(GetChildAt(3));
		buildIcon = (FGUILoader)(GetChildAt(5));
		valueText = (FGUITextField)(GetChildAt(6));
		longpressBtn = (FairyGUI.GButton)(GetChildAt(7));
		titleIcon = (FGUILoader)(GetChildAt(8));
	}
	
}
