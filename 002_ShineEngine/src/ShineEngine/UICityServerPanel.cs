/*
 * Binds the city-server panel, which has two controllers, a close button, the server list and two
 * groups: the list panel and an info panel with name, price and level texts. No logic is created
 * here, so the logic property only casts whatever _logic the base holds.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class UICityServerPanel:BaseModel
	{
		public FairyGUI.Controller showInfo;
		public FairyGUI.Controller serverinfo;
		public FairyGUI.GButton closePanelBtn;
		public FairyGUI.GList cityServerList;
		public FairyGUI.GGroup cityServerPanel;
		public FGUITextField infoName;
		public FGUITextField buildPrice;
		public FGUITextField lockLevel;
		public FairyGUI.GGroup infoPanel;

		public  const string URL = "ui://9ex6mw22mb322j";

		public UICityServerPanelLogic logic
		{
			get { return (UICityServerPanelLogic)_logic; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 showInfo=GetControllerAt(0);
			 serverinfo=GetControllerAt(1);
			 closePanelBtn=(FairyGUI.GButton)GetChildAt(1);
			 // Indices 0, 2, 5, 7, 8 and 10 are unbound, so these fields depend on the exact child
			 // order of the layout.
			 cityServerList=(FairyGUI.GList)GetChildAt(3);
			 cityServerPanel=(FairyGUI.GGroup)GetChildAt(4);
			 infoName=(FGUITextField)GetChildAt(6);
			 buildPrice=(FGUITextField)GetChildAt(9);
			 lockLevel=(FGUITextField)GetChildAt(11);
			 infoPanel=(FairyGUI.GGroup)GetChildAt(12);
		}
	}
}
