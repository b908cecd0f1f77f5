/*
 * Buy button component that adds a cost text field to the base button and owns a
 * storeBuyButtonLogic. The logic is registered with GameC.fgui on construction, then unregistered
 * and disposed before the base button is disposed.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class storeBuyButton : BaseButtonModel
{
    public FGUITextField costvalue;

    public const string URL = "ui://x0bqsemqw6zpb";

    public storeBuyButtonLogic logic
    {
        get
        {
            return (storeBuyButtonLogic)_logic;
        }
    }

    public storeBuyButton() : base()
    {
        _logic = new storeBuyButtonLogic();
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

        // Child 2 holds the cost text and is bound before the logic is shown.
        costvalue = (FGUITextField)GetChildAt(2);
        _logic.show();
    }
}
