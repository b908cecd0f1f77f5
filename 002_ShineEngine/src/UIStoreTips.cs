/*
 * Tips window model that binds closeBtn and upBtn at child indexes 4 and 7; it creates no logic of
 * its own and does not call show.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class UIStoreTips : BaseModel
{
    public GButton closeBtn;
    public GButton upBtn;

    public const string URL = "ui://x0bqsemqw6zp7";

    public UIStoreTipsLogic logic
    {
        get
        {
            return (UIStoreTipsLogic)_logic;
        }
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        closeBtn = (GButton)GetChildAt(4);
        upBtn = (GButton)GetChildAt(7);
    }
}
