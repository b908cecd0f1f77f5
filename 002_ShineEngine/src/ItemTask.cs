/*
 * Hosts one ItemSmallMaterInfo child for a task row; its ItemTaskLogic is created, bound and
 * registered on construction and shown once the child is bound from XML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class ItemTask : BaseModel
{
    public ItemSmallMaterInfo item;

    public const string URL = "ui://q1rf4s12pj0q3";

    public ItemTaskLogic logic
    {
        get
        {
            return (ItemTaskLogic)_logic;
        }
    }

    public ItemTask() : base()
    {
        _logic = new ItemTaskLogic();
        _logic.bindModel(this);
        GameC.fgui.addItemLogic(_logic);
    }

    public override void Dispose()
    {
        GameC.fgui.removeItemLogic(this.logic);
        this.logic.dispose();
        base.Dispose();
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        // Index 1 is used, so child 0 gets no field here.
        item = (ItemSmallMaterInfo)GetChildAt(1);
        _logic.show();
    }
}
