/*
 * Pooled system event holding one SDHouseItemData reference; create draws an instance from the
 * static pool and calls onUse, and dispose runs base dispose then recycles it.
 */
using ShineEngine;

public class EventAddHouseUpDataData : BaseSystemEvt
{
	public SDHouseItemData data;
	

	private EventAddHouseUpDataData():base(EnumSysEvent.addHouseUpData)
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

	private static readonly DynamicDataPool<EventAddHouseUpDataData> _pool=new DynamicDataPool<EventAddHouseUpDataData>(()=>new EventAddHouseUpDataData());

	public static EventAddHouseUpDataData create()
	{
		EventAddHouseUpDataData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
