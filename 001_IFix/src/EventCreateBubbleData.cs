/*
 * Pooled system event with no payload fields; create draws an instance from the static pool and
 * calls onUse, and dispose runs base dispose before recycling it.
 */
using ShineEngine;

public class EventCreateBubbleData : BaseSystemEvt
{
	
	
	private EventCreateBubbleData():base(EnumSysEvent.createBubble)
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

	private static readonly DynamicDataPool<EventCreateBubbleData> _pool=new DynamicDataPool<EventCreateBubbleData>(()=>new EventCreateBubbleData());

	public static EventCreateBubbleData create()
	{
		EventCreateBubbleData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
