public class UIRawFactroy : BaseModel
{
	public FairyGUI.GButton closePanelBtn;
	public FairyGUI.GList rawButtonList;
	public FGUITextField factroyName;
	public FairyGUI.GList itemList;
	public const string URL = "ui://mz9oovtho64u1";

	public UIRawFactroyLogic logic
	{
		get { return (UIRawFactroyLogic) _logic;}
	}
	

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		
		closePanelBtn = (FairyGUI.GButton)GetChildAt(3);
		rawButtonList = (FairyGUI.GList)GetChildAt(4);
		factroyName = (FGUITextField)GetChildAt(7);
		itemList = (FairyGUI.GList)GetChildAt(8);
	}
}
