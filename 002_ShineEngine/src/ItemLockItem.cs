/*
 * Binds a store-unlock row's icon loader, capacity text and buy button from a FairyGUI component,
 * and pairs the row with an ItemLockItemLogic that stays registered with GameC.fgui from
 * construction until Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class ItemLockItem : BaseModel
{
    public FGUILoader loadIcon;
    public FGUITextField capatityText;
    public storeBuyButton buyBtn;

    public const string URL = "ui://x0bqsemqw6zpa";

    public ItemLockItemLogic logic
    {
        get
        {
            return (ItemLockItemLogic)_logic;
        }
    }

    public ItemLockItem() : base()
    {
        _logic = new ItemLockItemLogic();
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

        // Children are taken by index, so reordering the component breaks these casts; the logic
        // is shown only after all three fields are set.
        loadIcon = (FGUILoader)GetChildAt(0);
        capatityText = (FGUITextField)GetChildAt(1);
        buyBtn = (storeBuyButton)GetChildAt(2);
        _logic.show();
    }
}
