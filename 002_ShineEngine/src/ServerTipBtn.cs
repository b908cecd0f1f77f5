/// <summary>
/// Button model that caches its tip text field at child 1. Its logic is bound and registered in the
/// constructor, shown after ConstructFromXML, and unregistered and disposed in Dispose.
/// </summary>
public class ServerTipBtn:BaseButtonModel
{
	public FGUITextField tipText;
	
	public ServerTipBtnLogic logic=>(ServerTipBtnLogic)_logic;

	/** 注册全部的自定义项***/
	public ServerTipBtn()
	{
		_logic=new ServerTipBtnLogic();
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
		tipText=(FGUITextField)GetChildAt(1);
		_logic.show();
	}
	
	public const string URL="ui://7667tii2dtbmg";
}
