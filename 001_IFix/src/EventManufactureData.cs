/*
 * Pooled production-request event for one item type in a factory workshop. manufacture sets key,
 * workshop and type, sets errcode to 0, dispatches, then reports through the optional overCall; it
 * also returns the same event instance.
 */
using System;
using System.Runtime.CompilerServices;
using ShineEngine;

/** 生产 */
public class EventManufactureData:BaseSystemEvt
{
    /** 工厂实体key */
    public string factoryKey;
    /** 工厂车间 0主 */
    public int workshop;
    /** 物品ItemType */
    public int type;
    /** 错误码 */
    public int errcode;

    /** 生产物品,type:ItemType*/
    public static EventManufactureData manufacture(string key,int workshop,int type,Action<int,int> overCall = null)
    {
        var evt=create();
        evt.factoryKey=key;
        evt.workshop=workshop;
        evt.type=type;
        // Set here because a pooled instance may carry an earlier errcode; a handler that does not
        // write it leaves 0 for overCall.
        evt.errcode=0;
        // overCall gets type and errcode after dispatch.
        evt.dispatch(()=>{
            // With a null overCall, type and errcode are not read.
            if(overCall!=null)
            {
                overCall(evt.type,evt.errcode);
            }
        });
        return evt;
    }

    private EventManufactureData()
        : base(EnumSysEvent.manufacture)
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
    public static EventManufactureData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventManufactureData> _pool=new DynamicDataPool<EventManufactureData>(()=>new EventManufactureData());
}
