/*
 * View class for a task dialog. After base.ConstructFromXML creates the children, the named fields
 * are bound by fixed child index. The component's child order must therefore keep those positions.
 */
using FairyGUI;
using FairyGUI.Utils;
using ShineEngine;

/// <summary>
/// UITaskView
/// </summary>
public class UITaskView:BaseModel
{
  	public const string URL="ui://q1rf4s12pj0q0";
  	public GButton btn_exit;
  	public FGUITextField tex_describe;
  	public GList list_item;
  	public FGUITextField tex_gold;
  	public GButton btn_no;
  	public GButton btn_yes;

    public UITaskViewLogic logic { get { return (UITaskViewLogic)_logic; } }

    public override void ConstructFromXML(XML xml) 
	{
		base.ConstructFromXML(xml);
		
      	// Children at other indexes are left unbound.
      	btn_exit = (GButton)GetChildAt(2);
        tex_describe = (FGUITextField)GetChildAt(6);
        list_item = (GList)GetChildAt(7);
        tex_gold = (FGUITextField)GetChildAt(11);
        btn_no = (GButton)GetChildAt(13);
        btn_yes = (GButton)GetChildAt(14);

    }
}
