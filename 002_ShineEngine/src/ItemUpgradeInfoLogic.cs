/*
 * Row for one upgrade material. init shows owned versus required counts, colours the text red when
 * short, and stores both numbers. canUpgrade and getNeedNumber read those stored numbers later.
 * show switches the use controller back to page 0, and canuse tests for init's page 1.
 */
using FairyGUI;
using ShineEngine;

public class ItemUpgradeInfoLogic:ItemLogic
{
    private int needNumber;

    private int bagNumberproperty;

    public override void show() 
	{
        model.use.selectedIndex = 0;
    }

    public void init(SDItemData config) 
	{
        model.use.selectedIndex = 1;

        model.itemIcon.asLoader.url = Utils.getItemTextureUrl(config.type);
        SDItemData data = BagSystemUtils.getItemData(config.type);
        int bagNumber = 0;
        if (data != null)
        {
            bagNumber = BagSystemUtils.getItemData(config.type).num;
        }

        needNumber = config.num;
        bagNumberproperty = bagNumber;

        model.needNumber.text = "[color=#48505f]" + bagNumber + "/" + config.num + "[/color]";
        if (bagNumber < config.num)
        {
            model.needNumber.text = "[color=#f35a5c]"+ bagNumber + "/" + config.num + "[/color]";
        }

    }

    public bool canUpgrade() {
        return bagNumberproperty >= needNumber;
    }

    public bool canuse() {
        return model.use.selectedIndex == 1;
    }

    public int getNeedNumber() {
        // Shortfall. For example, need 5 with 2 in the bag gives 3. It goes negative when the bag
        // holds more than needed.
        return needNumber - bagNumberproperty;
    }

    private ItemUpgradeInfo model{ get { return (ItemUpgradeInfo)_model; } }
}
