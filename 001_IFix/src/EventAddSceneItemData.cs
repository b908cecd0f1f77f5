/*
 * Pooled system event describing a UI item placed over a scene object; addItem fills a pooled
 * instance and returns it without dispatching, leaving dispatch to the caller.
 */
using ShineEngine;
using FairyGUI;
using UnityEngine;

/// <summary>
/// itemName   itemUI的包名
/// </summary>
public class EventAddSceneItemData : BaseSystemEvt
{
	public string itemName;
	public string tag;
	public GameObject target;
	public Vector2 offset;
	public float target_h;
	public GObject item;

	/// <summary>
	/// item is not assigned here; target_h defaults to 0 and offset to Vector2.zero when omitted,
	/// so only itemName and target are required.
	/// </summary>
	public static EventAddSceneItemData addItem(string itemName, GameObject target, float target_h=0, Vector2 offset=default, string tag="") {

		EventAddSceneItemData event_Data = create();
		event_Data.itemName = itemName;
		event_Data.tag = tag;
		event_Data.target = target;
		event_Data.target_h = target_h;
		event_Data.offset = offset;

		return event_Data;
	}

	private EventAddSceneItemData():base(EnumSysEvent.addSceneItem)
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

	private static readonly DynamicDataPool<EventAddSceneItemData> _pool=new DynamicDataPool<EventAddSceneItemData>(()=>new EventAddSceneItemData());

	public static EventAddSceneItemData create()
	{
		EventAddSceneItemData data=_pool.getOne();
		data.onUse();
		return data;
	}

}
