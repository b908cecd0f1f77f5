/*
 * Pooled level-up event carrying the gained levels, the current level and the level cap; create
 * takes an instance from the static pool and runs onUse, and dispose returns it.
 */
using System.Runtime.CompilerServices;
using ShineEngine;


/** 升级事件 */
public class EventLevelUpData:BaseSystemEvt
{
    /** 增益等级值 */
    public int addLv=1;
    /** 当前等级 */
    public int curLv=1;
    /** 最大等级上限 */
    public int lvMax=1;

    private EventLevelUpData()
        : base(EnumSysEvent.LevelUp)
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
    public static EventLevelUpData create()
    {
        // addLv, curLv and lvMax start at 1 only on a newly built instance; nothing in this class
        // sets them again on reuse.
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventLevelUpData> _pool=new DynamicDataPool<EventLevelUpData>(()=>new EventLevelUpData());
}
