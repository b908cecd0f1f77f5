/*
 * Pooled event with no payload of its own, keyed to EnumSysEvent.happy; create pulls an instance
 * from the static pool and runs onUse, and dispose returns it.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 繁荣度变化事件 */
public class EventHappyData:BaseSystemEvt
{
    private EventHappyData()
        : base(EnumSysEvent.happy)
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
    public static EventHappyData create()
    {
        // onUse runs on every instance create returns, whether newly built or reused.
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventHappyData> _pool=new DynamicDataPool<EventHappyData>(()=>new EventHappyData());
}
