/*
 * Binds the build menu view: a road button, the house, factory and city buttons, a type list and a
 * guide graph, plus the enter transition. Unlike the item classes, it has no constructor here,
 * creates and registers no logic, and does not call show after binding.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class UIBuildButtonView:BaseModel
	{
		public FairyGUI.Controller showLiveIcon;
		public FairyGUI.GButton roadButton;
		public houseButton houseButton;
		public factoryButton factroyButton;
		public cityButton cityButton;
		public UICityType liveTypeList;
		public FairyGUI.GGraph guideButton;
		public FairyGUI.Transition enter;

		public  const string URL = "ui://9ex6mw22a0ce4";
		public const string LIVETYPELIST = "liveTypeList";

		public UIBuildButtonViewLogic logic
		{
			get { return (UIBuildButtonViewLogic)_logic; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 showLiveIcon=GetControllerAt(0);
			 roadButton=(FairyGUI.GButton)GetChildAt(0);
			 houseButton=(houseButton)GetChildAt(1);
			 factroyButton=(factoryButton)GetChildAt(2);
			 cityButton=(cityButton)GetChildAt(3);
			 // Child 4 is not bound, so liveTypeList comes from index 5 and guideButton from index
			 // 6.
			 liveTypeList=(UICityType)GetChildAt(5);
			 guideButton=(FairyGUI.GGraph)GetChildAt(6);
			 enter=GetTransitionAt(0);
		}
	}
}
