/*
 * Manages the item store of the current map. BagSystem handles the add, remove and level events,
 * while BagSystemUtils parses item strings, checks space and stock, and dispatches those events.
 * Gold and diamond never enter the bag: the add and remove handlers forward them to the currency
 * event. Space is counted in total units across all stacks and comes from the warehouse config row
 * for the bag's level. Item lists are written as 'type,num' pairs separated by ';'.
 */
using System;
using System.Collections.Generic;
using shine.data.store.local;
using ShineEngine;
using UnityEngine;
namespace ShineEngine
{
    /// <summary>
    /// 系统-仓库
    /// </summary>
    public class BagSystem : BaseSystem<SDBagData>
    {
        /// <summary>
        /// 初始化内存
        /// </summary>
        public override void onRegist()
        {

        }

        /// <summary>
        /// 实例化游戏数据
        /// </summary>
        public override void onInitSystem()
        {
            
        }

        /// <summary>
        /// 初始化监听
        /// </summary>
        public override void onStartUpdate()
        {

        }

        /// <summary>
        /// 帧循环
        /// </summary>
        public override void onUpdate(int dt)
        {

            
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        /// <param name="eventBindMap"></param>
        public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
        {
            eventBindMap[EnumSysEvent.addItem] = handleAddItem;
            eventBindMap[EnumSysEvent.RemoveItems] = handleRemoveItems;
            eventBindMap[EnumSysEvent.setBagCapacity] = handleSetCapacity;
            eventBindMap[EnumSysEvent.setBagLv] = handleSetLv;
        }

        /// <summary>
        /// 添加物品
        /// </summary>
        /// <param name="evt"></param>
        public void handleAddItem(BaseSystemEvt evt)
        {
            EventAddItemData data = (EventAddItemData)evt;
            int tp = data.itemtype;
            //检查仓库是否满足数量和 
            //货币走另外一个逻辑
            switch (data.itemtype)
            {
                // Currency goes to the currency event, and the method returns before any capacity
                // check, so errcode is left unset.
                case CurrencySystemUtils.CURRENCY_TYPE_GOLD://金币
                case CurrencySystemUtils.CURRENCY_TYPE_DIAMOND://钻石
                    EventAddCurrencyData.addCurrency(data.itemtype, data.itemnum);
                    return;

            }

            // itemnum is the unit total after the add. For example, 45 stored plus 6 incoming
            // gives 51; with isCapacity true and capacity 50 the add is refused, and with
            // isCapacity false it goes through.
            int itemnum = BagSystemUtils.getAllItemNum()+data.itemnum;//最终的数值
            if (!data.isCapacity || (data.isCapacity && itemnum <= BagSystemUtils.getCapacity()))
            {
                // An existing stack grows in place. Otherwise a new SDItemData is stored under the
                // type key, with its type field set to the same value so key and field agree.
                if (BagSystemUtils.getBagData().items.ContainsKey(tp))
                {
                    BagSystemUtils.getBagData().items[tp].num += data.itemnum;
                }
                else
                {
                    BagSystemUtils.getBagData().items[tp] = new SDItemData();
                    BagSystemUtils.getBagData().items[tp].type = data.itemtype;
                    BagSystemUtils.getBagData().items[tp].num = data.itemnum;
                }
                // The outcome is reported only through errcode on the event object: 0 stored, 1
                // refused for lack of space.
                data.errcode = 0;
            }
            else
            {
                data.errcode = 1;
            }
            
        }

        /// <summary>
        /// 移除物品
        /// </summary>
        /// <param name="evt"></param>
        public void handleRemoveItems(BaseSystemEvt evt)
        {
            EventRemoveItemsData data = (EventRemoveItemsData)evt;
            // Currency entries become a negative currency add. Bag stacks are reduced, and a stack
            // that drops to zero or below is deleted, so items never keeps empty types.
            foreach (SDItemData itemdata in data.itmes) {
                switch (itemdata.type)
                {
                    case CurrencySystemUtils.CURRENCY_TYPE_GOLD:
                    case CurrencySystemUtils.CURRENCY_TYPE_DIAMOND:
                        EventAddCurrencyData.addCurrency(itemdata.type, -itemdata.num);
                        break;
                    default:
                        BagSystemUtils.getBagData().items[itemdata.type].num -= itemdata.num;
                        if (BagSystemUtils.getBagData().items[itemdata.type].num <= 0)
                        {
                            BagSystemUtils.getBagData().items.Remove(itemdata.type);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 设置仓库容量
        /// </summary>
        /// <param name="evt"></param>
        public void handleSetCapacity(BaseSystemEvt evt)
        {
            EventSetBagCapacityData data = (EventSetBagCapacityData)evt;
        }

        /// <summary>
        /// 设置仓库等级
        /// </summary>
        /// <param name="evt"></param>
        public void handleSetLv(BaseSystemEvt evt)
        {
            EventSetBagLvData data = (EventSetBagLvData)evt;
            // lv is written before the capacity is read, because getCapacity looks the level up
            // from this bag data; in the other order the old capacity would be sent.
            BagSystemUtils.getBagData().lv = data.lv;
            EventSetBagCapacityData.setCapactity(BagSystemUtils.getCapacity());

        }


    }

    public static class BagSystemUtils
    {
        /// <summary>
        /// 获取仓库数据
        /// </summary>
        /// <returns></returns>
        public static SDBagData getBagData()
        {
            // The bag lives inside the current map's data, so every helper here acts on whichever
            // map LevelSystemUtils.getCurMapData returns at call time.
            return LevelSystemUtils.getCurMapData().bag; 
        }

        /// <summary>
        /// 批量增加物品
        /// </summary>
        /// <param name="itmes"></param>
        /// <param name="IsCost">是否将扣除体力</param>
        public static void addItems(string stritems,bool IsCost = false, Action<bool> overCall = null)
        {
            List<SDItemData> itmes = new List<SDItemData>();
            string[] arr = stritems.Split(';');//
            foreach (string str1 in arr)
            {
                string[] arr1 = str1.Split(',');
                // Parsing stops at the first segment without a comma, so a trailing ';' ends the
                // list but any pairs after a malformed segment are dropped too. For example,
                // '101,3;102,1;' gives two items.
                if (arr1.Length <= 1) break;
                SDItemData tempItems = new SDItemData();
                tempItems.type = Convert.ToInt32(arr1[0]);
                tempItems.num = Convert.ToInt32(arr1[1]);
                itmes.Add(tempItems);
            }

            addItems(itmes, IsCost, overCall);
        }

        /// <summary>
        /// 批量增加物品
        /// </summary>
        /// <param name="itmes"></param>
        /// <param name="IsCost">是否将扣除体力</param>
        public static void addItems(List<SDItemData> itmes, bool IsCost = false, Action<bool> overCall = null)
        {
            int  num = 0;
            int remainNum;
            // Only non-currency units count against space. For example, 101×3, gold×500 and 102×2
            // give num 5.
            for (int i = 0; i < itmes.Count; i++)
            {
                
                if (itmes[i].type != CurrencySystemUtils.CURRENCY_TYPE_GOLD && itmes[i].type != CurrencySystemUtils.CURRENCY_TYPE_DIAMOND)//除了货币
                {
                    num = num + itmes[i].num;
                }
            }

            // remainNum is the free units. The batch is all-or-nothing: either every item is
            // dispatched or none is.
            remainNum =  getCapacity()-getAllItemNum();


            // When IsCost is true the whole batch is added without the space check; each item is
            // sent with IsCost too, so addItem skips its capacity check.
            if (num <= remainNum || IsCost)//判断格子。expend为花费物品时扣除体力要
            {

                for (int i = 0; i < itmes.Count; i++)
                {
                    EventAddItemData.addItem(itmes[i].type, itmes[i].num,IsCost);
                }
               

                // The optional overCall gets true after dispatching and false when nothing was
                // added.
                if (overCall!= null) overCall(true);
            }
            else
            {
                if (overCall != null)
                    overCall(false);
            }
            
        }

        /// <summary>
        /// 获取道具列表
        /// </summary>
        /// <returns></returns>
        public static List<SDItemData> getAllItems()
        {
            List<SDItemData> list = new List<SDItemData>();
            foreach (KeyValuePair<int, SDItemData> keyValuePair in LevelSystemUtils.getCurMapData().bag.items)
            {
                list.Add(keyValuePair.Value);
            }

            // The comparer puts higher types first. The list is new, but its SDItemData objects
            // are the stored ones, so editing them edits the bag.
            list.Sort((a, b) =>
            {
                return a.type >= b.type ? -1 : 1;
            }); //按类型排序
            return list;
            
        }

        /// <summary>
        /// 当前道具格子数
        /// </summary>
        public static int getAllItemNum()
        {
            // Sums num over every stack. This is the unit total that capacity checks compare
            // against, not a count of distinct types.
            int num = 0;
            foreach (KeyValuePair<int, SDItemData> keyValuePair in LevelSystemUtils.getCurMapData().bag.items)
            {
                SDItemData data = keyValuePair.Value;
                num += data.num;
            }
            return num;
        }

        /// <summary>
        /// 获取道具数量
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static SDItemData getItemData(int type)
        {
            // Matches on each stored object's type field instead of the key and returns the first
            // match, or null.
            foreach (KeyValuePair<int, SDItemData> keyValuePair in LevelSystemUtils.getCurMapData().bag.items)
            {
                if (keyValuePair.Value.type == type)
                {
                    return keyValuePair.Value;
                }
            }
            return null;//找不到数据返回null
        }


        /// <summary>
        /// 设置等级
        /// </summary>
        /// <param name="lv"></param>
        public static void setBagLv(int lv)
        {
            EventSetBagLvData data = EventSetBagLvData.create();
            data.lv = lv;
            data.dispatch();

        }

        /// <summary>
        /// 仓库升级
        /// </summary>
        public static void bagUpLv()
        {
           
            setBagLv(getBagLv() + 1);
            

        }

        /// <summary>
        /// 获取仓库等级
        /// </summary>
        /// <returns></returns>
        public static int getBagLv()
        {
            return getBagData().lv;
        }

        /// <summary>
        /// 获取仓库容量
        /// </summary>
        public static int getCapacity()
        {
            // Capacity is not stored. It is looked up from the config row for the current level on
            // every call.
            int lv = getBagData().lv;
            return GWarehouseConfig.getG(lv).wareunm;
        }

        /// <summary>
        /// 仓库额外增加容量
        /// </summary>
        /// <returns></returns>
        public static int getAddCapatity()
        {
            int lv = getBagData().lv;
            int capatity = GWarehouseConfig.getG(lv).wareunm;

            // Once lv reaches the number of config rows there is no next row, so the gain is 0.
            // Otherwise it is next row minus current; for example, 80 and 50 give 30.
            if (getBagData().lv >= GWarehouseConfig.getGDic().Count)
            {
                return 0;
            }
            else
            {
                return GWarehouseConfig.getG(lv+1).wareunm - capatity;
            }
        }


        public static List<SDItemData> getUplevelItem()
        {
            List<SDItemData> list = new List<SDItemData>();

            int lv = getBagData().lv;
            if (getBagData().lv >= GWarehouseConfig.getGDic().Count)
            {
                return list;
            }

            // At the last level an empty list is returned above. Otherwise every ';' segment of
            // the current row's unlockingtype is parsed, so each segment must hold both parts.
            string[] wareDwTemp = GWarehouseConfig.getG(lv).unlockingtype.Split(';');
            for (int i = 0; i < wareDwTemp.Length; i++)
            {
                SDItemData tempItemData = new SDItemData();
                string[] temp = wareDwTemp[i].Split(',');
                tempItemData.type =Convert.ToInt32(temp[0]);
                tempItemData.num = Convert.ToInt32(temp[1]);
                list.Add(tempItemData);

            }
            return list;
        }

        /// <summary>
        /// 字符串获取道具列表
        /// </summary>
        /// <returns></returns>
        public static List<SDItemData> getItemList(string stritems)
        {
            List<SDItemData> itmes = new List<SDItemData>();
            string[] arr = stritems.Split(';');//
            foreach (string str1 in arr)
            {
                string[] arr1 = str1.Split(',');
                // Uses the same parsing as the string overload of addItems but returns the list
                // instead of adding it.
                if (arr1.Length <= 1) break;
                SDItemData tempItems = new SDItemData();
                tempItems.type = Convert.ToInt32(arr1[0]);
                tempItems.num = Convert.ToInt32(arr1[1]);
                itmes.Add(tempItems);
            }

            return itmes;
        }

        /// <summary>
        /// 检查仓库物品是否足够
        /// </summary>
        /// <returns></returns>
        public static bool checkItems(List<SDItemData> items)
        {
            // The first entry that fails checkItem returns false. An empty list returns true.
            for (int i = 0; i < items.Count; i++)
            {
                SDItemData data = items[i];
                if (!checkItem(data.type, data.num))
                {
                    return false;
                }


            }


            return true;
        }


        /// <summary>
        /// 检查仓库某物品是否足够
        /// </summary>
        /// <returns></returns>
        public static bool checkItem(int type,int num)
        {
            // A type with no stack fails even for num 0. Otherwise the stored count must be at
            // least num.
            if (!getBagData().items.ContainsKey(type)) { return false; } 
            if (getBagData().items[type].num >= num)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 移除物品
        /// </summary>
        /// <param name="items"></param>
        public static void removeItem(int type,int num)
        {
            List<SDItemData> list = new List<SDItemData>();
            SDItemData item = new SDItemData();
            item.type = type;
            item.num = num;
            list.Add(item);
            removeItems(list);
        }

        /// <summary>
        /// 移除物品
        /// </summary>
        /// <param name="items"></param>
        public static void removeItems(List<SDItemData>itmes)
        {
            // An empty list returns before any event is created or dispatched.
            if (itmes.Count <= 0)
            {
                return;
            }

            EventRemoveItemsData data = EventRemoveItemsData.create();
            data.itmes = itmes;

            data.dispatch();
        }


        /// <summary>
        /// 领取Reward里的道具
        /// </summary>
        /// <param name="items"></param>
        public static void rewardItems(int rewardInedx , int baseNum = 1)
        {
            List<SDItemData> itmes = new List<SDItemData>();
            // Here, segments with fewer than two parts are skipped instead of ending the parse,
            // and each num is multiplied by baseNum. For example, '101,2;102,3' with baseNum 2
            // gives 101×4 and 102×6.
            string[] contens = GRewardConfig.getG(rewardInedx).reward.Split(';');
            foreach (string str1 in contens)
            {
                string[] arr1 = str1.Split(',');
                if (arr1.Length >= 2)
                {
                    SDItemData tempItems = new SDItemData();
                    tempItems.type = Convert.ToInt32(arr1[0]);
                    tempItems.num = Convert.ToInt32(arr1[1])* baseNum;

                    
                    itmes.Add(tempItems);
                }
                    

            }

            // IsCost true skips the free-space check, so a reward is never refused for lack of
            // space.
            addItems(itmes, true);
        }

    }
}
