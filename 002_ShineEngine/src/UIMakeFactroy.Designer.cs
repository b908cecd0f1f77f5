public class UIMakeFactroy : BaseModel
{
	public FairyGUI.GButton closePanelBtn;
	public FairyGUI.GList makeItemList;
	public FGUITextField factroyName;
	public FairyGUI.GList itemList;
	public const string URL = "ui://mz9oovtho64u0";

	public UIMakeFactroyLogic logic
	{
		get { return (UIMakeFactroyLogic) _logic;}
	}
	

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		
		closePanelBtn = (FairyGUI.GButton)GetChildAt(3);
		makeItemList = (FairyGUI.GList)GetChildAt(4);
		factroyName = (FGUITextField)GetChildAt(7);
		itemList = (FairyGUI.GList)GetChildAt(8);
	}
}
