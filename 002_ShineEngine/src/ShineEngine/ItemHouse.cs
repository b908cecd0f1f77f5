/*
 * Binds one clickable house list item to its FairyGUI layout and owns its ItemHouseLogic. The
 * logic is created, bound and registered with GameC.fgui in the constructor, and unregistered and
 * disposed before the base in Dispose. ConstructFromXML assigns the fields by child position
 * before calling show.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class ItemHouse:BaseButtonModel
	{
		public FairyGUI.Controller lockHouse;
		public FairyGUI.Controller isguide;
		public FairyGUI.GImage areaGuang;
		public FGUILoader houseIcon;
		public FGUITextField houseName;
		public FGUITextField houseNumber;
		public FairyGUI.GImage icon_lock;

		public  const string URL = "ui://9ex6mw22c9662c";

		public ItemHouseLogic logic
		{
			get { return (ItemHouseLogic)_logic; }
		}

		public ItemHouse()
		{
			_logic = new ItemHouseLogic();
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
			 houseIcon=(FGUILoader)GetChildAt(1);
			 houseName=(FGUITextField)GetChildAt(2);
			 // Index 3 is skipped here, as in the factory item, so this layout must keep the same
			 // child order for the casts to hold.
			 houseNumber=(FGUITextField)GetChildAt(4);
			 icon_lock=(FairyGUI.GImage)GetChildAt(5);
			_logic.show();
		}
	}
}
