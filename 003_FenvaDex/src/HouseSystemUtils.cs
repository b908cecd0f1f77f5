/*
 * Query and command helpers over the current map's house records and buildings. Reads go to
 * LevelSystemUtils.getCurMapData().housedata, or filter MapSystemUtils.getBuilds() by type, level,
 * fire and bubble state. Writes build an event and dispatch it for HouseSystem's handlers to
 * apply, and the remove helpers skip the dispatch when the key is absent. Population is a
 * per-level base from GBuildingupConfigEx plus a percentage bonus from aura buildings. House
 * happiness starts at 100 and falls by the happynum of open halos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 房屋系统工具类(处理房屋不同的时间逻辑)
/// </summary>
public static class HouseSystemUtils
{

	//获取单个基础房屋可以容纳的人数
	public static int getPopulation(SDBuildData data)
	{
		int basepop = getBasePopulation(data);
		int buffpop = getBuffPopulation(data);
		return basepop + buffpop;
	}
	
	public static int getBasePopulation(SDBuildData data)
	{
		int targetLevel = GBuildingupConfig.getG(data.lv).level;
		int num = 0;
		// Sums addman of the first config at every level from the building's level down to 1; e.g.
		// level 3 with addman 5, 10 and 15 gives 30. A level of 0 or less gives 0.
		for (int currentLevel = targetLevel; currentLevel > 0; currentLevel--)
		{
			List<GBuildingupConfig> copySrcList = GBuildingupConfigEx.typeBuildupDict[GBuildingupConfig.getG(data.lv).type][currentLevel];
			num += copySrcList[0].addman;
		}
		return num;
	}
	
	public static int getAllBuffPopulation()
	{
		int pop = 0;
		foreach(KeyValuePair<string,SDBuildData> kv in MapSystemUtils.getBuilds())
		{
			SDBuildData value = kv.Value;
			
			if (value.type  == EnumBuildType.House) {
				// Plots at lv 0 are skipped, and each built house adds its own bonus.
				if(value.lv!=0)pop += getBuffPopulation(value);
			}
		}
		return pop;
	}
	
	//获取光环增加的人数
	public static int getBuffPopulation(SDBuildData data)
	{

		int buffpop = 0;
		List<SDBuildData> list =MapSystemUtils.getAuraBuilds(data.id, EnumBubbleCSMId.addPopulationPer);
		for(int i = 0; i < list.Count; i++)
		{
			GServicebuildingConfig config=GServicebuildingConfig.getG(list[i].subtype);
			// Each aura building adds base * addnum / 100 with integer division per building; e.g.
			// base 30 with two auras of addnum 15 gives 4 + 4 = 8.
			buffpop=buffpop+getBasePopulation(data)*config.addnum/100;
		}
		return buffpop;
	}
	
	
	public static Dictionary<string,SDHouseObsoleteData> getAllObsoleteDatas(){
		return LevelSystemUtils.getCurMapData().housedata.obsoleteHouses;
	}
	
	public static SDHouseObsoleteData getObsoleteData(string key)
	{
		if(getAllObsoleteDatas().ContainsKey(key))
		{
			return getAllObsoleteDatas()[key];
		}
		return null;
	}
	
	/// <summary>
	/// Builds a new list, so callers can change it without touching the stored dictionary.
	/// </summary>
	public static List<SDHouseObsoleteData> getObsoleteDatas(int obsoletetype)
	{
		List<SDHouseObsoleteData> obsoletedatas=new List<SDHouseObsoleteData>();
		
		foreach(KeyValuePair<string,SDHouseObsoleteData> kv in getAllObsoleteDatas())
		{
			if(kv.Value.type==obsoletetype)
			{
				obsoletedatas.Add(kv.Value);
			}
		}
		
		return obsoletedatas;
	}
	
	public static bool isObsolete(string key)
	{
		if(LevelSystemUtils.getCurMapData().housedata.obsoleteHouses.ContainsKey(key))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Builds a fresh record; handleAddHouseObsolete stores it under key and recomputes target
	/// happiness.
	/// </summary>
	public static void addObsoleteData(string key,int type)
	{
		EventAddHouseObsoleteData evt=EventAddHouseObsoleteData.create();
		
		SDHouseObsoleteData sdata=new SDHouseObsoleteData();
		sdata.key=key;
		sdata.type=type;
		evt.data=sdata;
		evt.dispatch();
	}
	
	public static void removeObsoleteData(string key)
	{
		// Unknown keys dispatch nothing, so happiness is not recomputed for them.
		if(!getAllObsoleteDatas().ContainsKey(key))
		{
			return;
		}
		EventRemoveHouseObsoleteData evt=EventRemoveHouseObsoleteData.create();
		evt.houseKey=key;
		evt.dispatch();
	}
	
	//收费住房数据
	public static Dictionary<string,SDHouseServeData> getAllServerEnoughAwardDatas(){
		return LevelSystemUtils.getCurMapData().housedata.serveHouses;
	}

	public static Dictionary<string,SDHouseTaskData> getAllTaskDatas(){
		return LevelSystemUtils.getCurMapData().housedata.taskHouses;
	}
	//住房数据
	public static Dictionary<string,SDHouseItemData> getUpHouseDatas()
	{
		return LevelSystemUtils.getCurMapData().housedata.houses;
	}

	public static void addUpLevelData(SDHouseItemData data)
	{
		EventAddHouseUpDataData evt=EventAddHouseUpDataData.create();
		evt.data=data;
		evt.dispatch();
	}

	public static void removeUpLevelData(string key)
	{
		if(!getUpHouseDatas().ContainsKey(key))
		{
			return;
		}
		EventRemoveHouseUpDataData evt=EventRemoveHouseUpDataData.create();
		evt.houseKey=key;
		evt.dispatch();
	}
	
	public static SDHouseItemData getUpHouseData(string key)
	{
		if(getUpHouseDatas().ContainsKey(key))
		{
			return getUpHouseDatas()[key];
		}
		return null;
	}
	
	public static long getCountdown(string key)
	{
		SDHouseItemData sdata=getUpHouseData(key);
		if(sdata==null)
		{
			return -1;
		}
		
		// Remaining upgrade time in ms is houseuptime * 1000 minus the time elapsed since
		// sdata.time, clamped at 0; e.g. houseuptime 60 started 15 s ago gives 45000. An ended
		// record (time -1) gives 0.
		long time=Convert.ToInt32(GConstantConfig.getG("houseuptime").value)*1000L;
		
		long timeDelta=DateControl.getCurrentTimeMillis()-sdata.time;
		
		timeDelta= time - timeDelta;
		if(timeDelta<0)timeDelta=0;
		
		return timeDelta;
	}
	
	//返回基础地皮的数量
	public static int getGroundBuildNumber()
	{
		return getAllHouseBase().Count;
	}


	//所有的基础地皮
	public static Dictionary<string,SDBuildData> getAllHouseBase()
	{
		// lv <= 0 marks an unbuilt plot; getHouses_nobase takes the other houses, with lv > 0.
		Dictionary<string,SDBuildData> addedBuildingDict = new Dictionary<string, SDBuildData>();
		foreach (KeyValuePair<string, SDBuildData> kv in getHouses())
		{
			if(kv.Value.lv<=0)
			{
				addedBuildingDict[kv.Key] = kv.Value;
			}
		}
		
		return addedBuildingDict;
	}
	
	//所有的可供建造空闲格子(包含基础地皮)
	public static Dictionary<string,SDBuildData> getHouses()
	{
		Dictionary<string,SDBuildData> addedBuildingDict = new Dictionary<string, SDBuildData>();
		foreach (KeyValuePair<string, SDBuildData> kv in MapSystemUtils.getBuilds())
		{
			if(kv.Value.type == EnumBuildType.House)
			{
				addedBuildingDict[kv.Key] = kv.Value;
			}
		}
		return addedBuildingDict;
	}
	
	//获取房屋(排除地皮)
	public static Dictionary<string,SDBuildData> getHouses_nobase()
	{
		Dictionary<string,SDBuildData> addedBuildingDict = new Dictionary<string, SDBuildData>();
		foreach (KeyValuePair<string, SDBuildData> kv in MapSystemUtils.getBuilds())
		{
			if(kv.Value.type == EnumBuildType.House && kv.Value.lv>0)
			{
				addedBuildingDict[kv.Key] = kv.Value;
			}
		}
		return addedBuildingDict;
	}
	
	public static SDHouseServeData getServerEnoughAwardData(string key)
	{
		if(!isServerEnoughAward(key))
		{
			return null;
		}
		return getAllServerEnoughAwardDatas()[key];
	}
	
	public static bool isServerEnoughAward(string key)
	{
		if(LevelSystemUtils.getCurMapData().housedata.serveHouses.ContainsKey(key))
		{
			return true;
		}
		return false;
	}
	
	public static void addServerEnoughAwardData(SDHouseServeData data)
	{
		EventAddHouseServeDataData evt=EventAddHouseServeDataData.create();
		evt.data=data;
		evt.dispatch();
	}
	
	public static void removeServerEnoughAwardData(string key)
	{
		if(!isServerEnoughAward(key))
		{
			return;
		}
		EventRemoveHouseServeDataData evt=EventRemoveHouseServeDataData.create();
		evt.key=key;
		evt.dispatch();
	}


	public static SDHouseTaskData getTaskData(string key)
	{
		// isTask and the ContainsKey check read the same dictionary; either way a missing key
		// gives null.
		if(!isTask(key))
		{
			return null;
		}

		if(!getAllTaskDatas().ContainsKey(key))
		{
			return null;
		}

		return getAllTaskDatas()[key];
	}

	public static bool isTask(string key)
	{
		if(LevelSystemUtils.getCurMapData().housedata.taskHouses.ContainsKey(key))
		{
			return true;
		}
		return false;
	}

	public static void addTaskData(SDHouseTaskData data)
	{
		EventAddHouseTaskDataData evt=EventAddHouseTaskDataData.create();
		evt.data=data;
		evt.dispatch();
	}

	public static void removeTaskData(string key)
	{
		if(!isTask(key))
		{
			return;
		}
		EventRemoveHouseTaskDataData evt=EventRemoveHouseTaskDataData.create();
		evt.key=key;
		evt.dispatch();
	}

	//随机获取一个需要任务类型
	public static int getTaskId()
	{

		//遍历任务号召数据
		List<GTaskbubbleConfig> list=new List<GTaskbubbleConfig>();
		GTaskbubbleConfig.getGDic().forEach((key,item)=>
		                                {
		                                	//筛选出可以开启的任务
		                                	string[] Slevel=item.unlocklevel.Split(',');
		                                	// unlocklevel is "min,max" with both ends inclusive;
		                                	// e.g. "3,10" admits user levels 3 through 10.
		                                	if(UserSystemUtils.getUserLv()>=int.Parse(Slevel[0]) && UserSystemUtils.getUserLv()<=int.Parse(Slevel[1])){

		                                		list.Add(item);
		                                	}
		                                });
		// -1 tells callers such as taskUpdate that no task is unlocked at this level.
		if (list.Count < 1)
		{
			return -1;
		}

		int randomIdx = MathUtils.randomRange(0, list.Count-1);
		return list[randomIdx].id;
	}
	
	//目前刷新的是标准地皮
	public static Dictionary<string,SDBuildData> getHousesNormals()
	{
		Dictionary<string,SDBuildData> addedBuildingDict = new Dictionary<string, SDBuildData>();
		foreach (KeyValuePair<string, SDBuildData> kv in MapSystemUtils.getBuilds())
		{
			if(checkHouseNormal(kv.Value))
			{
				addedBuildingDict[kv.Key] = kv.Value;
			}
		}
		
		return addedBuildingDict;
	}
	
	/// <summary>
	/// A house qualifies for a new request only when it is built, not on fire and shows no bubble,
	/// so a house already carrying a bubble is not chosen again.
	/// </summary>
	public static bool checkHouseNormal(SDBuildData data)
	{
		if (data.type != EnumBuildType.House) //不是房屋
		{
			return false;
		}
		if (data.isFire) //如果建筑着火
		{
			return false;
		}
		if (data.lv <= 0) //如果没有解锁
		{
			return false;
		}
		if(BubbleSystemUtils.curBubble(data.id)!=null)
		{
			return false;
		}
		return true;
	}
	
	//获取瞬间完成这座建筑升级需要消耗的钻石数
	public static int getFinishDiamond(string key)
	{
		float diamondstimeF = int.Parse(GConstantConfig.getG("diamondstime").value);
		// Rounds up the remaining seconds divided by diamondstime; e.g. 45000 ms with diamondstime
		// 10 gives 4.5, charged as 5. A key with no record (countdown -1) gives 0.
		return (int)Mathf.Ceil(HouseSystemUtils.getCountdown(key)/1000f/diamondstimeF);
	}
	
	//住房幸福度
	public static float getHoserHappiness(SDBuildData data)
	{
		//号召
		IntObjectMap<GHaloConfig> dic = GHaloConfig.getGDic();
		
		// Starts from 100, and each open halo may subtract its happynum; e.g. two open buff-0
		// halos of 20 that do not serve the house leave 60, returned as 0.6.
		int _huanjingzhishu=100;
		foreach(GHaloConfig config in dic)
		{
			int id=config.ID;

			if (CityServerSystemUtils.isOpenServer(id))
			{
				// buff 0 halos cost happiness when they do not serve this house; other halos cost
				// it when they do.
				if (config.buff == 0) //城市宣传
				{
					if (CityServerSystemUtils.isServer(id, data) == false)
					{
						_huanjingzhishu=_huanjingzhishu -GHaloConfig.getG(config.ID).happynum;
						if (_huanjingzhishu > 0)
						{
							continue;
						}
						else
						{
							// Reaching 0 stops the scan, so the result stays between 0 and 1.
							_huanjingzhishu =0;
							break;
						}
					}
				}
				else //非主动解锁
				{
					if (CityServerSystemUtils.isServer(id, data) == true)
					{
						_huanjingzhishu=_huanjingzhishu - GHaloConfig.getG(config.ID).happynum;
						if (_huanjingzhishu <= 0)
						{
							_huanjingzhishu = 0;
							break;
						}
					}
				}
			}
		}
		
		return _huanjingzhishu*0.01f ;
	}

}
