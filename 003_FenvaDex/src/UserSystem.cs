/*
 * Game system whose saved data is SDUserData, holding nickname, experience, level and happiness.
 * On each update tick it moves current happiness toward the saved target, one point per elapsed
 * cooldown, and sends the new value out through UserSystemUtils.refreshHappy.
 * handleHappinessDegree stores that value. Experience gains work out any level-ups locally, then
 * dispatch a LevelUp event that handleLevelUp adds to the saved level.
 */
using ShineEngine;
using System;


/// <summary>
/// 登录系统
/// </summary>
public class UserSystem : BaseSystem<SDUserData>
{
	public override void onRegist()
	{
		//设置玩家等级
	    OhayooSdkLogSystemUtils.setLevelUp(1);
    }


	public override void onInitSystem()
	{
	}


	public override void onStartUpdate()
	{
	}

	public override void onUpdate(int dt)
	{
	    var curTime = DateControl.getCurrentTimeMillis();
	    if (saveData.curHappiness != saveData.targetHappiness)
	    {
            var diffTime = curTime - saveData.happinessTime;
	        // The config value is multiplied by 1000 so it can be compared with the millisecond
	        // clock difference.
	        var cd = Convert.ToInt32(GConstantConfig.getG("happycd").value)*1000L;
            if (diffTime >= cd)
	        {
	            saveData.happinessTime = curTime + (diffTime%cd);

	            // Whole cooldowns elapsed: with cd 5000 and diffTime 12000, diffNum is 2.
	            var diffNum = (int)(diffTime / cd);
	            var max = saveData.targetHappiness;

                var curHappinessDegree = saveData.curHappiness;
                //向下减
                if (saveData.curHappiness > saveData.targetHappiness)
	            {
	                curHappinessDegree -= diffNum;
	                // Clamps at the target so happiness never overshoots. For example, current 50,
	                // target 48 and diffNum 5 give 45, which is raised back to 48.
	                if (curHappinessDegree < max)
	                {
	                    curHappinessDegree = max;
	                }
	            }
	            //向上加
	            else if (saveData.curHappiness < saveData.targetHappiness)
	            {
	                curHappinessDegree += diffNum;
	                if (curHappinessDegree > max)
	                {
	                    curHappinessDegree = max;
	                }
	            }
	            // The value is not written here; the dispatched event reaches
	            // handleHappinessDegree, which stores it.
	            UserSystemUtils.refreshHappy(curHappinessDegree);
	        }
        }
	}

	public override void onGetSysRegisters(SMap<int, System.Action<BaseSystemEvt>> eventBindMap)
	{
		// Unlike TaskSystem, these use =, replacing any handler already bound to each event key.
		eventBindMap[EnumSysEvent.EnterGame] = handleLogin;
		eventBindMap[EnumSysEvent.AddExp] = handleAddExp;
		eventBindMap[EnumSysEvent.LevelUp] = handleLevelUp;
	    eventBindMap[EnumSysEvent.population] = handlePopulation;
	    eventBindMap[EnumSysEvent.happinessDegree] = handleHappinessDegree;
	    eventBindMap[EnumSysEvent.setNickName] = handleSetNikeName;
    }

    public void handleSetNikeName(BaseSystemEvt evt)
    {
       var evt1 = (EventSetNickNameData)evt;
       saveData.nickName = evt1.nickname;
        Ctrl.log("UserSystem 收到进入游戏事件");
    }

    public void handleLogin(BaseSystemEvt evt)
	{
        Ctrl.log("UserSystem 收到进入游戏事件");
	}

	public void handleHappinessDegree(BaseSystemEvt evt)
	{
	    var evt1 = (EventHappinessDegreeData) evt;
	    saveData.curHappiness = (int) evt1.happinessDegree;
	    // The same event field is reused: it carries integer points in and a fraction out, so 75
	    // becomes 0.75.
	    evt1.happinessDegree = (saveData.curHappiness)*0.01f;
        evt1.happyicon = UserSystemUtils.getHappyIcon();
    }

    public void handlePopulation(BaseSystemEvt evt)
    {
        var evt1 = (EventPopulationData)evt;
        evt1.population = UserSystemUtils.getAllPopulation();
    }

    /// <summary>
    /// 获得经验
    /// </summary>
    /// <param name="evt"></param>
	public void handleAddExp(BaseSystemEvt evt)
	{
	    var myEvt = (EventAddExpData)evt;

		//加经验
	    int curExp = saveData.exp + myEvt.addExp;
	    int tempLve = saveData.lv;
	    int needExp;
	    // Spends experience level by level. For example, at lv 2 with exp 30 and a gain of 50,
	    // curExp is 80. If level 2 needs 60, that leaves lv 3 and 20. If level 3 needs 100, the
	    // loop stops.
	    while (true)
	    {
	        //已经满级
	        if (tempLve >= GLeveConfig.getGDic().length())
	        {
	            //设置经验上限
	            needExp = GLeveConfig.getG(tempLve-1).experience;
	            curExp = needExp;
	            break;
            }
            //取下阶普通经验
            needExp = GLeveConfig.getG(tempLve).experience;
	        if (curExp < needExp)
	        {
	            break;
	        }
	        //升级
	        curExp -= needExp;
	        tempLve++;
	    }

	    // The saved level is not changed here; it is raised only by handleLevelUp when the LevelUp
	    // event is handled.
	    if (tempLve > saveData.lv)
	    {
	        var levelup = EventLevelUpData.create();
	        levelup.addLv = tempLve - saveData.lv;
	        levelup.dispatch(null);
	    }



		saveData.exp = curExp;
		myEvt.curExp = curExp;
		// curExpMax is the requirement of the level the loop ended on.
		myEvt.curExpMax = needExp;
    }

	public void handleLevelUp(BaseSystemEvt evt)
	{
	    var myEvt = (EventLevelUpData)evt;
		saveData.lv += myEvt.addLv;
		myEvt.curLv = saveData.lv;
	}
}
