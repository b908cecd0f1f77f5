/*
 * Wrapper view for the level-up screen. Its lifecycle hooks only log, and the content lives in a
 * UIShengjinewLogic child bound under the name "shengji". newData creates the child's data as well
 * and stores it under that same key, so the child receives its own data. show() opens a view and
 * records its serial ID, and dispose removes one view or all recorded ones; the child's buttons
 * call it to close the screen.
 */
using ExcelConfig;
using UnityEngine;
using ShineEngine;
using FairyGUI;

public class UIShengjiData:IShowData
{
	public UIShengjinewData shengjiData;
}

/// <summary>
/// 模块逻辑
/// </summary>
public class UIShengjiLogic:BaseLogic
{
	
	public override void onCreate()
	{
		Ctrl.log("[UIShengji] logic 构建完成 ...");
	}
	
	public override void onLoadStart()
	{
		Ctrl.log("[UIShengji] 开始加载 model ...");
	}
	
	public override void onLoadEnd()
	{
		Ctrl.log("[UIShengji] model 加载完成 ...");
	}
	
	public override void onShow()
	{
		Ctrl.log("[UIShengji] model 显示 ...");
	}
	
	public override void onEnterStart()
	{
		Ctrl.log("[UIShengji] model 开始入场动作 ...");
	}
	
	public override void onEnterEnd()
	{
		Ctrl.log("[UIShengji] model 完成入场动作 ...");
	}
	
	public override void onUpdate(int dt)
	{
	}
	
	public override void onExitStart()
	{
		Ctrl.log("[UIShengji] model 开始离场动作 ...");
	}
	
	public override void onExitEnd()
	{
		Ctrl.log("[UIShengji] model 完成离场动作 ...");
	}
	
	public override void onDispose()
	{
		Ctrl.log("[UIShengji] model 销毁完成 ...");
	}
	private UIShengji model{get{return (UIShengji)_model;}}
	private UIShengjiData showData{get{return (UIShengjiData)_showData;}}
	
	private UIShengjinewLogic shengjiLogic;
	public UIShengjiLogic():base("UIShengji")
	{
		bindChilds();
	}
	
	public UIShengjiLogic(string name ="")
	:base(name)
	{
		bindChilds();
	}

	/// <summary>
	/// 绑定子逻辑
	/// </summary>
	private void bindChilds()
	{
		// The name "shengji" must match the key newData uses in __childDataDict.
		bindChild(shengjiLogic=new UIShengjinewLogic("shengji"));
	}
	
	/// <summary>
	/// 获取模型名
	/// </summary>
	public override string getModelName()
	{
		return "UIShengji";
	}
	
	/// <summary>
	/// 获取视图类型
	/// </summary>
	public override int getViewType()
	{
		return 3;
	}
	
	/// <summary>
	/// 获取包名
	/// </summary>
	public override string getPackageName()
	{
		return "UIEffects";
	}
	
	/// <summary>
	/// 创建数据(类方法,工厂方法)
	/// </summary>
	public static UIShengjiData newData()
	{
		UIShengjiData re=new UIShengjiData();
		re.shengjiData=UIShengjinewLogic.newData();
		// The key matches the child name passed to bindChild in bindChilds.
		re.__childDataDict["shengji"]=re.shengjiData;
		return re;
	}
	public override IShowData getData()
	{
		return newData();
	}
	/// <summary>
	/// 显示(类方法,工厂方法)
	/// </summary>
	public static int show(UIShengjiData showData =null)
	{
		if(showData ==null)
		{
			showData=newData();
		}
		int serialID=GameC.fgui.addView(new UIShengjiLogic(),showData);
		serialIDDict[serialID]=serialID;
		return serialID;
	}
	
	/// <summary>
	/// 隐藏(传-1关闭所有)(类方法,工厂方法)
	/// </summary>
	public static void dispose(int serialID =-1)
	{
		// -1 removes every serial ID recorded by show().
		if(serialID ==-1)
		{
			int[] keys=serialIDDict.getKeys();
			for(int i=0;i<keys.Length;++i)
			{
				GameC.fgui.removeView(keys[i],false);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID,false);
		}
	}
	
	/// <summary>
	/// Maps each serial ID to itself, so it works as a set of opened views.
	/// </summary>
	private static IntIntMap serialIDDict=new IntIntMap();
}
