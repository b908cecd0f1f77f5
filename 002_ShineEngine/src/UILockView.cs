using fui;
using FairTable;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;

/// <summary>
/// UILockView 界面
/// </summary>
[Hotfix]
public class UILockView:BaseModel
{
	public const string URL="ui://it08n9kqpjb5b";

	/// <summary>
	///CloseBtn 关闭按钮
	///</summary>
	public GButton closeBtn;
	/// <summary>
	///LockList 解锁列表
	///</summary>
	public GList lockList;
	/// <summary>
	///okbtn 抽奖按钮
	///</summary>
	public GButton okbtn;

	public UILockViewLogic logic
	{
		get{ return (UILockViewLogic)_logic;}
	}

	override public void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		// Opened when the level-up reward panel closes. Children are bound by index, so reordering
		// them in the layout breaks these casts.
		closeBtn=(GButton)GetChildAt(4);
		lockList=(GList)GetChildAt(5);
		okbtn=(GButton)GetChildAt(6);
	}
}
