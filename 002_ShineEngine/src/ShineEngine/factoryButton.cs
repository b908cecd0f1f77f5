/*
 * Binds the factory button's red-point controller and image, and owns a factoryButtonLogic. The
 * logic is registered with GameC.fgui in the constructor and unregistered and disposed in Dispose.
 * ConstructFromXML assigns both fields before show.
 */
using FairyGUI;

namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class factoryButton:BaseButtonModel
	{
		public FairyGUI.Controller showred;
		public FairyGUI.GImage redpoint;

		public  const string URL = "ui://9ex6mw22a0ce7";

		public factoryButtonLogic logic
		{
			get { return (factoryButtonLogic)_logic; }
		}

		public factoryButton()
		{
			_logic = new factoryButtonLogic();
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
			 // factoryButtonLogic.runAnimation tweens this image, so it is bound before show.
			 redpoint=(FairyGUI.GImage)GetChildAt(2);
			_logic.show();
		}
	}
}
