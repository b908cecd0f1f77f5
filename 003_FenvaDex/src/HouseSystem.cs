/*
 * Keeps the current map's house records in step with time and events. Each frame it ends upgrade
 * countdowns that have run out. It may also add a service request and a task to a random normal
 * house, within per-window and concurrent caps read from GConstantConfig. New entries are written
 * by the event handlers bound in onGetSysRegisters, which store or remove them in housedata's
 * dictionaries. houseCountdowns holds entries of housedata.houses that are still counting:
 * onInitSystem fills it, handleRefreshHouseUpData adds to it and refreshUpdate drops entries whose
 * countdown reached zero.
 */
using System;
using System.Collections.Generic;
using ShineEngine;


/// <summary>
/// 房屋系统(处理房屋不同的时间逻辑)
/// </summary>
public class HouseSystem:BaseSystem<SDLevelData>
{
	/// <summary>
	/// Holds the same SDHouseItemData objects stored in housedata.houses, so resetting time and
	/// type here changes the stored record.
	/// </summary>
	private List<SDHouseItemData> houseCountdowns=new List<SDHouseItemData>();
	
	/// <summary>
	/// Fetched from the current map on every call, so each handler and update works on whichever
	/// map is current at that moment.
	/// </summary>
	public SDHouseData gethousedata()
	{
		return LevelSystemUtils.getCurMapData().housedata;
	}
	
	public override void onRegist() {
		
	}
	
	/// <summary>
	/// getCountdown returns -1 only when a key has no record, so every non-null house entry is
	/// listed; entries already ended (time -1) or expired count down to 0 and are finished on the
	/// first refreshUpdate.
	/// </summary>
	public override void onInitSystem() {
		this.houseCountdowns.Clear();
		foreach(KeyValuePair<string,SDHouseItemData> kv in this.gethousedata().houses)
		{
			if(HouseSystemUtils.getCountdown(kv.Key)!=-1)
			{
				this.houseCountdowns.Add(kv.Value);
			}
		}
	}
	
	public override void onStartUpdate() {
		
	}
	
	public override void onUpdate(int dt) {
		// Countdowns end before new service and task entries are considered in the same frame.
		refreshUpdate(dt);
		serverEnoughUpdate(dt);
		taskUpdate(dt);
	}
	
	public void refreshUpdate(int dt)
	{
		// Walks backwards so RemoveAt(i) does not shift the items still to be visited.
		for (int i = this.houseCountdowns.Count - 1; i >= 0; --i) {
			SDHouseItemData hdata =  this.houseCountdowns[i];
			
			// The countdown is houseuptime seconds from the stored start time, clamped at 0, so
			// this fires once the full time has passed.
			if(HouseSystemUtils.getCountdown(hdata.key) <= 0){
				// type is reset before the dispatch, so the end event carries type -1, and its
				// handler resets the same two fields again.
				hdata.time=-1;
				hdata.type=-1;
				//发送刷新结束事件
				EventEndRefreshHouseUpDataData.completed(hdata.key,hdata.type);
				this.houseCountdowns.RemoveAt(i);
			}
		}
	}
	
	public void serverEnoughUpdate(int dt)
	{
		//达到一定的数量时自动停止生成
		//生成时间间隔随机,每次随机发送一个
		
		string GconfigkeyNum = "servicetodaynum";
		string GconfigkeyMax = "servicenummax";
		string GconfigkeyTime = "servicetime";
		
		
		long currentTime = DateControl.getCurrentTimeMillis();
		// servicetodaynum holds "hours,count": para[0] is the window length in hours, para[1] the
		// most requests per window; e.g. "24,5" gives a window of 86,400,000 ms with at most 5
		// requests.
		string[] para = GConstantConfig.getG(GconfigkeyNum).value.Split(',');
		long numTime = int.Parse(para[0]) * 3600 * 1000;

		// Once a full window has passed since serveTime, a new window starts now and the count
		// goes back to 0.
		if (currentTime - this.gethousedata().serveTime > numTime)
		{
			this.gethousedata().serveTime = currentTime;
			this.gethousedata().serveNum = 0;
		}

		long hasMaxNum = int.Parse(GConstantConfig.getG(GconfigkeyMax).value);
		// servicenummax caps how many service entries exist at once, separately from the
		// per-window count.
		if (this.gethousedata().serveHouses.Count < hasMaxNum)
		{
			long NumMax = int.Parse(para[1]);
			
			if (this.gethousedata().serveNum < NumMax)
			{
				string[] paraTime = GConstantConfig.getG(GconfigkeyTime).value.Split(',');
				long lastTime = this.gethousedata().serveLasttime;
				//nowTime >= lastTime + '间隔时间'*1000
				long timeFlag = MathUtils.randomRange(int.Parse(paraTime[0]), int.Parse(paraTime[1])) * 1000L;
				// timeFlag is redrawn on every update from the servicetime "min,max" seconds pair,
				// so the wait after serveLasttime is not fixed in advance; e.g. "30,60" waits
				// somewhere in that range.
				if (currentTime >= lastTime + timeFlag)
				{
					// The timer restarts even when no house or halo is found below, so the next
					// attempt waits another full interval.
					this.gethousedata().serveLasttime = currentTime;
					Dictionary<string,SDBuildData> buildDic = HouseSystemUtils.getHousesNormals();
					if (buildDic.Count > 0)
					{
						// The per-window count rises as soon as a normal house exists, whether or
						// not an open halo is then found for it.
						this.gethousedata().serveNum = this.gethousedata().serveNum + 1;
						List<string> buildDicKeyList = new List<string>(buildDic.Keys);
						string buildRandomKey = buildDicKeyList[Utils.getRandom(0, buildDicKeyList.Count)];
						
						List<int> bubbleCList = new List<int>();
						//需要开启的号召
						foreach(GHaloConfig config in GHaloConfig.getGDic())
						{
							// Only halos with a yeshalo bubble id that are open as server
							// buildings are candidates; the chosen halo ID becomes subtype and its
							// yeshalo the bubbleId.
							if(config.yeshalo!=-1)
							{
								if (CityServerSystemUtils.isOpenServerBuild(config.ID))
								{
									bubbleCList.Add(config.ID);
								}
							}
						}
						
						if(bubbleCList.Count>0)
						{
							int buildRandomtype = bubbleCList[ Utils.getRandom(0, bubbleCList.Count) ];
							int bubbleId=GHaloConfig.getG(buildRandomtype).yeshalo;
							
							// Dispatches an add event; handleAddHouseServeData stores it under the
							// house key, replacing any earlier request on that house.
							HouseSystemUtils.addServerEnoughAwardData(new SDHouseServeData{
							                                          	key = buildRandomKey,
							                                          	type = EnumHouseServeType.NeedService,
							                                          	subtype = buildRandomtype,
							                                          	bubbleId = bubbleId
							                                          });
						}
					}
				}
			}
		}
	}
	
	public void taskUpdate(int dt)
	{
		//达到一定的数量时自动停止生成
		//生成时间间隔随机,每次随机发送一个
		
		string GconfigkeyNum = "tasktodaymax";
		string GconfigkeyMax = "tasknummax";
		string GconfigkeyTime = "tasktime";
		
		
		long currentTime = DateControl.getCurrentTimeMillis();
		// tasktodaymax uses the same "hours,count" form as servicetodaynum, tracked in taskTime
		// and taskNum.
		string[] para = GConstantConfig.getG(GconfigkeyNum).value.Split(',');
		long numTime = int.Parse(para[0]) * 3600 * 1000;
		
		if (currentTime - this.gethousedata().taskTime > numTime)
		{
			this.gethousedata().taskTime = currentTime;
			this.gethousedata().taskNum = 0;
		}
		
		long hasMaxNum = int.Parse(GConstantConfig.getG(GconfigkeyMax).value);
		if (this.gethousedata().taskHouses.Count < hasMaxNum)
		{
			long NumMax = int.Parse(para[1]);
			
			if (this.gethousedata().taskNum < NumMax)
			{
				string[] paraTime = GConstantConfig.getG(GconfigkeyTime).value.Split(',');
				long lastTime = this.gethousedata().taskLasttime;
				//nowTime >= lastTime + '间隔时间'*1000
				long timeFlag = MathUtils.randomRange(int.Parse(paraTime[0]), int.Parse(paraTime[1])) * 1000L;
				if (currentTime >= lastTime + timeFlag)
				{
					this.gethousedata().taskLasttime = currentTime;
					Dictionary<string,SDBuildData> buildDic = HouseSystemUtils.getHousesNormals();
					// This getTaskId call only checks that some task is unlocked for the user
					// level; the stored taskId comes from a second random draw.
					if (buildDic.Count > 0 && HouseSystemUtils.getTaskId() != -1)
					{
						this.gethousedata().taskNum = this.gethousedata().taskNum + 1;
						List<string> buildDicKeyList = new List<string>(buildDic.Keys);
						string buildRandomKey = buildDicKeyList[Utils.getRandom(0, buildDicKeyList.Count)];

						HouseSystemUtils.addTaskData(new SDHouseTaskData{
						                             	key = buildRandomKey,
						                             	type = EnumHouseServeType.NeedTask,
						                             	subtype = 0,
						                             	taskId = HouseSystemUtils.getTaskId()
						                             });
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The add and remove helpers in HouseSystemUtils dispatch these events and the handlers below
	/// edit the map's dictionaries.
	/// </summary>
	public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap) {
		eventBindMap[EnumSysEvent.addHouseTaskData] = handleAddHouseTaskData;
		eventBindMap[EnumSysEvent.removeHouseTaskData] = handleRemoveHouseTaskData;
		eventBindMap[EnumSysEvent.addHouseServeData] = handleAddHouseServeData;
		eventBindMap[EnumSysEvent.removeHouseServeData] = handleRemoveHouseServeData;
		eventBindMap[EnumSysEvent.addHouseUpData] = handleAddHouseUpData;
		eventBindMap[EnumSysEvent.removeHouseUpData] = handleRemoveHouseUpData;
		eventBindMap[EnumSysEvent.refreshHouseUpData] = handleRefreshHouseUpData;
		eventBindMap[EnumSysEvent.endRefreshHouseUpData] = handleEndRefreshHouseUpData;
		eventBindMap[EnumSysEvent.addHouseObsolete] = handleAddHouseObsolete;
		eventBindMap[EnumSysEvent.removeHouseObsolete] = handleRemoveHouseObsolete;
	}
	
	//收费住房数据


	public void handleAddHouseTaskData(BaseSystemEvt evt){
		EventAddHouseTaskDataData data=(EventAddHouseTaskDataData)evt;
		
		string key = data.data.key;

		// Removing first, then assigning, leaves one entry per house key, so a repeat add for the
		// same house replaces the earlier task.
		if (this.gethousedata().taskHouses.ContainsKey(key))
		{
			this.gethousedata().taskHouses.Remove(key);
		}
		
		this.gethousedata().taskHouses[key] = data.data;
	}

	public void handleRemoveHouseTaskData(BaseSystemEvt evt){


		Ctrl.log("getTaskId 删除住房任务数据");

		//获取key
		string key = ((EventRemoveHouseTaskDataData) evt).key;

		// A key that is not present is ignored.
		if (this.gethousedata().taskHouses.ContainsKey(key))
		{
			this.gethousedata().taskHouses.Remove(key);
		}
	}
	
	
	public void handleAddHouseServeData(BaseSystemEvt evt){
		EventAddHouseServeDataData data=(EventAddHouseServeDataData)evt;
		
		string key = data.data.key;
		
		if (this.gethousedata().serveHouses.ContainsKey(key))
		{
			this.gethousedata().serveHouses.Remove(key);
		}
		
		this.gethousedata().serveHouses[key] = data.data;
	}
	
	public void handleRemoveHouseServeData(BaseSystemEvt evt){
		//获取key
		string key = ((EventRemoveHouseServeDataData) evt).key;
		
		if (this.gethousedata().serveHouses.ContainsKey(key))
		{
			this.gethousedata().serveHouses.Remove(key);
		}
	}
	
	//荒废住房数据
	
	public void handleAddHouseObsolete(BaseSystemEvt evt){
		EventAddHouseObsoleteData data=(EventAddHouseObsoleteData)evt;
		
		string key = data.data.key;

		if (this.gethousedata().obsoleteHouses.ContainsKey(key))
		{
			this.gethousedata().obsoleteHouses.Remove(key);
		}
		
		this.gethousedata().obsoleteHouses[key] = data.data;

		// Obsolete houses feed happiness, so the target happiness degree is recomputed after each
		// add and remove.
		UserSystemUtils.setTargetHappinessDegree();
	}

	public void handleRemoveHouseObsolete(BaseSystemEvt evt){
		EventRemoveHouseObsoleteData data=(EventRemoveHouseObsoleteData)evt;

		if (this.gethousedata().obsoleteHouses.ContainsKey(data.houseKey))
		{
			this.gethousedata().obsoleteHouses.Remove(data.houseKey);
		}

		UserSystemUtils.setTargetHappinessDegree();
	}
	
	//住房数据
	public void handleAddHouseUpData(BaseSystemEvt evt){
		EventAddHouseUpDataData data=(EventAddHouseUpDataData)evt;
		
		string key = data.data.key;
		
		if (this.gethousedata().houses.ContainsKey(key))
		{
			this.gethousedata().houses.Remove(key);
		}
		
		this.gethousedata().houses[key] = data.data;
	}
	
	public void handleRemoveHouseUpData(BaseSystemEvt evt){
		EventRemoveHouseUpDataData data=(EventRemoveHouseUpDataData)evt;
		
		if (this.gethousedata().houses.ContainsKey(data.houseKey))
		{
			this.gethousedata().houses.Remove(data.houseKey);
		}
	}
	
	/// <summary>
	/// Keys not in houses are ignored.
	/// </summary>
	public void handleRefreshHouseUpData(BaseSystemEvt evt){
		EventRefreshHouseUpDataData data=(EventRefreshHouseUpDataData)evt;
		
		if (this.gethousedata().houses.ContainsKey(data.key))
		{
			//设置倒计时
			this.houseCountdowns.Add(this.gethousedata().houses[data.key]);
			// Setting time to now starts the countdown, so getCountdown runs from houseuptime
			// seconds down to 0 and refreshUpdate ends it there.
			this.gethousedata().houses[data.key].time=DateControl.getCurrentTimeMillis();
			this.gethousedata().houses[data.key].type=data.type;
		}
	}
	
	public void handleEndRefreshHouseUpData(BaseSystemEvt evt){
		EventEndRefreshHouseUpDataData data=(EventEndRefreshHouseUpDataData)evt;
		
		if (this.gethousedata().houses.ContainsKey(data.key))
		{
			// -1 in both fields marks the entry as idle.
			this.gethousedata().houses[data.key].time=-1;
			this.gethousedata().houses[data.key].type=-1;
		}
	}
}
