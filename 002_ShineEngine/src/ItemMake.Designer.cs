public class ItemMake : BaseModel
{
	public FairyGUI.Controller state;
	public unlockBtn unlockButton;
	public FairyGUI.GProgressBar makeProgress;
	public ItemMaterialIcon itemIcon;
	public FairyGUI.GButton receiveButton;
	public quickBtn quickButton;
	public FGUITextField timeText;
	public FairyGUI.GGroup info;
	public const string URL = "ui://mz9oovthidiw13";

	public ItemMakeLogic logic
	{
		get { return (ItemMakeLogic) _logic;}
	}
	
	
	public ItemMake()
	{
		_logic = new ItemMakeLogic();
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
		
		state = GetControllerAt(0);
		unlockButton = (unlockBtn)GetChildAt(2);
		makeProgress = (FairyGUI.GProgressBar)GetChildAt(3);
		itemIcon = (ItemMaterialIcon)GetChildAt(4);
		receiveButton = (FairyGUI.GButton)GetChildAt(5);
		quickButton = (quickBtn)GetChildAt(6);
		timeText = (FGUITextField)GetChildAt(7);
		info = (FairyGUI.GGroup)GetChildAt(8);
        _logic.show();
    
	}
}
