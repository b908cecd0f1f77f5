/*
 * Static helpers over GPlayer.data.user, covering nickname, level, experience, the diamond gift
 * counter and timer, population and happiness. The happiness target is a population-weighted
 * average of built houses' happiness. setTargetHappinessDegree stores it with a timestamp, and
 * UserSystem's update then moves current happiness toward it. Nickname and happiness changes go
 * through dispatched events instead of direct assignment.
 */
using System;
using ShineEngine;
using UnityEngine;
public static class UserSystemUtils
{
	public static int getUserLv()
	{
	    return GPlayer.data.user.lv;
	}

    public static void setUserLv()
    {
        // Always resets the level to 1, whatever it was.
        GPlayer.data.user.lv=1;
    }



    /// <summary>
    /// 获得昵称
    /// </summary>
    /// <returns></returns>
    public static string getUserName()
    {
        if (GPlayer.data.user.nickName == null)
        {
            // Only a null nickname gets this default; an empty string is returned as it is.
            return "超级小镇";
        }
        return GPlayer.data.user.nickName;
    }

    public static void setUserName(string name)
    {
        var ev = EventSetNickNameData.create();
        ev.nickname = name;
        ev.dispatch(null);
    }

    /// <summary>
    /// 获得当前经验
    /// </summary>
    /// <returns></returns>
    public static int getUserExp()
	{
	    return GPlayer.data.user.exp;
	}

    /// <summary>
    /// 获得当前等级所需经验
    /// </summary>
    /// <returns></returns>
    public static int getUserMaxExp()
    {
        // The requirement is looked up by the current level, the same indexing handleAddExp uses.
        return GLeveConfig.getG(getUserLv()).experience;
    }
    /// <summary>
    /// 获取所有据点的人口
    /// </summary>
    /// <returns></returns>
    public static int getAllPopulation()
    {

        var tempHouses = HouseSystemUtils.getHouses();
        var tempHouseBase = HouseSystemUtils.getAllHouseBase();
        int popumation = 0;
        foreach (var v in tempHouses)
        {
            // Houses whose key appears in the house-base map are left out of the total.
            if (!tempHouseBase.ContainsKey(v.Key))
            {
                var data = v.Value;
                //取各个等级建筑最大人口
                popumation += HouseSystemUtils.getPopulation(data);
            }
        }

        return popumation;
    }

	public static void setTargetHappinessDegree()
	{
	    var target = figureHappinessDegree();
        //保存当前时间
        GPlayer.data.user.happinessTime = DateControl.getCurrentTimeMillis();
        //保存当前满意度
	    GPlayer.data.user.targetHappiness = target;
	}

    /// <summary>
    /// 当前快乐度
    /// </summary>
    /// <returns></returns>
    public static float getCurHappinessDegree()
    {
        // Happiness is saved as an integer scaled by 100, so 75 reads as 0.75.
        return GPlayer.data.user.curHappiness*0.01f;
    }

    public static void refreshHappy(int degree)
    {
        var ev = EventHappinessDegreeData.create();
        ev.happinessDegree = degree;
        ev.dispatch(null);
    }

    private static int figureHappinessDegree()
	{
        int points=0;
        int peopleCount = 0;
        var dict = MapSystemUtils.getBuilds();
        foreach (var item in dict)
        {
            var vo=item.Value;
            if (vo.type == EnumBuildType.House &&item.Value.lv>0)
            {
                //赞同度
                float happiness = HouseSystemUtils.getHoserHappiness(vo);

                int population = HouseSystemUtils.getPopulation(vo);
                peopleCount+= population;
                // Each house's product is truncated to an integer before it is added; 3 people at
                // 0.5 add 1 point, not 1.5.
                points += (int) (population*happiness);
            }
        }

	    // Guards against dividing by zero when there are no built houses.
	    if (peopleCount == 0)
	        return 0;

        // Example: houses of 4 and 6 people with happiness 1.0 and 0.5 give 4 + 3 = 7 points over
        // 10 people, which is 70.
        return (int)((points/(float)peopleCount)*100);
    }
	

    /// <summary>
    /// 获取建筑服务成功城市比例
    /// </summary>
    /// <param name="servicetype"></param>
    /// <returns></returns>
	public static float getHappinessRatio(int servicetype)
	{

	    // A service that is not open contributes nothing at all.
	    if (!CityServerSystemUtils.isOpenServer(servicetype))
	    {
	        return 0;
        }
	    float rtn = GHaloConfig.getG(servicetype).happynum*0.01f;

	    //没加成的团
	    for (int i = 0; i < GHaloConfig.getGDic().Count; i++)
	    {
	        var type = i + 1;
            if (type != servicetype && !CityServerSystemUtils.isOpenServer(type))
	        {
	            float currtn = GHaloConfig.getG(type).happynum*0.01f;
                rtn += currtn/ GHaloConfig.getGDic().Count;

          }
        }

        return rtn;
	}

    /// <summary>
    /// 获得快乐度对应的icon
    /// </summary>
    /// <returns></returns>
    public static string getHappyIcon()
    {
        int sHapiness = GPlayer.data.user.curHappiness;
        int config_count = GHappyConfig.getGDic().Count;
        for (int i = 0; i < config_count; i++)
        {
            
            // Rows are checked in id order and the first row whose threshold (the first field of
            // happycoe) is at or below current happiness wins, so row order decides the icon. If
            // no row matches, the last row's icon is used.
            GHappyConfig config = GHappyConfig.getG(i+1);
            string[] strg = config.happycoe.Split(',');
            if (sHapiness >= Convert.ToInt32(strg[0]))
            {
                return config.icon;
            }
        }
        return GHappyConfig.getG(config_count).icon;


    }

    /// <summary>
    /// 判断玩家是否为新玩家
    /// </summary>
    /// <returns></returns>
    public static bool isNewUser()
    {
        return GPlayer.data.user.isNewUser;
    }

    /// <summary>
    /// 获取砖石礼包赠送次数
    /// </summary>
    /// <returns></returns>
    public static int getGiftNumber()
    {
        return GPlayer.data.user.diamondgiftNumber;
    }
    /// <summary>
    /// 砖石礼包赠送次数-1
    /// </summary>
    public static void downGiftNumber()
    {
        GPlayer.data.user.diamondgiftNumber -= 1;
    }
    /// <summary>
    /// 重置砖石礼包的赠送次数
    /// </summary>
    /// <param name="giftNum"></param>
    public static void resetGiftNumber(int giftNum)
    {
        GPlayer.data.user.diamondgiftNumber = giftNum;
    }
    /// <summary>
    /// 获取砖石礼包的限时倒计时
    /// </summary>
    /// <returns></returns>
    public static long getGiftTimer()
    {
        return GPlayer.data.user.diamondgiftTimer;
    }
    /// <summary>
    /// 设置砖石礼包的限时倒计时
    /// </summary>
   public  static void setGiftTimer(long timer)
    {
        GPlayer.data.user.diamondgiftTimer = timer;
    }
}
