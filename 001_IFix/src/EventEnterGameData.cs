/*
 * Pooled enter-game event with no payload: the private constructor tags it with
 * EnumSysEvent.EnterGame, create takes an instance from the static pool and runs onUse, and
 * dispose hands it back through recycleOne.
 */
using System.Runtime.CompilerServices;
using ShineEngine;

/** 进入游戏的事件 */
public class EventEnterGameData:BaseSystemEvt
{
    public override void onUse()
    {
        base.onUse();
    }

    private EventEnterGameData()
        : base(EnumSysEvent.EnterGame)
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
    public static EventEnterGameData create()
    {
        var re=_pool.getOne();
        re.onUse();
        return re;
    }

    /// <summary>
    /// The constructor is private, so this factory is the only way an instance gets built.
    /// </summary>
    private static readonly DynamicDataPool<EventEnterGameData> _pool=new DynamicDataPool<EventEnterGameData>(()=>new EventEnterGameData());
}
