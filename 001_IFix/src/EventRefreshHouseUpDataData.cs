/*
 * Pooled event asking to refresh one building's upgrade data; refresh takes an instance, writes
 * the building key and operation type, and dispatches it in one step.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 刷新单体建筑升级重数据事件 */
public class EventRefreshHouseUpDataData:BaseSystemEvt
{
    public string key="";
    /** 重数据操作类型 */
    public int type;

    public static void refresh(string key,int type)
    {
        // Both fields are written before dispatch, so values left on a reused instance never reach
        // handlers.
        var h=create();
        h.key=key;
        h.type=type;
        h.dispatch();
    }

    private EventRefreshHouseUpDataData()
        : base(EnumSysEvent.refreshHouseUpData)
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
    public static EventRefreshHouseUpDataData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventRefreshHouseUpDataData> _pool=new DynamicDataPool<EventRefreshHouseUpDataData>(()=>new EventRefreshHouseUpDataData());
}
