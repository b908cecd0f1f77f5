/*
 * Sets up the SDK when its GameObject awakes and provides a test button for ads. Awake logs the
 * SDK version, starts initialisation with a callback that logs device identifiers, then registers
 * global handlers for real-name verification, anti-addiction, login, push and deep-link messages.
 * OnGUI draws a button that sends the vertical reward-ad load command; the reward demo shows the
 * ad once it is cached.
 */
using System;
using LGSDKAccount;
using LGSDKAd;
using LGSDKDevKit;
using LGSDKIAP;
using LGSDKPush;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    public class GameInit : MonoBehaviour
    {
        
        void OnGUI()
        {
            // The button is redrawn on every OnGUI pass at a fixed pixel rectangle and returns
            // true in the pass where it is clicked.
            if (GUI.Button(new Rect(100, 100, 100, 100), "加载广告"))
            {
                // Repeated presses have no effect while a request is pending or an ad object still
                // exists.
                Singeton<Demo_RewardVideoAd>.Instance.FunctionDispatch("load_reward_ad_v");
            }
            
        }

        private void Awake()
        {
            Log.D("CurrentSdkVersion : " + LGSDKCore.Version);

            LGSDKCore.Init(InitSuccess);

            LGAbsRealName.GlobalRealNameFailCallback = (error, errMsg) =>
            {
                Debug.Log("RealNameVerified OnFail:" + error + ",errMsg:" + errMsg);
            };
            LGAbsRealName.GlobalRealNameSuccessCallback = (isAdult) =>
            {
                Debug.Log("RealNameVerified onSuc isAdult:" + isAdult);
            };
            LGAbsRealName.GlobalAntiAddictionCallback = (result) =>
            {
                Log.D($"TriggerAntiAddiction 是否已经自动弹窗：{result.AutoPopup}" +
                               $"-- CanPlayTime : {result.CanPlayTime}"+    
                               $"-- LimitType : {result.LimitType}");
                // For the lead-up limit type, the remaining playable minutes are logged as an
                // advance reminder.
                if (LGAntiAddictionLimitType.LeadShow == result.LimitType)
                {
                    Log.D("TriggerAntiAddiction 前置提醒：游戏时常还剩" + result.CanPlayTime + "min");
                }
                if (result.AutoPopup)
                {
                    Debug.Log("防沉迷弹窗已自动弹出，游戏可关闭应用");
                }
                
            };
            LGAbsAccount.GlobalLoginSuccessCallback = (user, mode) =>
            {
                Log.D("登录成功---openID:" + user.OpenID);
                // On a successful login, the user's OpenID is saved through LiteDataUtil.
                LiteDataUtil.SetOpenId(user.OpenID);
            };
            LGAbsAccount.GlobalLoginFailCallback = (code, msg, mode) =>
            {
                Log.D("登录失败---code:" + code + "---msg:" + msg + "loginMode:" + mode);
            };
            
            // Both push callbacks are registered with empty bodies, so notification clicks and
            // arrivals are accepted but ignored.
            LGSDKPush.PushService.Android_InitPushCallback((notifyClickCallbackEntity) =>
            {
            }, (pushArriveCallbackEntity) =>
            {
            });


            LGSDKDevKit.DevKitBaseService.Android_RegisterDeepLinkInnerCallBack((message) =>
            {
                Log.D("收到H5消息" + message);
            });
        }

        private static void InitSuccess(LGInitSuccessInfo lgInitSuccessInfo)
        {
            Log.D("deviceID = " + lgInitSuccessInfo.DeviceID + "--installID =  " + lgInitSuccessInfo.InstallID + "--ssID = " +
                                 lgInitSuccessInfo.SsID + "--userUniqueID=" + lgInitSuccessInfo.UserUniqueID);
        }
    }
}
