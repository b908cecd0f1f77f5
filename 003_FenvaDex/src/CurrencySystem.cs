/*
 * Holds the player's gold and diamond balances, changed only through the AddCurrency event with a
 * signed amount, where a negative amount spends. CurrencySystemUtils reads balances from
 * GPlayer.data.currency and checks whether a cost can be paid.
 */
using System;
using ShineEngine;

/// <summary>
/// 货币系统
/// </summary>
public class CurrencySystem : BaseSystem<SDCurrencyData>
{
    public override void onRegist()
    {
    }

    public override void onInitSystem()
    {
    }

    public override void onStartUpdate()
    {
    }

    public override void onUpdate(int dt)
    {
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        eventBindMap[EnumSysEvent.AddCurrency] = handleAddCurrency;
    }

    public void handleAddCurrency(BaseSystemEvt evt)
    {
        Ctrl.print("================================");

        EventAddCurrencyData _event = (EventAddCurrencyData)evt;
        // Types other than gold and diamond fall through the switch, so such an event changes
        // nothing.
        switch (_event.type)
        {
            case CurrencySystemUtils.CURRENCY_TYPE_GOLD:
                {
                    saveData.gold += _event.num;
                }
                break;
            case CurrencySystemUtils.CURRENCY_TYPE_DIAMOND:
                {
                    saveData.diamond += _event.num;
                }
                break;
        }
    }
}

public static class CurrencySystemUtils
{
    public const int CURRENCY_TYPE_GOLD = 1;
    public const int CURRENCY_TYPE_DIAMOND = 2;

    /** 获取货币数量 */
    public static int getCurrencyNum(int type)
    {
        switch (type)
        {
            case CURRENCY_TYPE_GOLD: return GPlayer.data.currency.gold;
            case CURRENCY_TYPE_DIAMOND: return GPlayer.data.currency.diamond;
        }
        // Unknown types report a balance of 0.
        return 0;
    }

    /** 判断够不够钱 */
    public static bool checkCurrency(int type, int num)
    {
        // Type 4 passes without any balance check. Other unknown types pass only when num is 0 or
        // less, because their balance reads as 0.
        if (type == 4)
        {
            return true;
        }
        if (getCurrencyNum(type) < num)
        {
            return false;
        }
        return true;
    }
}
