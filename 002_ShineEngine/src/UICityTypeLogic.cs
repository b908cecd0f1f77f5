/*
 * Logs each lifecycle stage of the city-type window and provides static helpers to open and close
 * it through GameC.fgui. show builds a logic instance plus data, registers it as a view and
 * records the returned serial ID in a shared static map. dispose with the default -1 removes every
 * recorded ID, otherwise only the given one.
 */
using ShineEngine;
using UnityEngine;
using FairyGUI;

/// <summary>
/// UICityType逻辑
/// </summary>
public class UICityTypeLogic:BaseLogic
{
	public override void onCreate()
	{
		Ctrl.log("[UICityType] logic 构建完成 ...");
	}

	public override void onLoadStart()
	{
		Ctrl.log("[UICityType] 开始加载 model ...");
	}

	public override void onLoadEnd()
	{
		Ctrl.log("[UICityType] model 加载完成 ...");
	}

	public override void onShow()
	{
		Ctrl.log("[UICityType] model 显示 ...");
	}

	public override void onEnterStart()
	{
		Ctrl.log("[UICityType] model 开始入场动作 ...");
	}

	public override void onEnterEnd()
	{
		Ctrl.log("[UICityType] model 完成入场动作 ...");
	}

	public override void onUpdate(int dt)
	{
	}

	public override void onExitStart()
	{
		Ctrl.log("[UICityType] model 开始离场动作 ...");
	}

	public override void onExitEnd()
	{
		Ctrl.log("[UICityType] model 完成离场动作 ...");
	}

	public override void onDispose()
	{
		Ctrl.log("[UICityType] model 销毁完成 ...");
	}

	#region data
	private UICityType model
	{
		get
		{
			return (UICityType)_model;
		}
	}

	private UICityTypeData showData
	{
		get
		{
			return (UICityTypeData)_showData;
		}
	}

	#endregion

	#region init

	public UICityTypeLogic():base("UICityType")
	{
		bindChilds();
	}

	/// <summary>
	/// A call with no arguments binds to the parameterless constructor above, so this overload only
	/// runs when a name is passed explicitly.
	/// </summary>
	public UICityTypeLogic(string name = ""):base(name)
	{
		bindChilds();
	}

	void bindChilds()
	{
	}

	public override string getModelName()
	{
		return "UICityType";
	}

	public override int getViewType()
	{
		return (int)ViewType.WindowExtra;
	}

	public override string getPackageName()
	{
		return "UIBuildButtonView";
	}

	#endregion

	#region show
	/// <summary>
	/// Shared by all instances; show stores each serial ID as both key and value, so the keys alone
	/// list the views that dispose(-1) closes.
	/// </summary>
	private static IntIntMap serialIDDict=new IntIntMap();

	public static UICityTypeData newData()
	{
		return new UICityTypeData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(UICityTypeData showData = null)
	{
		if(showData == null)
			showData = newData();

		int serialID = GameC.fgui.addView(new UICityTypeLogic(),showData);
		serialIDDict[serialID] = serialID;

		return serialID;
	}

	public static void dispose(int serialID = -1)
	{
		if(serialID == -1)
		{
			int[] keys = serialIDDict.getKeys();

			foreach(int value in keys)
			{
				GameC.fgui.removeView(value,false);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID,false);
		}
	}

	#endregion
}
