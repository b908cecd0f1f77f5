/*
 * Pooled map-initialization event holding a map id, a list of tile positions and buildings keyed
 * by string. createAndDispatch fills only mapId and dispatches, and the dispatch callback passes
 * the event to the caller's action before returning it to the pool.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ShineEngine;
using UnityEngine;

/** 地图初始化数据 */
public class EventInitMapData:BaseSystemEvt
{
    public int mapId;

    public List<Vector2Int> unMapTilePoss=new List<Vector2Int>();

    public Dictionary<string,SDBuildData> builds=new Dictionary<string, SDBuildData>();

    public override void onUse()
    {
        base.onUse();
    }

    public static void createAndDispatch(int mapid, Action<EventInitMapData> dispatchAction)
    {
        EventInitMapData _event;
        _event = EventInitMapData.create();
        _event.mapId = mapid;
        // dispose runs right after dispatchAction inside this callback, so dispatchAction must not
        // hold on to the event, since a later create may hand the same instance out again.
        _event.dispatch(()=>{
            dispatchAction(_event);
            _event.dispose();
        });
    }
    private EventInitMapData()
        : base(EnumSysEvent.InitMap)
    {
    }

    /** 回收 */
    public override void dispose()
    {
        base.dispose();
        _pool.recycleOne(this);
    }

    /** 预存池数量 */
    public static void preCache(int count)
    {
        _pool.preCache(count);
    }

    /** 创建及初始化,从池创建 */
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static EventInitMapData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventInitMapData> _pool=new DynamicDataPool<EventInitMapData>(()=>new EventInitMapData());
}
