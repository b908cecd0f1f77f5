/*
 * Pooled event asking to remove a building by key, optionally on a given map. The two-argument
 * create takes an instance reset by onUse and writes buildKey and mapid.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 移除建筑 */
public class EventRemoveBuildData:BaseSystemEvt
{
    /** 建筑key */
    public string key="";

    public int mapid;

    /// <summary>
    /// Sets mapid to 0 and key to empty on every create, so create() alone yields a removal on map
    /// 0 with no key.
    /// </summary>
    public override void onUse()
    {
        base.onUse();
        mapid=0;
        key="";
    }

    public static EventRemoveBuildData create(string buildKey,int mapid=0)
    {
        var h=create();
        h.mapid=mapid;
        h.key=buildKey;
        return h;
    }

    private EventRemoveBuildData()
        : base(EnumSysEvent.RemoveBuild)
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
    public static EventRemoveBuildData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventRemoveBuildData> _pool=new DynamicDataPool<EventRemoveBuildData>(()=>new EventRemoveBuildData());
}
