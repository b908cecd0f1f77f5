/*
 * Model that binds its first child as a text field after XML construction; unlike the item models
 * it creates no logic of its own.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;
using UnityEngine;

/// <summary>
/// SceneUIView
/// 创建时间：10/02/2021 11:01:19
/// </summary>
public class SceneUIView : BaseModel
{
	public const string URL = "ui://47pu7kcpkpqp0";
	public SceneUIViewLogic logic { get { return (SceneUIViewLogic)_logic; } }

    public FGUITextField t1;

    public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);
		t1 = this.GetChildAt(0) as FGUITextField;
	}
}
