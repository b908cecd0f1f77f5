using fui;
using FairTable;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;

/// <summary>
/// UISetNameView 界面
/// </summary>
[Hotfix]
public class UISetNameView:BaseModel
{
	public const string URL="ui://it08n9kqpjb55";

	/// <summary>
	///close 关闭按钮
	///</summary>
	public GButton close;
	/// <summary>
	///inputname 通用输入文本域
	///</summary>
	public GTextInput inputname;
	/// <summary>
	///okbtn 确认按钮
	///</summary>
	public GButton okbtn;

	public UISetNameViewLogic logic
	{
		get{ return (UISetNameViewLogic)_logic;}
	}

	override public void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		// Children are bound by index, so the gaps between 4, 7 and 9 must match the layout's
		// child order.
		close=(GButton)GetChildAt(4);
		inputname=(GTextInput)GetChildAt(7);
		okbtn=(GButton)GetChildAt(9);
	}
}
