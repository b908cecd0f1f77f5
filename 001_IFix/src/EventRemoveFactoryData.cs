/*
 * Pooled event asking that a factory be removed; removeFactory takes an instance, writes the
 * factory key and dispatches it, so callers need only the key.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 移除商店 */
public class EventRemoveFactoryData:BaseSystemEvt
{
    /** 工厂实体key */
    public string factoryKey;

    public static void removeFactory(string key)
    {
        // factoryKey has no initializer, so a new instance holds null until this write, and a null
        // key passed in is sent on as is.
        var h=create();
        h.factoryKey=key;
        h.dispatch();
    }

    private EventRemoveFactoryData()
        : base(EnumSysEvent.removeFactory)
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
    public static EventRemoveFactoryData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventRemoveFactoryData> _pool=new DynamicDataPool<EventRemoveFactoryData>(()=>new EventRemoveFactoryData());
}
