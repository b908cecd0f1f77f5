/*
 * Logic for the storage-expansion window. onShow wires both buttons and fills the material list
 * from the bag's upgrade requirements. Confirming succeeds only when every listed ItemLockItem
 * reports it can be used. In that case the materials are removed, the bag is levelled up and the
 * storehouse view is reopened before this one closes. Closing also reopens the storehouse.
 */
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;
using UnityEngine;


public class UIunlockStoreLogic : BaseLogic
{
    public override void onShow()
    {
        model.closeBtn.onClick.Add(() =>
        {
            Utils.playsound(GameSound.closeButton);
            UIStoreHouseLogic.show();
            dispose();
        });

        model.setStoreBtn.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);

            // On failure a tip is shown and the window stays open.
            if (checkCanSet()) {
                BagSystemUtils.removeItems(BagSystemUtils.getUplevelItem()); //消耗升级材料
                BagSystemUtils.bagUpLv(); //升级
                Utils.Tip("仓库扩建成功！");
                UIStoreHouseLogic.show();
                dispose();
            } else {
                Utils.Tip("材料不足,请补充材料！");
            }


            
        });

        onInit();
    }



    public void onInit() {
        List<SDItemData> list = BagSystemUtils.getUplevelItem();
        int capatity = BagSystemUtils.getAddCapatity();
        // With capatity 20 the text reads 仓库容量+20.
        model.storeNumber.text = "仓库容量+" + capatity.ToString();

        foreach (SDItemData item in list) {
            // Adds one pooled row per required item; checkCanSet later walks these same rows.
            var tempitem = (ItemLockItem)model.lockList.AddItemFromPool();
            tempitem.logic.onInit(item);
        }


    }



    public override void onDispose()
    {

        ShineEngine.Ctrl.log("[UIunlockStore] model 销毁完成 ...");
    }


    /// <summary>
    /// 检查物品是否足够
    /// </summary>
    public bool checkCanSet() {
        // Returns false at the first row whose logic reports canuse() as false; an empty list
        // yields true.
        for (int i = 0; i < model.lockList.numChildren; i++) {
            // Every child of lockList must be an ItemLockItem, or this cast throws.
            ItemLockItem item = (ItemLockItem)model.lockList.GetChildAt(i);
            if (!item.logic.canuse()) {
                return false;
            }
        }
        return true;
    }




    private UIunlockStore model
    {
        get
        {
            return (UIunlockStore)_model;
        }
    }

    private UIunlockStoreData showData
    {
        get
        {
            return (UIunlockStoreData)_showData;
        }
    }

    public UIunlockStoreLogic() : base("UIunlockStore")
    {
        bindChilds();
    }

    public UIunlockStoreLogic(string name = "") : base(name)
    {
        bindChilds();
    }

    private void bindChilds()
    {

    }

    public override string getModelName()
    {
        return "UIunlockStore";
    }

    public override int getViewType()
    {
        return 3;
    }

    public override string getPackageName()
    {
        return "UIStorehouse";
    }

    public static UIunlockStoreData newData()
    {
        return new UIunlockStoreData();
    }

    public override IShowData getData()
    {
        return newData();
    }

    /// <summary>
    /// A null argument is replaced with new empty data; the returned serial ID is also stored in
    /// serialIDDict so dispose(-1) can find it.
    /// </summary>
    public static int show(UIunlockStoreData showData = null)
    {
        if (showData == null)
        {
            showData = newData();
        }

        int serialID = GameC.fgui.addView(new UIunlockStoreLogic(), showData);
        serialIDDict[serialID] = serialID;
        return serialID;
    }


    public static void dispose(int serialID = -1)
    {
        if (serialID == -1)
        {
            int[] keys = serialIDDict.getKeys();
            for (int i = 0; i < keys.Length; ++i)
            {
                GameC.fgui.removeView(keys[i]);
            }
        }
        else
        {
            GameC.fgui.removeView(serialID);
        }
    }

    private static IntIntMap serialIDDict = new IntIntMap();
}
