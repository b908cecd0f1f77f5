/*
 * Binds the road panel: a roadControl controller, build, upgrade and remove buttons, and three
 * groups (build, upgrade, remove), each with its own text and, for upgrade and remove, its own
 * action button, plus a close button. Fields are taken from widely spaced child indices, so the
 * layout's child order must stay fixed.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class UIRoadPanel:BaseModel
	{
		public FairyGUI.Controller roadControl;
		public FairyGUI.GButton buildButton;
		public FairyGUI.GButton upgradeButton;
		public FairyGUI.GButton removeButton;
		public FairyGUI.GImage buildSelected;
		public FGUITextField desText;
		public FairyGUI.GGroup build;
		public FGUITextField upgradeCostText;
		public FairyGUI.GButton upgradePanelBtn;
		public FairyGUI.GGroup upgrade;
		public FGUITextField removeText;
		public FairyGUI.GButton removePanelBtn;
		public FairyGUI.GGroup remove;
		public FairyGUI.GButton closeButton;

		public  const string URL = "ui://9ex6mw22n1r3m";

		public UIRoadPanelLogic logic
		{
			get { return (UIRoadPanelLogic)_logic; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 roadControl=GetControllerAt(0);
			 buildButton=(FairyGUI.GButton)GetChildAt(5);
			 upgradeButton=(FairyGUI.GButton)GetChildAt(6);
			 removeButton=(FairyGUI.GButton)GetChildAt(7);
			 buildSelected=(FairyGUI.GImage)GetChildAt(10);
			 desText=(FGUITextField)GetChildAt(11);
			 build=(FairyGUI.GGroup)GetChildAt(12);
			 // Indices 13 to 25 are skipped, so each group's text and button are bound right
			 // before the group itself, for example 26 and 27 before upgrade at 28, and 37 and 38
			 // before remove at 39.
			 upgradeCostText=(FGUITextField)GetChildAt(26);
			 upgradePanelBtn=(FairyGUI.GButton)GetChildAt(27);
			 upgrade=(FairyGUI.GGroup)GetChildAt(28);
			 removeText=(FGUITextField)GetChildAt(37);
			 removePanelBtn=(FairyGUI.GButton)GetChildAt(38);
			 remove=(FairyGUI.GGroup)GetChildAt(39);
			 closeButton=(FairyGUI.GButton)GetChildAt(40);
		}
	}
}
