// Stand-in for the publisher SDK's push and dev-kit services (LGSDKPush, LGSDKDevKit): no push or deep
// link arrives on this machine, so the handlers are never called and not kept.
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
		public static void Android_InitPushCallback(Action<NotifyClickCallbackEntity> onNotifyClick, Action<PushArriveCallbackEntity> onPushArrive)
		{
		}
	}
}

namespace LGSDKDevKit
{
	public static class DevKitBaseService
	{
		public static void Android_RegisterDeepLinkInnerCallBack(Action<string> callback)
		{
		}
	}
}
