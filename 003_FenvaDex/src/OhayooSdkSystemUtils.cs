/*
 * Static entry points for the game's ad and analytics calls. A reward-video request goes straight
 * to the shared OhayooRewardVideoAd singleton. An analytics event is picked by its string name and
 * its positional string arguments go to the matching OhayooSdkLogSystemUtils setter.
 */
using UnityEngine;
using System;
using FenvaDex.Union;

public static class OhayooSdkSystemUtils
{
    /// <summary>
    /// All four arguments go to the singleton unchanged, including overCall, which defaults to
    /// null.
    /// </summary>
    public static void showRewardVideoAd(string ad_position,string ad_position_type,OhatooAdScene adScene, Action overCall = null)
    {
        Singeton<OhayooRewardVideoAd>.Instance.showRewardVideoAd(ad_position, ad_position_type, adScene, overCall);
    }

    public static void ohayooDot(string dataEnum, params string[] mess)
    {
        // dataEnum must match a case label exactly; any other name matches no case and does
        // nothing. Each case reads a fixed number of entries from mess, so a shorter array throws
        // IndexOutOfRangeException. An entry passed through int.Parse that is not a whole number
        // throws FormatException.
        switch (dataEnum)
        {
			case "ohayoo_game_device_active":
				OhayooSdkLogSystemUtils.setDevice(mess[0]);
				break;
			case "ohayoo_game_init":
				// Three arguments: the first is parsed as an integer, the other two stay strings.
				OhayooSdkLogSystemUtils.setGameInit(int.Parse(mess[0]),mess[1],mess[2]);
                break;
            case "ohayoo_game_log_scene_enter_succ":
                OhayooSdkLogSystemUtils.setSceneEnter(mess[0]);
                break;
            case "ohayoo_game_hotfix_start":
                OhayooSdkLogSystemUtils.setHotfixStart(mess[0]);
                break;
            case "ohayoo_game_hotfix_end":
                OhayooSdkLogSystemUtils.setHotfixEnd(mess[0]);
                break;
            case "ohayoo_game_login":
                OhayooSdkLogSystemUtils.setLogIn(mess[0],mess[1]);
                break;
			case "ohayoo_game_logout":
				// The single argument is parsed as an integer, so "3" works but "3.0" throws.
				OhayooSdkLogSystemUtils.setLogOut(int.Parse(mess[0]));
				break;
			case "ohayoo_game_load_asset_start":
                OhayooSdkLogSystemUtils.setAssetStart(mess[0]);
                break;
            case "ohayoo_game_load_asset_end":
                OhayooSdkLogSystemUtils.setAssetEnd(mess[0]);
                break;
            case "ohayoo_game_enter_click":
                OhayooSdkLogSystemUtils.setGameEnterClick(mess[0]);
                break;
            case "ohayoo_game_enter_succ":
                OhayooSdkLogSystemUtils.setGameEnterSucc(mess[0]);
                break;
            case "ohayoo_game_request":
                OhayooSdkLogSystemUtils.setAdRequest(mess[0],mess[1],mess[2]);
                break;
            case "ohayoo_game_send":
                OhayooSdkLogSystemUtils.setAdsend(mess[0],mess[1],mess[2],mess[3]);
                break;
            case "ohayoo_game_button_show":
                OhayooSdkLogSystemUtils.setAdshow(mess[0], mess[1], mess[2], mess[3]);
                break;
            case "ohayoo_game_button_click":
                OhayooSdkLogSystemUtils.setAdclick(mess[0], mess[1], mess[2], mess[3]);
                break;
            case "ohayoo_game_show":
                // This case needs six entries in mess (indices 0 to 5), the most of any case here.
                OhayooSdkLogSystemUtils.setAdGameShow(mess[0], mess[1], mess[2], mess[3], mess[4], mess[5]);
                break;
            case "ohayoo_game_show_end":
                OhayooSdkLogSystemUtils.setAdGameEnd(mess[0], mess[1], mess[2], mess[3], mess[4]);
                break;
            case "ohayoo_game_level_up":
                OhayooSdkLogSystemUtils.setLevelUp(int.Parse(mess[0]));
                break;
            case "ohayoo_game_get_exp":
                // Here the second argument is the numeric one; the first stays a string.
                OhayooSdkLogSystemUtils.setGetExp(mess[0],int.Parse(mess[1]));
                break;
            case "ohayoo_game_guide":
                OhayooSdkLogSystemUtils.setGameGuide(int.Parse(mess[0]));
                break;
            case "ohayoo_game_guideStart":
                OhayooSdkLogSystemUtils.setGameGuideStart(mess[0], mess[1]);
                break;
            case "ohayoo_game_guideEnd":
                OhayooSdkLogSystemUtils.setGameGuideEnd(mess[0], mess[1]);
                break;


        }
    }
}
