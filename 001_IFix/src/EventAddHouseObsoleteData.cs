/*
 * Pooled system event holding one SDHouseObsoleteData reference; create takes an instance from the
 * static pool and runs onUse, while dispose calls the base dispose and then recycles it.
 */
using ShineEngine;

public class EventAddHouseObsoleteData : BaseSystemEvt
{
	public SDHouseObsoleteData data;
	

	private EventAddHouseObsoleteData():base(EnumSysEvent.addHouseObsolete)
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

	private static readonly DynamicDataPool<EventAddHouseObsoleteData> _pool=new DynamicDataPool<EventAddHouseObsoleteData>(()=>new EventAddHouseObsoleteData());

	public static EventAddHouseObsoleteData create()
	{
		EventAddHouseObsoleteData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
