/*
 * Holds the upgrade window's reward texts, action buttons, current and next model icons, a glow
 * image and ten ItemUpgradeInfo material slots. ConstructFromXML takes each of these from a fixed
 * child index. UIUpgradeLogic copies the slots into its own list when it is shown, so these fields
 * must be filled before then.
 */
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;
using UnityEngine;

/// <summary>
/// UIUpgrade
///</summary>
public class UIUpgrade:BaseModel
{
	public FGUITextField addpeople;
	public FGUITextField addgold;
	public FGUITextField addexp;
	public GButton upgradeButton;
	public GButton refreshMatButton;
	public GButton changeButton;
	public GImage nextGuang;
	public FGUILoader curModelIcon;
	public FGUILoader nextModeIcon;
	public ItemUpgradeInfo one;
	public ItemUpgradeInfo two;
	public ItemUpgradeInfo three;
	public ItemUpgradeInfo four;
	public ItemUpgradeInfo five;
	public ItemUpgradeInfo six;
	public ItemUpgradeInfo seven;
	public ItemUpgradeInfo eight;
	public ItemUpgradeInfo nine;
	public ItemUpgradeInfo ten;
	public GButton clostButton;
	public const string URL = "ui://9779l2cgrlt00";

	public UIUpgradeLogic logic
	{
		get
		{
			return (UIUpgradeLogic)_logic;
		}
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		addpeople = (FGUITextField)GetChildAt(6);
		addgold = (FGUITextField)GetChildAt(7);
		addexp = (FGUITextField)GetChildAt(8);
		upgradeButton = (GButton)GetChildAt(9);
		refreshMatButton = (GButton)GetChildAt(10);
		changeButton = (GButton)GetChildAt(11);
		nextGuang = (GImage)GetChildAt(14);
		curModelIcon = (FGUILoader)GetChildAt(15);
		nextModeIcon = (FGUILoader)GetChildAt(16);
		// The ten slots are children 19 through 28, in order from one to ten. UIUpgradeLogic maps
		// one-based grid numbers from config onto this order, so reordering these assignments
		// moves materials to different slots.
		one = (ItemUpgradeInfo)GetChildAt(19);
		two = (ItemUpgradeInfo)GetChildAt(20);
		three = (ItemUpgradeInfo)GetChildAt(21);
		four = (ItemUpgradeInfo)GetChildAt(22);
		five = (ItemUpgradeInfo)GetChildAt(23);
		six = (ItemUpgradeInfo)GetChildAt(24);
		seven = (ItemUpgradeInfo)GetChildAt(25);
		eight = (ItemUpgradeInfo)GetChildAt(26);
		nine = (ItemUpgradeInfo)GetChildAt(27);
		ten = (ItemUpgradeInfo)GetChildAt(28);
		clostButton = (GButton)GetChildAt(32);
	}
}
