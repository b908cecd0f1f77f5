/*
 * Binds the house panel, which has the same index layout as the factory panel. The only difference
 * is that child 9 is a livePeople text instead of a build price. No logic is created here, and
 * ConstructFromXML only assigns fields.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class UIHousePanel:BaseModel
	{
		public FairyGUI.Controller showInfo;
		public FairyGUI.GButton closePanelBtn;
		public FairyGUI.GList houseList;
		public FairyGUI.GGroup housePanel;
		public FGUITextField infoName;
		public FGUITextField livePeople;
		public FGUITextField lockLevel;
		public FairyGUI.GGroup infoPanel;

		public  const string URL = "ui://9ex6mw229y1g1x";

		public UIHousePanelLogic logic
		{
			get { return (UIHousePanelLogic)_logic; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 showInfo=GetControllerAt(0);
			 closePanelBtn=(FairyGUI.GButton)GetChildAt(2);
			 houseList=(FairyGUI.GList)GetChildAt(3);
			 housePanel=(FairyGUI.GGroup)GetChildAt(4);
			 infoName=(FGUITextField)GetChildAt(6);
			 livePeople=(FGUITextField)GetChildAt(9);
			 lockLevel=(FGUITextField)GetChildAt(11);
			 infoPanel=(FairyGUI.GGroup)GetChildAt(12);
		}
	}
}
