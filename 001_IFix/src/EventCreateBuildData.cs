/*
 * Pooled system event carrying build data and a map id; the two-argument create fills a pooled
 * instance and returns it undispatched.
 */
using ShineEngine;

public class EventCreateBuildData : BaseSystemEvt
{
	public SDBuildData data;
	public int mapid;

	public override void onUse()
	{
		base.onUse();
	}

	private EventCreateBuildData() : base(EnumSysEvent.CreateBuild)
	{
	}

	/// <summary>
	/// Overload resolution: create() with no arguments picks the pool overload below; mapid
	/// defaults to 0 when omitted.
	/// </summary>
	public static EventCreateBuildData create(SDBuildData buildData,int mapid = 0)
	{
		EventCreateBuildData data = create();
		data.data = buildData;
		data.mapid = mapid;
		return data;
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

	private static readonly DynamicDataPool<EventCreateBuildData> _pool=new DynamicDataPool<EventCreateBuildData>(()=>new EventCreateBuildData());

	public static EventCreateBuildData create()
	{
		EventCreateBuildData data=_pool.getOne();
		data.onUse();
		return data;
	}
}
