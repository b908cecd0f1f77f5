/*
 * Pooled event reporting that a building on a map started or stopped burning; the caller fills
 * mapid, isFire and key after create.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 建筑被点燃事件 */
public class EventFireBuildData:BaseSystemEvt
{
    /** 地图id */
    public int mapid;
    /** 是燃烧 true开始燃烧 */
    public bool isFire;
    /** 实体key */
    public string key="";

    private EventFireBuildData()
        : base(EnumSysEvent.fireBuild)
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
    public static EventFireBuildData create()
    {
        // Nothing in this class resets mapid, isFire or key, so set all three after create and
        // before dispatching.
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventFireBuildData> _pool=new DynamicDataPool<EventFireBuildData>(()=>new EventFireBuildData());
}
