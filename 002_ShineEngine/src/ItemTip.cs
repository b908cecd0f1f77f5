/*
 * Model for a tip component whose constructor creates, binds and registers an ItemTipLogic.
 * ConstructFromXML binds the text field at child index 1 and then shows the logic, and Dispose
 * unregisters the logic before disposing it.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;
using UnityEngine;

/// <summary>
/// ItemTip
/// 创建时间：10/02/2021 11:01:19
/// </summary>
public class ItemTip : BaseModel
{
	public const string URL = "ui://47pu7kcpietm12";
	public ItemTipLogic logic { get { return (ItemTipLogic)_logic; } }

    public FGUITextField tiptext;

    public ItemTip():base()
	{
		_logic = new ItemTipLogic();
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
		tiptext = this.GetChildAt(1) as FGUITextField;
		_logic.show();
	}
}
