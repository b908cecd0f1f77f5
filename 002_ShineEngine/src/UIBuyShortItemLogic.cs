/*
 * Panel for buying missing items with diamonds. onShow wires the buttons, then onInit fills the
 * list from showData. onInit also builds buyItem and the total needCost in the same order as the
 * rows it keeps. buyHandler checks the diamond balance and adds buyItem to the bag. On success it
 * deducts needCost, animates each row and fires the callback.
 */
using FairyGUI;
using ShineEngine;
using System.Collections.Generic;

public partial class UIBuyShortItemLogic:BaseLogic
{
    private int needCost;

    private List<SDItemData> buyItem = new List<SDItemData>();

    public override void onShow()
    {
        listenHandler();

        onInit();
    }

    void onInit() 
	{
        foreach (SDItemData item in showData.shortItemsData) 
		{
            buyItemInfo itemInfo = (buyItemInfo)model.shortList.AddItemFromPool();
            itemInfo.logic.init(item);

            //不在工厂 清除开启升级的物品
            if (!showData.IsFactroy && itemInfo.logic.canUpgrade()) {
                itemInfo.RemoveFromParent();
            }
            else {
                SDItemData sdItemData = new SDItemData();
                sdItemData.type = item.type;
                // In the factory the full configured amount is bought; elsewhere only the
                // shortfall. For example, need 5 with 2 owned buys 3, adding 3 × diamondvalue to
                // needCost.
                sdItemData.num = showData.IsFactroy ? item.num: itemInfo.logic.getNeedNumber();
                buyItem.Add(sdItemData);
                needCost += GItemConfig.getG(item.type).diamondvalue * sdItemData.num;
            }
        }
        model.buyButton.costText.text = needCost.ToString();
    }

    void listenHandler() 
	{
        model.closeButton.onClick.Add(closeHandler);
        model.buyButton.onClick.Add(buyHandler);
    }

    void closeHandler() 
	{
        Utils.playsound(GameSound.closeButton);
        dispose();

        if (showData.callback != null) {
            showData.callback();
        }
    }

    void buyHandler() {
        if (CurrencySystemUtils.checkCurrency(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, needCost))
        {
            BagSystemUtils.addItems(buyItem, true, (err) => {
                // A false flag from addItems only plays the button sound. The deduction, fly
                // animation, dispose and callback run only on a true flag.
                if (!err)
                {
                    Utils.playsound(GameSound.commonButton);
                    return;
                }
                else
                {
                    //购买成功
                    Utils.playsound(GameSound.factroyReceive);

                    EventAddCurrencyData.addCurrency(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, -needCost);

                    for (int i = 0; i < model.shortList.GetChildren().Length; i++)
                    {
                        Utils.createMoveItem((buyItemInfo)model.shortList.GetChildAt(i), buyItem[i].type, null);

                    }

                    dispose();
                    if (showData.callback != null)
                    {
                        showData.callback();
                    }

                    return;
                }
            });
        }
        else {
            Utils.playsound(GameSound.commonButton);

            GameManager.game.showGift(showData.IsFactroy? "钻石不足：生产配方不足": "钻石不足：升级材料不足");
        }


    }

    UIBuyShortItem model { get { return (UIBuyShortItem)_model; } }
    UIBuyShortItemData showData { get { return (UIBuyShortItemData)_showData; } }
    
}
