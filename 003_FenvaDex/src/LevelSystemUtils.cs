/*
 * Keeps the current level number in shared player data and returns that level's map data, creating
 * the map list and padding it with blank entries on demand.
 */
using System.Collections.Generic;
using UnityEngine;

public static class LevelSystemUtils
{
    public static void setCurLevel(int level)
    {
        GPlayer.data.level.curLevel = level;
    }
    public static int getCurLevel()
    {
        return GPlayer.data.level.curLevel;
    }

    public static SDMapData getMapData(int mapid)
    {

        ref List<SDMapData> maprs = ref GPlayer.data.level.map;
        if (maprs == null)
        {
            maprs = new List<SDMapData>();
        }
        // With mapid 2 and one stored entry this adds 2 blank entries; a list that is already long
        // enough gives zero or less and adds none.
        int index = mapid - maprs.Count + 1;
        for (int i = 0; i < index; i++)
        {
            maprs.Add(new SDMapData());
        }
        return maprs[mapid];
    }

    public static SDMapData getCurMapData()
    {
        return getMapData(getCurLevel());
    }
}
