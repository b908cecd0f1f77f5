/*
 * Loads and shows one mediation banner ad in response to string commands passed to
 * FunctionDispatch. A load command creates the banner object, attaches load-error and loaded
 * callbacks, sends a request and sets isLoadingAd. The loaded callback clears the flag and
 * attaches interaction handlers, while a load error or a close releases the object. The banner
 * field and the loading flag together gate every call: load is refused while a request is pending
 * or a banner exists, and show is refused while loading or before any load.
 */
using LGSDKAd;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    // This Class is just to demo Ad service
    public class Demo_BannerAd : Singeton<Demo_BannerAd>, IFunctionDispatcher

    {
        

        private LGAbsBannerAd _mediationBannerAd;
         bool isLoadingAd = false;
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "load_banner_ad":
                    var width = Screen.width;
                    // The float cast keeps 50/320 from collapsing to integer 0, giving a 320:50
                    // banner; a 1080-pixel-wide screen gives 1080 × 0.15625 = 168.75, truncated to
                    // 168.
                    var height = (int) (width * ((float) 50 / 320));
                    // Passes orientation 2, a refresh time of 30 and an allowed close button, with
                    // the computed size.
                    LoadMediationBannerVideoAd(2, "YOUR_BANNER_ANDROID_AD_ID", "YOUR_BANNER_IOS_AD_ID",width, height, 30, true);
                    break;
                case "show_banner_ad":
                    // Returns without any log while a request is still pending.
                    if (isLoadingAd)
                    {
                        return;
                    }
                    if (_mediationBannerAd == null)
                    {
                        PrintD("请先加载广告");
                        return;
                    }

                    var top = 0;
                    // Subtracts the same 320:50 banner height from the top of the safe area; with
                    // safeArea.yMax 2340 and width 1080 this is 2340 − 168.75 = 2171.25, truncated
                    // to 2171.
                    var bottom = (int)(Screen.safeArea.yMax - Screen.width * ((float) 50 / 320));

                   _mediationBannerAd.ShowBannerAd(top, bottom);
                    break;
            }
        }

        void LoadMediationBannerVideoAd(int orientation, string androidAdId, string iosAdId, int width, int height, int refreshTime, bool allowShowCloseBtn, bool isExpressAd = false)
        {
            if (isLoadingAd)
            {
                return;
            }
            if (_mediationBannerAd != null)
            {
                PrintD("广告已经加载");
                return;
            }

            // From here the field is non-null, so a second load is refused even before this
            // request finishes.
            _mediationBannerAd = LGSDKAd.MediationAdService.CreateBannerAd();
            _mediationBannerAd.OnLoadError = ((code, message) =>
            {
                
                isLoadingAd = false;
                string msg = "OnBannerError-- code : " + code + "--message : " + message;
                PrintD(msg);
            
                // Clearing the field lets a later load command retry.
                ReleaseAdObject();
            });

            _mediationBannerAd.OnBannerAdLoaded = (() =>
            {
                isLoadingAd = false;
                PrintD("OnBannerAdLoad");
                // Interaction handlers are attached only after a successful load.
                RegisterBannerAdInteractionListener();
            });

            LGBannerAdRequestParams lg_mediation_request_param = new LGBannerAdRequestParams();
            lg_mediation_request_param.expectedImageSize = new LGBannerAdRequestParams.ExpectedImageSize(width, height);
            lg_mediation_request_param.android_AdId = androidAdId;
            lg_mediation_request_param.videoPlayOrientation = orientation;
            lg_mediation_request_param.refreshTime = refreshTime;
            lg_mediation_request_param.allowShowCloseBtn = allowShowCloseBtn;
            lg_mediation_request_param.ios_AdId = iosAdId;
            lg_mediation_request_param.isExpressAd = isExpressAd;
            _mediationBannerAd.LoadBannerAd(lg_mediation_request_param);
            isLoadingAd = true;
        }


        void RegisterBannerAdInteractionListener()
        {
            _mediationBannerAd.OnAdShow_Interaction = onDidBecomeVisible;
            _mediationBannerAd.OnAdClicked_Interaction = onDidClick;
            _mediationBannerAd.OnAdClosed_Interaction = onDidClosed;
            _mediationBannerAd.OnAdOpened_Interaction = onWillPresentAdDetail;
        }

        void onDidBecomeVisible()
        {
            PrintD("onDidBecomeVisible");
        }

        void onWillPresentAdDetail()
        {
            PrintD("onWillPresentFullScreenModal");
        }

        void onDidClick()
        {
            PrintD("onDidClick");
        }

        void onDidClosed(string ios_dislikeID,string ios_dislikeName)
        {
            PrintD("onDidClosed-"+ios_dislikeID +"-"+ios_dislikeName);
            // After a close the field is null, so a show command reports that a load is needed.
            ReleaseAdObject();
        }

        /// <summary>
        /// RemoveBannerAd runs only when a banner exists, but the field is set to null in every
        /// case, so a repeat call does nothing further.
        /// </summary>
        public void ReleaseAdObject()
        {
            if (_mediationBannerAd!=null)
            {
                _mediationBannerAd.RemoveBannerAd();
            }

            _mediationBannerAd = null;
        }

        private void PrintD(string msg)
        {
            Log.D("LG_Mediation_Ad : " + msg);
        }
        private void PrintE(string msg)
        {
            Log.E("LG_Mediation_Ad : " + msg);
        }
    }
}
