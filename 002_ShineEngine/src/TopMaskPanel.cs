/*
 * Mask panel model that binds the mask image at child index 1 and the first transition after XML
 * construction; TopMaskPanelLogic sizes and places that image.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;

/// <summary>
/// TopMaskPanel界面
/// 创建时间：08/02/2021 16:01:46
/// </summary>
public class TopMaskPanel:BaseModel
{
	public const string URL = "ui://stirm153dgpi2";
	public FairyGUI.GImage maskicon;
	public FairyGUI.Transition t0;
	public TopMaskPanelLogic logic{ get{ return (TopMaskPanelLogic)_logic; } }

	public override void ConstructFromXML(XML xml)
	{
	    base.ConstructFromXML(xml);
		maskicon = (FairyGUI.GImage)GetChildAt(1);
		t0 = GetTransitionAt(0);
	}
}
