/*
 * Pooled system event carrying an experience gain; createAndDispatch takes an instance from the
 * pool, sets addExp and dispatches it.
 */
using ShineEngine;

public class EventAddExpData:BaseSystemEvt
{
	public static void createAndDispatch(int exp)
	{
		var _event=create();
		_event.addExp=exp;
		// The completion callback disposes the event, which returns this instance to the pool
		// after dispatch finishes.
		_event.dispatch(()=>{_event.dispose();});
	}

	public int addExp;
	/** 当前经验 */
	public int curExp;
	/** 当前等级下最大经验 */
	public int curExpMax;
	
	
	private EventAddExpData():base(EnumSysEvent.AddExp)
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

	private static readonly DynamicDataPool<EventAddExpData> _pool=new DynamicDataPool<EventAddExpData>(()=>new EventAddExpData());

	public static EventAddExpData create()
	{
		EventAddExpData data=_pool.getOne();
		data.onUse();
		return data;
	}
}
