/*
 * Binds one clickable factory list item to its FairyGUI layout and owns its ItemFactroyLogic. The
 * constructor creates the logic, binds it to this model and registers it with GameC.fgui. Dispose
 * unregisters it, disposes it and then the base. ConstructFromXML wires the named children by
 * index and then calls show.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class ItemFactroy:BaseButtonModel
	{
		public FairyGUI.Controller lockHouse;
		public FairyGUI.Controller isguide;
		public FairyGUI.GImage areaGuang;
		public FGUILoader factroyIcon;
		public FGUITextField factroyName;
		public FGUITextField factroyNumber;
		public FairyGUI.GImage icon_lock;

		public  const string URL = "ui://9ex6mw22mb322h";

		public ItemFactroyLogic logic
		{
			get { return (ItemFactroyLogic)_logic; }
		}

		public ItemFactroy()
		{
			_logic = new ItemFactroyLogic();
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
			 lockHouse=GetControllerAt(1);
			 isguide=GetControllerAt(2);
			 areaGuang=(FairyGUI.GImage)GetChildAt(0);
			 factroyIcon=(FGUILoader)GetChildAt(1);
			 factroyName=(FGUITextField)GetChildAt(2);
			 // Child 3 is not bound, so the name and number fields sit at indices 2 and 4. Adding
			 // or reordering layout children shifts these positions and makes the casts throw
			 // InvalidCastException.
			 factroyNumber=(FGUITextField)GetChildAt(4);
			 icon_lock=(FairyGUI.GImage)GetChildAt(5);
			_logic.show();
		}
	}
}
