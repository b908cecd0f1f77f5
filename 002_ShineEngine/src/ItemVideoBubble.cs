/// <summary>
/// Model for one video button at child 0. The constructor binds its logic and registers it with
/// GameC.fgui. ConstructFromXML caches the button and then shows the logic. Dispose unregisters and
/// disposes the logic first.
/// </summary>
public class ItemVideoBubble:BaseModel
{
	public FairyGUI.GButton videoButton;
	
	public ItemVideoBubbleLogic logic=>(ItemVideoBubbleLogic)_logic;

	/** 注册全部的自定义项***/
	public ItemVideoBubble()
	{
		_logic=new ItemVideoBubbleLogic();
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
	
		videoButton=(FairyGUI.GButton)GetChildAt(0);
		_logic.show();
	}
	
	public const string URL="ui://7667tii2w6zpn";
}
