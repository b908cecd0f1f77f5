/*
 * Keeps the current map's buildings, tile locks and camera settings in the shared player data and
 * changes them in response to system events. MapSystem seeds the camera and the configured
 * starting buildings on registration, then binds handlers that create, remove, move, level up and
 * set fire on buildings through MapSystemUtils. The camera, build, counter and tile-lock helpers
 * look up the current level's map data on each call, so changing the current level redirects them.
 * Creating, removing, moving and levelling buildings also recompute target happiness.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public partial class MapSystem : BaseSystem<SDLevelData>
{
	/// <summary>
	/// Overwrites the stored camera with fixed defaults, then adds one build per starting-building
	/// config row, each under a fresh random id.
	/// </summary>
	public override void onRegist()
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		mapdata.camera_distance = 45;
		mapdata.camera_rotatex = 30;
		mapdata.camera_rotatey = 0;
		mapdata.camera_x = 5;
		mapdata.camera_y = 0;
		mapdata.camera_z = -29;
		IEnumerable<GInitialbuildingConfig> gdic = GInitialbuildingConfig.getGDic();
		foreach (var VARIABLE in gdic)
		{
			SDBuildData datan = new SDBuildData();
			datan.lv = VARIABLE.modelid;
			datan.type = VARIABLE.type;
			datan.subtype = VARIABLE.sontype;
			datan.dir = VARIABLE.direction;
			// coordinate is "x,y": "5,7" gives x 5 and y 7. Without a comma t[1] throws, and
			// non-numeric parts make Int32.Parse throw.
			string[] t = VARIABLE.coordinate.Split(new char[] { ',' });
			datan.x = Int32.Parse(t[0]);
			datan.y = Int32.Parse(t[1]);
			datan.buildIndex = 1;
			datan.id = MapSystemUtils.GenerateStringID();
			// SDBuildData is a class, since its fields are assigned through dictionary indexers
			// elsewhere, so auras set here stay on the object that is then stored.
			MapSystemUtils.initArea(ref datan);
			MapSystemUtils.getBuilds()[datan.id] = datan;
		}
	}

	public override void onInitSystem()
	{

	}

	public override void onStartUpdate()
	{

	}

	public override void onUpdate(int dt)
	{

	}

	public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
	{
		// += combines delegates, so handlers that other systems bind to the same events keep
		// running alongside these.
		eventBindMap[EnumSysEvent.InitMap] += handleInitMap;
		eventBindMap[EnumSysEvent.UnLockMapTiled] += handleUnlockMapTiled;
		eventBindMap[EnumSysEvent.CreateBuild] += handleCreateBuild;
		eventBindMap[EnumSysEvent.RemoveBuild] += handleRemoveBuild;
		eventBindMap[EnumSysEvent.MoveBuild] += handleMoveBuild;
		eventBindMap[EnumSysEvent.LevelupBuild] += handleLevelupBuild;
		eventBindMap[EnumSysEvent.fireBuild] += handleFireBuild;
	}

	public void handleInitMap(BaseSystemEvt evt)
	{
		var initevt = (EventInitMapData)evt;
		List<Vector2Int> ps = new List<Vector2Int>();
		List<SDMapLockData> datas = MapSystemUtils.getMapTileLocks();
		for (int i = 0; i < datas.Count; i++)
		{
			var data = datas[i];
			// Each lock is a half-open rectangle: x from 0 to 2 and y from 5 to 6 yield (0,5) and
			// (1,5). An end not above its start yields no cells.
			for (int indexi = data.start_x; indexi < data.end_x; indexi++)
			{
				for (int indexu = data.start_y; indexu < data.end_y; indexu++)
				{
					ps.Add(new Vector2Int(indexi, indexu));
				}
			}
		}
		initevt.unMapTilePoss = ps;
		// This is the stored dictionary itself, so changes made through it alter the saved map.
		initevt.builds = MapSystemUtils.getBuilds();
	}

	public void handleCreateBuild(BaseSystemEvt evt)
	{
		// The copy gets a new id and the next sequence number for its type and subtype. The
		// event's data is then replaced by the stored object, so the caller sees the final id and
		// index.
		var createevt = (EventCreateBuildData)evt;
		SDBuildData createRs = new SDBuildData();
		createRs.lv = createevt.data.lv;
		createRs.type = createevt.data.type;
		createRs.subtype = createevt.data.subtype;
		createRs.dir = createevt.data.dir;
		createRs.x = createevt.data.x;
		createRs.y = createevt.data.y;
		createRs.id = MapSystemUtils.GenerateStringID();
		createevt.data.id = createRs.id;
		var alls = MapSystemUtils.getBuilds();
		// The counter is 0 before any build of this type and subtype exists, so the first one gets
		// buildIndex 1.
		int oldindex = MapSystemUtils.getBuildIndex(createRs.type, createRs.subtype);
		MapSystemUtils.setBuildIndex(createRs.type,  createRs.subtype, oldindex + 1);
		createRs.buildIndex = oldindex + 1;
		createevt.data.buildIndex = createRs.buildIndex;
		if (alls.ContainsKey(createevt.data.id))
		{
			alls.Remove(createevt.data.id);
		}
		createevt.data = createRs;
		alls[createevt.data.id] = createevt.data;
		// Auras are added after the object is stored; it is the same reference, so the stored
		// entry receives them.
		MapSystemUtils.initArea(ref createRs);
		if (createRs.type == EnumBuildingType.Factory)
		{
			//创建工作槽位
			EventCreateFactoryData.createFactory(createevt.data.id, createRs.subtype);
		}
		UserSystemUtils.setTargetHappinessDegree();
		// Only houses, factories and the five listed public-service subtypes update a logged
		// count.
		if (createRs.type == EnumBuildingType.House)
		{
			OhayooSdkLogSystemUtils.setHouseIndex();
		}
		else if (createRs.type == EnumBuildingType.Factory)
		{
			OhayooSdkLogSystemUtils.setFactoryIndex();
		}
		else if (createRs.type == EnumBuildingType.Public)
		{
			if (createRs.subtype == EnumServicesType.Water)
			{
				OhayooSdkLogSystemUtils.setWaterIndex();
			}
			else if (createRs.subtype == EnumServicesType.Electricity)
			{
				OhayooSdkLogSystemUtils.setPowerIndex();
			}
			else if (createRs.subtype == EnumServicesType.Recycling)
			{
				OhayooSdkLogSystemUtils.setRubbishIndex();
			}
			else if (createRs.subtype == EnumServicesType.Fire)
			{
				OhayooSdkLogSystemUtils.setFireIndex();
			}
			else if (createRs.subtype == EnumServicesType.Convenience)
			{
				OhayooSdkLogSystemUtils.setParkIndex();
			}
		}
	}

	public void handleRemoveBuild(BaseSystemEvt evt)
	{
		var removeevt = (EventRemoveBuildData)evt;
		var alls = MapSystemUtils.getBuilds();
		// The key must exist, or the indexer throws. Factory and house side data are cleared while
		// the entry is still present, then the entry is removed.
		if (alls[removeevt.key].type == EnumBuildingType.Factory)
		{
			EventRemoveFactoryData.removeFactory(removeevt.key);
		}
		else if (alls[removeevt.key].type == EnumBuildingType.House)
		{
			HouseSystemUtils.removeUpLevelData(removeevt.key);
			HouseSystemUtils.removeObsoleteData(removeevt.key);
		}
		alls.Remove(removeevt.key);
		UserSystemUtils.setTargetHappinessDegree();
	}

	public void handleMoveBuild(BaseSystemEvt evt)
	{
		var moveevt = (EventMoveBuildData)evt;
		var alls = MapSystemUtils.getBuilds();
		SDBuildData datanr = alls[moveevt.key];
		if (datanr != null)
		{
			// The old position is written onto the event before being overwritten, so handlers can
			// read where the building came from.
			moveevt.oldPos.x = datanr.x;
			moveevt.oldPos.y = datanr.y;
			datanr.x = moveevt.newPos.x;
			datanr.y = moveevt.newPos.y;
			datanr.dir = moveevt.dir;
		}
		UserSystemUtils.setTargetHappinessDegree();
	}

	public void handleLevelupBuild(BaseSystemEvt evt)
	{
		var levelupevt = (EventLevelupBuildData)evt;
		var alls = MapSystemUtils.getBuilds();
		// The level is set to the event's num, not incremented.
		alls[levelupevt.key].lv = levelupevt.num;
		levelupevt.num = alls[levelupevt.key].lv;
		UserSystemUtils.setTargetHappinessDegree();
		OhayooSdkLogSystemUtils.setHouseUpLevel(alls[levelupevt.key].lv);
	}

	public void handleFireBuild(BaseSystemEvt evt)
	{
		var fireevt = (EventFireBuildData)evt;
		var alls = MapSystemUtils.getBuilds();
		// Unknown keys are ignored, but the log line runs either way.
		if (alls.ContainsKey(fireevt.key))
		{
			alls[fireevt.key].isFire = fireevt.isFire;
		}

		Ctrl.log("设置着火", fireevt.isFire);
	}
}

public static class MapSystemUtils
{
	public static Vector3 getCameraPos()
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		return new Vector3(mapdata.camera_x, mapdata.camera_y, mapdata.camera_z);
	}

	[IFix.Core.IDTag(0)]
	public static void setCameraPos(float x, float y, float z)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		mapdata.camera_x = x;
		mapdata.camera_y = y;
		mapdata.camera_z = z;
	}

	[IFix.Core.IDTag(1)]
	public static void setCameraPos(Vector3 pos)
	{
		setCameraPos(pos.x, pos.y, pos.z);
	}

	public static Vector2 getCameraRotate()
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		return new Vector2(mapdata.camera_rotatex, mapdata.camera_rotatey);
	}

	public static void setCameraRotate(float x, float y)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		mapdata.camera_rotatex = x;
		mapdata.camera_rotatey = y;
	}

	public static void setCameraRotateX(float x)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		mapdata.camera_rotatex = x;
	}

	public static void setCameraRotateY(float y)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		mapdata.camera_rotatey = y;
	}

	public static float getCameraDistance()
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		return mapdata.camera_distance;
	}

	public static void setCameraDistance(float distance)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		mapdata.camera_distance = distance;
	}

	/** 所有建筑 */
	public static Dictionary<string, Dictionary<string, SDBuildData>> _buildbuffs = new Dictionary<string, Dictionary<string, SDBuildData>>();
	/// <summary>
	/// 所有建筑
	/// </summary>
	/// <returns></returns>
	[IFix.Core.IDTag(0)]
	public static Dictionary<string, SDBuildData> getBuilds()
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		return mapdata.builds;
	}

	/// <summary>
	/// type类型角色
	/// </summary>
	/// <param name="buildtype"></param>
	/// <returns></returns>
	[IFix.Core.IDTag(1)]
	public static Dictionary<string, SDBuildData> getBuilds(int buildtype)
	{
		// Builds a new dictionary that shares the stored build objects: editing a returned build
		// changes the saved one, adding or removing keys does not.
		Dictionary<string, SDBuildData> buildbuffxz = new Dictionary<string, SDBuildData>();
		IEnumerator<KeyValuePair<string, SDBuildData>> its = getBuilds().GetEnumerator();
		while (its.MoveNext())
		{
			if (its.Current.Value.type == buildtype)
			{
				buildbuffxz[its.Current.Key] = its.Current.Value;
			}
		}
		return buildbuffxz;
	}

	/// <summary>
	/// type类型 subtype子类型 角色
	/// </summary>
	/// <param name="buildtype"></param>
	/// <returns></returns>
	[IFix.Core.IDTag(2)]
	public static Dictionary<string, SDBuildData> getBuilds(int buildtype, int buildsubtype)
	{
		Dictionary<string, SDBuildData> buildbuffxz = new Dictionary<string, SDBuildData>();
		IEnumerator<KeyValuePair<string, SDBuildData>> its = getBuilds().GetEnumerator();
		while (its.MoveNext())
		{
			if (its.Current.Value.type == buildtype && its.Current.Value.subtype == buildsubtype)
			{
				buildbuffxz[its.Current.Key] = its.Current.Value;
			}
		}
		return buildbuffxz;
	}

	[IFix.Core.IDTag(1)]
	public static int getBuildIndex(int type)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		if (!mapdata.subIndex.ContainsKey(type))
		{
			return 0;
		}

		// Sums the counters over all subtypes: {1:2, 3:4} gives 6. A type never set returns 0.
		int index = 0;
		foreach (var kv in mapdata.subIndex[type])
		{
			index += kv.Value;
		}
		return index;
	}

	[IFix.Core.IDTag(0)]
	public static int getBuildIndex(int type, int subtype)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		if (!mapdata.subIndex.ContainsKey(type) || !mapdata.subIndex[type].ContainsKey(subtype))
		{
			return 0;
		}

		return mapdata.subIndex[type][subtype];
	}

	public static void setBuildIndex(int type, int subtype, int index)
	{
		SDMapData mapdata = LevelSystemUtils.getCurMapData();
		// Creates the subtype table for a type on first use; the value is overwritten, not added
		// to.
		if (!mapdata.subIndex.ContainsKey(type))
		{
			mapdata.subIndex.Add(type, new Dictionary<int, int>());
		}
		mapdata.subIndex[type][subtype] = index;
	}

	/// <summary>
	/// 建筑光环
	/// </summary>
	/// <param name="buildkey"></param>
	/// <returns></returns>
	public static SDAuraMgrData getAuraMgr(string buildkey)
	{
		if (getBuilds().ContainsKey(buildkey))
		{
			return getBuilds()[buildkey].auramgr;
		}

		return null;
	}

	/// <summary>
	/// 建筑光环具体光环
	/// </summary>
	/// <param name="buildkey"></param>
	/// <returns></returns>
	public static SDAuraData getAuraData(string buildkey, int auratype)
	{
		if (getBuilds().ContainsKey(buildkey))
		{
			ref readonly SDAuraMgrData SDAuraMgrData = ref getBuilds()[buildkey].auramgr;
			if (SDAuraMgrData.aurasList.ContainsKey(auratype))
			{
				 return SDAuraMgrData.aurasList[auratype];
			}

			return null;
		}

		return null;
	}

	/// <summary>
	/// 获取施加了具体光环的建筑列表
	/// </summary>
	/// <param name="buildkey"></param>
	/// <returns></returns>
	public static List<SDBuildData> getAuraBuilds(string buildkey, int servertype)
	{
		// Collects builds whose aura of this service type lists buildkey among its buffs. A build
		// is added once per matching entry, so a repeated entry adds it again. Every build needs a
		// non-null auramgr.
		List<SDBuildData> Listbufflist = new List<SDBuildData>();
		IEnumerator<KeyValuePair<string, SDBuildData>> it = getBuilds().GetEnumerator();
		while (it.MoveNext())
		{
			var SDBuildData = it.Current;
			var SDAuraMgrData = SDBuildData.Value.auramgr;
			if (SDAuraMgrData.aurasList.ContainsKey(servertype))
			{
				List<string> buffist = SDAuraMgrData.aurasList[servertype].buffs;
				for (int i = 0; i < buffist.Count; i++)
				{
					if (buffist[i] == buildkey)
					{
						Listbufflist.Add(SDBuildData.Value);
					}
				}
			}
		}
		return Listbufflist;
	}

	public static List<SDMapLockData> getMapTileLocks()
	{
		// Repeats the padding step of LevelSystemUtils.getMapData, then creates the lock list when
		// it is null.
		int mapid = LevelSystemUtils.getCurLevel();
		ref List<SDMapData> maprs = ref GPlayer.data.level.map;
		if (maprs == null)
		{
			maprs = new List<SDMapData>();
		}
		int index = mapid - maprs.Count + 1;
		for (int i = 0; i < index; i++)
		{
			maprs.Add(new SDMapData());
		}
		SDMapData curmapd = maprs[mapid];
		if (curmapd.mapTileLocks == null)
		{ 

			curmapd.mapTileLocks = new List<SDMapLockData>();
		}

		return GPlayer.data.level.map[mapid].mapTileLocks;
	}



	public static string GenerateStringID()
	{
		// Multiplies (byte + 1) over the GUID's bytes in long arithmetic, which wraps on overflow
		// in the default unchecked context; bytes 1 and 2 alone would give 2 × 3 = 6. The current
		// tick count is subtracted and the result formatted as lowercase hex, so a negative value
		// prints in 16-digit two's-complement form.
		long i = 1;
		foreach (byte b in Guid.NewGuid().ToByteArray())
		{
			i *= (b + 1);
		}
		return string.Format("{0:x}", i - DateTime.Now.Ticks);
	}

	public static void fireBuild(string modelKey, bool isfire, Action overCall = null)
	{
		// Dispatches the EventFireBuildData that handleFireBuild casts to, passing overCall to
		// dispatch.
		EventFireBuildData fireevt = EventFireBuildData.create();
		fireevt.key = modelKey;
		fireevt.isFire = isfire;
		fireevt.dispatch(overCall);
	}

	public static void initArea(ref SDBuildData data)
	{
		// Only CityServer builds get auras, taken from the service-building config for their
		// subtype.
		if (data.type == EnumBuildType.CityServer)
		{
			GServicebuildingConfig gconf = GServicebuildingConfig.getG(data.subtype);
			int servertype = gconf.areatype;
			string[] pollution = gconf.pollution.Split(new char[] { ',' });
			// pollution "3,4" gives an aura under the fixed key 10 with w 3 and h 4. A value
			// without a comma adds none.
			if (pollution.Length > 1)
			{
				int pollutionKey = 10;
				SDAuraData sdauraData = createPollutionAura(data.id, pollutionKey, Convert.ToInt32(pollution[0]), Convert.ToInt32(pollution[1]));
				removeAure(ref data.auramgr.aurasList, pollutionKey);
				data.auramgr.aurasList[pollutionKey] = sdauraData;
			}

			// areatype 1 makes a power aura whose strength is volume, and areatype 2 reads volume
			// as "w,h" for a range aura. Both are keyed by servicetype and replace any aura under
			// that key; other areatypes add no service aura.
			if (servertype == 1)
			{
				int type = gconf.servicetype;
				string volume = gconf.volume;
				SDAuraData xz = createPowerAura(data.id, type, Convert.ToInt32(volume));
				removeAure(ref data.auramgr.aurasList, type);
				data.auramgr.aurasList[type] = xz;

			}
			else if (servertype == 2)
			{
				int type = gconf.servicetype;
				string[] gw = gconf.volume.Split(new char[] { ',' });
				SDAuraData xz = createRangeAura(data.id, type, Convert.ToInt32(gw[0]), Convert.ToInt32(gw[1]));

				removeAure(ref data.auramgr.aurasList, type);
				data.auramgr.aurasList[type] = xz;

			}
		}
	}

	private static void removeAure(ref Dictionary<int, SDAuraData> aurasList, int type)
	{
		if (aurasList.ContainsKey(type))
		{
			aurasList.Remove(type);
		}
	}

	/// <summary>
	/// Stores one strength value, with isOverlay false and isNeedWay true.
	/// </summary>
	private static SDAuraData createPowerAura(string key, int serverType, int power)
	{
		SDAuraData xz = new SDAuraData();
		{
			xz.key = key;
			xz.type = serverType;
			xz.power = power;
			xz.isOverlay = false;
			xz.isNeedWay = true;
		}
		return xz;
	}

	private static SDAuraData createRangeAura(string key, int serverType, int w, int h)
	{
		SDAuraData xz = new SDAuraData();
		{
			xz.key = key;
			xz.type = serverType;
			xz.w = w;
			xz.h = h;
			xz.isOverlay = true;
			xz.isNeedWay = true;
		}
		return xz;
	}

	/// <summary>
	/// Same fields as a range aura except that isNeedWay is false.
	/// </summary>
	private static SDAuraData createPollutionAura(string key, int serverType, int w, int h)
	{
		SDAuraData xz = new SDAuraData();
		{
			xz.key = key;
			xz.type = serverType;
			xz.w = w;
			xz.h = h;
			xz.isOverlay = true;
			xz.isNeedWay = false;
		}
		return xz;
	}
}
