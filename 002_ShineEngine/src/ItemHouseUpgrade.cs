/// <summary>
/// Model for a single upgrade button. The constructor creates and binds its logic and registers it
/// with GameC.fgui. ConstructFromXML takes child 0 and then shows the logic. Dispose unregisters
/// and disposes the logic before the base dispose.
/// </summary>
public class ItemHouseUpgrade:BaseModel
{
	public Button2 upgradeButton;
	
	public ItemHouseUpgradeLogic logic=>(ItemHouseUpgradeLogic)_logic;

	/** 注册全部的自定义项***/
	public ItemHouseUpgrade()
	{
		_logic=new ItemHouseUpgradeLogic();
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
	
		upgradeButton=(Button2)GetChildAt(0);
		_logic.show();
	}
	
	public const string URL="ui://7667tii2mcfo6";
}
