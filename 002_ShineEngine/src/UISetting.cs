/*
 * View model for the settings panel. It binds a close button and two Button1 toggles, for music
 * and sound effects, by child index after the base builds from XML.
 */
using FairyGUI;

/// <summary>
/// Generated from FairyGUI by Shine@ShineTool
/// </summary>
public class UISetting : BaseModel
{
	public GButton closeBtn;
	public Button1 musicBtn;
	public Button1 effectBtn;
	/// <summary>
	/// 资源URL
	/// </summary>
	public const string URL = "ui://toxm3tmuqmyk0";

	public UISettingLogic logic{get{return ((UISettingLogic)_logic);}}

	override public void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		closeBtn=((GButton)(this.GetChildAt(3)));
		musicBtn=((Button1)(this.GetChildAt(11)));
		effectBtn=((Button1)(this.GetChildAt(14)));
	}
}
