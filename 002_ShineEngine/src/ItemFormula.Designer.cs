public class ItemFormula : BaseModel
{
	public FairyGUI.Controller unlock;
	public FGUILoader formulaIcon;
	public FairyGUI.GList formulaList;
	public FGUITextField productNum;
	public FGUITextField unlockLevelText;
	public const string URL = "ui://mz9oovthidiw14";

	public ItemFormulaLogic logic
	{
		get { return (ItemFormulaLogic) _logic;}
	}
	
	
	public ItemFormula()
	{
		_logic = new ItemFormulaLogic();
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
		
		unlock = GetControllerAt(0);
		formulaIcon = (FGUILoader)GetChildAt(1);
		formulaList = (FairyGUI.GList)GetChildAt(4);
		productNum = (FGUITextField)GetChildAt(5);
		unlockLevelText = (FGUITextField)GetChildAt(6);
        _logic.show();
    
	}
}
