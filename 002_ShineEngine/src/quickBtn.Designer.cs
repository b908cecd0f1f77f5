public class quickBtn : BaseButtonModel
{
	public FGUITextField quickCost;
	public const string URL = "ui://mz9oovtho64ut";

	public quickBtnLogic logic
	{
		get { return (quickBtnLogic) _logic;}
	}
	
	
	public quickBtn()
	{
		_logic = new quickBtnLogic();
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
		
		quickCost = (FGUITextField)GetChildAt(2);
        _logic.show();
    
	}
}
