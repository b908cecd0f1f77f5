/*
 * Creates a Button2Logic in the constructor, binds it to this component and registers it with
 * GameC.fgui. After XML construction, controller 1 is cached as change and the logic is shown.
 * Dispose unregisters and disposes the logic before the base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;
using UnityEngine;

public class Button2 : BaseButtonModel
{
	public FairyGUI.Controller change;

	public const string URL = "ui://7667tii2mcfo8";

	public Button2Logic logic {get{ return (Button2Logic)_logic;}}

	public Button2()
	{
		_logic = new Button2Logic();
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

		change = GetControllerAt(1);

		_logic.show();
	}

}
