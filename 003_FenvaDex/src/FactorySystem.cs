/*
 * Runs the current map's factories: building them, unlocking workshops, starting production that
 * uses up bag items, tracking countdowns, paying diamonds to finish early, and delivering output
 * to the bag. FactorySystem handles the events and writes results into the event's errcode. It
 * also keeps a list of busy workshops, which onUpdate polls and removes each one from when it
 * completes. FactorySystemUtils derives workshop state, countdowns and costs from a production
 * start time and config data. A workshop whose type is -1 is idle, and its list index is its
 * workshop number.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 工厂系统
/// </summary>
public class FactorySystem : BaseSystem<SDLevelData>
{
    public SDFactoryData getFactorydata()
    {
        // Reads the current map data on each call, so results always follow whichever map is
        // current.
        return LevelSystemUtils.getCurMapData().factorydata;
    }
    public override void onRegist()
    {
    }

    public override void onInitSystem()
    {
        // Rebuilds the busy list from saved data: every workshop with a type other than -1 is
        // tracked again, including finished ones, which fire their completion on the first update.
        Factroyworkings.Clear();
        foreach (var item in getFactorydata().Factorys)
        {
            for (var i = 0; i < item.Value.workshops.Count; ++i)
            {
                if (item.Value.workshops[i].type != -1)
                {
                    var wk = new Factroyworking();
                    wk.key = item.Key;
                    wk.workshop = i;
                    Factroyworkings.Add(wk);
                }
            }
        }
    }

    public override void onStartUpdate()
    {
    }
    List<Factroyworking> Factroyworkings = new List<Factroyworking>();
    public override void onUpdate(int dt)
    {
        // Walks backward so RemoveAt does not skip the next entry. A finished workshop fires
        // itemCompleted once and leaves the list, but keeps its type until it is delivered.
        for (var i = Factroyworkings.Count - 1; i >= 0; --i)
        {
            var factroyworking = Factroyworkings[i];
            if (FactorySystemUtils.getCountdown(factroyworking.key, factroyworking.workshop) <= 0)
            {
                EventItemCompletedData.completed(factroyworking.key, factroyworking.workshop);
                Factroyworkings.RemoveAt(i);
            }
        }
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        eventBindMap[EnumSysEvent.createFactory] = handleCreateFactory;
        eventBindMap[EnumSysEvent.removeFactory] = handleRemoveFactory;
        eventBindMap[EnumSysEvent.manufacture] = handleManufacture;
        eventBindMap[EnumSysEvent.delivery] = handleDelivery;
        eventBindMap[EnumSysEvent.unLockFactoryWorkshop] = handleUnLockFactoryWorkshop;
        eventBindMap[EnumSysEvent.itemCompleted] = handleItemCompleted;
        eventBindMap[EnumSysEvent.itemSpeedupCompleted] = handleItemSpeedupCompleted;
    }

    /** 建造工厂 */
    public void handleCreateFactory(BaseSystemEvt evt)
    {
        EventCreateFactoryData _event = (EventCreateFactoryData)evt;
        if (getFactorydata().Factorys == null)
        {
            getFactorydata().Factorys = new Dictionary<string, SDFactoryWorkshopData>();
        }
        getFactorydata().Factorys[_event.factoryKey] = new SDFactoryWorkshopData();
        // The factory config id is the event's factory type plus one.
        getFactorydata().Factorys[_event.factoryKey].factoryid = _event.factorytype + 1;
        getFactorydata().Factorys[_event.factoryKey].workshops = new List<SDFactoryItemData>();
        //需要解锁
        string[] lattices = GFactoryConfig.getG(getFactorydata().Factorys[_event.factoryKey].factoryid).outputlattice1.Split(';');
        foreach (string lattice in lattices)
        {
            string[] str = lattice.Split(',');
            int num = Convert.ToInt32(str[1]);
            // Stops at the first slot with a positive cost. Earlier slots with zero or negative
            // cost are unlocked at once. For "2,0;2,50", the first slot opens and the loop stops
            // at the second.
            if (num > 0)
            {
                break;
            }
            else
            {
                // Each unlock handled by handleUnLockFactoryWorkshop takes the next config entry,
                // indexed by the current workshop count.
                EventUnLockFactoryWorkshopData.unLock(_event.factoryKey, ((errcode) => { }));
            }
        }
    }

    /** 删除工厂 */
    public void handleRemoveFactory(BaseSystemEvt evt)
    {
        // Makes sure a dictionary exists, so removal works on a map that has no factories yet.
        if (getFactorydata().Factorys == null)
        {
            getFactorydata().Factorys = new Dictionary<string, SDFactoryWorkshopData>();
        }
        EventRemoveFactoryData _event = (EventRemoveFactoryData)evt;
        if (getFactorydata().Factorys.ContainsKey(_event.factoryKey))
        {
            getFactorydata().Factorys.Remove(_event.factoryKey);
        }
    }

    /** 生产被垫 */
    public void handleManufacture(BaseSystemEvt evt)
    {
        // errcode 1 means no factory, 2 means the workshop index is not unlocked, 3 means the
        // workshop is busy, 4 means there are not enough materials, and 0 means production
        // started.
        EventManufactureData _event = (EventManufactureData)evt;
        if (getFactorydata().Factorys.ContainsKey(_event.factoryKey))
        {
            SDFactoryWorkshopData _factoryWorkshopData = getFactorydata().Factorys[_event.factoryKey];
            if (_event.workshop < _factoryWorkshopData.workshops.Count)
            {
                SDFactoryItemData _factoryItemData = _factoryWorkshopData.workshops[_event.workshop];
                if (_factoryItemData.type == -1)
                {
                    List<SDItemData> _list = FactorySystemUtils.getMaterial(_event.type);
                    if (BagSystemUtils.checkItems(_list))
                    {
                        _factoryItemData.type = _event.type;
                        //要加入倒计时
                        _factoryItemData.time = DateControl.getCurrentTimeMillis();
                        // Materials are removed only after checkItems succeeds, so a failed start
                        // costs nothing.
                        BagSystemUtils.removeItems(_list);
                        var factroyworking = new Factroyworking();
                        factroyworking.key = _event.factoryKey;
                        factroyworking.workshop = _event.workshop;
                        // Tracking the workshop lets onUpdate fire completion when its countdown
                        // reaches zero.
                        Factroyworkings.Add(factroyworking);
                        _event.errcode = 0;
                        return;
                    }
                    else
                    {
                        Ctrl.log("EventManufactureData", "材料不足");
                        _event.errcode = 4;
                    }
                }
                else
                {
                    _event.errcode = 3;
                    Ctrl.log("EventManufactureData", "车间正在工作");
                }
            }
            else
            {
                _event.errcode = 2;
                Ctrl.log("EventManufactureData", "车间未开启");
            }
        }
        else
        {
            _event.errcode = 1;
            Ctrl.log("EventManufactureData", "工厂不存在");
        }
    }
    /** 生产完成, 空通知 */
    public void handleItemCompleted(BaseSystemEvt evt)
    {
        EventItemCompletedData _event = (EventItemCompletedData)evt;
    }

    /** 生产完成加速 */
    public void handleItemSpeedupCompleted(BaseSystemEvt evt)
    {
        // errcode 1 no factory, 2 workshop not unlocked or idle, 3 not enough diamonds, 0 done.
        EventItemSpeedupCompletedData _event = (EventItemSpeedupCompletedData)evt;
        if (getFactorydata().Factorys.ContainsKey(_event.factoryKey))
        {
            SDFactoryWorkshopData _factoryWorkshopData = getFactorydata().Factorys[_event.factoryKey];
            if (_event.workshop < _factoryWorkshopData.workshops.Count)
            {
                if (_factoryWorkshopData.workshops[_event.workshop].type == -1)
                {
                    _event.errcode = 2;
                    Ctrl.log("handleItemSpeedupCompleted", "车间未生产");
                    return;
                }
                // The cost comes from the remaining countdown, measured before any change.
                int needdiamost = FactorySystemUtils.getFinishDiamond(_event.factoryKey, _event.workshop);
                if (CurrencySystemUtils.checkCurrency(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, needdiamost))
                {
                    // Spending is a negative AddCurrency amount, which handleAddCurrency adds to
                    // the diamond balance.
                    EventAddCurrencyData.addCurrency(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, -needdiamost);
                    for (var i = Factroyworkings.Count - 1; i >= 0; --i)
                    {
                        var factroyworking = Factroyworkings[i];
                        if (factroyworking.key == _event.factoryKey && 
                            factroyworking.workshop == _event.workshop)
                        {
                            // Setting the start time to 0 makes the elapsed time the whole clock
                            // value, so getCountdown clamps to 0 and the workshop reads as
                            // finished.
                            getFactorydata().Factorys[factroyworking.key].workshops[factroyworking.workshop].time = 0;
                            // Removing the tracking entry stops onUpdate from firing a second
                            // completion, because the completion is dispatched here directly.
                            Factroyworkings.RemoveAt(i);
                            break;
                        }
                    }
                    EventItemCompletedData.completed(_event.factoryKey, _event.workshop);
                    _event.errcode = 0;
                    return;
                }
                else
                {
                    _event.errcode = 3;
                    Ctrl.log("handleItemSpeedupCompleted", "钻石不足");
                }
            }
            else
            {
                _event.errcode = 2;
                Ctrl.log("handleItemSpeedupCompleted", "工作空间未开启");
            }
        }
        else
        {
            _event.errcode = 1;
            Ctrl.log("handleItemSpeedupCompleted", "工厂不存在");
        }
    }

    /** 交货 */
    public void handleDelivery(BaseSystemEvt evt)
    {
        // errcode 1 no factory, 2 workshop not unlocked or not finished, 3 bag full, 0 delivered.
        EventDeliveryData _event = (EventDeliveryData)evt;
        if (getFactorydata().Factorys.ContainsKey(_event.factoryKey))
        {
            SDFactoryWorkshopData _factoryWorkshopData = getFactorydata().Factorys[_event.factoryKey];
            // Delivery also needs getWorkShopState to equal FactoryStateType.noWork; if it
            // doesn't, the request gets errcode 2.
            if (_event.workshop < _factoryWorkshopData.workshops.Count &&
                FactorySystemUtils.getWorkShopState(_event.factoryKey, _event.workshop) == FactoryStateType.noWork)
            {
                SDFactoryItemData _factoryItemData = _factoryWorkshopData.workshops[_event.workshop];
                // The output item id and count come from the production config, looked up by the
                // workshop's recipe type.
                int itemType = Convert.ToInt32(GFactoryoutputConfig.getG(_factoryItemData.type).itemid);
                int num = GFactoryoutputConfig.getG(_factoryItemData.type).num;
                EventAddItemData.addItem(itemType, num, _event.IsCost, delegate (bool err)
                {
                    // When the callback gets true, the workshop goes back to idle (type -1, time
                    // 0) and errcode is 0. Otherwise the workshop keeps its output and errcode is
                    // 3.
                    if (err)
                    {
                        _factoryItemData.type = -1;
                        _factoryItemData.time = 0;
                        _event.errcode = 0;
                    }
                    else
                    {
                        _event.errcode = 3;
                        Ctrl.log("EventRemoveFactoryData", "背包已满");
                    }
                });
            }
            else
            {
                _event.errcode = 2;
                Ctrl.log("EventRemoveFactoryData", "工作空间未开启");
            }
        }
        else
        {
            _event.errcode = 1;
            Ctrl.log("EventRemoveFactoryData", "工厂不存在");
        }
    }


    /** 解锁车间 */
    public void handleUnLockFactoryWorkshop(BaseSystemEvt evt)
    {
        EventUnLockFactoryWorkshopData _event = (EventUnLockFactoryWorkshopData)evt;
        if (getFactorydata().Factorys.ContainsKey(_event.factoryKey))
        {
            string[] outlattice = GFactoryConfig.getG(getFactorydata().Factorys[_event.factoryKey].factoryid).outputlattice1.Split(';');
            SDFactoryWorkshopData _factoryWorkshopData = getFactorydata().Factorys[_event.factoryKey];
            // Only the next slot can be unlocked: the current workshop count is the config index.
            // When every configured slot is open, the request gets errcode 2.
            if (_factoryWorkshopData.workshops.Count < outlattice.Length)
            {
                int type = Convert.ToInt32(outlattice[_factoryWorkshopData.workshops.Count].Split(',')[0]);
                int num = Convert.ToInt32(outlattice[_factoryWorkshopData.workshops.Count].Split(',')[1]);
                // A negative cost is treated as free.
                if (num < 0)
                {
                    num = 0;
                }
                // The slot's currency type is passed on as is, so a type that checkCurrency
                // accepts without a balance check unlocks the slot whatever the balance.
                if (CurrencySystemUtils.checkCurrency(type, num))
                {
                    _event.errcode = 0;
                    EventAddCurrencyData.addCurrency(type, -num);
                    // A new SDFactoryItemData is appended as the newly unlocked workshop.
                    _factoryWorkshopData.workshops.Add(new SDFactoryItemData());
                }
                else
                {
                    _event.errcode = 3;
                    Ctrl.log("EventUnLockFactoryWorkshopData", "钻石不足");
                }
            }
            else
            {
                _event.errcode = 2;
                Ctrl.log("EventUnLockFactoryWorkshopData", "车间不能开启");
            }
        }
        else
        {
            _event.errcode = 1;
            Ctrl.log("EventUnLockFactoryWorkshopData", "工厂不存在");
        }
    }
}

/// <summary>
/// Names one workshop by its factory key and workshop index, used as an entry in the busy list.
/// </summary>
public class Factroyworking
{
    public string key;
    public int workshop;
}

public static class FactorySystemUtils
{
    /** 工厂列表 */
    public static Dictionary<string, SDFactoryWorkshopData> getFactorys()
    {
        // Creates the dictionary lazily, so callers always get a map they can write to.
        if (LevelSystemUtils.getCurMapData().factorydata.Factorys == null)
        {
            LevelSystemUtils.getCurMapData().factorydata.Factorys = new Dictionary<string, SDFactoryWorkshopData>();
        }
        return LevelSystemUtils.getCurMapData().factorydata.Factorys;
    }

    /** 车间个数 */
    public static int getWorkShopNum(string key)
    {
        // A missing factory counts as having zero workshops.
        if (!LevelSystemUtils.getCurMapData().factorydata.Factorys.ContainsKey(key))
        {
            return 0;
        }
        return LevelSystemUtils.getCurMapData().factorydata.Factorys[key].workshops.Count;
    }

    /** 车间状态 0锁定 1开启 2正常 3工作中 4已完成 */
    public static int getWorkShopState(string key, int workshop)
    {
        // With 2 unlocked workshops, index 3 gives 0 (locked) and index 2 gives 1 (the next slot
        // that can open). Indexes 0 and 1 give 2 when idle, 3 while the countdown is above zero,
        // or 4 when done.
        if (workshop > getWorkShopNum(key))
        {
            return 0;
        }
        else if (workshop == getWorkShopNum(key))
        {
            return 1;
        }
        else if (getItemData(key, workshop).type == -1)
        {
            return 2;
        }
        else if (getCountdown(key, workshop) > 0)
        {
            return 3;
        }
        return 4;
    }

    /** 获取车间数据 */
    public static SDFactoryItemData getItemData(string key, int workshop)
    {
        if (!LevelSystemUtils.getCurMapData().factorydata.Factorys.ContainsKey(key))
        {
            return null;
        }
        // Returns null for a missing factory or an index past the unlocked workshops.
        if (workshop >= LevelSystemUtils.getCurMapData().factorydata.Factorys[key].workshops.Count)
        {
            return null;
        }
        return LevelSystemUtils.getCurMapData().factorydata.Factorys[key].workshops[workshop];
    }

    /** 获取车间生产倒计时 */
    public static long getCountdown(string key, int workshop)
    {
        SDFactoryItemData _factoryItemData = getItemData(key, workshop);
        if (_factoryItemData == null)
        {
            // -1 marks a missing workshop, so callers that check for <= 0 treat it as finished.
            return -1;
        }
        // The config time is in seconds and the start time is in milliseconds. For example, a 300
        // s recipe started 100 s ago gives 300000 - 100000 = 200000 ms left, and an overdue one
        // clamps to 0.
        long time = GFactoryoutputConfig.getG(_factoryItemData.type).time * 1000L;
        long countTime = DateControl.getCurrentTimeMillis() - _factoryItemData.time;
        countTime = time - countTime;
        if (countTime < 0)
        {
            countTime = 0;
        }
        return countTime;
    }
    
    /** 获取加速到完成所需钻石数 */
    public static int getFinishDiamond(string key, int workshop)
    {
        // Both constants are seconds per diamond: one rate for the first hour remaining and
        // another for the time beyond it.
        float diamondstime = Int32.Parse(GConstantConfig.getG("diamondstime").value);
        float diamondstimemax = Int32.Parse(GConstantConfig.getG("diamondstimemax").value);
        float totalSeconds = (int)getCountdown(key, workshop) / 1000.0f;
        float firstHourSec = 0;
        float overSec = 0;
        // For example, 5400 s left with rates of 60 and 120 gives 3600/60 + 1800/120 = 75
        // diamonds.
        if (totalSeconds > 3600)
        {
            firstHourSec = 3600;
            overSec = totalSeconds - 3600;
        }
        else
        {
            firstHourSec = totalSeconds;
            overSec = 0;
        }
        float needdiamond = firstHourSec / diamondstime + overSec / diamondstimemax;
        // A missing workshop's -1 ms becomes -0.001 s, which is negative and so costs 1. A
        // countdown of 0 costs 0.
        if (needdiamond < 0)
        {
            needdiamond = 1;
        }
        return (int)Mathf.Ceil(needdiamond);
    }

    /** 解锁车间花费 */
    public static string[] getUnlockDiamond(string key, int workshop)
    {
        SDFactoryWorkshopData _factoryWorkshopData = LevelSystemUtils.getCurMapData().factorydata.Factorys[key];
        string[] outlattice = GFactoryConfig.getG(_factoryWorkshopData.factoryid).outputlattice1.Split(';');
        // Returns the raw ["currency", "cost"] strings for that slot index, without bounds checks.
        return outlattice[workshop].Split(',');
    }

    /** 配方是否可用 */
    public static bool getFormulaLock(int type)
    {
        int lv = getFormulaUnLockLv(type);
        // Despite its name, this returns true when the recipe is usable, meaning the player's
        // level is at least the unlock level.
        if (GPlayer.data.user.lv >= lv)
        {
            return true;
        }
        return false;
    }

    /** 配方解锁等级 */
    public static int getFormulaUnLockLv(int type)
    {
        return GFactoryoutputConfig.getG(type).unlocklevel;
    }

    /** 配方所需材料 */
    public static List<SDItemData> getMaterial(int type)
    {
        List<SDItemData> mList = new List<SDItemData>();
        // The formula is a ';'-separated list of "item,count" pairs.
        string[] formula = GFactoryoutputConfig.getG(type).formula.Split(';');
        foreach (string item in formula)
        {
            string[] str = item.Split(',');
            // Parsing stops at the first entry without a comma, so anything after it is ignored.
            if(str.Length <= 1)
            {
                break;
            }
            SDItemData itemData = new SDItemData();
            itemData.type = Convert.ToInt32(str[0]);
            itemData.num = Convert.ToInt32(str[1]);
            mList.Add(itemData);
        }
        return mList;
    }
}
