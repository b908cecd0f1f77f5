/*
 * Pooled event with no payload, keyed to EnumSysEvent.removeBubble; create takes an instance from
 * the static pool and runs onUse, and dispose returns it with recycleOne.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 移除气泡 */
public class EventRemoveBubbleData:BaseSystemEvt
{
    private EventRemoveBubbleData()
        : base(EnumSysEvent.removeBubble)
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
    public static EventRemoveBubbleData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    /// <summary>
    /// Shared by every create call for this class; the private constructor makes this factory the
    /// only builder.
    /// </summary>
    private static readonly DynamicDataPool<EventRemoveBubbleData> _pool=new DynamicDataPool<EventRemoveBubbleData>(()=>new EventRemoveBubbleData());
}
