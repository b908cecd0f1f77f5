/*
 * Ties a FairyGUI component to its own ItemUpgradeInfoLogic. The constructor creates and registers
 * the logic. ConstructFromXML fills the controller and child fields from fixed child indices, then
 * shows the logic. Dispose unregisters and disposes the logic before the base teardown.
 */
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;
using UnityEngine;

/// <summary>
/// ItemUpgradeInfo
///</summary>
public class ItemUpgradeInfo:BaseModel
{
	public Controller use;
	public FGUILoader itemIcon;
	public FGUITextField needNumber;
	public const string URL = "ui://9779l2cgrlt03";

	public ItemUpgradeInfoLogic logic
	{
		get
		{
			return (ItemUpgradeInfoLogic)_logic;
		}
	}

	public ItemUpgradeInfo()
	{
		_logic = new ItemUpgradeInfoLogic();
		_logic.bindModel(this);
		GameC.fgui.addItemLogic(_logic);
	}

	public override void Dispose()
	{
		GameC.fgui.removeItemLogic(logic);
		logic.dispose();
		base.Dispose();
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		use = GetControllerAt(0);
		itemIcon = (FGUILoader)GetChildAt(1);
		needNumber = (FGUITextField)GetChildAt(2);
		_logic.show();
	}
}
