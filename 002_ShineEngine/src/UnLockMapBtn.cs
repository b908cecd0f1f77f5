/*
 * Button model for the map-block unlock button. Its constructor creates its own UnLockMapBtnLogic,
 * binds it and registers it with GameC.fgui. Dispose unregisters and disposes it, and
 * ConstructFromXML binds the isvideo controller and then shows the logic.
 */
using FairyGUI;
using FairyGUI.Utils;

//auto gen by fgui
//don't change this file

public partial class UnLockMapBtn : BaseButtonModel
{
	public Controller isvideo;

	public const string URL = "ui://xnt1wkrfw6zp1";

	new public UnLockMapBtnLogic logic
    {
		get
        {
			return (UnLockMapBtnLogic)_logic;
		}
    }

	public UnLockMapBtn()
	{
		_logic=new UnLockMapBtnLogic();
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

		isvideo = GetControllerAt(1);
		_logic.show();
	}
	
}
