/*
 * Defines the show data, which carries an ad type, and the logic for a gift popup. Static show
 * creates a logic instance, adds it as a view and records the returned serial ID, so that dispose
 * with no argument can remove every view opened this way. On show, the popup fills in the diamond
 * amount and the remaining daily count from config and user state, then hooks up its close and
 * receive buttons. Receive plays a rewarded video ad; its callback flies a diamond icon, grants
 * diamonds and closes the popup.
 */
using System;
using FairyGUI;
using UnityEngine;

using ShineEngine;

/// <summary>
/// 界面数据(自己加)
/// </summary>
public class UIGiftViewData:IShowData
{
    public string adtype;
}

/// <summary>
/// UIGiftView逻辑
/// </summary>
public class UIGiftViewLogic:BaseLogic
{
	
	private static IntIntMap serialIDDict=new IntIntMap();
	///<summary>获取一个新界面数据</summary>
	public static UIGiftViewData newData()
	{
		
		
		return new UIGiftViewData();
		
	}
	
	///<summary>打开一个界面</summary>
	public static int show(UIGiftViewData showData=null)
	{
		
		if(showData==null)
		{
			showData=newData();
		}
		
		int id=GameC.fgui.addView(new UIGiftViewLogic(),showData);
		// Key and value are both the serial ID; only the keys are ever read, by dispose.
		serialIDDict[id]=id;
		return id;
		
	}
	
	///<summary>关闭一个界面</summary>
	public static void dispose(int serialID=-1)
	{
		
		// The default -1 removes every view recorded by show rather than one.
		if(serialID==-1)
		{
			int[] keys=serialIDDict.getKeys();
			for(int i=0;i<keys.Length;i++)
			{
				GameC.fgui.removeView(keys[i],false);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID,false);
		}
	
	}
	private UIGiftView model
	{
		get {return (UIGiftView)_model;}
	}
	
	private UIGiftViewData showData
	{
		get {return (UIGiftViewData)_showData;}
	}
	
	public UIGiftViewLogic():base("UIGiftView")
	{
		
		bindChilds();
		
	}
	
	public UIGiftViewLogic(string name="") : base(name)
	{
		bindChilds();
		
	}
	
	/// <summary>
	/// 绑定具体对象层级关系(在指定包的窗口界面或者组件)
	/// </summary>
	private void bindChilds()
	{
		
		
	}

	
	public override string getModelName()
	{
		return "UIGiftView";
	}

   
    public override int getViewType()
    {
        return 3;
 
    }

   

    public override string getPackageName()
    {
        return "UIUserView";
    }

    public override IShowData getData()
    {
        return newData();
    }
	

	public override void onShow()
	{
        model.diamondNumber.text = "+"+GConstantConfig.getG("diamondnum").value;
        model.haveNumber.text = "今日剩余次数：" + UserSystemUtils.getGiftNumber()+"/"+GConstantConfig.getG("todaydiamond").value;
        listenHandler();
    }

    public void listenHandler()
    {
        model.closeBtn.onClick.Add(dispose);
        model.receiveBtn.onClick.Add(receive);
    }

    public void receive()
    {
        // In the ad callback, dispose runs once createMoveItem returns and outside its completion
        // callback. Closing the popup therefore does not wait for the sound, the count decrement
        // or the diamond grant.
        OhayooSdkSystemUtils.showRewardVideoAd(showData.adtype, "增加", default(OhatooAdScene), () =>
        {
            Utils.createMoveItem(model.diamond, CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, () =>
            {
                Utils.playsound(GameSound.getGold);
                UserSystemUtils.downGiftNumber();
                EventAddCurrencyData.addCurrency(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, Convert.ToInt32(GConstantConfig.getG("diamondnum").value));
            });
            dispose();
        });
        
    }
	
	public override void onDispose()
	{
		
	}
}
