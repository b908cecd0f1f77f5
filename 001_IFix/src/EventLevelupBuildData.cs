/*
 * Pooled event announcing a building's new level. The two-argument create takes a reset instance
 * from the parameterless create, then writes the building key and level into key and num.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 建筑等级升级事件 */
public class EventLevelupBuildData:BaseSystemEvt
{
    /// <summary>
    /// Runs on every instance create returns, so a reused instance starts with an empty key and num
    /// 1 before the caller's values are written.
    /// </summary>
    public override void onUse()
    {
        base.onUse();
        key="";
        num=1;
    }

    /// <summary>
    /// The caller dispatches the returned event.
    /// </summary>
    public static EventLevelupBuildData create(string buildKey,int lv)
    {
        var h=create();
        h.key=buildKey;
        h.num=lv;
        return h;
    }

    public string key="";
    public int num=1;

    private EventLevelupBuildData():base(EnumSysEvent.LevelupBuild)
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
    public static EventLevelupBuildData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventLevelupBuildData> _pool=new DynamicDataPool<EventLevelupBuildData>(()=>new EventLevelupBuildData());
}
