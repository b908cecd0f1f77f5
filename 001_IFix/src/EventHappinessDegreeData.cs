/*
 * Pooled event carrying a happiness value and an icon string; instances come only from create,
 * which takes one from the static pool, and go back to it through dispose.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 幸福度变动事件 */
public class EventHappinessDegreeData:BaseSystemEvt
{
    /** 幸福度 */
    public float happinessDegree;

    public string happyicon="";

    private EventHappinessDegreeData()
        : base(EnumSysEvent.happinessDegree)
    {
    }

    /** 回收 */
    public override void dispose()
    {
        // base.dispose runs first, while the instance is not yet back in the pool where create
        // could take it again.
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
    public static EventHappinessDegreeData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventHappinessDegreeData> _pool=new DynamicDataPool<EventHappinessDegreeData>(()=>new EventHappinessDegreeData());
}
