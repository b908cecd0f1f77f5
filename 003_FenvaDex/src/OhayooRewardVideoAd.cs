using System;
using FenvaDex.Union;
using LGSDKAd;

/// <summary>
/// Plays one rewarded video per request: it loads the ad, shows it once cached and runs the
/// caller's callback when the reward is verified. A request made while an ad is loading or
/// playing is dropped.
/// </summary>
public class OhayooRewardVideoAd : Singeton<OhayooRewardVideoAd>
{
    private const string AD_TYPE = "reward_video";
    private const string AD_ID = "YOUR_REWARD_V_AD_ID";

    private LGAbsRewardVideoAd _rewardVideoAd;

    public void showRewardVideoAd(string ad_position, string ad_position_type, OhatooAdScene adScene, Action overCall)
    {
        if (_rewardVideoAd != null)
        {
            Log.E("激励视频正在播放");
            return;
        }

        bool rewarded = false;
        _rewardVideoAd = MediationAdService.CreateRewardVideoAd();
        _rewardVideoAd.OnLoadError = (code, message) =>
        {
            Log.E("OnRewardVideoAdError-- code : " + code + "--message : " + message);
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_request", AD_TYPE, AD_ID, "fail");
            releaseAd();
        };
        _rewardVideoAd.OnRewardAdLoaded = () =>
        {
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_request", AD_TYPE, AD_ID, "success");
        };
        // Shown as soon as it is cached, as the player asked for it
        _rewardVideoAd.OnRewardAdCached = () =>
        {
            _rewardVideoAd.ShowRewardAd();
        };
        _rewardVideoAd.OnAdShow_Interaction = () =>
        {
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_show", AD_TYPE, ad_position, ad_position_type, AD_ID, adScene.ToString(), ad_position);
        };
        // The reward is granted only here; closing without a verified reward grants nothing
        _rewardVideoAd.OnRewardAdVerify_Interaction = (rewardVerify, rewardAmount, rewardName) =>
        {
            if (!rewardVerify)
            {
                return;
            }
            rewarded = true;
            if (overCall != null)
            {
                overCall();
            }
        };
        _rewardVideoAd.OnAdClose_Interaction = () =>
        {
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_show_end", AD_TYPE, ad_position, ad_position_type, AD_ID, rewarded ? "success" : "fail");
            releaseAd();
        };

        LGRewardVideoAdRequestParams requestParams = new LGRewardVideoAdRequestParams();
        requestParams.android_AdId = AD_ID;
        requestParams.ios_AdId = AD_ID;
        requestParams.videoPlayOrientation = 1;
        requestParams.userID = OhayooSdkInitSystemUtils.uuid;
        requestParams.rewardName = ad_position;
        requestParams.rewardAmount = 1;
        _rewardVideoAd.LoadRewardAd(requestParams);
    }

    private void releaseAd()
    {
        _rewardVideoAd.Dispose();
        _rewardVideoAd = null;
    }
}
