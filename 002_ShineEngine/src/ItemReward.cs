/*
 * List item showing a reward icon and number: the constructor creates and registers its logic,
 * ConstructFromXML binds children by index and then shows, and Dispose unregisters the logic
 * before disposing it.
 */
using fui;
using FairTable;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;

/// <summary>
/// ItemReward item
/// </summary>
[Hotfix]
public class ItemReward:BaseModel
{
	public const string URL="ui://it08n9kqpjb53";

	/// <summary>
	///RewardIcon 
	///</summary>
	public FGUILoader rewardIcon;
	/// <summary>
	///RewardNum 
	///</summary>
	public FGUITextField rewardNum;

	public ItemReward()
	{
		_logic=new ItemRewardLogic();
		_logic.bindModel(this);
		GameC.fgui.addItemLogic((ItemLogic)_logic);
	}

	public ItemRewardLogic logic
	{
		get{ return (ItemRewardLogic)_logic;}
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
		// These indexes must match the child order in the package layout.
		rewardIcon=(FGUILoader)GetChildAt(0);
		rewardNum=(FGUITextField)GetChildAt(1);
		_logic.show();
	}
}
