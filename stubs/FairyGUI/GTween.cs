// Stand-in for FairyGUI (UI library): GTweener, the tweens of UI objects run on the game clock.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
	public delegate void GTweenCallback();

	public enum EaseType
	{
		Linear,
		QuadOut,
	}

	public class GTweener
	{
		internal GObject target;
		internal float duration;
		internal GTweenCallback onComplete;
		private float elapsed;
		private readonly Action<float> apply;
		private EaseType ease = EaseType.QuadOut;

		internal GTweener(GObject target, float duration, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.apply = apply;
		}

		public GTweener OnComplete(GTweenCallback callback)
		{
			onComplete = callback;
			return this;
		}

		public GTweener SetEase(EaseType value)
		{
			ease = value;
			return this;
		}

		// Advances by dt; true once done or its target is disposed
		internal bool update(float dt)
		{
			if (target != null && target.disposed)
				return true;
			elapsed += dt;
			float t = duration <= 0f ? 1f : Math.Min(elapsed / duration, 1f);
			if (apply != null)
				apply(ease == EaseType.Linear ? t : t * (2f - t));
			return t >= 1f;
		}
	}

	// The running tweens, advanced by the Stage's behaviour each frame
	internal static class GTween
	{
		private static readonly List<GTweener> running = new List<GTweener>();

		internal static GTweener add(GObject target, float duration, Action<float> apply)
		{
			// The Stage's behaviour is what advances tweens
			_ = Stage.inst;
			GTweener t = new GTweener(target, duration, apply);
			running.Add(t);
			return t;
		}

		internal static void update(float dt)
		{
			foreach (GTweener t in running.ToArray())
			{
				if (!t.update(dt))
					continue;
				running.Remove(t);
				// A tween killed with its target does not call back
				if ((t.target == null || !t.target.disposed) && t.onComplete != null)
					t.onComplete();
			}
		}
	}
}
