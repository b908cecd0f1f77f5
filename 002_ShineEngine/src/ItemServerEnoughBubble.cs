/// <summary>
/// Same layout as the server bubble: controller 0, tip button at child 0, and a
/// ServerEnoughtIconBtn at child 1. Its logic is bound and registered on construction, shown once
/// the children are cached, and unregistered and disposed before the base Dispose.
/// </summary>
public class ItemServerEnoughBubble:BaseModel
{
	public FairyGUI.Controller showTip;
	public ServerTipBtn serverTip;
	public ServerEnoughtIconBtn serverIcon;
	
	public ItemServerEnoughBubbleLogic logic=>(ItemServerEnoughBubbleLogic)_logic;

	/** 注册全部的自定义项***/
	public ItemServerEnoughBubble()
	{
		_logic=new ItemServerEnoughBubbleLogic();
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
		serverIcon=(ServerEnoughtIconBtn)GetChildAt(1);
		_logic.show();
	}
	
	public const string URL="ui://7667tii2d82mz";
}
