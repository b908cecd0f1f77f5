/*
 * Storehouse window model that binds the close and setStore buttons, the item list and a
 * ProgressBar1 by child index. Unlike the item models it creates no logic itself, and its logic
 * property only casts what _logic already holds.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class UIStoreHouse : BaseModel
{
    public GButton closeBtn;
    public GButton setStoreBtn;
    public GList itemList;
    public ProgressBar1 progress;

    public const string URL = "ui://x0bqsemqw6zp1";

    public UIStoreHouseLogic logic
    {
        get
        {
            return (UIStoreHouseLogic)_logic;
        }
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        closeBtn = (GButton)GetChildAt(3);
        setStoreBtn = (GButton)GetChildAt(7);
        itemList = (GList)GetChildAt(8);
        progress = (ProgressBar1)GetChildAt(9);
    }
}
