// Stand-in for ShineEngine's Tween: value tweens (float, Vector3) on the game clock, by index.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ShineEngine
{
	public abstract class Tween
	{
		public static readonly Tween<float> normal=new Tween<float>((a,b,t)=>a+(b-a)*t);
		public static readonly Tween<Vector3> vector3=new Tween<Vector3>((a,b,t)=>a+(b-a)*t);

		private static List<Tween> _all=new List<Tween>{normal,vector3};

		/// <summary>Advances every running tween by dt ms (called once a frame).</summary>
		public static void onFrame(int dt)
		{
			foreach(Tween t in _all)
				t.step(dt);
		}

		protected abstract void step(int dt);
	}

	public class Tween<T>:Tween
	{
		private class One
		{
			public T start;
			public T end;
			public int time;
			public int passed;
			public Action<T> update;
			public Action complete;
		}

		private Func<T,T,float,T> _lerp;
		private int _nextIndex;
		private SortedDictionary<int,One> _running=new SortedDictionary<int,One>();

		public Tween(Func<T,T,float,T> lerp)
		{
			_lerp=lerp;
		}

		/// <summary>Tweens from start to end in time ms, calling update each frame and complete at the end; the ease is linear.</summary>
		public int create(T start,T end,int time,Action<T> update,Action complete=null,int ease=0)
		{
			int index=++_nextIndex;
			_running[index]=new One{start=start,end=end,time=time,update=update,complete=complete};
			return index;
		}

		public void kill(int index)
		{
			_running.Remove(index);
		}

		protected override void step(int dt)
		{
			foreach(var p in new List<KeyValuePair<int,One>>(_running))
			{
				One one=p.Value;
				if(!_running.ContainsKey(p.Key))
					continue;
				one.passed+=dt;
				bool done=one.passed>=one.time;
				one.update(_lerp(one.start,one.end,done ? 1f : (float)one.passed/one.time));
				if(done && _running.Remove(p.Key) && one.complete!=null)
					one.complete();
			}
		}
	}
}
