/*
 * Exposes a confirmation dialog's title, description, countdown text and three buttons by reading
 * children at fixed indices after base construction. Indices 0 to 3 and 6 are skipped, so the
 * package's child order must match these casts.
 */
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;
using UnityEngine;

/// <summary>
/// UIChange
///</summary>
public class UIChange:BaseModel
{
	public FGUITextField title;
	public FGUITextField description;
	public FGUITextField countdownTime;
	public GButton nothanksButton;
	public GButton confirmButton;
	public GButton btn_close;
	public const string URL = "ui://9779l2cgj2zw9";

	public UIChangeLogic logic
	{
		get
		{
			return (UIChangeLogic)_logic;
		}
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		title = (FGUITextField)GetChildAt(4);
		description = (FGUITextField)GetChildAt(5);
		countdownTime = (FGUITextField)GetChildAt(7);
		nothanksButton = (GButton)GetChildAt(8);
		confirmButton = (GButton)GetChildAt(9);
		btn_close = (GButton)GetChildAt(10);
	}
}
