/*
 * Pooled event asking to drop one building's service data, identified by key; create takes an
 * instance from the static pool and runs onUse, and dispose returns it with recycleOne.
 */
using System.Runtime.CompilerServices;
using ShineEngine;


/** 移除个体建筑服务数据事件 */
public class EventRemoveHouseServeDataData:BaseSystemEvt
{
    public string key = "";

    private EventRemoveHouseServeDataData()
        : base(EnumSysEvent.removeHouseServeData)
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
    public static EventRemoveHouseServeDataData create()
    {
        // Callers set key after create; nothing in this class writes it after construction.
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventRemoveHouseServeDataData> _pool=new DynamicDataPool<EventRemoveHouseServeDataData>(()=>new EventRemoveHouseServeDataData());
}
