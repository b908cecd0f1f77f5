/*
 * Shows one required-material row: the icon and an "owned/needed" count read from the bag, drawn
 * in the second colour when owned is below needed. It re-reads the bag on every RemoveItems and
 * addItem event, so getIsEnough follows the current bag contents. A missing bag entry counts as
 * zero; for example, 3 owned against 5 needed shows "3/5" in the second colour.
 */
using shine_framework.a_Ctrl.b_Model;
using System;
using ShineEngine;
using a_Game.ItemSystem;
using a_Game.UserSystem;

public class ItemSmallMaterInfoLogic : ItemLogic
{
    public int alreadyNum;
    public int needNum;
    public int selfId;

    public void onInit(int id,int num)
    {
        selfId = id;
        model.infoIcon.asLoader.url = Utils.getItemTextureUrl(id);
        needNum = num;
        setText();
    }

    public void setText()
    {
        SDItemData itemData = BagSystemUtils.getItemData(selfId);
        int tempNum = 0;
        if(itemData != null)
        {
            tempNum = itemData.num;
        }
        alreadyNum = tempNum;

        model.infoNum.text = "[color=#48505f]" + tempNum + "/" + needNum + "[/color]" ; 
        if(alreadyNum < needNum )
        {
            model.infoNum.text = "[color=#f35a5c]" + tempNum + "/" + needNum + "[/color]" ;
        }
    }

    // 是否满足取条件 
    public bool getIsEnough()
    {
        return alreadyNum >= needNum;
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        eventBindMap[EnumC.EnumSysEvent.RemoveItems] = refreshText;
        eventBindMap[EnumC.EnumSysEvent.addItem] = refreshText;
    }

    private void refreshText(BaseSystemEvt evt)
    {
        setText();
    }

    private ItemSmallMaterInfo model
    {
        get { return (ItemSmallMaterInfo)_model; }
    }
}
