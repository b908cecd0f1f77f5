/*
 * Shows the popup for unlocking a map block. The caller passes the block's GMapConfig, its ID and
 * a callback. onShow wires the buttons and switches the layout between a video-ad mode and a
 * currency-cost mode according to mapConfig.moneytypr. A successful unlock invokes the callback
 * with mapblockId and closes every open instance.
 */
using System;
using FairyGUI;
using ShineEngine;

public class UILockMapBlockData : IShowData
{
	public GMapConfig mapConfig;

	public int mapblockId;

	/// <summary>
	/// Called with mapblockId after the block is paid for or the reward video finishes. It must be
	/// set, because both paths invoke it directly.
	/// </summary>
	public Action<int> callback;
}

public class UILockMapBlockLogic : BaseLogic
{
	public override void onShow()
	{
		model.lockBtn.onClick.Add(() =>
		{
            // A moneytypr of 4 unlocks the block through a reward video instead of currency; the
            // same check picks the layout further down.
            if (showData.mapConfig.moneytypr == 4)
            {
                OhayooSdkSystemUtils.showRewardVideoAd("地块解锁", "解锁", OhatooAdScene.其他, () =>
                {
                    showData.callback(showData.mapblockId);
                    dispose(-1);
                });
            }
            else
            {
                // The balance is checked before the deduction, which passes a negative amount: a
                // moneynum of 50 adds -50.
                if (CurrencySystemUtils.checkCurrency(showData.mapConfig.moneytypr, showData.mapConfig.moneynum))
                {
                    EventAddCurrencyData.addCurrency(showData.mapConfig.moneytypr, -showData.mapConfig.moneynum);
                    showData.callback(showData.mapblockId);
                    Utils.Tip("地图块解锁成功！");
                    dispose(-1);
                }
                else
                {
                    // If the balance is short, the popup stays open and a gift offer is shown.
                    GameManager.game.showGift("钻石不足：解锁地块");
                }
            }

		});
		model.closeBtn.onClick.Add(dispose);

        // Video mode selects page 1 on both controllers. Cost mode selects page 0 and fills in the
        // amount and the currency icon, using moneytypr as the item ID.
        if (showData.mapConfig.moneytypr == 4) 
        {
			model.showvideo.selectedIndex = 1;
			model.lockBtn.isvideo.selectedIndex = 1;
		}else 
        {
			model.lockBtn.isvideo.selectedIndex = 0;
			model.showvideo.selectedIndex = 0;
            model.costvalue.text = showData.mapConfig.moneynum.ToString();
			model.costUrl.asLoader.url = Utils.getItemTextureUrl(showData.mapConfig.moneytypr);
        }

	}


	private new UILockMapBlock model
    {
        get
        {
			return (UILockMapBlock)_model;
		}
    }

	private new UILockMapBlockData showData
    {
        get
        {
			return (UILockMapBlockData)_showData;
		}
    }

	//构造函数
	public UILockMapBlockLogic() : base("UILockMapBlock")
    {
	    this.bindChilds();
	}

	public UILockMapBlockLogic(string name="") : base(name)
    {
	    this.bindChilds();
    }

	private void bindChilds()
	{
	}	

	public override string getModelName()
	{
		return "UILockMapBlock";
	}

	public override int getViewType()
	{
		return 3;
	}

	public override string getPackageName()
	{
		return "UIMap";
	}
	
	public static UILockMapBlockData newData() { return new UILockMapBlockData();}
        
	public override IShowData getData() { return newData();}


	//打开这个界面
	public static int show(UILockMapBlockData showData=null)
	{
		if(showData==null)
		{
			showData=newData();
		}

		int serialID=GameC.fgui.addView(new UILockMapBlockLogic(),showData);
		serialIDDict[serialID]=serialID;
		return serialID;
	}

	//关闭这个界面
	public static void dispose(int serialID=-1)
	{
		if(serialID==-1)
		{
			int[] keys = serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID, false);
		}
	}

	private static IntIntMap serialIDDict=new IntIntMap();
}
