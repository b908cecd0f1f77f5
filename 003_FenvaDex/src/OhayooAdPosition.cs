/*
 * Three classes of string constants with no logic. The first holds short action words for ad
 * prompts, and the second holds ad-placement labels, each documented with the screen or shortfall
 * it belongs to. In that second class the DIAMOND_ labels share a "not enough diamonds:" prefix
 * followed by the missing resource or action. The third class holds event names for logging.
 * Callers reference these by field name, and the string value is what they receive.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// Action words used in ad prompts, separate from the placement labels below.
/// </summary>
public class OhayooAdPositionType
{
    /// <summary>
    /// SPEED_UP, ADD, REFRESH and UNLOCK hold the Chinese words for speed up, add, refresh and
    /// unlock.
    /// </summary>
    public const string SPEED_UP = "加速";
    public const string ADD = "增加";
    public const string REFRESH = "刷新";
    public const string UNLOCK = "解锁";
}
/// <summary>
/// 广告类型
/// </summary>
public class OhayooAdPosition
{
    /// <summary>
    /// 切换地块页面
    /// </summary>
    public const string MAP_UNLOCK = "地块解锁";
    /// <summary>
    /// 建造面板
    /// </summary>
    public const string UPGRADE_FIVE = "升级5倍";
    /// <summary>
    /// 福利详情页
    /// </summary>
    public const string LUCK_VIDEO = "福利视频";
    /// <summary>
    /// 升工厂弹窗
    /// </summary>
    public const string FACTROY_WORK_POS = "生产槽位解锁";
    /// <summary>
    /// 升级断层界面变更
    /// </summary>
    public const string CHANGE_UP_MAT_ADDSPEED = "更换升级材料加速";
    /// <summary>
    /// 升级断层界面变更
    /// </summary>
    public const string CHANGE_UP_HOUSE_ADDSPEED = "更换升级住房加速";
    /// <summary>
    /// 升级时钻石补偿
    /// </summary>
    public const string DIAMOND_UP_MAT_NOT_ENOUGHT = "钻石不足：升级材料不足";
    /// <summary>
    /// 工厂加速时钻石补偿
    /// </summary>
    public const string DIAMOND_MAKE_ADDSPEED = "钻石不足：加速生产";

    /// <summary>
    /// 工厂生产时钻石补偿
    /// </summary>
    public const string DIAMOND_MAKE_MAT_NOT_ENOUGHT = "钻石不足：生产配方不足";

    /// <summary>
    /// 订单生产时钻石补偿
    /// </summary>
    public const string DIAMOND_STORE_MAT_NOT_ENOUGHT = "钻石不足：仓库材料不足";

    /// <summary>
    /// 钻石解锁工厂上的槽位
    /// </summary>
    public const string DIAMOND_FACTROY_WORK_POS = "钻石不足：工厂槽位解锁";
    /// <summary>
    /// 地块解锁
    /// </summary>
    public const string DIAMOND_MAP_UNLOCK = "钻石不足：解锁地块";
}

/// <summary>
/// In the cljd_ group the field name and the value differ: cljd_game_enter_click holds
/// "ohayoo_game_enter_click". So the value, not the field name, is the event name, and every value
/// carries the same prefix as the first ten fields. The count events such as cljd_game_houseIndex
/// carry the owned count as their value.
/// </summary>
public class OhayooDotEnum
{
    // 游戏启动触发，开始调用游戏登录接口
    public const string ohayoo_game_init = "ohayoo_game_init";

    // 游戏登录完成时触发
    public const string ohayoo_game_login = "ohayoo_game_login";

    // 账户登出
    public const string ohayoo_game_logout = "ohayoo_game_logout";

    // 游戏中本次新手引导完成时触发
    public const string ohayoo_game_guide = "ohayoo_game_guide";

    // 游戏尝试访问广告时触发
    public const string ohayoo_game_request = "ohayoo_game_request";

    // 游戏尝试发送模板消息时触发
    public const string ohayoo_game_send = "ohayoo_game_send";

    // 广告位按钮显示时触发
    public const string ohayoo_game_button_show = "ohayoo_game_button_show";

    // 广告位按钮被点击时立即触发，开始跳转小游戏或打开平台链接
    public const string ohayoo_game_button_click = "ohayoo_game_button_click";

    // 广告视频开始播放时触发
    public const string ohayoo_game_show = "ohayoo_game_show";

    // 广告视频结束播放时触发
    public const string ohayoo_game_show_end = "ohayoo_game_show_end";
    
    // 设备激活触发
    public const string cljd_game_device_active = "ohayoo_game_device_active";

    // 游戏加载完成触发
    public const string cljd_game_log_scene_enter_succ = "ohayoo_game_log_scene_enter_succ";
    // 热更开始
    public const string cljd_game_hotfix_start = "ohayoo_game_hotfix_start";
    // 热更结束
    public const string cljd_game_hotfix_end = "ohayoo_game_hotfix_end";
    // 加载资源列表开始阶段
    public const string cljd_game_load_asset_start = "ohayoo_game_load_asset_start";
    // 加载资源列表完成阶段
    public const string cljd_game_load_asset_end = "ohayoo_game_load_asset_end";
    // 点击进入游戏触发
    public const string cljd_game_enter_click = "ohayoo_game_enter_click";
    // 成功进入游戏（客户端与服务器同步后开始游戏）触发
    public const string cljd_game_enter_succ = "ohayoo_game_enter_succ";

    // 点击开始引导
    public const string cljd_game_guideStart = "ohayoo_game_guideStart";
    // 点击完成引导
    public const string cljd_game_guideEnd = "ohayoo_game_guideEnd";

    // 建筑等级升级触发
    public const string cljd_game_level_up = "ohayoo_game_level_up";

    // 获得经验触发
    public const string cljd_game_get_exp = "ohayoo_game_get_exp";

    // 住房升级10次以上
    public const string cljd_game_houseUpLvNum = "ohayoo_game_houseUpLvNum";
    // 拥有X座居民楼（打点为X） 
    public const string cljd_game_houseIndex = "ohayoo_game_houseIndex";
    // 拥有X座工厂
    public const string cljd_game_factoryIndex = "ohayoo_game_factoryIndex";
    // 拥有X座供水站
    public const string cljd_game_waterIndex = "ohayoo_game_waterIndex";
    // 拥有X座电厂
    public const string cljd_game_powerIndex = "ohayoo_game_powerIndex";
    // 拥有X座垃圾处理站
    public const string cljd_game_rubbishIndex = "ohayoo_game_rubbishIndex";
    // 拥有X座消防站
    public const string cljd_game_fireIndex = "ohayoo_game_fireIndex";
    // 拥有X座便利店
    public const string cljd_game_parkIndex = "ohayoo_game_parkIndex";
}
