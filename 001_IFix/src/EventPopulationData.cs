/*
 * Pooled population event; refresh dispatches an instance straight from create without setting
 * population, so handlers of a refresh cannot rely on that field.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 人口事件 */
public class EventPopulationData:BaseSystemEvt
{
    /////////静态方法///////
    /** 发送人口刷新 */
    public static void refresh()
    {
        // population stays as create returns it; callers needing a value use create, set
        // population and dispatch themselves.
        create().dispatch();
    }

    /** 人口数量 */
    public int population;

    private EventPopulationData()
        : base(EnumSysEvent.population)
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
    public static EventPopulationData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventPopulationData> _pool=new DynamicDataPool<EventPopulationData>(()=>new EventPopulationData());
}
