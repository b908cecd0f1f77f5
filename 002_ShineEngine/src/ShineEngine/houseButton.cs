/*
 * Binds the house button's red-point controller at index 1 and its image at child 2, and owns a
 * houseButtonLogic. The logic is registered with GameC.fgui in the constructor, removed in
 * Dispose, and shown once ConstructFromXML has set both fields.
 */
using FairyGUI;

namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class houseButton:BaseButtonModel
	{
		public FairyGUI.Controller showred;
		public FairyGUI.GImage redpoint;

		public  const string URL = "ui://9ex6mw22a0ce6";

		public houseButtonLogic logic
		{
			get { return (houseButtonLogic)_logic; }
		}

		public houseButton()
		{
			_logic = new houseButtonLogic();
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
			 redpoint=(FairyGUI.GImage)GetChildAt(2);
			_logic.show();
		}
	}
}
