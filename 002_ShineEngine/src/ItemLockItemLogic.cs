using System;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;

/// <summary>
/// 未解锁物品信息
/// </summary>
public class ItemLockItemLogic:ItemLogic
{
	private SDItemData slefData;

	public void onInit(SDItemData data){
	    slefData=data;
        SDItemData bagdata=BagSystemUtils.getItemData(data.type);

        int nownum=0;
        if(bagdata!=null){
            nownum=bagdata.num;
        }
	    // This shows owned over required, for example 3/10, and a missing bag entry counts as 0
	    // owned.
	    model.capatityText.text=nownum.ToString()+"/"+data.num.ToString();
        model.loadIcon.asLoader.url=Utils.getItemTextureUrl(data.type);

        // cost is the number of missing units, for example 10 - 3 = 7. It is fixed when the item
        // is created, and the click handler reuses it.
        int cost=data.num-nownum;
        if(cost>0){
            model.buyBtn.displayObject.visible=true;
            // The diamond price is missing units times unit price, for example 7 * 5 = 35.
            model.buyBtn.costvalue.text=(cost*Utils.getItemPrice(data.type)).ToString();
        }else{
            model.buyBtn.displayObject.visible=false;
        }
        
	    model.buyBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.commonButton);

            int needCost=cost*Utils.getItemPrice(data.type);

            if(CurrencySystemUtils.checkCurrency(CurrencySystemConfig.DIAMOND,needCost)){
                 List<SDItemData> datas=new List<SDItemData>();
                datas.Add(slefData);
                // The handler adds the whole required amount in slefData, not just the missing
                // units.
                BagSystemUtils.addItems(datas, true,(bool err) =>
                {
                    // Diamonds are only deducted when the callback reports true.
                    if(!err) return;
                    EventAddCurrencyData.addCurrency(CurrencySystemConfig.DIAMOND,-needCost);
                    model.buyBtn.displayObject.visible=false;
                });
            }else{
                GameManager.game.showGift("钻石不足：仓库材料不足");
            }
        });
	}

    public bool canuse(){
       return BagSystemUtils.checkItem(slefData.type,slefData.num);
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        // Any item being added refreshes the owned count, but the buy button is not refreshed.
        eventBindMap[EnumSysEvent.addItem]=refreshText;
    }

     public void refreshText(BaseSystemEvt evt)
    {
        SDItemData bagdata=BagSystemUtils.getItemData(slefData.type);

        int nownum=0;
        if(bagdata!=null){
            nownum=bagdata.num;
        }
        model.capatityText.text=nownum.ToString()+"/"+slefData.num.ToString();
    }

	private ItemLockItem model {get{return ((ItemLockItem) _model);}}

}
