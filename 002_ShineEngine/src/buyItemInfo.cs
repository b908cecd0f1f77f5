/*
 * A component with an icon and a count text. The constructor creates and registers a
 * buyItemInfoLogic. ConstructFromXML assigns both fields before showing the logic, whose init
 * writes to them. Dispose unregisters and disposes the logic first.
 */
using ShineEngine;
using FairyGUI;
using FairyGUI.Utils;
using shineFgui;
using UnityEngine;

/// <summary>
/// buyItemInfo
///</summary>
public class buyItemInfo:BaseModel
{
	public FGUILoader itemIcon;
	public FGUITextField needNumber;
	public const string URL = "ui://9779l2cgj0f0g";

	public buyItemInfoLogic logic
	{
		get
		{
			return (buyItemInfoLogic)_logic;
		}
	}

	public buyItemInfo()
	{
		_logic = new buyItemInfoLogic();
		_logic.bindModel(this);
		GameC.fgui.addItemLogic(_logic);
	}

	public override void Dispose()
	{
		GameC.fgui.removeItemLogic(logic);
		logic.dispose();
		base.Dispose();
	}

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		itemIcon = (FGUILoader)GetChildAt(0);
		needNumber = (FGUITextField)GetChildAt(1);
		_logic.show();
	}
}
