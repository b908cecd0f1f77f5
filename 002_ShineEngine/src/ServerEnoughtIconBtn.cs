/// <summary>
/// Button model whose icon loader is child 1, with child 0 left to the base button. Its logic is
/// bound and registered on construction, shown after ConstructFromXML, and unregistered and
/// disposed in Dispose.
/// </summary>
public class ServerEnoughtIconBtn:BaseButtonModel
{
	public FGUILoader loaderIcon;
	
	public ServerEnoughtIconBtnLogic logic=>(ServerEnoughtIconBtnLogic)_logic;

	/** 注册全部的自定义项***/
	public ServerEnoughtIconBtn()
	{
		_logic=new ServerEnoughtIconBtnLogic();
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
		loaderIcon=(FGUILoader)GetChildAt(1);
		_logic.show();
	}
	
	public const string URL="ui://7667tii2d82m10";
}
