/*
 * Follows the same pattern as ItemUpgradeInfo, but for a button. The constructor creates and
 * registers a buyButtonLogic. ConstructFromXML takes the cost text from child 2 and then shows the
 * logic. Dispose unregisters and disposes the logic before the button's own teardown.
 */
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;
using UnityEngine;

/// <summary>
/// buyButton
///</summary>
public class buyButton:BaseButtonModel
{
	public FGUITextField costText;
	public const string URL = "ui://9779l2cgj2zw8";

	public buyButtonLogic logic
	{
		get
		{
			return (buyButtonLogic)_logic;
		}
	}

	public buyButton()
	{
		_logic = new buyButtonLogic();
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
		costText = (FGUITextField)GetChildAt(2);
		_logic.show();
	}
}
