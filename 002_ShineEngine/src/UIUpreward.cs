using fui;
using FairTable;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;

/// <summary>
/// UIUpreward 界面
/// </summary>
[Hotfix]
public class UIUpreward:BaseModel
{
	public const string URL="ui://it08n9kqpjb57";

	/// <summary>
	///closeBtn 关闭按钮
	///</summary>
	public GButton closeBtn;
	/// <summary>
	///RewardBtn 奖励按钮
	///</summary>
	public GButton rewardBtn;
	/// <summary>
	///rewardlist 奖励列表
	///</summary>
	public GList rewardlist;

	public UIUprewardLogic logic
	{
		get{ return (UIUprewardLogic)_logic;}
	}

	override public void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		// Children are bound by index. Moving any of these in the layout breaks the casts made
		// here.
		closeBtn=(GButton)GetChildAt(4);
		rewardBtn=(GButton)GetChildAt(5);
		rewardlist=(GList)GetChildAt(6);
	}
}
