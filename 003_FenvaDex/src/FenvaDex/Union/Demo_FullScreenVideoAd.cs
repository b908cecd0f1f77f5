/*
 * Loads and shows one mediation full-screen video ad in response to string commands passed to
 * FunctionDispatch. Four load commands choose horizontal (2) or vertical (1) orientation and
 * express or non-express mode, and two show commands share one display path. Loading creates the
 * ad object, attaches load-error, loaded and cached callbacks, sends the request and sets
 * isLoadingAd. Either the loaded or the cached callback clears the flag, and the loaded one also
 * attaches interaction handlers. A load error or a close disposes the object and clears the field,
 * which allows the next load.
 */
using LGSDKAd;
using UnityEngine;

namespace FenvaDex.Union
{
    public class Demo_FullScreenVideoAd : Singeton<Demo_FullScreenVideoAd>, IFunctionDispatcher
    {
        private const string TAG = "-FullScreenVideoAd-";
        private LGAbsFullScreenVideoAd _lgAbsFullScreenVideoAd;

        private bool isLoadingAd = false;
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                // Commands ending in _h pass orientation 2 and those ending in _v pass 1; the
                // express variants also pass isExpressAd as true.
                case "load_full_screen_ad_h":
                    LoadMediationFullScreenVideoAd(2, "YOUR_FULL_SCREEN_H_ANDROID_AD_ID","YOUR_FULL_SCREEN_H_IOS_AD_ID");
                    break;
                case "load_full_screen_ad_v":
                    LoadMediationFullScreenVideoAd(1, "YOUR_FULL_SCREEN_V_ANDROID_AD_ID","YOUR_FULL_SCREEN_V_IOS_AD_ID");
                    break;
                case "load_express_full_screen_ad_h":
                    LoadMediationFullScreenVideoAd(2, "YOUR_EXPRESS_FULL_SCREEN_H_ANDROID_AD_ID","YOUR_EXPRESS_FULL_SCREEN_H_IOS_AD_ID", true);
                    break;
                case "load_express_full_screen_ad_v":
                    LoadMediationFullScreenVideoAd(1, "YOUR_EXPRESS_FULL_SCREEN_V_ANDROID_AD_ID","YOUR_EXPRESS_FULL_SCREEN_V_IOS_AD_ID", true);
                    break;
                case "show_full_screen_ad":
                // Both show commands take the same path, because express mode was already fixed by
                // the load request.
                case "show_express_full_screen_ad":
                    // Showing is refused while a request is pending, even if an earlier ad object
                    // exists.
                    if (isLoadingAd)
                    {
                        return;
                    }
                    if (_lgAbsFullScreenVideoAd == null)
                    {
                        Log.E("请先加载广告");
                        return;
                    }

                    _lgAbsFullScreenVideoAd.ShowFullScreenAd();
                    break;
            }
        }

        void LoadMediationFullScreenVideoAd(int orientation, string androidAdId, string iosAdId,bool isExpressAd = false)
        {
            
            // This log is written before the guards, so a refused load still appears in the log.
            Log.D("LoadMediationFullScreenVideoAd---iOSAdId:" + iosAdId);
            if (isLoadingAd)
            {
                return;
            }
            // An existing object, loaded or not, blocks a new request until it is released.
            if (_lgAbsFullScreenVideoAd != null)
            {
                Log.E("广告已经加载");
                return;
            }
            
            
            _lgAbsFullScreenVideoAd = LGSDKAd.MediationAdService.CreateFullScreenVideoAd();
            _lgAbsFullScreenVideoAd.OnLoadError = ((code, message) =>
            {
                isLoadingAd = false;
                string msg = "OnLoadError-- code : " + code + "--message : " + message;
                PrintD(msg);
                // Disposing and clearing the field here lets a later load command retry.
                ReleaseAdObject();
            });

            _lgAbsFullScreenVideoAd.OnFullScreenVideoAdLoaded = (() =>
            {
                isLoadingAd = false;
                PrintD("AdLoaded");
                RegisterFullScreenVideoAdInteractionListener();
            });

            // The cached callback clears the loading flag but does not show the ad; displaying
            // waits for a show command.
            _lgAbsFullScreenVideoAd.OnFullScreenVideoAdCached = (() =>
            {
                isLoadingAd = false;
                PrintD("AdCached");
            });

            LGFullScreenVideoAdRequestParams lg_mediation_request_param = new LGFullScreenVideoAdRequestParams();
            lg_mediation_request_param.android_AdId = androidAdId;
            lg_mediation_request_param.videoPlayOrientation = orientation;
            lg_mediation_request_param.isExpressAd = isExpressAd;
            lg_mediation_request_param.ios_AdId = iosAdId;
            
            Log.D("_lgAbsFullScreenVideoAd.LoadFullScreenAd---iOSAd"+ iosAdId);
            
            _lgAbsFullScreenVideoAd.LoadFullScreenAd(lg_mediation_request_param);
            // The flag is set after the request call, and it stays set until one of the three load
            // callbacks clears it.
            isLoadingAd = true;
        }

        private void RegisterFullScreenVideoAdInteractionListener()
        {
            // The null guard covers the case where the loaded callback runs after the object has
            // been released.
            if (_lgAbsFullScreenVideoAd==null)
            {
                string msg = "RegisterFullScreenVideoAdInteractionListener Error : _lgAbsFullScreenVideoAd is null";
                PrintD(msg);
                return;
            }
            _lgAbsFullScreenVideoAd.OnAdShow_Interaction = OnFullVideoAdShow;
            _lgAbsFullScreenVideoAd.OnVideoAdClick_Interaction = OnFullVideoAdClick;
            _lgAbsFullScreenVideoAd.OnAdClose_Interaction = OnFullVideoAdClosed;
            _lgAbsFullScreenVideoAd.OnVideoError_Interaction = OnVideoError;
            _lgAbsFullScreenVideoAd.OnSkippedVideo_Interaction = OnSkippedVideo;
            _lgAbsFullScreenVideoAd.OnVideoComplete_Interaction = OnVideoComplete;
        }

        private void OnFullVideoAdShow()
        {
            PrintD("AdShow");
        }

        private void OnFullVideoAdClick()
        {
            PrintD("AdClick");
        }

        private void OnFullVideoAdClosed()
        {
            PrintD("AdClosed");
            // After a close the ad is disposed, so another load is needed before the next show.
            ReleaseAdObject();
        }

        private void OnVideoError()
        {
            PrintD("onVideoError");
        }

        private void OnVideoComplete()
        {
            PrintD("onVideoComplete");
        }

        private void OnSkippedVideo()
        {
            PrintD("onSkippedVideo");
        }

        /// <summary>
        /// Dispose and clearing the field happen only when an ad exists, so a second call does
        /// nothing.
        /// </summary>
        public void ReleaseAdObject()
        {
            if (_lgAbsFullScreenVideoAd != null)
            {
                _lgAbsFullScreenVideoAd.Dispose();
                _lgAbsFullScreenVideoAd = null;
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
