// Stand-in for the publisher SDK's mediation ads (LGSDKAd): no ad network is asked; an ad loads and,
// when shown, plays its callbacks in order on the game clock.
using System;

namespace LGSDKAd
{
	public static class MediationAdService
	{
		public static LGAbsBannerAd CreateBannerAd()
		{
			return new LGAbsBannerAd();
		}

		public static LGAbsFullScreenVideoAd CreateFullScreenVideoAd()
		{
			return new LGAbsFullScreenVideoAd();
		}

		public static LGAbsRewardVideoAd CreateRewardVideoAd()
		{
			return new LGAbsRewardVideoAd();
		}
	}

	public class LGBaseAdRequestParams
	{
		public string android_AdId;
		public string ios_AdId;
		public int videoPlayOrientation;
		public bool isExpressAd;
	}

	public class LGBannerAdRequestParams : LGBaseAdRequestParams
	{
		public class ExpectedImageSize
		{
			public ExpectedImageSize(int width, int height)
			{
			}
		}

		public ExpectedImageSize expectedImageSize;
		public int refreshTime;
		public bool allowShowCloseBtn;
	}

	public class LGFullScreenVideoAdRequestParams : LGBaseAdRequestParams
	{
	}

	public class LGRewardVideoAdRequestParams : LGBaseAdRequestParams
	{
		public string userID;
		public string rewardName;
		public int rewardAmount;
		public string mediaExtra;
	}

	/// <summary>What every ad shares: the load error callback and callbacks on the game clock that stop once it is released.</summary>
	public abstract class LGAbsAd
	{
		// Seconds of game time
		protected const float LoadTime = 0.5f;
		protected const float ShowTime = 0.1f;
		protected const float VideoTime = 2f;
		protected const float CloseTime = 0.5f;

		// Never called: every load succeeds
		public Action<int, string> OnLoadError;

		protected bool released;

		// Runs on the game clock unless the ad has been released by then
		protected void later(float delay, Action step)
		{
			LGSDKClock.later(delay, () =>
			{
				if (!released)
					step();
			});
		}

		// The listener is read when its time comes, so one set after the request still hears it
		protected static void call(Action listener)
		{
			if (listener != null)
				listener();
		}
	}

	public class LGAbsBannerAd : LGAbsAd
	{
		public Action OnBannerAdLoaded;
		public Action OnAdShow_Interaction;
		// Never called: nobody taps or closes the banner
		public Action OnAdClicked_Interaction;
		public Action<string, string> OnAdClosed_Interaction;
		public Action OnAdOpened_Interaction;

		public void LoadBannerAd(LGBannerAdRequestParams requestParams)
		{
			later(LoadTime, () => call(OnBannerAdLoaded));
		}

		// The banner stays up until it is removed
		public void ShowBannerAd(int top, int bottom)
		{
			later(ShowTime, () => call(OnAdShow_Interaction));
		}

		public void RemoveBannerAd()
		{
			released = true;
		}
	}

	public class LGAbsFullScreenVideoAd : LGAbsAd
	{
		public Action OnFullScreenVideoAdLoaded;
		public Action OnFullScreenVideoAdCached;
		public Action OnAdShow_Interaction;
		public Action OnVideoComplete_Interaction;
		public Action OnAdClose_Interaction;
		// Never called: the video is watched to the end without a tap or an error
		public Action OnVideoAdClick_Interaction;
		public Action OnVideoError_Interaction;
		public Action OnSkippedVideo_Interaction;

		public void LoadFullScreenAd(LGFullScreenVideoAdRequestParams requestParams)
		{
			later(LoadTime, () => call(OnFullScreenVideoAdLoaded));
			later(LoadTime, () => call(OnFullScreenVideoAdCached));
		}

		public void ShowFullScreenAd()
		{
			later(ShowTime, () => call(OnAdShow_Interaction));
			later(ShowTime + VideoTime, () => call(OnVideoComplete_Interaction));
			later(ShowTime + VideoTime + CloseTime, () => call(OnAdClose_Interaction));
		}

		public void Dispose()
		{
			released = true;
		}
	}

	public class LGAbsRewardVideoAd : LGAbsAd
	{
		public Action OnRewardAdLoaded;
		public Action OnRewardAdCached;
		public Action OnAdShow_Interaction;
		public Action Android_OnVideoComplete_Interaction;
		public Action<bool, float, string> OnRewardAdVerify_Interaction;
		public Action OnAdClose_Interaction;
		// Never called: the video is watched to the end without a tap or an error
		public Action OnAdClick_Interaction;
		public Action OnVideoError_Interaction;
		public Action Android_OnSkippedVideo_Interaction;

		private LGRewardVideoAdRequestParams requestParams;

		public void LoadRewardAd(LGRewardVideoAdRequestParams requestParams)
		{
			this.requestParams = requestParams;
			later(LoadTime, () => call(OnRewardAdLoaded));
			later(LoadTime, () => call(OnRewardAdCached));
		}

		// Watched to the end, so the reward named at load is verified
		public void ShowRewardAd()
		{
			later(ShowTime, () => call(OnAdShow_Interaction));
			later(ShowTime + VideoTime, () => call(Android_OnVideoComplete_Interaction));
			later(ShowTime + VideoTime, () =>
			{
				if (OnRewardAdVerify_Interaction != null)
					OnRewardAdVerify_Interaction(true, requestParams.rewardAmount, requestParams.rewardName);
			});
			later(ShowTime + VideoTime + CloseTime, () => call(OnAdClose_Interaction));
		}

		public void Dispose()
		{
			released = true;
		}
	}
}
