/*
 * Wraps a store item cell (icon loader and number text) and owns an ItemStoreLogic. The logic is
 * created and registered in the constructor, then unregistered and disposed in Dispose before the
 * base component is torn down.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


public class ItemStore : BaseModel
{
    public FGUILoader loadIcon;
    public FGUITextField numberText;

    public const string URL = "ui://x0bqsemqw6zp3";

    public ItemStoreLogic logic
    {
        get
        {
            return (ItemStoreLogic)_logic;
        }
    }

    public ItemStore() : base()
    {
        _logic = new ItemStoreLogic();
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

        loadIcon = (FGUILoader)GetChildAt(0);
        numberText = (FGUITextField)GetChildAt(1);
        // Runs after both fields are bound so the logic can read them.
        _logic.show();
    }
}
