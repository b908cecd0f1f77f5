/*
 * Binds a FairyGUI confirm component to its ItemConfirmLogic. The constructor creates the logic,
 * binds it to this model and registers it with GameC.fgui. Dispose unregisters and disposes the
 * logic before the base teardown. After the base builds children from XML, fields are taken by
 * fixed index, then the logic is shown.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;
using UnityEngine;

/// <summary>
/// ItemConfirm
/// 创建时间：10/02/2021 11:01:19
/// </summary>
public class ItemConfirm : BaseModel
{
	public const string URL = "ui://47pu7kcpi0sq6";
	public ItemConfirmLogic logic { get { return (ItemConfirmLogic)_logic; } }

    public Controller showRemove;
    public GButton removeBtn;
    public GButton errorBtn;
    public GButton rightBtn;
    public GButton noerrorBtn;
    public GButton norightBtn;

    public ItemConfirm():base()
	{
		_logic = new ItemConfirmLogic();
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
		showRemove = this.GetControllerAt(0);
		removeBtn = this.GetChildAt(0) as GButton;
		errorBtn = this.GetChildAt(1) as GButton;
		rightBtn = this.GetChildAt(2) as GButton;
		// Child index 3 is skipped, so only children 0, 1, 2, 4 and 5 are bound as buttons.
		noerrorBtn = this.GetChildAt(4) as GButton;
		norightBtn = this.GetChildAt(5) as GButton;
		_logic.show();
	}
}
