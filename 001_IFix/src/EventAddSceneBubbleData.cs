/*
 * Pooled system event describing a UI bubble placed over a scene object; addBubble fills a pooled
 * instance and returns it without dispatching, leaving dispatch to the caller.
 */
using ShineEngine;
using FairyGUI;
using UnityEngine;

/// <summary>
/// itemName   itemUI的包名
/// </summary>
public class EventAddSceneBubbleData : BaseSystemEvt
{
	public int id;
	public string itemName;
	public GameObject target;
	public float target_h;
	public Vector2 offset;
	public GObject item;

	/// <summary>
	/// Only itemName, target, target_h and offset are assigned here; id and item are not, and
	/// offset becomes Vector2.zero when omitted.
	/// </summary>
	public static EventAddSceneBubbleData addBubble(string itemName, GameObject target, float target_h,Vector2 offset=default, string tag="") {

		EventAddSceneBubbleData event_Data = create();
		event_Data.itemName = itemName;
		event_Data.target = target;
		event_Data.target_h = target_h;
		event_Data.offset = offset;

		return event_Data;
	}

	private EventAddSceneBubbleData():base(EnumSysEvent.addSceneBubble)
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

	private static readonly DynamicDataPool<EventAddSceneBubbleData> _pool=new DynamicDataPool<EventAddSceneBubbleData>(()=>new EventAddSceneBubbleData());

	public static EventAddSceneBubbleData create()
	{
		EventAddSceneBubbleData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
