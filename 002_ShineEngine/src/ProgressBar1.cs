/*
 * Progress bar component that adds a title value text to the base bar and owns a
 * ProgressBar1Logic, registered with GameC.fgui from construction until Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class ProgressBar1 : BaseProgressBarModel
{
    public FGUITextField titlevalue;

    public const string URL = "ui://x0bqsemqw6zp6";

    public ProgressBar1Logic logic
    {
        get
        {
            return (ProgressBar1Logic)_logic;
        }
    }

    public ProgressBar1() : base()
    {
        _logic = new ProgressBar1Logic();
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

        // Only child 2 is bound in this class; children 0 and 1 get no field here.
        titlevalue = (FGUITextField)GetChildAt(2);
        _logic.show();
    }
}
