// Stand-in for ShineEngine's utilities: Ctrl (log to stdout), CommonSetting, ShineSetting,
// LanguageType, TimeDriver (time-outs on the game clock), DateControl, TimeUtils, MathUtils.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Language ids (GLanguageConfig.getStr); named without a using, so global.</summary>
public static class LanguageType
{
	public const int Zh_CN=1;
	public const int English=2;
	public const int TraditionalChinese=3;
}

namespace ShineEngine
{
	public static class Ctrl
	{
		private static string join(object[] args)
		{
			return string.Join(" ",args.Select(a=>a==null ? "null" : a.ToString()));
		}

		public static void log(params object[] args)
		{
			Console.WriteLine(join(args));
		}

		public static void print(params object[] args)
		{
			Console.WriteLine(join(args));
		}

		public static void throwError(params object[] args)
		{
			throw new Exception(join(args));
		}
	}

	public static class CommonSetting
	{
		public static int languageType=LanguageType.Zh_CN;
		public static bool useMultiLanguage;
	}

	/// <summary>The game clock: advanced by tick, it runs the time-outs that fall due.</summary>
	public class TimeDriver
	{
		public static TimeDriver instance=new TimeDriver();

		private long _now;
		private int _nextIndex;
		private SortedDictionary<int,KeyValuePair<long,Action>> _timeOuts=new SortedDictionary<int,KeyValuePair<long,Action>>();

		/// <summary>Game time since start, in ms.</summary>
		public long now
		{
			get {return _now;}
		}

		public int setTimeOut(Action func,int delay)
		{
			int index=++_nextIndex;
			_timeOuts[index]=new KeyValuePair<long,Action>(_now+delay,func);
			return index;
		}

		public void clearTimeOut(int index)
		{
			_timeOuts.Remove(index);
		}

		/// <summary>Advances the clock by dt ms and runs what falls due, in order.</summary>
		public void tick(int dt)
		{
			_now+=dt;
			while(true)
			{
				var due=_timeOuts.Where(p=>p.Value.Key<=_now).OrderBy(p=>p.Value.Key).ThenBy(p=>p.Key).ToArray();
				if(due.Length==0)
					return;
				foreach(var p in due)
				{
					if(_timeOuts.Remove(p.Key))
						p.Value.Value();
				}
			}
		}
	}

	public static class DateControl
	{
		private static long _start=DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

		/// <summary>Wall time at start plus game time since.</summary>
		public static long getCurrentTimeMillis()
		{
			return _start+TimeDriver.instance.now;
		}
	}

	public static class TimeUtils
	{
		public static bool isSameDay(long a,long b)
		{
			return DateTimeOffset.FromUnixTimeMilliseconds(a).LocalDateTime.Date==DateTimeOffset.FromUnixTimeMilliseconds(b).LocalDateTime.Date;
		}
	}

	public static class MathUtils
	{
		private static Random _random=new Random();

		/// <summary>An int in [min, max], both ends included, as its callers pick list indexes.</summary>
		public static int randomRange(int min,int max)
		{
			return _random.Next(min,max+1);
		}
	}
}
