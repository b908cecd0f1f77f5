/*
 * Runs the level-up reward view: init fills the list from the reward row of the level below the
 * current one, and the two buttons grant that reward once or, after a rewarded video completes,
 * five times, then close. Teardown plays each item's animation and then opens the unlock view.
 */
using System;
using UnityEngine;
using ShineEngine;
using FairyGUI;
using shineFgui;

/// <summary>
/// UIUpreward 界面显示逻辑
/// </summary>
[Hotfix]
public class UIUprewardLogic:BaseLogic
{
	private UIUpreward model {get{return (UIUpreward)_model;}}
	private UIUprewardData showData {get{return (UIUprewardData)_showData;}}

	private static IntIntMap serialIDDict = new IntIntMap();


	public UIUprewardLogic():base("UIUpreward")
	{
		bindChilds();
	}

	public UIUprewardLogic(string name="") : base(name)
	{
		bindChilds();
	}

	private void bindChilds()
	{

	}

	public override void onShow()
	{
		model.closeBtn.onClick.Add(()=>{
			Utils.playsound(GameSound.closeButton);
			// Levels are read as current minus one; at level 4 this grants level 3's reward with
			// multiplier 1.
			BagSystemUtils.rewardItems(GLeveConfig.getG(UserSystemUtils.getUserLv()-1).reward,1);
			dispose();
			});
		model.rewardBtn.onClick.Add(()=>{
			Utils.playsound(GameSound.commonButton);
			// Reward and close happen only inside the completion callback.
			OhayooSdkSystemUtils.showRewardVideoAd("升级5倍","增加",OhatooAdScene.reward,()=>{
				BagSystemUtils.rewardItems(GLeveConfig.getG(UserSystemUtils.getUserLv()-1).reward,5);
				dispose();
				});
			});
		init();
	}

	public void init()
	{
		// Same parsing as the player view: "1001,5" gives oninit(1001, 5), and entries with fewer
		// than two comma parts are skipped.
		foreach (string str in GRewardConfig.getG(GLeveConfig.getG(UserSystemUtils.getUserLv()-1).reward).reward.Split(';'))
		{
			if (str.Split(',').Length >= 2)
			{
				ItemUpReward item = model.rewardlist.AddItemFromPool() as ItemUpReward;
				string[] temp = str.Split(',');
				item.logic.oninit(Convert.ToInt32(temp[0]),Convert.ToInt32(temp[1]));
			}
		}
	}

	public override void doDispose()
	{
		// Animations start before base teardown, and the lock view opens only after it.
		runAnimation();
		base.doDispose();
		UILockViewLogic.show();
	}

	public void runAnimation()
	{
		for (int i = 0; i < model.rewardlist.numChildren; i++)
		{
			((ItemUpReward)model.rewardlist.GetChildAt(i)).logic.runanimation();
		}
	}

	public override string getModelName()
	{
		return "UIUpreward";
	}

	public override int getViewType()
	{
		return 3;
	}

	public override string getPackageName()
	{
		return "UIPlayer";
	}

	public static UIUprewardData newData()
	{
		return new UIUprewardData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(UIUprewardData showData=null)
	{
		if (showData == null)
			showData = newData();

		int serialID = GameC.fgui.addView(new UIUprewardLogic(), showData);
		serialIDDict[serialID] = serialID;
		return serialID;
	}

	public static void dispose(int serialID=-1)
	{
		// Serial ID -1 means every ID recorded by show.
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
