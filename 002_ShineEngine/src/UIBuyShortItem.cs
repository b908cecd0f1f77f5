/*
 * Maps a purchase dialog's children into typed fields by fixed index. It creates no logic here, so
 * the logic property only casts whatever _logic holds.
 */
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;
using UnityEngine;

/// <summary>
/// UIBuyShortItem
///</summary>
public class UIBuyShortItem:BaseModel
{
	public GButton closeButton;
	public GList shortList;
	public buyButton buyButton;
	public const string URL = "ui://9779l2cgxafe7";

	public UIBuyShortItemLogic logic
	{
		get
		{
			return (UIBuyShortItemLogic)_logic;
		}
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		closeButton = (GButton)GetChildAt(3);
		shortList = (GList)GetChildAt(4);
		buyButton = (buyButton)GetChildAt(5);
	}
}
