/*
 * View model for the remove-building dialog. After the base builds from XML, it binds two text
 * fields and two buttons by child index.
 */
using FairyGUI;

/// <summary>
/// Generated from FairyGUI by Shine@ShineTool
/// </summary>
public class UIRemove : BaseModel
{
	public FGUITextField buildName;
	public FGUITextField reimburseText;
	public GButton closeBtn;
	public GButton confirmBtn;

	/// <summary>
	/// 资源URL
	/// </summary>
	public const string URL = "ui://2qrzace8mb320";

	public UIRemoveLogic logic{get{return ((UIRemoveLogic)_logic);}}

	override public void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// These indices follow the child order in the package layout.
		buildName=((FGUITextField)(this.GetChildAt(4)));
		reimburseText=((FGUITextField)(this.GetChildAt(9)));
		closeBtn=((GButton)(this.GetChildAt(11)));
		confirmBtn=((GButton)(this.GetChildAt(12)));
	}
}
