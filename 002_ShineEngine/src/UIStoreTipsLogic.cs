/*
 * Logic for the warehouse-full notice. onShow wires close to simply close, and upgrade to close
 * the notice and then open the unlock panel through UIunlockStoreLogic.show. The view loads from
 * the UIStorehouse package, and show and the static dispose track views by serial ID like the
 * other panels.
 */
using FairyGUI;
using ShineEngine;


/// <summary>
/// 仓库容量已满提示界面
/// </summary>
public class UIStoreTipsLogic:BaseLogic
{
	private static IntIntMap serialIDDict=new IntIntMap();


	public override void onShow()
	{
        
		model.closeBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.closeButton);
            dispose();
		});
        
        model.upBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.commonButton);
            // Here the notice closes before the unlock panel opens; the warehouse panel does these
            // in the opposite order.
            dispose();
            UIunlockStoreLogic.show();
        });
	
	}

	private UIStoreTips model {get{return ((UIStoreTips) _model);}}

	private UIStoreTipsData showData {get{return ((UIStoreTipsData)_showData);}}

	public UIStoreTipsLogic() : base("UIStoreTips")
	{
		bindChilds();
	}

	public UIStoreTipsLogic(string name="") : base(name)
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
		return "UIStoreTips";
	}

	public override int getViewType()
	{
		return ViewType.Center;
	}

	public override string getPackageName()
	{
		return "UIStorehouse";
	}

	//--optimized-func--//

	public static UIStoreTipsData newData()
	{
		return new UIStoreTipsData();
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
	public static int show(UIStoreTipsData showData=null)
	{
		if(showData==null)
			showData=newData();

		var serialID= GameC.fgui.addView(new UIStoreTipsLogic(),showData);

		// The map stores each serial ID as both key and value; only its keys are read, by
		// dispose(-1).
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
