/*
 * Level-up reward panel. onShow plays the intro transition, wires both buttons and fills the list
 * with the rewards configured for the previous level. Closing grants the reward once, while the
 * reward button shows a rewarded video and grants it five times in the video callback; both then
 * close the whole UIShengji screen. On disposal each reward icon is launched before the base
 * disposal runs, and a lock view is shown afterwards.
 */
using ExcelConfig;
using UnityEngine;
using System;
using ShineEngine;
using FairyGUI;

public class UIShengjinewData:IShowData
{
}

/// <summary>
/// 模块逻辑
/// </summary>
public class UIShengjinewLogic:BaseLogic
{
	public override void onShow()
	{
		model.animation.Play();
		model.closeBtn.onClick.Add(()=>
		{
			Utils.playsound(GameSound.closeButton);
			// User level minus one indexes the level config, so a user at level 5 receives the
			// reward of entry 4.
			BagSystemUtils.rewardItems(GLeveConfig.getG(UserSystemUtils.getUserLv() - 1).reward, 1);
			UIShengjiLogic.dispose();
		});
		model.rewardBtn.onClick.Add(()=>
		{
			Utils.playsound(GameSound.commonButton);
			OhayooSdkSystemUtils.showRewardVideoAd("升级5倍", "增加", OhatooAdScene.上传广告位, () =>
			{
				// Runs only from the ad callback, so the screen stays open until the video reports
				// back.
				BagSystemUtils.rewardItems(GLeveConfig.getG(UserSystemUtils.getUserLv() - 1).reward, 5);
				UIShengjiLogic.dispose();
			});
		});
		init();
	}
	
	public void init()
	{
		// The reward string splits by ';' into entries and each entry by ',' into id and count;
		// "101,3;102,1" adds +3 and +1 items, and entries with fewer than two fields are skipped.
		foreach (var item in GRewardConfig.getG(GLeveConfig.getG(UserSystemUtils.getUserLv() - 1).reward).reward.Split(';'))
		{
			if(item.Split(',').Length >= 2)
			{
				var ph = (ItemUpReward)model.rewardlist.AddItemFromPool();
				var tmp = item.Split(',');
				ph.logic.oninit(Convert.ToInt32(tmp[0]), Convert.ToInt32(tmp[1]));
 			}
		}
// Shows the current level, not the level used to look up the reward.
model.level.text= UserSystemUtils.getUserLv().ToString();

	}
	public override void doDispose()
	{
		// Reward icons are launched before base.doDispose and the lock view.
		runAnimation();
		base.doDispose();
		UILockViewLogic.show(null);
	}

	public void runAnimation()
	{
		// Each list child is cast to ItemUpReward, which is the type init adds from the pool.
		for(int i=0;i<model.rewardlist.numChildren;i++)
			 ((ItemUpReward)model.rewardlist.GetChildAt(i)).logic.runanimation();
	}

	private UIShengjinew model{get{return (UIShengjinew)_model;}}
	private UIShengjinewData showData{get{return (UIShengjinewData)_showData;}}
	
	public UIShengjinewLogic():base("UIShengjinew")
	{
		bindChilds();
	}
	
	public UIShengjinewLogic(string name ="")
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
		return "UIShengjinew";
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
	public static UIShengjinewData newData()
	{
		return new UIShengjinewData();
	}
	public override IShowData getData()
	{
		return newData();
	}
	/// <summary>
	/// 显示(类方法,工厂方法)
	/// </summary>
	public static int show(UIShengjinewData showData =null)
	{
		if(showData ==null)
		{
			showData=newData();
		}
		int serialID=GameC.fgui.addView(new UIShengjinewLogic(),showData);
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
