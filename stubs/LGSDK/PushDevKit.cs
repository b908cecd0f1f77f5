// Stand-in for the publisher SDK's push and dev-kit services (LGSDKPush, LGSDKDevKit): the handlers are
// stored; no push or deep link arrives on this machine.
using System;

public class NotifyClickCallbackEntity
{
}

public class PushArriveCallbackEntity
{
}

namespace LGSDKPush
{
	public static class PushService
	{
		private static Action<NotifyClickCallbackEntity> notifyClickCallback;
		private static Action<PushArriveCallbackEntity> pushArriveCallback;

		public static void Android_InitPushCallback(Action<NotifyClickCallbackEntity> onNotifyClick, Action<PushArriveCallbackEntity> onPushArrive)
		{
			notifyClickCallback = onNotifyClick;
			pushArriveCallback = onPushArrive;
		}
	}
}

namespace LGSDKDevKit
{
	public static class DevKitBaseService
	{
		private static Action<string> deepLinkCallback;

		public static void Android_RegisterDeepLinkInnerCallBack(Action<string> callback)
		{
			deepLinkCallback = callback;
		}
	}
}
