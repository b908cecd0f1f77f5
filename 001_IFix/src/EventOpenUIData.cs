/*
 * Pooled event announcing that a UI is being opened, carrying a BaseLogic reference in logic;
 * create takes an instance from the static pool, and dispose returns it.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 打开界面事件 */
public class EventOpenUIData:BaseSystemEvt
{
    /** 打开逻辑 */
    public BaseLogic logic;

    private EventOpenUIData()
        : base(EnumSysEvent.openUI)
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
    public static EventOpenUIData create()
    {
        // logic is not cleared in this class, so set it after every create.
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    private static readonly DynamicDataPool<EventOpenUIData> _pool=new DynamicDataPool<EventOpenUIData>(()=>new EventOpenUIData());
}
