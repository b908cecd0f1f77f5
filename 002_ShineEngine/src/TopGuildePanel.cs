/*
 * Guide panel model whose ConstructFromXML binds a controller, background image, tip text, guide
 * item and tip group by fixed indices, leaving children 2 and 3 unbound. TopGuildePanelLogic reads
 * these fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;

/// <summary>
/// TopGuildePanel界面
/// 创建时间：08/02/2021 15:33:04
/// </summary>
public class TopGuildePanel:BaseModel
{
	public const string URL = "ui://stirm153d3k01";
	public FairyGUI.Controller tipvisible;
	public FairyGUI.GImage bg;
	public FGUITextField guideTip;
	public ItemGuide guide;
	public FairyGUI.GGroup tip;
	public TopGuildePanelLogic logic{ get{ return (TopGuildePanelLogic)_logic; } }

	public override void ConstructFromXML(XML xml)
	{
	    base.ConstructFromXML(xml);
		tipvisible = GetControllerAt(0);
		bg = (FairyGUI.GImage)GetChildAt(0);
		guideTip = (FGUITextField)GetChildAt(1);
		guide = (ItemGuide)GetChildAt(4);
		tip = (FairyGUI.GGroup)GetChildAt(5);
	}
}
