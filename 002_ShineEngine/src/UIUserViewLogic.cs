/*
 * Drives the main user HUD: currency, storage, population, happiness and level readouts, plus a
 * slide-out task panel. Static show and dispose track open instances in a serial-ID map, in the
 * same way as the gift popup. onShow seeds starting items for new users, fills the readouts and
 * wires the buttons. After a timeout, it also copies the world positions of key icons onto the
 * game object. Afterwards the view stays current through system events registered in
 * onGetSysRegisters, and through onUpdate, which each frame spins the award glow, redraws task
 * progress and shows or hides HUD sections by tutorial step.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 界面数据(自己加)
/// </summary>
public class UIUserViewData:IShowData
{

}

/// <summary>
/// UIUserView逻辑
/// </summary>
public class UIUserViewLogic:BaseLogic
{
    /// <summary>
    /// Active task-panel tween; it is set when a slide starts and reset to null by that tween's
    /// OnComplete.
    /// </summary>
    GTweener taskanim;
    private static IntIntMap serialIDDict=new IntIntMap();

    ///<summary>获取一个新界面数据</summary>
    public static UIUserViewData newData()
    {
        return new UIUserViewData();
    }
	
	///<summary>打开一个界面</summary>
	public static int show(UIUserViewData showData=null)
	{
		
		if(showData==null)
		{
			showData=newData();
		}
		
		int id=GameC.fgui.addView(new UIUserViewLogic(),showData);
		serialIDDict[id]=id;
		return id;
		
	}
	
	///<summary>关闭一个界面</summary>
	public static void dispose(int serialID=-1)
	{
		
		if(serialID==-1)
		{
			int[] keys=serialIDDict.getKeys();
			for(int i=0;i<keys.Length;i++)
			{
				GameC.fgui.removeView(keys[i],false);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID,false);
		}
	
	}
    private UIUserView model
    {
        get { return (UIUserView)_model; }
    }

    private UIUserViewData showData
    {
        get { return (UIUserViewData)_showData; }
    }

    public UIUserViewLogic() : base("UIUserView")
    {
        bindChilds();
    }

    public UIUserViewLogic(string name = "") : base(name)
    {
        bindChilds();
    }

    /// <summary>
    /// 绑定具体对象层级关系(在指定包的窗口界面或者组件)
    /// </summary>
    private void bindChilds()
    {


    }


    public override string getModelName()
    {
        return "UIUserView";
    }

    public override int getViewType()
    {
        return 3;

    }

    public override string getPackageName()
    {
        return "UIUserView";
    }

    public override IShowData getData()
    {
        return newData();
    }

    public override void onShow()
    {
        // Starting items are granted before the readouts are filled, so the storage count drawn by
        // refreshBagText already includes them.
        if (UserSystemUtils.isNewUser())
        {
            init();
        }
        model.goldText.text = CurrencySystemUtils.getCurrencyNum(CurrencySystemUtils.CURRENCY_TYPE_GOLD) + "";
        model.diamondText.text = CurrencySystemUtils.getCurrencyNum(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND) + "";     

        // Happiness degree is a fraction: 0.756 becomes 75.6, and format "0" rounds it to "76%".
        model.luckNumber.text = (UserSystemUtils.getCurHappinessDegree()*100).ToString("0") + "%";
        model.luckIcon.asLoader.url = "ui://UIUserView/"+ UserSystemUtils.getHappyIcon();
        listenHander();
        initTaskView();
        refreshBagText(null);
        

        // Levels below 1 are displayed as 1.
        model.level.levelText.text = UserSystemUtils.getUserLv() < 1 ? 1 + "" : UserSystemUtils.getUserLv() + "";
        model.progress.asProgress.max = UserSystemUtils.getUserMaxExp();
        model.progress.asProgress.value = UserSystemUtils.getUserExp();

        EventPopulationData.refresh();

        // The icon positions and the store icon are stored on the game object only after a
        // 1000-unit timeout, so code that reads them sooner sees whatever they held before.
        TimeDriver.instance.setTimeOut(() =>
        {
            GameManager.game.storePos = Utils.getGObjectWorldPos(model.storeIcon);
            GameManager.game.goldPos = Utils.getGObjectWorldPos(model.gold); ;
            GameManager.game.diamondPos = Utils.getGObjectWorldPos(model.diamond);
            GameManager.game.peoplePos = Utils.getGObjectWorldPos(model.peopleIcon);
            GameManager.game.expPos= Utils.getGObjectWorldPos(model.progressIcon);
            GameManager.game.storeIcon = model.storeIcon;
        },1000);

        
    }
    public void init()
    {
        List<SDItemData> items = new List<SDItemData>();
        // The config value is a ';'-separated list of "type,num" pairs. For example, "1,5;2,3"
        // yields type 1 with 5 and type 2 with 3. An entry without both numeric fields throws.
        string[] initialItem = GConstantConfig.getG("Initialitem").value.Split(';');
        foreach(string one in initialItem)
        {
            string[] ss = one.Split(',');
            SDItemData itemData = new SDItemData();
            itemData.type = Convert.ToInt32(ss[0]);
            itemData.num = Convert.ToInt32(ss[1]);
            items.Add(itemData);
        }
        BagSystemUtils.addItems(items);
    }

    public string getHappinessUrl()
    {
        string url = "ui://UIUserView/";
        if (GPlayer.data.user.curHappiness<0.4)
        {
            url += 0+"";
        }
        else if (GPlayer.data.user.curHappiness < 0.6)
        {
            url += 1 + "";
        }
        else if (GPlayer.data.user.curHappiness < 0.75)
        {
            url += 2 + "";
        }
        else if (GPlayer.data.user.curHappiness < 0.9)
        {
            url += 3 + "";
        }
        else if (GPlayer.data.user.curHappiness <= 1)
        {
            url += 4 + "";
        }
        return url;
    }
    void listenHander()
    {

        // Opens the gift popup through the game, passing the ad type label that the popup's
        // receive uses.
        model.diamondAddButton.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            GameManager.game.showGift("福利视频");
        });

        model.goldAddButtton.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            Utils.playsound(GameSound.getGold);
            // Grants a flat 1000 gold.
            EventAddCurrencyData.addCurrency(CurrencySystemUtils.CURRENCY_TYPE_GOLD, 1000);
        });

        model.settingButton.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            UISettingLogic.show();
        });
        model.storebtn.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            UIStoreHouseLogic.show();
        });

        model.peopleBtn.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            // Flips the info controller between pages 0 and 1 on each click.
            model.peopleInfo.selectedIndex = model.peopleInfo.selectedIndex == 1 ? 0 : 1;
        });

        model.luckybtn.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            model.happyInfo.selectedIndex = model.happyInfo.selectedIndex == 1 ? 0 : 1;
        });

        model.level.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            UIPlayerViewLogic.show();
        }
        );

        // The task panel starts collapsed on page 0; the award button reads this page to choose
        // between opening the panel and finishing the task.
        model.taskInfo.selectedIndex = 0;

        model.btn_opentask.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            openTaskAnim();
        });

        model.btn_closetask.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            closeTaskAnim();
        });

        model.btn_award.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            if (model.taskInfo.selectedIndex == 0)
            {
                openTaskAnim();
            }else
            {
                finishTask();
            }
            
        });

        model.goldAddButtton.touchable = false;
    }

    public void openTaskAnim()
    {
        // Slides the task button to x = -90 over 0.5 seconds and marks the panel open;
        // closeTaskAnim slides it back to x = -776 and sets page 0.
        taskanim =model.taskBtn.TweenMoveX(-90, 0.5f).OnComplete(()=> {
            taskanim = null;
        });
        model.taskInfo.selectedIndex = 1;
    }

    public void closeTaskAnim()
    {
        taskanim = model.taskBtn.TweenMoveX(-776, 0.5f).OnComplete(() => {
            taskanim = null;
        });
        model.taskInfo.selectedIndex = 0;
    }

    public void finishTask()
    {
        // The panel closes first. The reward is read and added to the bag, and onFinishTask runs
        // last, after getReward has been used.
        closeTaskAnim();
        string rewards = TaskSystemUtils.getReward();
        BagSystemUtils.addItems(rewards);
        // The reward string uses the same "type,num;..." form, and one fly icon is launched per
        // pair. For example, "3,10;5,2" launches icons for item types 3 and 5, and entries with
        // fewer than two fields are skipped.
        string[] rewardsSplit = rewards.Split(';');
        foreach (string one in rewardsSplit) {
            string[] oneSplit = one.Split(',');
            if (oneSplit.Length >= 2)
            {
                Utils.createMoveItem(model.taskawardicon, Convert.ToInt32(oneSplit[0]),null);
            }
        }
        TaskSystemUtils.onFinishTask();
    }

    public void initTaskView()
    {
        // With no task, the whole task button is hidden and the task labels keep whatever they
        // held before.
        if (!TaskSystemUtils.isTask())
        {
            model.taskBtn.visible = false;
            return;
        }

        if (TaskSystemUtils.isTaskFinsh())
        {
            model.group_award.visible = true;
        }
        else
        {
        model.group_award.visible = false;
        }
        model.taskName.text = TaskSystemUtils.getName();
        model.taskDes.text = TaskSystemUtils.getDescribe();
        model.taskaward.text = ((TaskSystemUtils.getRewardNum())+"")??"";
        model.taskawardicon.asLoader.url = Utils.getItemTextureUrl(TaskSystemUtils.getRewardItem());
    }
    public override void onUpdate(int dt)
    {
        base.onUpdate(dt);
        // Each of these three helpers returns early when model is null.
        guangAnim();
        showTaskTarget();
        refreshGuide();
    }

    public void guangAnim()
    {
        if (model!=null&& model.group_award!=null &&model.group_award.visible)
        {
            // Rotates one degree per update call regardless of dt, wrapping so that 360 becomes 0.
            model.task_guang.rotation += 1;
            if (model.task_guang.rotation >= 360)
            {
                model.task_guang.rotation -= 360;
            }
        }
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="evt"></param>
    private void setLevel(BaseSystemEvt evt)
    {
        model.level.levelText.text = UserSystemUtils.getUserLv() < 1 ? 1 + "" : UserSystemUtils.getUserLv() + "";
        // During guide step "1_2" only the level text changes; the level-up popup, lock-line
        // redraw, sound and level log are skipped.
        if (GuideSystemUtils.getCurGuideStep() == "1_2")
        {
            return;
        }

        UIShengjiLogic.show();
        GameManager.game.mapBlockManager.renderLockLine();
        Utils.playsound(GameSound.playerLevelup);
        OhayooSdkLogSystemUtils.setLevelUp(UserSystemUtils.getUserLv());

    }

    private void setExp(BaseSystemEvt evt)
    {
        // The event must be an EventAddExpData carrying the new max, the current value and the
        // amount added.
        EventAddExpData data = (EventAddExpData)evt;
        model.progress.asProgress.max = data.curExpMax;
        model.progress.asProgress.value = data.curExp;
        OhayooSdkLogSystemUtils.setGetExp("升级住宅获得经验", data.addExp);
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        // Plain assignment replaces any handler stored for a key, while the three build events
        // below are combined onto the stored delegate with +=.
        eventBindMap[EnumSysEvent.AddCurrency] = handleAddCurrency;
        eventBindMap[EnumSysEvent.setBagCapacity] = refreshBagText;
        eventBindMap[EnumSysEvent.addItem] = refreshBagText;
        eventBindMap[EnumSysEvent.RemoveItems] = refreshBagText;
        eventBindMap[EnumSysEvent.LevelUp]= setLevel;
        eventBindMap[EnumSysEvent.AddExp] = setExp;
        eventBindMap[EnumSysEvent.population] = refreshPeopleNumber;
        eventBindMap[EnumSysEvent.happinessDegree] = refreshHappy;
        eventBindMap[EnumSysEvent.setTask] = handleSetTask;
        eventBindMap[EnumSysEvent.CreateBuild] += handleCreateBuild;
        eventBindMap[EnumSysEvent.RemoveBuild] += handleRemoveBuild;
        eventBindMap[EnumSysEvent.LevelupBuild] += handleLevelupBuild;
        
    }

    /// <summary>
    /// Creating, removing and levelling up a building each re-check task completion and show or
    /// hide the award group to match.
    /// </summary>
    public void handleCreateBuild(BaseSystemEvt evt)
    {
        if (TaskSystemUtils.isTaskFinsh())
        {
            model.group_award.visible = true;
        }
        else
        {
            model.group_award.visible = false;
        }
    }
    public void handleRemoveBuild(BaseSystemEvt evt)
    {
        if (TaskSystemUtils.isTaskFinsh())
        {
            model.group_award.visible = true;
        }
        else
        {
            model.group_award.visible = false;
        }
    }
    public void handleLevelupBuild(BaseSystemEvt evt)
    {
        if (TaskSystemUtils.isTaskFinsh())
        {
            model.group_award.visible = true;
        }
        else
        {
            model.group_award.visible = false;
        }
    }

    public void handleSetTask(BaseSystemEvt evt)
    {
        initTaskView();
    }

    public void handleAddCurrency(BaseSystemEvt evt)
    {
        EventAddCurrencyData data = (EventAddCurrencyData)evt;
        // Only gold and diamond update a label; other currency types are ignored.
        switch (data.type)
        {
            case CurrencySystemUtils.CURRENCY_TYPE_GOLD:
                model.goldText.text = CurrencySystemUtils.getCurrencyNum(CurrencySystemUtils.CURRENCY_TYPE_GOLD) + "";
                break;
            case CurrencySystemUtils.CURRENCY_TYPE_DIAMOND:
                model.diamondText.text = CurrencySystemUtils.getCurrencyNum(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND) + "";
                break;
        }
    }

    public void refreshBagText(BaseSystemEvt evt)
    {
        // Sums num over all stacks against capacity; for example, stacks of 3 and 5 with capacity
        // 20 show "8/20".
        List<SDItemData> items = BagSystemUtils.getAllItems();
        int num = 0;
        foreach (SDItemData one in items)
        {
            num += one.num;
        }
        model.storeText.text = num + "/" + BagSystemUtils.getCapacity();
    }

    public void refreshPeopleNumber(BaseSystemEvt evt)
    {
        model.peopleNumber.text = UserSystemUtils.getAllPopulation() + "";
    }

    public void refreshHappy(BaseSystemEvt evt)
    {
        EventHappinessDegreeData data = (EventHappinessDegreeData)evt;
        model.luckNumber.text = (UserSystemUtils.getCurHappinessDegree()*100).ToString("0") + "%";
        // The icon comes from the event's happyicon, whereas onShow asks
        // UserSystemUtils.getHappyIcon.
        model.luckIcon.asLoader.url = "ui://UIUserView/"+data.happyicon;
    }

    public void showTaskTarget()
    {
        if (model!=null &&model.taskvalue!=null && TaskSystemUtils.isTask()) {
            // Progress is drawn grey first and redrawn red while current is below target; for
            // example, 2/5 is red and 5/5 stays grey.
            model.taskvalue.text = "[color=#48505f]"+TaskSystemUtils.getCurNum()+"/"+TaskSystemUtils.getTargetNum()+"[/color]";
            if (TaskSystemUtils.getCurNum() < TaskSystemUtils.getTargetNum())
            {
                model.taskvalue.text = "[color=#f35a5c]" + TaskSystemUtils.getCurNum() + "/" + TaskSystemUtils.getTargetNum() + "[/color]";
            }
        }
    }
    public void refreshGuide()
    {
        if (model!=null) {
            // Controller page 1 while the game is in build view, otherwise page 0.
            model.isBuildView.selectedIndex = GameManager.game.isBuildView ? 1:0;
            // The guide step has the form "major_minor", and the major number gates HUD sections.
            // Level, people, happiness and gold show above 1, or when the game's matching flag is
            // set; the store shows above 4 and settings above 6. For example, "5_1" shows
            // everything except settings.
            string[] step = GuideSystemUtils.getCurGuideStep().Split('_');
            model.levelNode.visible = int.Parse(step[0]) > 1 || GameManager.game.showLevelNode;
            model.peopleNode.visible = int.Parse(step[0]) >1 || GameManager.game.showPeopleNode;
            model.happyNode.visible= int.Parse(step[0]) > 1|| GameManager.game.showhappyNode;
            model.goldNode.visible = int.Parse(step[0]) > 1 || GameManager.game.showgoldNode;
            model.storeNode.visible= int.Parse(step[0]) > 4;
            model.settingButton.visible = int.Parse(step[0]) > 6;
            // Diamonds appear from step 7_3 onward; the task button appears only after guide 7,
            // while there is a task.
            model.diamondNode.visible= int.Parse(step[0]) > 7 ||(int.Parse(step[0])==7 && int.Parse(step[1]) >= 3);
            // step[1] is parsed only when the major number is exactly 7.
            model.taskBtn.visible = int.Parse(step[0]) > 7 && TaskSystemUtils.isTask();
        }
    }
}
