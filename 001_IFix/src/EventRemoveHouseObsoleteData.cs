/*
 * Pooled event naming an old-version house by houseKey for removal; create takes an instance from
 * the static pool and runs onUse, and dispose returns it.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 移除旧版房屋 */
public class EventRemoveHouseObsoleteData:BaseSystemEvt
{
    public string houseKey = "";

    private EventRemoveHouseObsoleteData()
        : base(EnumSysEvent.removeHouseObsolete)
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
    public static EventRemoveHouseObsoleteData create()
    {
        // houseKey starts as an empty string only on a new instance; callers set it after create.
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventRemoveHouseObsoleteData> _pool=new DynamicDataPool<EventRemoveHouseObsoleteData>(()=>new EventRemoveHouseObsoleteData());
}
