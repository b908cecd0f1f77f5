/*
 * Sends analytics events through LGSDKCore.AppLogService.OnEventV3. Almost every method builds a
 * LitJson JsonData object under fixed keys from its arguments, serializes it with ToJson and sends
 * it with a fixed event name. The two hotfix methods are the exception and pass the caller's
 * string through unchanged. The class keeps no state, so calls are independent and their order is
 * set entirely by callers. Integer arguments become JSON numbers and string arguments become JSON
 * strings, so the same idea can have a different type from one event to the next.
 */
using FenvaDex.Union;
using ShineEngine;

public static class OhayooSdkLogSystemUtils
{
    public static void setDevice(string mes)
    {
        var json = new LitJson.JsonData();
        json["deviceId"] = mes;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_device_active", json.ToJson());
    }
    /// <summary>
    /// Only initid is numeric. For example, setGameInit(1, "res", "ok") sends
    /// {"initid":1,"initname":"res","initresult":"ok"} under ohayoo_game_init.
    /// </summary>
    public static void setGameInit(int initId, string initName, string initResult)
    {
        var json = new LitJson.JsonData();
        json["initid"] = initId;
        json["initname"] = initName;
        json["initresult"] = initResult;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_init", json.ToJson());
    }

    public static void setSceneEnter(string mes)
    {
        var json = new LitJson.JsonData();
        json["username"] = mes;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_log_scene_enter_succ", json.ToJson());
    }
    /// <summary>
    /// Unlike the other methods, these two wrap nothing in JSON. The caller's string is sent as the
    /// whole parameter payload, so callers must format it the same way ToJson output looks
    /// elsewhere in this class.
    /// </summary>
    public static void setHotfixStart(string mes)
    {
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_hotfix_start", mes);
    }
    public static void setHotfixEnd(string mes)
    {
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_hotfix_end", mes);
    }
    /// <summary>
    /// isNewPlayer is sent as whatever string the caller passes, not as a JSON boolean. For
    /// example, setLogIn("p1", "true") sends {"username":"p1","isNewPlayer":"true"}.
    /// </summary>
    public static void setLogIn(string mes, string isnewplayer)
    {
        var json = new LitJson.JsonData();
        json["username"] = mes;
        json["isNewPlayer"] = isnewplayer;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_login", json.ToJson());
    }
    /// <summary>
    /// onlinetime goes out as a JSON number taken straight from the argument, with no conversion of
    /// units.
    /// </summary>
    public static void setLogOut(int time)
    {
        var json = new LitJson.JsonData();
        json["onlinetime"] = time;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_logout", json.ToJson());
    }

    public static void setAssetStart(string mes)
    {
        var json = new LitJson.JsonData();
        json["loadStart"] = mes;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_load_asset_start", json.ToJson());
    }
    public static void setAssetEnd(string mes)
    {
        var json = new LitJson.JsonData();
        json["loadEnd"] = mes;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_load_asset_end", json.ToJson());
    }

    public static void setGameEnterClick(string mes)
    {
        var json = new LitJson.JsonData();
        json["gameEnter"] = mes;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_enter_click", json.ToJson());
    }

    public static void setGameEnterSucc(string mes)
    {
        var json = new LitJson.JsonData();
        json["gameEnter"] = mes;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_enter_succ", json.ToJson());
    }

    /// <summary>
    /// Request and send events share ad_type, rit_id and result. The send event also carries
    /// ad_code. Both take every field as a string.
    /// </summary>
    public static void setAdRequest(string type,string ritid,string result)
    {
        var json = new LitJson.JsonData();
        json["ad_type"] = type;
        json["rit_id"] = ritid;
        json["result"] = result;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_request", json.ToJson());
    }

    public static void setAdsend(string type, string ritid,string adcode, string result)
    {
        var json = new LitJson.JsonData();
        json["ad_type"] = type;
        json["rit_id"] = ritid;
        json["ad_code"] = adcode;
        json["result"] = result;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_send", json.ToJson());
    }

    /// <summary>
    /// Show and click send the same four keys and differ only in event name, so a show and its
    /// matching click can be paired on ad_type, ad_position, ad_position_type and rit_id.
    /// </summary>
    public static void setAdshow(string type, string adPosition, string positionType,string ritid)
    {
        var json = new LitJson.JsonData();
        json["ad_type"] = type;
        json["ad_position"] = adPosition;
        json["ad_position_type"] = positionType;
        json["rit_id"] = ritid;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_button_show", json.ToJson());
    }
    public static void setAdclick(string type, string adPosition, string positionType,string ritid)
    {
        var json = new LitJson.JsonData();
        json["ad_type"] = type;
        json["ad_position"] = adPosition;
        json["ad_position_type"] = positionType;
        json["rit_id"] = ritid;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_button_click", json.ToJson());
    }

    /// <summary>
    /// Sends the same four position keys as the button events, plus rit_scene and
    /// rit_scene_describe, under ohayoo_game_show.
    /// </summary>
    public static void setAdGameShow(string type, string adPosition, string positionType,string ritid,string ritscene,string sceneDescribe)
    {
        var json = new LitJson.JsonData();
        json["ad_type"] = type;
        json["ad_position"] = adPosition;
        json["ad_position_type"] = positionType;
        json["rit_id"] = ritid;
        json["rit_scene"] = ritscene;
        json["rit_scene_describe"] = sceneDescribe;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_show", json.ToJson());
    }

    /// <summary>
    /// Closes an ad showing under ohayoo_game_show_end. It uses the four position keys plus a
    /// result string.
    /// </summary>
    public static void setAdGameEnd(string type, string adPosition, string positionType, string ritid,string result)
    {
        var json = new LitJson.JsonData();
        json["ad_type"] = type;
        json["ad_position"] = adPosition;
        json["ad_position_type"] = positionType;
        json["rit_id"] = ritid;
        json["result"] = result;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_show_end", json.ToJson());
    }

    public static void setLevelUp(int level)
    {
        var json = new LitJson.JsonData();
        json["level"] = level;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_level_up", json.ToJson());
    }

    public static void setGetExp(string source,int value )
    {
        var json = new LitJson.JsonData();
        json["source"] = source;
        json["expValue"] = value;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_get_exp", json.ToJson());
    }

    /// <summary>
    /// This event uses the key stepid with a numeric value. The start and end events below use
    /// guideStepId with a string value, so the same step appears under different keys and types.
    /// For example, setGameGuide(3) gives {"stepid":3}, while setGameGuideStart("3", "x") gives
    /// {"guideStepId":"3","describe":"x"}.
    /// </summary>
    public static void setGameGuide(int stepid)
    {
        var json = new LitJson.JsonData();
        json["stepid"] = stepid;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_guide", json.ToJson());
    }

    public static void setGameGuideStart(string stepid,string describe)
    {
        var json = new LitJson.JsonData();
        json["guideStepId"] = stepid;
        json["describe"] = describe;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_guideStart", json.ToJson());
    }

    public static void setGameGuideEnd(string stepid,string describe)
    {
        var json = new LitJson.JsonData();
        json["guideStepId"] = stepid;
        json["describe"] = describe;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_guideEnd", json.ToJson());
    }

    public static void setHouseUpLevel(int lv)
    {
        var json = new LitJson.JsonData();
        json["Houselevel"] = lv;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_houseUpLvNum", json.ToJson());
    }

    /// <summary>
    /// The index events take no arguments and send fixed codes. House sends type 1 and factory
    /// sends type 2. Water, power, rubbish, fire and park all send type 3, with subtype 1 to 5 in
    /// that order.
    /// </summary>
    public static void setHouseIndex()
    {
        var json = new LitJson.JsonData();
        json["type"] = 1;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_houseIndex", json.ToJson());     
    }

    public static void setFactoryIndex()
    {
        var json = new LitJson.JsonData();
        json["type"] = 2;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_factoryIndex", json.ToJson());
    }

    public static void setWaterIndex()
    {
        var json = new LitJson.JsonData();
        json["type"] = 3;
        json["subtype"] = 1;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_waterIndex", json.ToJson());
    }

    public static void setPowerIndex()
    {
        var json = new LitJson.JsonData();
        json["type"] = 3;
        json["subtype"] = 2;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_powerIndex", json.ToJson());
    }

    public static void setRubbishIndex()
    {
        var json = new LitJson.JsonData();
        json["type"] = 3;
        json["subtype"] = 3;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_rubbishIndex", json.ToJson());
    }

    public static void setFireIndex()
    {
        var json = new LitJson.JsonData();
        json["type"] = 3;
        json["subtype"] = 4;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_fireIndex", json.ToJson());
    }

    public static void setParkIndex()
    {
        var json = new LitJson.JsonData();
        json["type"] = 3;
        json["subtype"] = 5;
        LGSDKCore.AppLogService.OnEventV3("ohayoo_game_parkIndex", json.ToJson());
    }
}
