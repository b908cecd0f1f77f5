/*
 * Binds one clickable city-server list item to its FairyGUI layout and owns the logic object
 * behind it. The constructor creates an ItemCityServerLogic, binds it to this model and registers
 * it with GameC.fgui. Dispose reverses those steps and then disposes the base. ConstructFromXML
 * fills the fields by layout position and calls show on the logic only after every field is set.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class ItemCityServer:BaseButtonModel
	{
		public FairyGUI.Controller lockHouse;
		public FairyGUI.Controller isguide;
		public FairyGUI.GImage areaGuang;
		public FGUILoader cityServerIcon;
		public FGUITextField cityServerName;
		public FairyGUI.GImage icon_lock;

		public  const string URL = "ui://9ex6mw22mb322i";

		public ItemCityServerLogic logic
		{
			get { return (ItemCityServerLogic)_logic; }
		}

		public ItemCityServer()
		{
			_logic = new ItemCityServerLogic();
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
			 // Controllers are read from index 1 onward, and index 0 is never bound here.
			 lockHouse=GetControllerAt(1);
			 isguide=GetControllerAt(2);
			 areaGuang=(FairyGUI.GImage)GetChildAt(0);
			 cityServerIcon=(FGUILoader)GetChildAt(1);
			 cityServerName=(FGUITextField)GetChildAt(2);
			 icon_lock=(FairyGUI.GImage)GetChildAt(3);
			_logic.show();
		}
	}
}
