/// <summary>
/// Model for a server bubble with a tip controller, a tip button (child 0) and an icon button
/// (child 1). Its logic is created, bound and registered in the constructor, shown after
/// ConstructFromXML, and unregistered and disposed in Dispose.
/// </summary>
public class ItemServerBubble:BaseModel
{
	public FairyGUI.Controller showTip;
	public ServerTipBtn serverTip;
	public ServerIconBtn serverIcon;
	
	public ItemServerBubbleLogic logic=>(ItemServerBubbleLogic)_logic;

	/** 注册全部的自定义项***/
	public ItemServerBubble()
	{
		_logic=new ItemServerBubbleLogic();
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
	
		showTip=GetControllerAt(0);
		serverTip=(ServerTipBtn)GetChildAt(0);
		serverIcon=(ServerIconBtn)GetChildAt(1);
		_logic.show();
	}
	
	public const string URL="ui://7667tii2k9x2e";
}
