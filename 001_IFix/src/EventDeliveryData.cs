/*
 * Pooled system event asking for a product delivery from a factory; delivery fills an instance,
 * clears errcode, dispatches it and passes the final errcode to overCall.
 */
using ShineEngine;
using System;


public class EventDeliveryData : BaseSystemEvt
{
	public string factoryKey; //根据哪个加工厂来生产的产品
	public int workshop;//生产的工坊
	public bool IsCost;// 是否要消耗原材料
	/// <summary>
	/// Set by listeners; delivery resets it to zero before each dispatch.
	/// </summary>
	public int errcode;


	public static void delivery(string key, int workshop, bool IsCost, Action<int> overCall = null)
	{
		var evt = create();
		evt.factoryKey = key;
		evt.workshop = workshop;
		evt.IsCost = IsCost;
		evt.errcode = 0;

		evt.dispatch(() => {
			// overCall receives the raw errcode rather than a bool, so zero means no listener set
			// an error code during dispatch.
			overCall?.Invoke(evt.errcode);
			});
	}

	private EventDeliveryData() : base(EnumSysEvent.delivery)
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

	private static readonly DynamicDataPool<EventDeliveryData> _pool=new DynamicDataPool<EventDeliveryData>(()=>new EventDeliveryData());

	public static EventDeliveryData create()
	{
		EventDeliveryData data=_pool.getOne();
		data.onUse();
		return data;
	}
}
