/*
 * Binds the server info view: a serverinfo controller, an icon loader, two numbers and a name
 * text, two progress bars and the info_tils group. All are read by fixed child index, and no logic
 * is created or shown.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class UIServerInfoView:BaseModel
	{
		public FairyGUI.Controller serverinfo;
		public FGUILoader tils_icon;
		public FGUITextField tils_3_num;
		public FGUITextField tils_3_name;
		public FGUITextField tils_2_num1;
		public FGUITextField tils_2_num2;
		public FairyGUI.GProgressBar tils_1_progressbar2;
		public FairyGUI.GProgressBar tils_1_progressbar1;
		public FairyGUI.GGroup info_tils;

		public  const string URL = "ui://9ex6mw22e5wk38";

		public UIServerInfoViewLogic logic
		{
			get { return (UIServerInfoViewLogic)_logic; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 serverinfo=GetControllerAt(0);
			 tils_icon=(FGUILoader)GetChildAt(2);
			 tils_3_num=(FGUITextField)GetChildAt(5);
			 tils_3_name=(FGUITextField)GetChildAt(6);
			 tils_2_num1=(FGUITextField)GetChildAt(12);
			 tils_2_num2=(FGUITextField)GetChildAt(13);
			 // The bars are read in reverse name order: progressbar2 is at child 15 and
			 // progressbar1 at child 16.
			 tils_1_progressbar2=(FairyGUI.GProgressBar)GetChildAt(15);
			 tils_1_progressbar1=(FairyGUI.GProgressBar)GetChildAt(16);
			 info_tils=(FairyGUI.GGroup)GetChildAt(20);
		}
	}
}
