/*
 * Store-expansion window model that binds the capacity text, the close button, the material list
 * and the confirm button by child index; it creates no logic, and its logic property casts the
 * existing _logic.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class UIunlockStore : BaseModel
{
    public FGUITextField storeNumber;
    public GButton closeBtn;
    public GList lockList;
    public GButton setStoreBtn;

    public const string URL = "ui://x0bqsemqw6zp9";

    public UIunlockStoreLogic logic
    {
        get
        {
            return (UIunlockStoreLogic)_logic;
        }
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        storeNumber = (FGUITextField)GetChildAt(4);
        closeBtn = (GButton)GetChildAt(6);
        lockList = (GList)GetChildAt(7);
        setStoreBtn = (GButton)GetChildAt(8);
    }
}
