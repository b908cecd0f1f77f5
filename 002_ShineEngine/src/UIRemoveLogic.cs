/*
 * Logic for the dialog that confirms removing a building and refunds gold. show opens the view
 * through GameC.fgui and records its serial ID in a static map. onShow fills the name and the
 * refund from UIRemoveData. The close button only closes; confirm closes, runs the caller's
 * callback, then adds the refund as gold. Static dispose removes one view by serial ID, or every
 * recorded one when given -1.
 */
using FairyGUI;
using ShineEngine;


/// <summary>
/// 移去建筑物界面逻辑
/// </summary>
public class UIRemoveLogic:BaseLogic
{
	private static IntIntMap serialIDDict=new IntIntMap();


	public override void onShow()
	{
		model.buildName.text=showData.buildName;
		// The refund is cast to int, so a fractional price such as 12.9 becomes 12 in both the
		// label and the payment.
		float reimburse=showData.buildPrice;
		model.reimburseText.text=((int)reimburse).ToString();
		model.closeBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.closeButton);
            dispose();
		});
		model.confirmBtn.onClick.Add(()=>{
            dispose();
            showData.confirmCallback();
            EventAddCurrencyData.addCurrency(CurrencySystemUtils.CURRENCY_TYPE_GOLD,(int)reimburse);
        });
	}

	private UIRemove model {get{return (UIRemove) _model;}}

	private UIRemoveData showData {get{return (UIRemoveData)_showData;}}

	public UIRemoveLogic() : base("UIRemove")
	{
		bindChilds();
	}

	public UIRemoveLogic(string name="") : base(name)
	{
		bindChilds();
	}

	//获取Models
	private void bindChilds()
	{
		
	}

	/// 获取Model名
	public override string getModelName()
	{
		return "UIRemove";
	}

	public override int getViewType()
	{
		return ViewType.Center;
	}

	public override string getPackageName()
	{
		return "UIRemove";
	}

	//--optimized-func--//

	public static UIRemoveData newData()
	{
		return new UIRemoveData();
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
	public static int show(UIRemoveData showData=null)
	{
		if(showData==null)
			showData=newData();

		var serialID= GameC.fgui.addView(new UIRemoveLogic(),showData);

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
