/*
 * Bubble component whose constructor binds an ItemFactoryBubbleLogic and registers it with
 * GameC.fgui. ConstructFromXML caches controller 0, a text field and six graph slots by child
 * index, then shows the logic. Dispose unregisters and disposes the logic before the base
 * disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;
using UnityEngine;

public class ItemFactoryBubble : BaseModel
{
	public FairyGUI.Controller control;
	public FGUITextField aa;
	public FairyGUI.GGraph pos0_0;
	public FairyGUI.GGraph pos1_1;
	public FairyGUI.GGraph pos1_0;
	public FairyGUI.GGraph pos2_2;
	public FairyGUI.GGraph pos2_1;
	public FairyGUI.GGraph pos2_0;

	public const string URL = "ui://7667tii2g1494";

	public ItemFactoryBubbleLogic logic {get{ return (ItemFactoryBubbleLogic)_logic;}}

	public ItemFactoryBubble()
	{
		_logic = new ItemFactoryBubbleLogic();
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

		// Children 2 and 5 are not cached. Each cast assumes this exact child order in the XML,
		// and a different type at an index throws InvalidCastException.
		control = GetControllerAt(0);
		aa = (FGUITextField)GetChildAt(0);
		pos0_0 = (FairyGUI.GGraph)GetChildAt(1);
		pos1_1 = (FairyGUI.GGraph)GetChildAt(3);
		pos1_0 = (FairyGUI.GGraph)GetChildAt(4);
		pos2_2 = (FairyGUI.GGraph)GetChildAt(6);
		pos2_1 = (FairyGUI.GGraph)GetChildAt(7);
		pos2_0 = (FairyGUI.GGraph)GetChildAt(8);

		_logic.show();
	}

}
