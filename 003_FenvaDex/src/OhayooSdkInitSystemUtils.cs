/*
 * Starts the mobile SDK and connects the game to its callbacks. initOhayooSdk goes through
 * loadSplashBrandEffect to initSDK, which calls LGSDKCore.Init with InitSuccess as its completion
 * handler and then installs global handlers for real-name checks, anti-addiction limits, login,
 * push and deep-link messages. ApmAgent.Init runs only after initSDK returns. When init succeeds,
 * InitSuccess copies the device and install identifiers into the public static fields and reports
 * a fixed run of six progress events.
 */
using FenvaDex.Union;
using ShineEngine;
public static class OhayooSdkInitSystemUtils
{
    private static string appID = "FmFhf6s0FR8pAyAW/UxvW156OSPWeUcOEBhjXK8wGkFXYTIowGJTWkJrIE2vCRcnT3kiKMZtVVZYcDoY605nW11xIjfWNBUfDCJdXLMYKgUCMW1ElSUVMAkjIBb9SXxPTyJwa5g6AjATJGpJshgBFh8vIiHWJwQBByJwX74JLg8CJC5/wjcEV1d3ME7rSWwCWSY5Odh3AQAVPmtCgAkyAhklb2mZCgQfEBhrSP1DfFNPbyJ/myAcBg4YcUm8CzsXT3kiLZVmXF1RJmMZ6xw9UAwnMiLMYFEKUSJjHewdaVMMdmQ52HcBFj8mclyWPXxZTyJ3b8E+BF8IMzRAtEgoVQthfQEqZ3OACjoI";
    private static bool debug = false;
    private static string channel = "jrtt";
    /// <summary>
    /// Only InitSuccess sets these. They stay null until the SDK reports a successful init, so code
    /// that reads them right after initOhayooSdk can still see null.
    /// </summary>
    public static string did;
    public static string iid;
    public static string ssid;
    public static string uuid;

    public static void initOhayooSdk()
    {   
        OhayooSdkInitSystemUtils.loadSplashBrandEffect();
        ApmAgent.Init();
    }
    private static void loadSplashBrandEffect()
    {
        OhayooSdkInitSystemUtils.initSDK();
    }
    private static void initSDK()
    {
        Ctrl.log("CurrentSdkVersion : 2.0.2.0");
        LGSDKCore.Init(InitSuccess);

        LGAbsRealName.GlobalRealNameFailCallback = (error, errMsg) =>
        {
            Ctrl.log("RealNameVerified OnFail:" + error.ToString() + ",errMsg:" + errMsg);
        };

        LGAbsRealName.GlobalRealNameSuccessCallback = isAdult =>
        {
        Ctrl.log("RealNameVerified onSuc isAdult:" + isAdult.ToString());
        };

        LGAbsRealName.GlobalAntiAddictionCallback = result =>
        {
            Ctrl.log(string.Format("TriggerAntiAddiction 是否已经自动弹窗：{0}", result.AutoPopup) + string.Format("-- CanPlayTime : {0}", result.CanPlayTime) + string.Format("-- LimitType : {0}", result.LimitType));
            // The remaining minutes are logged only for the per-hour limit type. Every other limit
            // type goes straight to the popup check below.
            if (LGAntiAddictionLimitType.APP_USER_HOUR_LIMIT == result.LimitType)
            {
                Ctrl.log("TriggerAntiAddiction 前置提醒：游戏时常还剩" + result.CanPlayTime.ToString() + "min");
            }
            // If the SDK did not show its own popup, nothing more happens. Even when it did, this
            // handler only logs and never closes the game itself.
            if (!result.AutoPopup)
            {
                return;
            }

            Ctrl.log("防沉迷弹窗已自动弹出，游戏可关闭应用");
        };

        LGAbsAccount.GlobalLoginSuccessCallback = (user, mode) =>
        {

            Ctrl.log("登录成功---openID:" + user.OpenID);
            // Every successful login hands its OpenID to LiteDataUtil.SetOpenId.
            LiteDataUtil.SetOpenId(user.OpenID);
        };

        LGAbsAccount.GlobalLoginFailCallback = (code, msg, mode) =>
        {
            Ctrl.log("登录失败---code:" + code.ToString() + "---msg:" + msg + "loginMode:" + mode.ToString());
        };

        LGSDKPush.PushService.Android_InitPushCallback(entity =>
        {

        }, entity =>
        {

        });

        LGSDKDevKit.DevKitBaseService.Android_RegisterDeepLinkInnerCallBack((message) =>
        {
            Ctrl.log("收到H5消息" + message);
        });
    }


    private static void InitSuccess(LGInitSuccessInfo lgInitSuccessInfo)
    {
        Ctrl.log("deviceID = " + lgInitSuccessInfo.DeviceID + "--installID =  " + lgInitSuccessInfo.InstallID + "--ssID = " + lgInitSuccessInfo.SsID + "--userUniqueID=" + lgInitSuccessInfo.UserUniqueID);
        OhayooSdkInitSystemUtils.did = lgInitSuccessInfo.DeviceID;
        OhayooSdkInitSystemUtils.iid = lgInitSuccessInfo.InstallID;
        OhayooSdkInitSystemUtils.ssid = lgInitSuccessInfo.SsID;
        OhayooSdkInitSystemUtils.uuid = lgInitSuccessInfo.UserUniqueID;
        // These events go out in this fixed order on every successful init. Each one carries a
        // one-element array except the login event, whose second element is
        // UserSystemUtils.isNewUser() converted to text.
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_log_scene_enter_succ", new string[] { "" });
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_login", new string[2] { "", UserSystemUtils.isNewUser().ToString() });
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_load_asset_start", new string[] { "" });
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_load_asset_end", new string[] { "" });
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_enter_click", new string[] { "" });
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_enter_succ", new string[] { "" });
    }
}
