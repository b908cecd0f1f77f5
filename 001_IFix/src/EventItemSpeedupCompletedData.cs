/*
 * Pooled event for a finished production speed-up on a factory workshop. completed fills the
 * factory key and workshop and dispatches; once dispatch calls back, it hands errcode to the
 * optional overCall, so handlers can report a code by writing errcode on the event.
 */
using System;
using System.Runtime.CompilerServices;
using ShineEngine;

/** 生产加速完成 */
public class EventItemSpeedupCompletedData:BaseSystemEvt
{
    /** 工厂实体key */
    public string factoryKey;
    /** 工厂车间 0主 */
    public int workshop;
    /** 错误码 */
    public int errcode;

    public static void completed(string key,int workshop,Action<int> overCall = null)
    {
        var evt=create();
        evt.factoryKey=key;
        evt.workshop=workshop;
        evt.errcode=0;
        // errcode starts at 0 on each dispatch, so a handler that leaves it unset passes 0 to
        // overCall.
        evt.dispatch(()=>{
            // overCall is optional; with null the callback does nothing and the errcode result is
            // not read.
            if(overCall!=null)
            {
                overCall(evt.errcode);
            }
        });
    }

    private EventItemSpeedupCompletedData()
        : base(EnumSysEvent.itemSpeedupCompleted)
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
    public static EventItemSpeedupCompletedData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventItemSpeedupCompletedData> _pool=new DynamicDataPool<EventItemSpeedupCompletedData>(()=>new EventItemSpeedupCompletedData());
}
