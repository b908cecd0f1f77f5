/*
 * Pooled system event asking for an item to be added; the static helpers fill a pooled instance,
 * clear errcode, dispatch it and, once dispatch completes, report success when errcode is still
 * zero.
 */
using ShineEngine;
using System;

public class EventAddItemData : BaseSystemEvt
{
	public int itemtype;
	public int itemnum=1;
	public int errcode=0;
	public bool isCapacity=true;// 是否判断容量

	private EventAddItemData() : base(EnumSysEvent.addItem)
	{
	}

	/**
	 * @param   overCall
	 *  接入回调
	 *  overCall(true)为添加成功, overCall(false)为添加失败
	 */
	public static void addItem(int type, int num,bool IsCost,Action<bool> overCall=null)
	{
		EventAddItemData data = create();
		data.itemtype = type;
		data.itemnum = num;
		// A costed add skips the capacity check: IsCost true gives isCapacity false.
		data.isCapacity = !IsCost;
		data.errcode = 0;
		data.dispatch(()=>{
			// Any nonzero errcode left on the event by the time the callback runs is reported to
			// overCall as false.
			if (data.errcode==0)
			{
				overCall?.Invoke(true);
			}
			else
			{
				overCall?.Invoke(false);
			}
			});
	}

	public static void addItem_ignore(int type, int num, Action<bool> overCall=null)
	{
		EventAddItemData data = create();
		data.itemtype = type;
		data.itemnum = num;
		// Capacity is never checked here, whatever the caller passes.
		data.isCapacity = false;
		data.errcode = 0;
		data.dispatch(()=>{
			if (data.errcode==0)
			{
				overCall?.Invoke(true);
			}
			else
			{
				overCall?.Invoke(false);
			}
		});
	}

	public override void onUse()
	{
		base.onUse();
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

	private static readonly DynamicDataPool<EventAddItemData> _pool=new DynamicDataPool<EventAddItemData>(()=>new EventAddItemData());

	public static EventAddItemData create()
	{
		EventAddItemData data=_pool.getOne();
		data.onUse();
		return data;
	}
}
