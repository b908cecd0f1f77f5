public class unlockBtn : BaseButtonModel
{
	public FairyGUI.Controller showVideo;
	public FGUITextField unlockText;
	public const string URL = "ui://mz9oovthgxvx11";

	public unlockBtnLogic logic
	{
		get { return (unlockBtnLogic) _logic;}
	}
	
	
	public unlockBtn()
	{
		_logic = new unlockBtnLogic();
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
		
		showVideo = GetControllerAt(1);
		unlockText = (FGUITextField)GetChildAt(5);
        _logic.show();
    
	}
}
