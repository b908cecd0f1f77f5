/*
 * Pooled system event that carries the BaseLogic to close; create takes an instance from the pool
 * and calls onUse, and dispose recycles it.
 */
using ShineEngine;

public class EventCloseUIData : BaseSystemEvt
{
	public BaseLogic logic;
	

	private EventCloseUIData():base(EnumSysEvent.closeUI)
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

	private static readonly DynamicDataPool<EventCloseUIData> _pool=new DynamicDataPool<EventCloseUIData>(()=>new EventCloseUIData());

	public static EventCloseUIData create()
	{
		EventCloseUIData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
