/*
 * Input for the short-items purchase panel: items, callback, factory flag.
 */
using FairyGUI;
using ShineEngine;
using System.Collections.Generic;

public class UIBuyShortItemData:IShowData
{
    public System.Action callback;

    public List<SDItemData> shortItemsData;

    //是否进入工厂 true进入工厂
    public bool IsFactroy;
}
