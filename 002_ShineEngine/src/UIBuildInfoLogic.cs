/*
 * Popup showing a building's name, icon and value. show() opens a view with a StructureModel and a
 * touch position, and onShow fills the fields according to the building type. Either button resets
 * the model's material and closes every popup recorded by show(). The long-press button also
 * passes the stored touch position to the build manager after closing. serialIDDict holds each
 * serial ID returned by show(), so dispose(-1) can remove them all.
 */
using ExcelConfig;
using UnityEngine;
using System;
using ShineEngine;
using FairyGUI;

/// <summary>
/// Input for the popup; set model before calling show, because onShow and both handlers read it
/// without a null check.
/// </summary>
public class UIBuildInfoData:IShowData
{
	public StructureModel model;
	public Vector2 touchPos;
}

/// <summary>
/// 模块逻辑
/// </summary>
public class UIBuildInfoLogic:BaseLogic
{
	
	public override void onShow()
	{
		string name="";
		SDBuildData sdbuild=showData.model.data;
		// House: the name comes from the upgrade config for the building's level, and the value is
		// its population.
		if(sdbuild.type == EBuildType.House)
		{
			name = GBuildingupConfig.getG(sdbuild.lv).name;
			model.buildIcon.asLoader.url = "ui://Common/qp1017";
			model.valueText.text = HouseSystemUtils.getPopulation(sdbuild).ToString();
			model.titleIcon.asLoader.url = "ui://Common/icon_top_house";
		}
		else if(sdbuild.type == EBuildType.CityServer)
		{
			GServicebuildingConfig conf=GServicebuildingConfig.getG(sdbuild.subtype);
			name=conf.name;
			// Icon number is 1000 + 2*servicetype - 1, so servicetype 3 gives qp1005.
			model.buildIcon.asLoader.url = "ui://Common/qp" + (1000 + 2*conf.servicetype -1);
			Ctrl.print("URL:", "ui:/UIBuildInfo/icon_top_" + conf.servicetype);
			model.titleIcon.asLoader.url = "ui://Common/icon_top_" + conf.servicetype;
			// volume is comma separated: "2,3" shows as "2X3", and a single value shows unchanged.
			string[] array = conf.volume.Split(',');
			if(array.Length >1)
			{
				model.valueText.text = array[0] + "X" + array[1];
			}
			else
			{
				model.valueText.text = array[0];
			}
		}
		// For any other building type, name stays empty and the icons and value are left as they
		// were.
		model.infoName.text = name;
		model.clostBtn.onClick.Add(()=>
		{
			Utils.playsound(GameSound.closeButton);
			showData.model.fixMaterial(false);
			// dispose(-1) removes every popup recorded in serialIDDict, not only this one.
			dispose(-1);
		});
		model.longpressBtn.onClick.Add(()=>
		{
			Utils.playsound(GameSound.commonButton);
			showData.model.fixMaterial(false);
			dispose(-1);
			// Runs after the popup is closed and uses the position captured when it was opened.
			GameManager.game.buildManager.longPressHandler(showData.touchPos);
		});
	}
	
	private UIBuildInfo model{get{return (UIBuildInfo)_model;}}
	private UIBuildInfoData showData{get{return (UIBuildInfoData)_showData;}}
	
	public UIBuildInfoLogic():base("UIBuildInfo")
	{
		bindChilds();
	}
	
	public UIBuildInfoLogic(string name ="")
	:base(name)
	{
		bindChilds();
	}

	/// <summary>
	/// 绑定子逻辑
	/// </summary>
	private void bindChilds()
	{
	}
	
	/// <summary>
	/// 获取模型名
	/// </summary>
	public override string getModelName()
	{
		return "UIBuildInfo";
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
		return "UIBuildInfo";
	}
	
	/// <summary>
	/// 创建数据(类方法,工厂方法)
	/// </summary>
	public static UIBuildInfoData newData()
	{
		return new UIBuildInfoData();
	}
	public override IShowData getData()
	{
		return newData();
	}
	/// <summary>
	/// 显示(类方法,工厂方法)
	/// </summary>
	public static int show(UIBuildInfoData showData =null)
	{
		if(showData ==null)
		{
			showData=newData();
		}
		int serialID=GameC.fgui.addView(new UIBuildInfoLogic(),showData);
		serialIDDict[serialID]=serialID;
		return serialID;
	}
	
	/// <summary>
	/// 隐藏(传-1关闭所有)(类方法,工厂方法)
	/// </summary>
	public static void dispose(int serialID =-1)
	{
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
	
	private static IntIntMap serialIDDict=new IntIntMap();
}
