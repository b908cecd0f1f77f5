/*
 * Pooled event saying a factory workshop finished producing; completed takes an instance, sets the
 * factory key and workshop index, and dispatches it in one call.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 工厂生产完成 */
public class EventItemCompletedData:BaseSystemEvt
{
    /** 工厂实体key */
    public string key;
    /** 工厂车间 0主 */
    public int workshop;

    /// <summary>
    /// key and workshop are written on every call, so values from an earlier use of a pooled
    /// instance never reach handlers.
    /// </summary>
    public static void completed(string key,int workshop)
    {
        var h=create();
        h.key=key;
        h.workshop=workshop;
        h.dispatch();
    }

    private EventItemCompletedData()
        : base(EnumSysEvent.itemCompleted)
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
    public static EventItemCompletedData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventItemCompletedData> _pool=new DynamicDataPool<EventItemCompletedData>(()=>new EventItemCompletedData());
}
