// Stand-in for the publisher SDK's account and real-name services (LGSDKAccount): sign-in is the local
// user LGSDKCore.Init makes; real-name and anti-addiction callbacks are only stored.
using System;

public enum LGLoginInvokeMode
{
	// The SDK signs in by itself after init
	Auto,
}

public class LGUser
{
	public string OpenID;
}

public static class LGAbsAccount
{
	public static Action<LGUser, LGLoginInvokeMode> GlobalLoginSuccessCallback;
	public static Action<int, string, LGLoginInvokeMode> GlobalLoginFailCallback;
}

public enum LGAntiAddictionLimitType
{
	LeadShow,
	APP_USER_HOUR_LIMIT,
}

public class LGAntiAddictionResult
{
	public bool AutoPopup;
	public int CanPlayTime;
	public LGAntiAddictionLimitType LimitType;
}

// No real-name check or play-time limit runs here, so these are never called
public static class LGAbsRealName
{
	public static Action<int, string> GlobalRealNameFailCallback;
	public static Action<bool> GlobalRealNameSuccessCallback;
	public static Action<LGAntiAddictionResult> GlobalAntiAddictionCallback;
}

namespace LGSDKAccount
{
	// The account types the callers use stand in the global namespace (OhayooSdkInitSystemUtils has no using)
	internal static class AccountService
	{
		// Signs in the user of this machine; it always succeeds
		internal static void loginLocal(string openId)
		{
			LGUser user = new LGUser();
			user.OpenID = openId;
			if (LGAbsAccount.GlobalLoginSuccessCallback != null)
				LGAbsAccount.GlobalLoginSuccessCallback(user, LGLoginInvokeMode.Auto);
		}
	}
}

namespace LGSDKIAP
{
	// GameInit imports this namespace; nothing in the game buys, so nothing is ever paid
	internal static class IAPService
	{
	}
}
