/*
 * Pooled system event carrying a currency type and amount; addCurrency fills a pooled instance and
 * dispatches it, and dispose sends it back to the pool.
 */
using ShineEngine;

public class EventAddCurrencyData : BaseSystemEvt
{
	public int type = 1;/**货币类型  1.游戏币 */
	public int num; /**添加数值*/

	private EventAddCurrencyData() : base(EnumSysEvent.AddCurrency)
	{
	}

	/** 执行addCurrency*/
	public static void addCurrency(int type, int num)
	{
		// A zero amount returns before any instance is taken from the pool, so nothing is
		// dispatched.
		if(num == 0)
			return;//判断，0直接跳过


		EventAddCurrencyData eventData = create();
		eventData.type = type;
		eventData.num = num;
		eventData.dispatch();
	}

	public override void onUse()
	{
		base.onUse();
		type = 0;
		num = 0;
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

	private static readonly DynamicDataPool<EventAddCurrencyData> _pool=new DynamicDataPool<EventAddCurrencyData>(()=>new EventAddCurrencyData());

	public static EventAddCurrencyData create()
	{
		EventAddCurrencyData data=_pool.getOne();
		data.onUse();
		return data;
	}
}
