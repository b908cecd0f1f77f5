/*
 * Logic for the warehouse panel that lists owned items and shows bag capacity. onShow takes one
 * pooled ItemStore per bag entry and initialises it with the item's icon URL and count. It then
 * sets the progress bar to total items over capacity and wires the buttons. A setBagCapacity event
 * reruns the capacity display through refreshBagText; the item list is filled only in onShow. The
 * upgrade button opens the unlock panel before closing this one.
 */
using System;
using FairyGUI;
using ShineEngine;


/// <summary>
/// 仓库详情界面逻辑
/// </summary>
public class UIStoreHouseLogic:BaseLogic
{
	private static IntIntMap serialIDDict=new IntIntMap();


	public override void onShow()
	{
        //已有物品
        SDItemData[] alldatas=BagSystemUtils.getAllItems().ToArray();

        foreach(SDItemData data in alldatas){
            ItemStore mItem=(ItemStore)model.itemList.AddItemFromPool();
            string url=Utils.getItemTextureUrl(data.type);
            int number=data.num;

            mItem.logic.onInit(url,number);
        }

        //容量进度条转换
        model.progress.max=BagSystemUtils.getCapacity();
        model.progress.value=BagSystemUtils.getAllItemNum();

        model.progress.titlevalue.text=BagSystemUtils.getAllItemNum().ToString()+"/"+BagSystemUtils.getCapacity().ToString();
        listenHandler();
    }
	//--------------点击事件-------------//

	public void listenHandler()
	{
		model.setStoreBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.commonButton);
            UIunlockStoreLogic.show();
            dispose();
        });

        model.closeBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.closeButton);
            dispose();
		});
	}

    /// <summary>
    /// 【可重写】模型销毁
    /// </summary>
	public override void onDispose()
	{
        Ctrl.log("[UIStoreHouse] model 销毁完成 ...");
    }

    /// <summary>
    /// 【必须重写】响应的派发消息事件
    /// </summary>
	public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
	{
        // Only capacity changes refresh this panel; item additions do not update the list or the
        // bar.
        eventBindMap[EnumSysEvent.setBagCapacity]=refreshBagText;
	}

    /// <summary>
    /// 刷新容量进度条
    /// </summary>
    public void refreshBagText(BaseSystemEvt evt)
    {
        model.progress.max=BagSystemUtils.getCapacity();
        model.progress.value=BagSystemUtils.getAllItemNum();

        model.progress.titlevalue.text=BagSystemUtils.getAllItemNum().ToString()+"/"+BagSystemUtils.getCapacity().ToString();
    }

	private UIStoreHouse model {get{return ((UIStoreHouse) _model);}}

	private UIStoreHouseData showData {get{return ((UIStoreHouseData)_showData);}}

	public UIStoreHouseLogic() : base("UIStoreHouse")
	{
		bindChilds();
	}

	public UIStoreHouseLogic(string name="") : base(name)
	{
		bindChilds();
	}

	//获取信Models
	private void bindChilds()
	{
		
	}

	/// 获取Model名
	public override string getModelName()
	{
		return "UIStoreHouse";
	}

	public override int getViewType()
	{
		return ViewType.Center;
	}

	public override string getPackageName()
	{
		// The package name differs from the model name and matches the package of
		// UIStoreTipsLogic.
		return "UIStorehouse";
	}

	//--optimized-func--//

	public static UIStoreHouseData newData()
	{
		return new UIStoreHouseData();
	}

	/// <summary>
	/// 获取showData
	/// </summary>
	public override IShowData getData()
	{
		return newData();
	}

	//---interface--//

	/// 显示
	public static int show(UIStoreHouseData showData=null)
	{
		if(showData==null)
			showData=newData();

		// The serial ID is kept so the static dispose can later close this view.
		var serialID= GameC.fgui.addView(new UIStoreHouseLogic(),showData);

		serialIDDict[serialID]=serialID;

		return serialID;
	}

	/// 销毁
	public static void dispose(int serialID=-1)
	{
		if(serialID==-1)
		{
			int[] keys=serialIDDict.getKeys();

			for(int i=0, len=keys.Length; i<len ; ++i)
			{
				GameC.fgui.removeView(keys[i], false);
			}

		}else
		{
			GameC.fgui.removeView(serialID, false);
		}
	}
}
