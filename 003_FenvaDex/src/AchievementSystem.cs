/*
 * Keeps a saved map from achievement type to its current count. The system registers a handler for
 * the setAchievementValue event that writes the value. AchievementSystemUtils.getValue reads
 * counts back through GPlayer.data.achievement and gives 0 for types never set.
 */
using System;
using System.Collections.Generic;
using shine.data.store.local;
using ShineEngine;
using UnityEngine;



    /// <summary>
    /// 系统-成就体系
    /// </summary>
    public class AchievementSystem : BaseSystem<SDAchievementData>
    {
        /// <summary>
        /// 初始化内存
        /// </summary>
        public override void onRegist()
        {
            // Creates the dictionary only when the loaded save has none, so entries already in the
            // save survive registration.
            if (saveData.items == null)
            {
                saveData.items = new Dictionary<int, SDAchievementItemData>();
            }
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
            eventBindMap[EnumSysEvent.setAchievementValue] = handleSetAchievementValue;
        }

        /// <summary>
        /// 设置成就值
        /// </summary>
        /// <param name="evt"></param>
        public void handleSetAchievementValue(BaseSystemEvt evt)
        {
            EventSetAchievementValueData _evt = (EventSetAchievementValueData)evt;
            // The first value for a type creates its entry. Later events overwrite num instead of
            // adding to it, so the event carries the full value, not an increment.
            if (!saveData.items.ContainsKey(_evt.type))
            {
                saveData.items.Add(_evt.type, new SDAchievementItemData());
            }

            saveData.items[_evt.type].num = _evt.value;

        }

    }

public static class AchievementSystemUtils
    {
        public static int getValue(int type)
        {
            // A type without an entry reads as 0.
            if (!GPlayer.data.achievement.items.ContainsKey(type))
            {
                return 0;
            }
            else
            {
                return GPlayer.data.achievement.items[type].num;
            }
        }
        
    }
