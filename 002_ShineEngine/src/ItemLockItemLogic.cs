/*
 * Shows one required item as owned/needed, with its icon and a diamond buy button for the
 * shortfall. onInit fills the view from the bag and wires the button. refreshText recomputes the
 * same figures whenever an addItem event fires, and canuse asks the bag whether the full amount is
 * present. The click handler reads the bag again, so the price shown earlier can differ from the
 * amount charged.
 */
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
        // A null bag entry counts as none owned, so the label reads for example 0/10.
        SDItemData bagdata=BagSystemUtils.getItemData(data.type);

        int nownum=0;
        if(bagdata!=null){
            nownum=bagdata.num;
        }
	    model.capatityText.text=nownum.ToString()+"/"+data.num.ToString();
        model.loadIcon.asLoader.url=Utils.getItemTextureUrl(data.type);

        // cost is the number of missing units, for example 10 - 3 = 7. The click handler
        // recomputes it from the current bag.
        int cost=data.num-nownum;
        if(cost>0){
            model.buyBtn.displayObject.visible=true;
            // The price is the shortfall times the unit price, so 7 missing at 5 each shows 35.
            model.buyBtn.costvalue.text=(cost*Utils.getItemPrice(data.type)).ToString();
        }else{
            model.buyBtn.displayObject.visible=false;
        }
        
	    model.buyBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.commonButton);

            SDItemData curdata=BagSystemUtils.getItemData(data.type);
            SDItemData missing=new SDItemData();
            missing.type=data.type;
            missing.num=data.num-(curdata!=null?curdata.num:0);
            int needCost=missing.num*Utils.getItemPrice(data.type);

            // The purchase goes ahead only when the player has needCost diamonds; otherwise a gift
            // message reports the shortage.
            if(CurrencySystemUtils.checkCurrency(CurrencySystemConfig.DIAMOND,needCost)){
                 List<SDItemData> datas=new List<SDItemData>();
                // Only the missing units are added, the ones the diamonds pay for.
                datas.Add(missing);
                BagSystemUtils.addItems(datas, true,(bool err) =>
                {
                    if(!err) return;
                    EventAddCurrencyData.addCurrency(CurrencySystemConfig.DIAMOND,-needCost);
                    model.buyBtn.displayObject.visible=false;
                });
            }else{
                GameManager.game.showGift("钻石不足：仓库材料不足");
            }
        });
	}

    /// <summary>
    /// Delegates to BagSystemUtils.checkItem with the stored type and required count; onInit must
    /// run first, since slefData is null until then.
    /// </summary>
    public bool canuse(){
       return BagSystemUtils.checkItem(slefData.type,slefData.num);
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        // Any item being added refreshes the owned count and the buy button.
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
        int missing=slefData.num-nownum;
        model.buyBtn.displayObject.visible=missing>0;
        if(missing>0){
            model.buyBtn.costvalue.text=(missing*Utils.getItemPrice(slefData.type)).ToString();
        }
    }

	private ItemLockItem model {get{return ((ItemLockItem) _model);}}

}
