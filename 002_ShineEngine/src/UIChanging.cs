/*
 * Reads a countdown dialog's title, countdown text, video button, buy button and close button from
 * fixed child indices after base construction. Child 7 must be a buyButton, whose constructor
 * registers its own logic.
 */
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;
using UnityEngine;

/// <summary>
/// UIChanging
///</summary>
public class UIChanging:BaseModel
{
	public FGUITextField title;
	public FGUITextField countDownTime;
	public GButton lookVedioButton;
	public buyButton buyButton;
	public GButton closeButton;
	public const string URL = "ui://9779l2cgovgsc";

	public UIChangingLogic logic
	{
		get
		{
			return (UIChangingLogic)_logic;
		}
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		title = (FGUITextField)GetChildAt(3);
		countDownTime = (FGUITextField)GetChildAt(5);
		lookVedioButton = (GButton)GetChildAt(6);
		buyButton = (buyButton)GetChildAt(7);
		closeButton = (GButton)GetChildAt(8);
	}
}
