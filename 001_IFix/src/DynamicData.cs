/*
 * Defines the numeric ids of system events, a set of pooled event payload classes, and the player
 * save root with its load and save path. Each event class hides its constructor and gives out
 * instances only through a static DynamicDataPool. create() takes an instance from the pool and
 * calls onUse; the caller fills the fields and dispatches; dispose() runs the base cleanup and
 * returns the object to the pool. Several classes add a static helper that creates, fills and
 * dispatches in one call, and GPlayer keeps one static PlayerData that it turns into compressed
 * UTF-8 JSON bytes and back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IFix.Core;
using LitJson;
using ShineEngine;
using UnityEngine;

/// <summary>
/// Ids run in sequence from 10001 to 10046, and each pooled event class below passes one of them to
/// the BaseSystemEvt constructor.
/// </summary>
public class EnumSysEvent
{
	public static readonly int EnterGame=10001;	//进入主城
	public static readonly int AddCurrency=10002;	//货币发生变化===type
	public static readonly int addItem=10003;	//===添加道具===
	public static readonly int RemoveItems=10004;	//===删除道具===
	public static readonly int InitMap = 10005;	//===InitMap===
	public static readonly int UnLockMapTiled = 10006;	//===UnLockMapTiled===
	public static readonly int CreateBuild = 10007;	//===创建建筑===
	public static readonly int RemoveBuild = 10008;	//===删除建筑===
	public static readonly int MoveBuild = 10009;	//===移动建筑===
	public static readonly int LevelupBuild = 10010;
	public static readonly int LevelUp = 10011;	//===升级===
	public static readonly int AddExp = 10012;	//===增加经验===
	public static readonly int createBubble=10013;	//===气泡===
	public static readonly int removeBubble=10014;	//===气泡===
	public static readonly int addSceneItem=10015;
	public static readonly int manufacture=10016;	//===生产===
	public static readonly int unLockFactoryWorkshop=10017;	
	public static readonly int delivery=10018;	//===交付===
	public static readonly int createFactory=10019;	//===创建生产车间
	public static readonly int removeFactory=10020;	//===删除生产车间
	public static readonly int setBagCapacity=10021;	//===设置背包容量
	public static readonly int addSceneBubble=10022;	//===增加场景气泡===
	public static readonly int itemCompleted=10023;	//===生产完成===
	public static readonly int itemSpeedupCompleted=10024;	//===加速完成===
	public static readonly int setAchievementValue=10025;	//===设置成就
	public static readonly int population=10026;	//===居住人口变化===
	public static readonly int happinessDegree=10027;	//===幸福指数变化===
	public static readonly int addHouseUpData=10028;	//===增加房屋需求数据===
	public static readonly int removeHouseUpData=10029;	//===删除房屋需求数据===
	public static readonly int refreshHouseUpData=10030;	//===刷新房屋需求数据===
	public static readonly int endRefreshHouseUpData=10031;	//===完成房屋需求数据刷新===
	public static readonly int addHouseObsolete=10032;	//===增加过时的房屋数据===
	public static readonly int removeHouseObsolete=10033;	//===删除过时的房屋数据
	public static readonly int happy=10034;	//===汇报幸福数据变化
	public static readonly int setBagLv=10035;	//===设置背包等级===
	public static readonly int addHouseServeData=10036;	//===增加房屋服务数据===
	public static readonly int removeHouseServeData=10037;	//===删除房屋服务数据===
	public static readonly int setNickName = 10038;
	public static readonly int addHouseTaskData = 10039;	//===增加任务房屋数据===
	public static readonly int removeHouseTaskData = 10040;	//===删除任务房屋数据
	public static readonly int setGuideStep = 10041;	//===设置引导进度===
	public static readonly int openUI = 10042;	//===打开UI===
	public static readonly int closeUI = 10043;	//===关闭UI===
	public static readonly int setTask = 10044;	//===设置任务===
	public static readonly int fireBuild = 10045;	//===着火===
	public static readonly int uICommonDialog = 10046;
}
public class EnumBIType
{
}
public class EnumDynamicType
{
	/// <summary>
	/// Holds 10001, the same number as EnumSysEvent.EnterGame.
	/// </summary>
	public static readonly int login = 10001;
}

public class EventSetAchievementValueData:BaseSystemEvt
{
   public int type;
   public int value;

   /// <summary>
   /// Takes a pooled instance, overwrites both fields, then dispatches. Because both fields are
   /// always assigned, values left from an earlier use of the same pooled object never reach this
   /// event.
   /// </summary>
   public static void setValue(int type,int value)
   {
	   var evt=EventSetAchievementValueData.create();
	   evt.type=type;
	   evt.value=value;
	   evt.dispatch();
   }
	/// <summary>
	/// Private, so instances come only from the pool's factory lambda at the bottom of the class.
	/// </summary>
	private EventSetAchievementValueData():base(EnumSysEvent.setAchievementValue)
	{
	}
	/// <summary>
	/// Base cleanup runs before the object goes back into the pool. After this call the pool may
	/// hand the object to another caller, so no reference to it should be kept.
	/// </summary>
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	/// <summary>
	/// onUse runs on every hand-out, whether the object is new or recycled, so a subclass can reset
	/// per-use state there (see EventUnLockMapTiledData).
	/// </summary>
	public static EventSetAchievementValueData create()
	{
		EventSetAchievementValueData h=_pool.getOne();
		h.onUse();
		return h;
	}
	/// <summary>
	/// There is one pool per event class, and this lambda is the only caller of the private
	/// constructor.
	/// </summary>
	private static readonly DynamicDataPool<EventSetAchievementValueData> _pool=new DynamicDataPool<EventSetAchievementValueData>(()=>new EventSetAchievementValueData());
}
public class EventSetBagCapacityData:BaseSystemEvt
{
	/// <summary>
	/// The initializer runs only when the pool constructs the object, not on each create(). A
	/// recycled instance keeps the last capacity set, which setCapactity always overwrites.
	/// </summary>
	public int capacity=1;
	public static void setCapactity(int capacity)
	{
		var evt=EventSetBagCapacityData.create();
		evt.capacity=capacity;
		evt.dispatch();
	}
	private EventSetBagCapacityData():base(EnumSysEvent.setBagCapacity)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventSetBagCapacityData create()
	{
		EventSetBagCapacityData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventSetBagCapacityData> _pool=new DynamicDataPool<EventSetBagCapacityData>(()=>new EventSetBagCapacityData());
}
/// <summary>
/// There is no helper here, so callers call create(), set lv and dispatch themselves.
/// </summary>
public class EventSetBagLvData:BaseSystemEvt
{
	public int lv;
	
	private EventSetBagLvData():base(EnumSysEvent.setBagLv)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventSetBagLvData create()
	{
		EventSetBagLvData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventSetBagLvData> _pool=new DynamicDataPool<EventSetBagLvData>(()=>new EventSetBagLvData());
}
public class EventSetGuideStepData:BaseSystemEvt
{
	/// <summary>
	/// These defaults match SDGuideData.step, but they apply only to a newly constructed instance,
	/// so a sender sets both step and preStep each time.
	/// </summary>
	public string step="1_1";
	public string preStep="1_1";
	private EventSetGuideStepData():base(EnumSysEvent.setGuideStep)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventSetGuideStepData create()
	{
		EventSetGuideStepData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventSetGuideStepData> _pool=new DynamicDataPool<EventSetGuideStepData>(()=>new EventSetGuideStepData());
}
public class EventSetNickNameData:BaseSystemEvt
{
	public string nickname="";
	private EventSetNickNameData():base(EnumSysEvent.setNickName)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventSetNickNameData create()
	{
		EventSetNickNameData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventSetNickNameData> _pool=new DynamicDataPool<EventSetNickNameData>(()=>new EventSetNickNameData());
}
public class EventSetTaskData:BaseSystemEvt
{
   public int taskid=1;
   private EventSetTaskData():base(EnumSysEvent.setTask)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventSetTaskData create()
	{
		EventSetTaskData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventSetTaskData> _pool=new DynamicDataPool<EventSetTaskData>(()=>new EventSetTaskData());
}

public class EventUICommonDialogData:BaseSystemEvt
{
	public string tipstr;
	/// <summary>
	/// This overload only gives out a pooled instance. The IDTag values give the two create
	/// overloads distinct tags.
	/// </summary>
	[IDTag(0)]
	public static EventUICommonDialogData create()
	{
		EventUICommonDialogData h=_pool.getOne();
		h.onUse();
		return h;
	}
 	[IDTag(1)]
	public static void create(string tip)
	{
		var h = EventUICommonDialogData.create();
		h.tipstr = tip;
		h.dispatch();
   }

	private EventUICommonDialogData():base(EnumSysEvent.uICommonDialog)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	private static readonly DynamicDataPool<EventUICommonDialogData> _pool=new DynamicDataPool<EventUICommonDialogData>(()=>new EventUICommonDialogData());
}

public class EventUnLockFactoryWorkshopData:BaseSystemEvt
{
    public string factoryKey;
    /// <summary>
    /// Result slot: unLock clears it to 0 and reads it back after dispatch, so a handler reports a
    /// failure by setting it.
    /// </summary>
    public int errcode;
	/// <summary>
	/// The lambda captures evt, so overCall receives whatever errcode the handlers left on that
	/// same object when dispatch invokes the callback. When overCall is null the callback does
	/// nothing.
	/// </summary>
	public static void unLock(string key,Action<int> overCall=null)
	{
		var evt=EventUnLockFactoryWorkshopData.create();
		evt.factoryKey=key;
		evt.errcode=0;
		evt.dispatch(()=>
		{
			if(overCall!=null)
			{
				overCall(evt.errcode);
			}
		});
	}
	private EventUnLockFactoryWorkshopData():base(EnumSysEvent.unLockFactoryWorkshop)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventUnLockFactoryWorkshopData create()
	{
		EventUnLockFactoryWorkshopData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventUnLockFactoryWorkshopData> _pool=new DynamicDataPool<EventUnLockFactoryWorkshopData>(()=>new EventUnLockFactoryWorkshopData());
}
public class EventUnLockMapTiledData:BaseSystemEvt
{
	public Vector2Int startPos;
	public Vector2Int endPos;
	public int mapid;
	/// <summary>
	/// mapid is reset on every hand-out because a pooled object keeps its last value. startPos and
	/// endPos are not reset here, so whoever calls create() directly must set them.
	/// </summary>
	public override void onUse()
	{
		base.onUse();
		mapid=0;
	}
	/// <summary>
	/// mapid defaults to 0, matching the reset in onUse. The callback disposes the event when
	/// dispatch invokes it, which returns the object to the pool, so _event must not be used after
	/// that.
	/// </summary>
	public static void createAndDispatch(Vector2Int startPos,Vector2Int endPos,int mapid=0)
	{
		var _event=EventUnLockMapTiledData.create();
		_event.mapid=mapid;
		_event.startPos=startPos;
		_event.endPos=endPos;
		_event.dispatch(()=>{
			_event.dispose();
		});
	}
	private EventUnLockMapTiledData():base(EnumSysEvent.UnLockMapTiled)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventUnLockMapTiledData create()
	{
		EventUnLockMapTiledData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventUnLockMapTiledData> _pool=new DynamicDataPool<EventUnLockMapTiledData>(()=>new EventUnLockMapTiledData());
}
public class EventRemoveItemsData:BaseSystemEvt
{
	/// <summary>
	/// The list is created once per pooled instance, not once per create(), and nothing in this
	/// class clears it.
	/// </summary>
	public List<SDItemData> itmes=new List<SDItemData>();
	private EventRemoveItemsData():base(EnumSysEvent.RemoveItems)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventRemoveItemsData create()
	{
		EventRemoveItemsData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventRemoveItemsData> _pool=new DynamicDataPool<EventRemoveItemsData>(()=>new EventRemoveItemsData());
}
public class EventRemoveHouseUpDataData:BaseSystemEvt
{
	public string houseKey;
	private EventRemoveHouseUpDataData():base(EnumSysEvent.removeHouseUpData)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventRemoveHouseUpDataData create()
	{
		EventRemoveHouseUpDataData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventRemoveHouseUpDataData> _pool=new DynamicDataPool<EventRemoveHouseUpDataData>(()=>new EventRemoveHouseUpDataData());
}

public class EventRemoveHouseTaskDataData:BaseSystemEvt
{
	public string key="";
	private EventRemoveHouseTaskDataData():base(EnumSysEvent.removeHouseTaskData)
	{
	}
	public override void dispose()
	{
		base.dispose();
		_pool.recycleOne(this);
	}

	public static void preCache(int count)
	{
		_pool.preCache(count);
	}

	public static EventRemoveHouseTaskDataData create()
	{
		EventRemoveHouseTaskDataData h=_pool.getOne();
		h.onUse();
		return h;
	}
	private static readonly DynamicDataPool<EventRemoveHouseTaskDataData> _pool=new DynamicDataPool<EventRemoveHouseTaskDataData>(()=>new EventRemoveHouseTaskDataData());
}
/// <summary>
/// Root of the saved game. Each section is created up front so a new player has no null section,
/// and LitJson fills these public fields when loading.
/// </summary>
public class PlayerData:BaseSaveData
{
	public SDBagData bag=new SDBagData();
	public SDCurrencyData currency=new SDCurrencyData();
	public SDLevelData level=new SDLevelData();
	public SDLoginData login=new SDLoginData();
	public SDUserData user=new SDUserData();
	public SDMapData map=new SDMapData();
	public SDBubbleData bubble=new SDBubbleData();
	public SDFactoryData factory=new SDFactoryData();
	public SDAchievementData achievement=new SDAchievementData();
	public SDCityServerData cityServer=new SDCityServerData();
	public SDHouseData house=new SDHouseData();
	public SDGuideData guide=new SDGuideData();
	public SDTaskData task=new SDTaskData();
	public SDOhayooSdkData ohayooSdk=new SDOhayooSdkData();
	public PlayerData()
	{
	}
}
public class GPlayer:Player
{
	/// <summary>
	/// Static, so every GPlayer instance and all code reading GPlayer.data share one save object;
	/// getData hands the base class that same object.
	/// </summary>
	public static PlayerData data;
	public override BaseSaveData getData()
	{
		return GPlayer.data;
	}
	public override void preConstruct()
	{
	}
	public override void construct()
	{
		// Registers fourteen systems whose names match the fourteen PlayerData sections, listed
		// alphabetically rather than in field order.
		registSystems(new AchievementSystem(),new BagSystem(),new BubbleSystem(),new CityServerSystem(),new CurrencySystem(),new FactorySystem(),new GuideSystem(),
			new HouseSystem(),new LevelSystem(),new LoginSystem(),new MapSystem(),new OhayooSdkSystem(),new TaskSystem(),new UserSystem());
	}
	public override void init()
	{
	}
	/// <summary>
	/// Replaces any existing data with defaults and marks the user as new; loadFromStream falls
	/// back to this method.
	/// </summary>
	public override void initNewPlayer()
	{
		GPlayer.data=new PlayerData();
		GPlayer.data.user.isNewUser=true;
	}
	public override void loadFromStream(BytesReadStream stream)
	{
		// All remaining bytes are treated as one compressed blob. An empty stream skips parsing
		// and goes straight to the null check below.
		int num=stream.bytesAvailable();
		if(num>0)
		{
			byte[] array=stream.readByteArr(num);
			byte[] array2=BytesUtils.uncompressByteArr(array,0,array.Length);
			// Logs the compressed size, then the uncompressed size. For example, 120 stored bytes
			// that expand to 480 print as "read player data: 120->480".
			Ctrl.print("read player data: "+array.Length.ToString()+"->"+array2.Length.ToString());
			string @string=UTF8Encoding.UTF8.GetString(array2);
			if(@string!=null)
			{
				PlayerData playerData=JsonMapper.ToObject<PlayerData>(@string);
				if(playerData!=null)
				{
					GPlayer.data=playerData;
					// isNewUser is forced to false on every successful parse, whatever value the
					// JSON held.
					GPlayer.data.user.isNewUser=false;
				}
			}
		}
		// Reached both when nothing was read and when parsing produced null. Data already set by
		// an earlier load is kept rather than replaced.
		if(GPlayer.data==null)
		{
			this.initNewPlayer();
		}
	}
	public override void writeToStream(BytesWriteStream stream)
	{
		// Mirrors loadFromStream: JSON, then UTF-8 bytes, then compression, then the byte array.
		// With no data nothing is written, which a later load treats as no stored data.
		if(GPlayer.data!=null)
		{
			string str=JsonMapper.ToJson(GPlayer.data,false,false);
			byte[] bytes=UTF8Encoding.UTF8.GetBytes(str);
			byte[] array=BytesUtils.compressByteArr(bytes,0,bytes.Length);
			stream.writeByteArr(array);
		}
	}
	public override void onPlayerLoaded()
	{
	}
}

/// <summary>
/// Data-upgrade step tagged with version 1. onLevelUp only logs and leaves the player unchanged.
/// </summary>
public class LevelUp_1:BaseSaveDataLevelUp
{
	public int getVersion()
	{
		return 1;
	}
	public void onLevelUp(Player player)
	{
		Ctrl.log("数据升级 1");
	}
}
/// <summary>
/// Same as LevelUp_1 but tagged with version 2.
/// </summary>
public class LevelUp_2:BaseSaveDataLevelUp
{
	public int getVersion()
	{
		return 2;
	}
	public void onLevelUp(Player player)
	{
		Ctrl.log("数据升级 2");
	}
}
