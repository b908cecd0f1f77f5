/*
 * Generated model for the level-up reward panel. It binds the reward list, the close and reward
 * buttons, a group, a star image, the level label and the first transition, which the logic plays
 * on show.
 */
using ExcelConfig;
using UnityEngine;
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;

/// <summary>
/// 模块模型
/// </summary>
public class UIShengjinew:BaseModel 
{
	public FairyGUI.GList rewardlist;
	public FairyGUI.GButton closeBtn;
	public FairyGUI.GButton rewardBtn;
	public FairyGUI.GGroup viewnode;
	public FairyGUI.GImage star1;
	public FGUITextField level;
	public FairyGUI.Transition animation;
	public const string URL = "ui://k1j9mexrib6nj";

	public UIShengjinewLogic logic{get{return (UIShengjinewLogic)_logic;}}
		
	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
		rewardlist = (FairyGUI.GList)(GetChildAt(2));
		closeBtn = (FairyGUI.GButton)(GetChildAt(3));
		rewardBtn = (FairyGUI.GButton)(GetChildAt(4));
		viewnode = (FairyGUI.GGroup)(GetChildAt(5));
		star1 = (FairyGUI.GImage)(GetChildAt(6));
		// Index 12 skips children 7 to 11, which are not bound.
		level = (FGUITextField)(GetChildAt(12));
		animation = GetTransitionAt(0);
	}
	
}
