/*
 * Pooled system event requesting a factory; createFactory fills a pooled instance with the key and
 * type and dispatches it.
 */
using ShineEngine;

public class EventCreateFactoryData : BaseSystemEvt
{
	public string factoryKey;
	public int factorytype;
	
	public static void createFactory(string key,int type)
	{
		EventCreateFactoryData evt = create();
		evt.factoryKey = key;
		evt.factorytype = type;
		// Dispatched without a completion callback, unlike the delivery and add item events, which
		// report back.
		evt.dispatch();
	}

	private EventCreateFactoryData():base(EnumSysEvent.createFactory)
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

	private static readonly DynamicDataPool<EventCreateFactoryData> _pool=new DynamicDataPool<EventCreateFactoryData>(()=>new EventCreateFactoryData());

	public static EventCreateFactoryData create()
	{
		EventCreateFactoryData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
