/*
 * Reward item for the level-up view; it registers its own logic on construction, shows it once
 * children are bound, and unregisters and disposes it on Dispose.
 */
using fui;
using FairTable;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;

/// <summary>
/// ItemUpReward item
/// </summary>
[Hotfix]
public class ItemUpReward:BaseModel
{
	public const string URL="ui://it08n9kqpjb5a";

	/// <summary>
	///RewardIcon 
	///</summary>
	public FGUILoader rewardIcon;
	/// <summary>
	///RewardNum 
	///</summary>
	public FGUITextField rewardNum;

	public ItemUpReward()
	{
		_logic=new ItemUpRewardLogic();
		_logic.bindModel(this);
		GameC.fgui.addItemLogic((ItemLogic)_logic);
	}

	public ItemUpRewardLogic logic
	{
		get{ return (ItemUpRewardLogic)_logic;}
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
		// Unlike ItemReward, children start at index 1, so position 0 holds some other element of
		// this component's layout.
		rewardIcon=(FGUILoader)GetChildAt(1);
		rewardNum=(FGUITextField)GetChildAt(2);
		_logic.show();
	}
}
