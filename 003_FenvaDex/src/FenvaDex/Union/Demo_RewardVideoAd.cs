/*
 * Loads a mediation reward video ad in response to string commands and displays it. Four load
 * commands choose orientation 2 or 1 and express or non-express mode, and each request carries
 * fixed user and reward details. Unlike the other ad demos, the cached callback calls ShowRewardAd
 * itself, so one load command leads to display once the video is cached. The show commands reach
 * the same call manually, but are refused while loading or when no ad object exists. A load error
 * or a close disposes the object and clears the field, which allows a new load.
 */
using LGSDKAd;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    public class Demo_RewardVideoAd : Singeton<Demo_RewardVideoAd>, IFunctionDispatcher
    {
        private const string TAG = "-RewardVideoAd-";
        private LGAbsRewardVideoAd _lgAbsRewardVideoAd;
    
        private bool isLoadingAd = false;
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                // Commands ending in _h pass orientation 2 and those ending in _v pass 1; the
                // express variants add isExpressAd as true.
                case "load_reward_ad_h":
                    LoadRewardVideoAd(2, "YOUR_REWARD_H_ANDROID_AD_ID", "YOUR_REWARD_H_IOS_AD_ID");
                    break;
                case "load_reward_ad_v":
                    LoadRewardVideoAd(1, "YOUR_REWARD_V_ANDROID_AD_ID", "YOUR_REWARD_V_IOS_AD_ID");
                    break;
                case "load_express_reward_ad_h":
                    LoadRewardVideoAd(2, "YOUR_EXPRESS_REWARD_H_ANDROID_AD_ID", "YOUR_EXPRESS_REWARD_H_IOS_AD_ID", true);
                    break;
                case "load_express_reward_ad_v":
                    LoadRewardVideoAd(1, "YOUR_EXPRESS_REWARD_V_ANDROID_AD_ID", "YOUR_EXPRESS_REWARD_V_IOS_AD_ID", true);
                    break;
                case "show_reward_ad":
                case "show_express_reward_ad":
                    // While a request is pending, a show command returns without any log.
                    if (isLoadingAd)
                    {
                        return;
                    }
                    if (_lgAbsRewardVideoAd == null)
                    {
                        Log.E("请先加载广告");
                        return;
                    }
                    _lgAbsRewardVideoAd.ShowRewardAd();
                    break;
            }
        }
        void LoadRewardVideoAd(int orientation, string androidAdID, string iosAdId, bool isExpressAd = false)
        {
            if (isLoadingAd)
            {
                return;
            }
            // Any existing object, including one already shown but not yet closed, blocks a new
            // request.
            if (_lgAbsRewardVideoAd != null)
            {
                Log.E("广告已经加载");
                return;
            }

            _lgAbsRewardVideoAd = LGSDKAd.MediationAdService.CreateRewardVideoAd();
            _lgAbsRewardVideoAd.OnLoadError = ((code, message) =>
            {
                isLoadingAd = false;
                string msg = "OnRewardVideoAdError-- code : " + code + "--message : " + message;
                PrintD(msg);
              
                // Releasing here clears the field so that a later load can retry.
                ReleaseAdObject();
            });

            _lgAbsRewardVideoAd.OnRewardAdLoaded = (() =>
            {
                isLoadingAd = false;
                PrintD("OnRewardVideoAdLoad");
                // The handlers are attached as soon as the ad loads, so they are in place before
                // the cached callback shows it.
                RegisterRewardVideoAdInteractionListener();
            });

            _lgAbsRewardVideoAd.OnRewardAdCached = (() =>
            {
                isLoadingAd = false;
                PrintD("OnRewardVideoAdCached");
                // This call displays the ad as soon as it is cached, without waiting for a show
                // command.
                _lgAbsRewardVideoAd.ShowRewardAd();
            });
            
            LGRewardVideoAdRequestParams lg_mediation_request_param = new LGRewardVideoAdRequestParams();
            lg_mediation_request_param.android_AdId = androidAdID;
            lg_mediation_request_param.ios_AdId = iosAdId;
            lg_mediation_request_param.videoPlayOrientation = orientation;
            lg_mediation_request_param.isExpressAd = isExpressAd;
            // These request values are the same on every load: user ID, reward name, a reward
            // amount of 5 and the media-extra string.
            lg_mediation_request_param.userID = "user123";
            lg_mediation_request_param.rewardName = "金币";
            lg_mediation_request_param.rewardAmount = 5;
            lg_mediation_request_param.mediaExtra = "media_extra";


            _lgAbsRewardVideoAd.LoadRewardAd(lg_mediation_request_param);
            // The flag stays set until the error, loaded or cached callback clears it.
            isLoadingAd = true;
        }

        private void RegisterRewardVideoAdInteractionListener()
        {
            // The null guard covers a loaded callback that arrives after the object has been
            // released.
            if (_lgAbsRewardVideoAd==null)
            {
                string msg = "RegisterRewardVideoAdInteractionListener Error : _lgAbsRewardVideoAd is null";
                PrintD(msg);
                return;
            }
            _lgAbsRewardVideoAd.OnAdShow_Interaction = OnRewardedAdShow;
            _lgAbsRewardVideoAd.OnAdClose_Interaction = OnRewardedAdClosed;
            _lgAbsRewardVideoAd.OnVideoError_Interaction = OnVideoError;
            _lgAbsRewardVideoAd.OnRewardAdVerify_Interaction = OnRewardVerify;
            _lgAbsRewardVideoAd.OnAdClick_Interaction = OnRewardClick;
            // These two handlers are assigned through the Android-prefixed members.
            _lgAbsRewardVideoAd.Android_OnSkippedVideo_Interaction = Android_OnSkippedVideo;
            _lgAbsRewardVideoAd.Android_OnVideoComplete_Interaction = Android_OnVideoComplete;
        }

        private void OnRewardedAdShow()
        {
            PrintD("onRewardedAdShow");
        }

        private void OnRewardClick()
        {
            PrintD("onRewardClick");
        }
        
        private void OnRewardedAdClosed()
        {
            PrintD("onRewardedAdClosed");
            // Closing disposes the ad, so the next load command can create a new one.
            ReleaseAdObject();
        }

        private void OnVideoError()
        {
            PrintD("onVideoError");
        }

        /// <summary>
        /// The verification result is only logged; no reward is granted here.
        /// </summary>
        private void OnRewardVerify(bool rewardVerify,float rewardAmount,string rewardName)
        {
            string msg = "OnRewardVerify : rewardVerify = " + rewardVerify + "--rewardAmount = " + rewardAmount + "--rewardName = " + rewardName;
            PrintD(msg);
        }

        private void Android_OnVideoComplete()
        {
            PrintD("onVideoComplete");
        }

        private void Android_OnSkippedVideo()
        {
            PrintD("onSkippedVideo");
        }

        /// <summary>
        /// Dispose and clearing the field happen only when an ad exists, so calling this again does
        /// nothing.
        /// </summary>
        public void ReleaseAdObject()
        {

            if (_lgAbsRewardVideoAd!=null)
            {
                _lgAbsRewardVideoAd.Dispose();
                _lgAbsRewardVideoAd = null;
            }
            
        }

        private void PrintD(string msg)
        {
            Log.D("LG_Mediation_Ad : "+TAG + msg);
        }
        private void PrintE(string msg)
        {
            Log.E("LG_Mediation_Ad : "+TAG + msg);
        }
    }
}
