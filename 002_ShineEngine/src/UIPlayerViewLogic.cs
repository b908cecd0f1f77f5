/*
 * Drives the player info view: on show it fills name, level and exp from UserSystemUtils, hooks
 * the close and rename buttons, and fills the reward and unlock lists from the current level's
 * config rows. It also listens for the nickname event to refresh the name. Static show opens a new
 * instance and records its serial ID, and static dispose removes one view or every recorded one.
 */
using System;
using UnityEngine;
using ShineEngine;
using FairyGUI;
using shineFgui;

/// <summary>
/// UIPlayerView 界面显示逻辑
/// </summary>
[Hotfix]
public class UIPlayerViewLogic:BaseLogic
{
	private UIPlayerView model {get{return (UIPlayerView)_model;}}
	private UIPlayerViewData showData {get{return (UIPlayerViewData)_showData;}}

	/// <summary>
	/// Shared by all instances; keys are serial IDs returned by show, which dispose(-1) walks.
	/// </summary>
	private static IntIntMap serialIDDict = new IntIntMap();


	public UIPlayerViewLogic():base("UIPlayerView")
	{
		bindChilds();
	}

	public UIPlayerViewLogic(string name="") : base(name)
	{
		bindChilds();
	}

	private void bindChilds()
	{

	}

	public override void onShow()
	{
		model.playerName.text = UserSystemUtils.getUserName();
		model.playerlevel.text = UserSystemUtils.getUserLv().ToString();
		// Shown as current/max, for example 40/100.
		model.playerexp.text = UserSystemUtils.getUserExp().ToString()+"/"+UserSystemUtils.getUserMaxExp().ToString();
		listenHandler();
		initReward();
		initUnlock();
	}

	public void listenHandler()
	{
		model.closebtn.onClick.Add(()=>{
			Utils.playsound(GameSound.closeButton);
			dispose();
			});
		model.setNameBtn.onClick.Add(()=>{
			Utils.playsound(GameSound.commonButton);
			UISetNameViewLogic.show();
			});
	}

	//初始化升级奖励
	public void initReward()
	{
		// Reward text is reached through the current level's reward ID; an entry such as "1001,5"
		// becomes one item with oninit(1001, 5), and entries with fewer than two comma parts, such
		// as a trailing empty one, are skipped.
		foreach (string str in GRewardConfig.getG(GLeveConfig.getG(UserSystemUtils.getUserLv()).reward).reward.Split(';'))
		{
			if (str.Split(',').Length >= 2)
			{
				ItemReward item = model.rewardlist.AddItemFromPool() as ItemReward;
				string[] temp = str.Split(',');
				item.logic.oninit(Convert.ToInt32(temp[0]),Convert.ToInt32(temp[1]));
			}
		}
	}
	//初始化解锁
	public void initUnlock()
	{
		string rewardstr = GLeveConfig.getG(UserSystemUtils.getUserLv()).buildunlocking;
		string unlockstr = GLeveConfig.getG(UserSystemUtils.getUserLv()).itemunlocking;
		string[] strs = rewardstr.Split(';');
		string[] unlocks = unlockstr.Split(',');
		// Building unlocks are added only when the first ';' entry has at least two comma parts;
		// each entry such as "3,2" then gives oninit(true, 3, 2).
		if (strs.Length !=0 && strs[0].Split(',').Length > 1)
		{
			foreach (string str in strs)
			{
				ItemUnlock item = model.unlocklist.AddItemFromPool()as ItemUnlock;
				string[] temp = str.Split(',');
				item.logic.oninit(true,Convert.ToInt32(temp[0]),Convert.ToInt32(temp[1]));
			}
		}
		foreach (string unlock in unlocks)
		{
			// Item unlocks are comma-separated IDs, and "-1" entries add nothing.
			if(unlock!="-1")
			{
				ItemUnlock item = model.unlocklist.AddItemFromPool()as ItemUnlock;
				item.logic.oninit(false,Convert.ToInt32(unlock),0);
			}
		}
	}

	//玩家名称改变监听
	public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
	{
		eventBindMap[EnumSysEvent.setNickName] = refreshName;
	}

	public void refreshName(BaseSystemEvt evt)
	{
		model.playerName.text = UserSystemUtils.getUserName();
	}

	public override string getModelName()
	{
		return "UIPlayerView";
	}

	public override int getViewType()
	{
		return 3;
	}

	public override string getPackageName()
	{
		return "UIPlayer";
	}

	public static UIPlayerViewData newData()
	{
		return new UIPlayerViewData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(UIPlayerViewData showData=null)
	{
		if (showData == null)
			showData = newData();

		int serialID = GameC.fgui.addView(new UIPlayerViewLogic(), showData);
		serialIDDict[serialID] = serialID;
		return serialID;
	}

	public static void dispose(int serialID=-1)
	{
		if (serialID == -1)
		{
			int[] keys = serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
			return;
		}
		GameC.fgui.removeView(serialID, false);
	}
}
