public class ItemRawBtn : BaseButtonModel
{
	public FairyGUI.Controller unlock;
	public FGUILoader btnIcon;
	public FGUITextField btnName;
	public FGUITextField unlockText;
	public const string URL = "ui://mz9oovthqgudv";

	public ItemRawBtnLogic logic
	{
		get { return (ItemRawBtnLogic) _logic;}
	}
	
	
	public ItemRawBtn()
	{
		_logic = new ItemRawBtnLogic();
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
		
		unlock = GetControllerAt(1);
		btnIcon = (FGUILoader)GetChildAt(2);
		btnName = (FGUITextField)GetChildAt(4);
		unlockText = (FGUITextField)GetChildAt(10);
        _logic.show();
    
	}
}
