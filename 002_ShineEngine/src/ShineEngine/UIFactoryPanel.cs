/*
 * Binds the factory panel: a showInfo controller, a close button, the factory list and its group,
 * and an info group with name, build price and unlock level texts. Fields come from fixed child
 * indices. No logic is created or shown here.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class UIFactoryPanel:BaseModel
	{
		public FairyGUI.Controller showInfo;
		public FairyGUI.GButton closePanelBtn;
		public FairyGUI.GList factoryList;
		public FairyGUI.GGroup factoryPanel;
		public FGUITextField infoName;
		public FGUITextField buildPrice;
		public FGUITextField lockLevel;
		public FairyGUI.GGroup infoPanel;

		public  const string URL = "ui://9ex6mw22mb322g";

		public UIFactoryPanelLogic logic
		{
			get { return (UIFactoryPanelLogic)_logic; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 showInfo=GetControllerAt(0);
			 closePanelBtn=(FairyGUI.GButton)GetChildAt(2);
			 factoryList=(FairyGUI.GList)GetChildAt(3);
			 factoryPanel=(FairyGUI.GGroup)GetChildAt(4);
			 infoName=(FGUITextField)GetChildAt(6);
			 buildPrice=(FGUITextField)GetChildAt(9);
			 lockLevel=(FGUITextField)GetChildAt(11);
			 infoPanel=(FairyGUI.GGroup)GetChildAt(12);
		}
	}
}
