using System;
using shine.data.store.local;
using ShineEngine;
using UnityEngine;

namespace ShineEngine
{
    /// <summary>
    /// 系统-城市计算系统（城市）
    /// </summary>
    public class CityServerSystem : BaseSystem<SDLevelData>
    {
        /// <summary>
        /// 获取城市数据
        /// </summary>
        public SDCityServerData getCityServerdata()
        {
            // Returns the city data of the current level's map, so the result changes when the
            // level changes.
            return saveData.map[LevelSystemUtils.getCurLevel()].cityServer;
        }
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
            
        }
    }
}
