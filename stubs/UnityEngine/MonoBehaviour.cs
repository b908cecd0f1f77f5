// Stand-in for UnityEngine (Unity engine): MonoBehaviour, coroutines and the player loop the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool onEnabled;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Runs at once up to its first yield, then on the game clock
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.resume();
			return c;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private float resumeAt;
		private int resumeFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool ready
		{
			get { return !done && Time.frameCount >= resumeFrame && Time.time >= resumeAt; }
		}

		internal void resume()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				done = true;
				owner.coroutines.Remove(this);
				return;
			}
			// yield null (or anything else): next frame; WaitForSeconds: that much game time later
			resumeFrame = Time.frameCount + 1;
			WaitForSeconds w = routine.Current as WaitForSeconds;
			resumeAt = w != null ? Time.time + w.seconds : 0f;
		}
	}

	// The host's handle on the engine: step the clock, set the input for the next frame
	public static class PlayerLoop
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<Object> destroys = new List<Object>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		private static readonly string[] messages = { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "OnGUI", "OnDisable", "OnDestroy" };
		internal static int copying;

		// Input for the next frame: a touch (the first also moves the mouse), a key held or not, the wheel
		public static void setTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			Input.setTouch(fingerId, position, phase);
		}

		public static void setKey(KeyCode key, bool held)
		{
			Input.setKey(key, held);
		}

		public static void setWheel(float delta)
		{
			Input.setWheel(delta);
		}

		// One frame of the given length: Start, Update, coroutines, LateUpdate, OnGUI, then pending destroys
		public static void step(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			Time.frameCount++;
			Input.beginFrame();

			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
			{
				if (!b.started && live(b))
				{
					b.started = true;
					object r = send(b, "Start");
					if (r is IEnumerator)
						b.StartCoroutine((IEnumerator)r);
				}
			}
			foreach (MonoBehaviour b in list)
			{
				if (b.started && live(b))
					send(b, "Update");
			}
			foreach (MonoBehaviour b in list)
			{
				if (b.destroyed || !b.gameObject.activeInHierarchy)
					continue;
				foreach (Coroutine c in b.coroutines.ToArray())
				{
					if (c.ready && !b.destroyed && b.gameObject.activeInHierarchy)
						c.resume();
				}
			}
			foreach (MonoBehaviour b in list)
			{
				if (b.started && live(b))
					send(b, "LateUpdate");
			}
			foreach (MonoBehaviour b in list)
			{
				if (b.started && live(b))
					send(b, "OnGUI");
			}

			Object[] dying = destroys.ToArray();
			destroys.Clear();
			foreach (Object o in dying)
				o.destroyNow();
			behaviours.RemoveAll(b => b.destroyed);
		}

		private static bool live(MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		// Calls a message method (any access, declared anywhere up the class chain); logs what it throws
		private static object send(MonoBehaviour b, string message)
		{
			Dictionary<string, MethodInfo> methods;
			Type type = b.GetType();
			if (!methodCache.TryGetValue(type, out methods))
			{
				methods = new Dictionary<string, MethodInfo>();
				foreach (string m in messages)
				{
					for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
					{
						MethodInfo mi = t.GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
						if (mi != null)
						{
							methods[m] = mi;
							break;
						}
					}
				}
				methodCache[type] = methods;
			}
			MethodInfo method;
			if (!methods.TryGetValue(message, out method))
				return null;
			try
			{
				return method.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		private static void wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				send(b, "Awake");
			}
			if (!b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.onEnabled = true;
				send(b, "OnEnable");
			}
		}

		private static void sleep(MonoBehaviour b)
		{
			if (b.onEnabled)
			{
				b.onEnabled = false;
				send(b, "OnDisable");
			}
		}

		private static List<MonoBehaviour> inTree(GameObject go)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
				found.Add(b);
			return found;
		}

		// AddComponent: Awake and OnEnable at once when the object is active
		internal static void added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			behaviours.Add(b);
			if (b.gameObject.activeInHierarchy)
				wake(b);
		}

		// Instantiate: the copies wake once all their fields are set
		internal static void instantiated(GameObject go)
		{
			List<MonoBehaviour> list = inTree(go);
			behaviours.AddRange(list);
			foreach (MonoBehaviour b in list)
			{
				if (b.gameObject.activeInHierarchy)
					wake(b);
			}
		}

		internal static void activeChanged(GameObject go, bool was)
		{
			if (copying > 0 || go.activeInHierarchy == was)
				return;
			foreach (MonoBehaviour b in inTree(go))
			{
				if (b.gameObject.activeInHierarchy)
					wake(b);
				else
				{
					// Deactivation stops coroutines
					sleep(b);
					b.coroutines.Clear();
				}
			}
		}

		internal static void goingAway(GameObject go)
		{
			foreach (MonoBehaviour b in inTree(go))
				componentGoingAway(b);
		}

		internal static void componentGoingAway(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			sleep(b);
			b.coroutines.Clear();
			if (b.awoken)
				send(b, "OnDestroy");
		}

		internal static void destroyLater(Object obj)
		{
			destroys.Add(obj);
		}
	}
}
