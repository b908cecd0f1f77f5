/*
 * Holds relative paths to sound clips as public static strings, so other code can refer to each
 * clip by field name instead of by a literal path. The fields are not readonly, so any code can
 * reassign one at run time, and every later reader of that field then gets the new path.
 */
using UnityEngine;
using Data;

public class GameSound {

    /// <summary>
    /// Background music track; the fields after it in this group name clips for button taps,
    /// rewards, building and levelling events.
    /// </summary>
    public static string BGM = "sound/BGM.mp3";
    public static string closeButton = "sound/closeBtn.mp3";
    public static string commonButton = "sound/confirmBtn.mp3";
    public static string getGold = "sound/getgold.mp3";
    public static string getDiamond = "sound/getdiamond.mp3";
    public static string getExp = "sound/getexp.mp3";
    public static string getPeople = "sound/getpeople.mp3";
    public static string housePlace = "sound/house_place.mp3";
    public static string buildDestroy = "sound/house_destroy.mp3";
    public static string houseUpgradeEnd = "sound/house_wancheng.mp3";
    public static string houseUpgrade = "sound/house_shengji.mp3";
    public static string factroyReceive = "sound/factroy_receive.mp3";
    public static string roadBuildEnd = "sound/road_buildend.mp3";
    public static string playerLevelup = "sound/player_shengji.mp3";

    /// <summary>
    /// Background tracks for the separate building-type views; every path here follows the
    /// sound/…viewbg.mp3 naming pattern.
    /// </summary>
    public static string roadViewBg = "sound/roadviewbg.mp3";
    public static string houseViewBg = "sound/houseviewbg.mp3";
    public static string factroyViewBg = "sound/factroyviewbg.mp3";
    public static string waterViewBg = "sound/waterviewbg.mp3";
    public static string powerViewBg = "sound/powerviewbg.mp3";
    public static string rubbishViewBg = "sound/lajiviewbg.mp3";
    public static string fireViewBg = "sound/xiaofangviewbg.mp3";
    public static string parkViewBg = "sound/parkviewbg.mp3";
     
}
