/*
 * Shows the level-up popup that lists what the player's current level unlocks. initUnlock reads
 * the level's building and item strings from GLeveConfig and adds one ItemUnlock to lockList for
 * each entry, each filled by ItemUnlockLogic.oninit. The close and OK buttons behave the same way.
 * During guide step 7_3 they log the guide events, open the naming view and advance the guide; in
 * every case they then play the button sound and close every open instance.
 */
using System;
using FairyGUI;
using ShineEngine;

public class UILockViewData : IShowData
{
}

public class UILockViewLogic : BaseLogic
{
	public override void onShow()
	{
		initUnlock();
        model.closeBtn.onClick.Add(() =>
        {
            // Only guide step "7_3" hands off to the naming view; at any other step the button
            // just plays the sound and closes.
            if (GuideSystemUtils.getCurGuideStep() == "7_3")//当否引导
            {
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "7_3", "完成7_3引导");
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "7_4", "进入起名界面");

                UISetNameViewLogic.show();
                GuideSystemUtils.nextStep();
            }
            Utils.playsound(GameSound.commonButton);
            dispose(-1);
        });

        model.okbtn.onClick.Add(() =>
        {
            if (GuideSystemUtils.getCurGuideStep() == "7_3")//当否引导
            {
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "7_3", "完成7_3引导");
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "7_4", "进入起名界面");

                UISetNameViewLogic.show();
                GuideSystemUtils.nextStep();
            }
            Utils.playsound(GameSound.commonButton);
            dispose(-1);
        });
    }

	public void initUnlock()
    {
		// Both strings come from the config entry for the user's current level.
		string buildunlocking = GLeveConfig.getG(UserSystemUtils.getUserLv()).buildunlocking;
		string itemunlocking = GLeveConfig.getG(UserSystemUtils.getUserLv()).itemunlocking;
		//1,2;1,3格式 或空
		string[] buildarr = buildunlocking.Split(';');

		//1,2,3,4格式 或空
		string[] itemarr = itemunlocking.Split(',');
		
		// A value such as "1,2;1,3" splits into pairs of model type and model ID. Requiring a
		// comma in the first entry skips an empty string, because Split on "" still yields one
		// empty element.
		if (buildarr.Length>0 && buildarr[0].Split(',').Length > 1)
        {
			foreach(string s in buildarr)
            {
				ItemUnlock box = (ItemUnlock)model.lockList.AddItemFromPool();
				string[] temp = s.Split(',');
				// The pair "1,2" becomes oninit(true, 1, 2), which ItemUnlockLogic resolves
				// through houseFun to the house with ID 2.
				box.logic.oninit(true, System.Convert.ToInt32(temp[0]), System.Convert.ToInt32(temp[1]));

			}
		}

        foreach(string s in itemarr)
        {
            // A value such as "1,2,3,4" gives one item ID per entry. Entries of "-1" or empty,
            // including the single one from an empty string, add nothing.
            if(s != "-1" && s != "")
            {
				ItemUnlock box = (ItemUnlock)model.lockList.AddItemFromPool();

				// The third argument is not used when isbuild is false.
				box.logic.oninit(false, System.Convert.ToInt32(s), 0);
			}
		}


	}

    #region 内部属性

    //================ get|set ====================
    private new UILockView model
    {
        get
        {
			return (UILockView)_model;
		}
    }

	private new UILockViewData showData
    {
        get
        {
			return (UILockViewData)_showData;
		}
    }
	#endregion

    #region 静态方法

    //构造函数
    public UILockViewLogic() : base("UILockView")
    {
	    this.bindChilds();
	}

	public UILockViewLogic(string name="") : base(name)
    {
	    this.bindChilds();
    }

	//绑定引用
	private void bindChilds()
	{
	}	

	//viewName
	public override string getModelName()
	{
		return "UILockView";
	}

	//模块类型
	public override int getViewType()
	{
		return 3;
	}

	//resPackageName
	public override string getPackageName()
	{
		return "UIPlayer";
	}

    public static UILockViewData newData()
    {
        return new UILockViewData();
    }

    public override IShowData getData()
    {
        return newData();
    }

    //打开这个界面
    public static int show(UILockViewData showData = null)
    {
        if (showData == null)
            showData = newData();
        int serialID = GameC.fgui.addView(new UILockViewLogic(), showData);
        // Key and value are the same ID, so dispose(-1) can close every view opened through show.
        serialIDDict[serialID] = serialID;
        return serialID;
    }

    //关闭这个界面
    public static void dispose(int serialID = -1)
    {
        // -1 closes all recorded views; any other value closes only that serial ID.
        if (serialID == -1)
        {
            int[] keys = serialIDDict.getKeys();

            for (int i = 0; i < keys.Length; i++)
            {
                GameC.fgui.removeView(keys[i], false);
            }
        }
        else
        {
            GameC.fgui.removeView(serialID, false);
        }
    }

    #endregion

    private static IntIntMap serialIDDict=new IntIntMap();
}
