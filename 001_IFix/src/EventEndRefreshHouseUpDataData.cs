/*
 * Pooled system event carrying a key string and a type; completed fills a pooled instance,
 * dispatches it and invokes overcall from the dispatch callback.
 */
using System;
using ShineEngine;

/// <summary>
/// 升级
/// </summary>
public class EventEndRefreshHouseUpDataData : BaseSystemEvt
{
	public string key="";
	public int type;

	public static void completed(string key, int type, Action overcall = null) 
	{
		EventEndRefreshHouseUpDataData event_Data = create();
		event_Data.key = key;
		// Both fields are overwritten on every completed call, so values from a previous use of
		// the pooled instance never reach listeners.
		event_Data.type = type;

		event_Data.dispatch(()=>{
			// A null overcall is allowed; the null-conditional call then does nothing.
			overcall?.Invoke();
			});
	}

	private EventEndRefreshHouseUpDataData():base(EnumSysEvent.endRefreshHouseUpData)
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

	private static readonly DynamicDataPool<EventEndRefreshHouseUpDataData> _pool=new DynamicDataPool<EventEndRefreshHouseUpDataData>(()=>new EventEndRefreshHouseUpDataData());

	public static EventEndRefreshHouseUpDataData create()
	{
		EventEndRefreshHouseUpDataData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
