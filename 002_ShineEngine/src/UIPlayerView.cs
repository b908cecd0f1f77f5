using fui;
using FairTable;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;

/// <summary>
/// UIPlayerView 界面
/// </summary>
[Hotfix]
public class UIPlayerView:BaseModel
{
	public const string URL="ui://it08n9kqpjb50";

	/// <summary>
	///closebtn 关闭按钮
	///</summary>
	public GButton closebtn;
	/// <summary>
	///playerlevel 玩家等级
	///</summary>
	public FGUITextField playerlevel;
	/// <summary>
	///playerexp 经验
	///</summary>
	public FGUITextField playerexp;
	/// <summary>
	///unlocklist 解锁列表
	///</summary>
	public GList unlocklist;
	/// <summary>
	///rewardlist 升级奖励
	///</summary>
	public GList rewardlist;
	/// <summary>
	///setNameBtn 修改玩家名称
	///</summary>
	public GButton setNameBtn;
	/// <summary>
	///playerName 玩家名称
	///</summary>
	public FGUITextField playerName;

	public UIPlayerViewLogic logic
	{
		get{ return (UIPlayerViewLogic)_logic;}
	}

	override public void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		// Every field is bound by its child index. Reordering or inserting children in the layout
		// breaks these casts or binds the wrong element, so the indexes must be kept in step with
		// the package.
		closebtn=(GButton)GetChildAt(2);
		playerlevel=(FGUITextField)GetChildAt(12);
		playerexp=(FGUITextField)GetChildAt(13);
		unlocklist=(GList)GetChildAt(14);
		rewardlist=(GList)GetChildAt(15);
		setNameBtn=(GButton)GetChildAt(16);
		playerName=(FGUITextField)GetChildAt(17);
	}
}
