/*
 * Utility queries over the map's buildings that pick out service buildings and decide whether a
 * service is unlocked for the player. Building queries read MapSystemUtils.getBuilds() on every
 * call and return new dictionaries, so callers can change the results without touching map data.
 * Aura membership is worked out by scanning every building's aura lists. Unlock checks read
 * GServicebuildingConfig and the first entry of GServicebuildingConfigEx.typeCityServer, and
 * compare it with the user level.
 */
using System.Collections.Generic;
using ShineEngine;

public static class CityServerSystemUtils
{
    /** 获取所有建筑物 */
    public static Dictionary<string, SDBuildData> getCityServer()
    {
        Dictionary<string, SDBuildData> serverbuilds = new Dictionary<string, SDBuildData>(); ;
        // Keeps the map's original keys, so each result entry can be matched back to the map.
        foreach (var item in MapSystemUtils.getBuilds())
        {
            if (item.Value.type == EnumBuildType.CityServer)
            {
                serverbuilds[item.Key] = item.Value;
            }
        }
        return serverbuilds;
    }
    /** 根据类型获取建筑物 */
    public static Dictionary<string, SDBuildData> getCityServerByType(int type)
    {
        Dictionary<string, SDBuildData> serverbuilds = new Dictionary<string, SDBuildData>(); ;
        foreach (var item in MapSystemUtils.getBuilds())
        {
            // The subtype is used as the config id, and the config's servicetype is matched
            // against the argument.
            if (item.Value.type == EnumBuildType.CityServer && 
                GServicebuildingConfig.getG(item.Value.subtype).servicetype == type)
            {
                serverbuilds[item.Key] = item.Value;
            }
        }
        return serverbuilds;
    }

    /** 判断该建筑是否属于该类型 */
    public static bool isServer(int type , SDBuildData data)
    {
        // Scans every building on the map: the answer is true if any building's aura stored under
        // this key lists data.id among its buffs.
        foreach (var item in MapSystemUtils.getBuilds())
        {
            SDBuildData build = item.Value;
            if (build.auramgr.aurasList.ContainsKey(type))
            {
                SDAuraData aura = build.auramgr.aurasList[type];
                for (int i = 0; i < aura.buffs.Count; i++)
                {
                    if (aura.buffs[i] == data.id)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /** 判断该建筑是否不属于任一类型 */
    public static bool isServers(List<int> types, SDBuildData data)
    {
        // Returns false as soon as one type matches, so an empty list gives true.
        for (int i = 0; i < types.Count; i++)
        {
            if (isServer(types[i], data))
            {
                return false;
            }
        }
        return true;
    }

    /** 当前类型服务是否开放 */
    public static bool isOpenServer(int servicetype)
    {
        bool isNotOpenServer = false;
        // Returns true as soon as any config row of this service type is open. It returns false
        // only when matching rows exist and none is open, and true when no row matches.
        foreach (var item in GServicebuildingConfig.getGDic())
        {
            int buildtype = item.id;
            if (item.servicetype == servicetype)
            {
                if (isOpenServerBuild(buildtype))
                {
                    return true;
                }
                else
                {
                    isNotOpenServer = true;
                }
            }
        }
        if (isNotOpenServer)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /** 指定建筑物等级是否达到开放等级 */
    public static bool isOpenServerBuild(int buildtype)
    {
        if (!GServicebuildingConfigEx.typeCityServer.contains(buildtype))
        {
            return false;
        }
        // Only the first entry's unlocklevel counts; a missing or empty entry list means the
        // building is not open.
        if (GServicebuildingConfigEx.typeCityServer[buildtype].Count <= 0)
        {
            return false;
        }
        return UserSystemUtils.getUserLv() >= GServicebuildingConfigEx.typeCityServer[buildtype][0].unlocklevel;
    }
}
