/*
 * Pooled event describing a building moved on the grid: the two-argument create takes key, new
 * position and direction from an SDBuildData record, while oldPos is left for the caller.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
using UnityEngine;

/** 移动建筑 */
public class EventMoveBuildData:BaseSystemEvt
{
    /** 移动前的位置 */
    public Vector2Int oldPos;

    /** 移动后的位置 */
    public Vector2Int newPos;

    /** 方向 */
    public int dir;

    /** 建筑key */
    public string key="";

    /// <summary>
    /// Clears key on each create; oldPos, newPos and dir are not reset here.
    /// </summary>
    public override void onUse()
    {
        base.onUse();
        key="";
    }

    public static EventMoveBuildData create(string key,SDBuildData buildData)
    {
        var h=create();
        h.dir=buildData.dir;
        h.key=key;
        // buildData with x=3 and y=5 gives newPos (3,5); oldPos is not set here, so the caller
        // fills it if handlers need it.
        h.newPos=new Vector2Int(buildData.x,buildData.y);
        return h;
    }

    private EventMoveBuildData()
        : base(EnumSysEvent.MoveBuild)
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
    public static EventMoveBuildData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventMoveBuildData> _pool=new DynamicDataPool<EventMoveBuildData>(()=>new EventMoveBuildData());
}
