/*
 * Reads the config row of the current growth task, found by the player's saved task id, and tracks
 * its progress in the shared static _curNum. _initcurnum rebuilds that count from map buildings,
 * and isTaskFinsh compares it with the target count. onFinishTask moves on by dispatching an event
 * with the next id. The target and reward fields are comma-separated strings read by position.
 */
using System;
using ShineEngine;
using UnityEngine;

public static class TaskSystemUtils
{
    /// <summary>
    /// Cached progress, valid only after _initcurnum has run for the current task.
    /// </summary>
    public static int _curNum=0;
	public static int getCurTaskId()
	{
	    return GPlayer.data.task.taskId;
	}

    public static string getName()
    {
        return GGrowingtaskConfig.getG(getCurTaskId()).name;
    }

    public static string getDescribe()
    {
        return GGrowingtaskConfig.getG(getCurTaskId()).describe;
    }

    public static int getRewardItem()
    {
        // The reward string is "item,count", so "5,100" gives item 5 here and count 100 in
        // getRewardNum.
        return int.Parse(getReward().Split(',')[0]);
    }

    public static int getRewardNum()
    {
        return int.Parse(getReward().Split(',')[1]);
    }

    public static string getReward()
    {
        return GGrowingtaskConfig.getG(getCurTaskId()).reward;
    }

    public static int getCurNum()
    {
        return _curNum;
    }

    /// <summary>
    /// The target string is "buildType,key,minLevel,targetCount"; for example "1,2,3,5" counts type-1
    /// buildings at level 3 or higher, and the goal is 5.
    /// </summary>
    public static void _initcurnum()
    {
        // With no config row for the task id, the method returns early and _curNum keeps its
        // previous value.
        if (!isTask())
        {
            return;
        }

        var tempArray = GGrowingtaskConfig.getG(getCurTaskId()).target.Split(',');

        var buildType = int.Parse(tempArray[0]);
        var buildSubtype = int.Parse(tempArray[1]);
        var buildlevel =int.Parse(tempArray[2]);



        // Reset before counting, so each call is a full recount, never an addition.
        _curNum = 0;
        // Houses need a built level (lv > 0) whose building-up config level reaches the minimum. A
        // house at lv 0 is skipped even if its type and key match. Other types count every
        // matching build, whatever its level.
        if (buildType == EnumBuildType.House)
        {
            foreach (var VARIABLE in MapSystemUtils.getBuilds(buildType, buildSubtype))
            {
                if (VARIABLE.Value.lv > 0)
                {
                    if (GBuildingupConfig.getG(VARIABLE.Value.lv).level >= buildlevel)
                    {
                        _curNum++;
                    }
                }
            }
        }
        else
        {
            _curNum = MapSystemUtils.getBuilds(buildType, buildSubtype).Count;
        }

    }

    public static int getTargetNum()
    {
        // The fourth field of the target string is the goal count.
        return int.Parse(GGrowingtaskConfig.getG(getCurTaskId()).target.Split(',')[3]);
    }

    public static void onFinishTask()
    {
        var ev = EventSetTaskData.create();
        // The next task is always the current id plus one. If that id has no config row, isTask
        // turns false from then on.
        ev.taskid = getCurTaskId() + 1;
        ev.dispatch(null);
    }

    public static bool isTaskFinsh()
    {
        if (isTask() && getCurNum() >= getTargetNum())
        {
            return true;
        }
        return false;
    }

    public static bool isTask()
    {
        if (GGrowingtaskConfig.getGDic().contains(getCurTaskId()))
        {
            return true;
        }
        return false;
    }
}
