/*
 * Pooled system event holding one SDHouseTaskData reference; create takes an instance from the
 * static pool and calls onUse, and dispose runs the base dispose before recycling it.
 */
using ShineEngine;

public class EventAddHouseTaskDataData : BaseSystemEvt
{
	public SDHouseTaskData data;
	

	private EventAddHouseTaskDataData():base(EnumSysEvent.addHouseTaskData)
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

	private static readonly DynamicDataPool<EventAddHouseTaskDataData> _pool=new DynamicDataPool<EventAddHouseTaskDataData>(()=>new EventAddHouseTaskDataData());

	public static EventAddHouseTaskDataData create()
	{
		EventAddHouseTaskDataData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
