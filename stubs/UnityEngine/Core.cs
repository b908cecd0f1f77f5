// Stand-in for UnityEngine (Unity engine): Debug, Time, Random, Application, Screen.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		internal static void LogException(Exception e)
		{
			Console.WriteLine("Exception: " + e);
		}
	}

	// The game clock; PlayerLoop.step advances it
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		internal static int frameCount;
	}

	public static class Random
	{
		private static readonly System.Random rng = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)rng.NextDouble() * (max - min);
		}
	}

	public enum RuntimePlatform
	{
		WindowsPlayer = 2,
		Android = 11,
	}

	public static class Application
	{
		// A phone: touches drive the game
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;

		// The save folder: $GAME_SAVE_DIR, else ./save under the working directory
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Directory.GetCurrentDirectory(), "save");
				dir = Path.GetFullPath(dir);
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		AutoRotation = 5,
	}

	public static class Screen
	{
		// A portrait phone unless the host says otherwise
		public static int width = 1080;
		public static int height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;

		public static Rect safeArea { get { return new Rect(0f, 0f, width, height); } }
	}
}
