/*
 * List item showing an unlock icon and name, wired like the reward item: its logic is created,
 * bound and registered on construction, shown after children bind, and unregistered and disposed
 * on Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;

/// <summary>
/// ItemUnlock item
/// </summary>
[Hotfix]
public class ItemUnlock:BaseModel
{
	public const string URL="ui://it08n9kqpjb52";

	/// <summary>
	///UnlockIcon 
	///</summary>
	public FGUILoader unlockIcon;
	/// <summary>
	///UnlockName 
	///</summary>
	public FGUITextField unlockName;

	public ItemUnlock()
	{
		_logic=new ItemUnlockLogic();
		_logic.bindModel(this);
		GameC.fgui.addItemLogic((ItemLogic)_logic);
	}

	public ItemUnlockLogic logic
	{
		get{ return (ItemUnlockLogic)_logic;}
	}

	public override void Dispose()
	{
		GameC.fgui.removeItemLogic((ItemLogic)logic);
		logic.dispose();
		base.Dispose();
	}
	
	override public void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		// Child positions 0 and 1 come from the package layout order.
		unlockIcon=(FGUILoader)GetChildAt(0);
		unlockName=(FGUITextField)GetChildAt(1);
		_logic.show();
	}
}
