/*
 * Binds a plain (non-button) icon item with a loader and a caption, and owns its
 * ItemLiveIconLogic. The logic is registered with GameC.fgui on construction and removed on
 * Dispose. ConstructFromXML binds both children before calling show.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class ItemLiveIcon:BaseModel
	{
		public FGUILoader loaderIcon;
		public FGUITextField iconName;

		public  const string URL = "ui://9ex6mw22f1fj2l";

		public ItemLiveIconLogic logic
		{
			get { return (ItemLiveIconLogic)_logic; }
		}

		public ItemLiveIcon()
		{
			_logic = new ItemLiveIconLogic();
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
			 loaderIcon=(FGUILoader)GetChildAt(0);
			 iconName=(FGUITextField)GetChildAt(1);
			_logic.show();
		}
	}
}
