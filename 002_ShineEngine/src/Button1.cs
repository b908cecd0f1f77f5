/*
 * Wraps a FairyGUI toggle button. Its constructor creates a Button1Logic and registers it with
 * GameC.fgui, and building from XML binds the IsOpen controller and then shows that logic.
 */
using FairyGUI;

/// <summary>
/// Generated from FairyGUI by Shine@ShineTool
/// </summary>
public class Button1 : BaseButtonModel
{
	public Controller IsOpen;
	/// <summary>
	/// 资源URL
	/// </summary>
	public const string URL = "ui://toxm3tmuqmyk1";

	public Button1Logic logic{get{return ((Button1Logic)_logic);}}

	public Button1()
	{
		_logic=new Button1Logic();
		_logic.bindModel(this);
		GameC.fgui.addItemLogic(_logic);
	}

	public override void Dispose()
	{
		GameC.fgui.removeItemLogic(logic);
		logic.dispose();
		base.Dispose();
	}

	override public void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);

		// Controller index 1 follows the component's layout in the package.
		IsOpen=GetControllerAt(1);

		_logic.show();
	}
}
