public class ItemSmallMaterInfo : BaseModel
{
	public FGUILoader infoIcon;
	public FGUITextField infoNum;
	public const string URL = "ui://mz9oovthidiw15";

	public ItemSmallMaterInfoLogic logic
	{
		get { return (ItemSmallMaterInfoLogic) _logic;}
	}
	
	
	public ItemSmallMaterInfo()
	{
		_logic = new ItemSmallMaterInfoLogic();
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
		
		infoIcon = (FGUILoader)GetChildAt(0);
		infoNum = (FGUITextField)GetChildAt(1);
        _logic.show();
    
	}
}
