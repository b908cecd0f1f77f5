/*
 * Pooled system event for house serve data; create hands out a pooled instance after onUse, and
 * dispose recycles it.
 */
using ShineEngine;

public class EventAddHouseServeDataData : BaseSystemEvt
{
	/// <summary>
	/// This object is created only when the pool constructs a new instance, not on each create
	/// call.
	/// </summary>
	public SDHouseServeData data = new SDHouseServeData();
	
	
	private EventAddHouseServeDataData():base(EnumSysEvent.addHouseServeData)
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

	private static readonly DynamicDataPool<EventAddHouseServeDataData> _pool=new DynamicDataPool<EventAddHouseServeDataData>(()=>new EventAddHouseServeDataData());

	public static EventAddHouseServeDataData create()
	{
		EventAddHouseServeDataData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
