/*
 * Binds the city button's red-point controller and image, and owns a cityButtonLogic. The logic is
 * registered with GameC.fgui on construction and removed on Dispose. ConstructFromXML binds the
 * red point before calling show.
 */
using FairyGUI;

namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class cityButton:BaseButtonModel
	{
		public FairyGUI.Controller showred;
		public FairyGUI.GImage redpoint;

		public  const string URL = "ui://9ex6mw229y1g1d";

		public cityButtonLogic logic
		{
			get { return (cityButtonLogic)_logic; }
		}

		public cityButton()
		{
			_logic = new cityButtonLogic();
			_logic.bindModel(this);
			GameC.fgui.addItemLogic(_logic);
		}

		public override void Dispose()
		{
			GameC.fgui.removeItemLogic(logic);
			logic.dispose();
			base.Dispose();
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 showred=GetControllerAt(1);
			 // cityButtonLogic.runAnimation rotates this image, so it must be assigned before show
			 // is called.
			 redpoint=(FairyGUI.GImage)GetChildAt(2);
			_logic.show();
		}
	}
}
