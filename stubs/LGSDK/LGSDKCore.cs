// Stand-in for the publisher SDK's core (LGSDKCore, AppLogService, ApmAgent): init succeeds on the game
// clock with ids made on this machine, then signs in a local user; log events go to stdout.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A class in the global namespace: OhayooSdkInitSystemUtils calls LGSDKCore.Init and uses the
/// LG* types without any using, so they stand there too. One name cannot also be a namespace, so
/// GameInit's "using LGSDKCore;" was dropped (GameInit uses nothing from such a namespace).
/// </summary>
public static class LGSDKCore
{
	public const string Version = "2.0.2.0";

	// The ids live beside the save, so a fresh save folder is a fresh install
	private const string IdFile = "lgsdk_ids.txt";

	// Reports success one frame later, then signs in the local user
	public static void Init(Action<LGInitSuccessInfo> onSuccess)
	{
		string path = Path.Combine(Application.persistentDataPath, IdFile);
		if (!File.Exists(path))
			File.WriteAllLines(path, new string[] { Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N") });
		string[] ids = File.ReadAllLines(path);

		LGInitSuccessInfo info = new LGInitSuccessInfo();
		info.DeviceID = ids[0];
		info.InstallID = ids[1];
		info.SsID = Guid.NewGuid().ToString("N");
		info.UserUniqueID = "local_" + ids[0];

		LGSDKClock.later(0f, () => onSuccess(info));
		LGSDKClock.later(LGSDKClock.LoginDelay, () => LGSDKAccount.AccountService.loginLocal(info.UserUniqueID));
	}

	public static class AppLogService
	{
		// Prints the event instead of sending it
		public static void OnEventV3(string eventName, string paramsJson)
		{
			Debug.Log("[AppLog] " + eventName + " " + paramsJson);
		}
	}
}

public class LGInitSuccessInfo
{
	public string DeviceID;
	public string InstallID;
	public string SsID;
	public string UserUniqueID;
}

/// <summary>Performance monitoring: nothing is monitored here.</summary>
public static class ApmAgent
{
	public static void Init()
	{
	}
}

/// <summary>Runs the SDK's callbacks on the game clock from a hidden object's Update.</summary>
internal class LGSDKClock : MonoBehaviour
{
	public const float LoginDelay = 0.5f;

	private class Item
	{
		public float due;
		public Action call;
	}

	private static readonly List<Item> queue = new List<Item>();
	private static LGSDKClock runner;

	// Calls back once delay seconds of game time have passed (at the earliest in the next frame)
	public static void later(float delay, Action call)
	{
		Item item = new Item();
		item.due = Time.time + delay;
		item.call = call;
		// Keeps the queue in due order; equal times run in the order they were asked for
		int i = queue.Count;
		while (i > 0 && queue[i - 1].due > item.due)
			i--;
		queue.Insert(i, item);
		if (runner == null)
			runner = new GameObject("LGSDK").AddComponent<LGSDKClock>();
	}

	private void Update()
	{
		while (queue.Count > 0 && queue[0].due <= Time.time)
		{
			Item item = queue[0];
			queue.RemoveAt(0);
			item.call();
		}
	}

	// A scene change that takes this object away must not strand what is still queued
	private void OnDestroy()
	{
		runner = null;
		if (queue.Count > 0)
			runner = new GameObject("LGSDK").AddComponent<LGSDKClock>();
	}
}
