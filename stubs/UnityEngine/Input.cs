// Stand-in for UnityEngine (Unity engine): Input, whose touches (the first also moves the mouse), keys and wheel the host sets per frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		Backspace = 8,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
	}

	public static class Input
	{
		// What the host set for the next frame
		private static readonly List<Touch> nextTouches = new List<Touch>();
		private static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		private static Vector3 nextMouse;
		private static bool nextMouseHeld;
		private static float nextWheel;

		// This frame
		private static Touch[] touches = new Touch[0];
		private static readonly Dictionary<int, Vector2> lastTouch = new Dictionary<int, Vector2>();
		private static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		private static bool mouseHeld;
		private static bool lastMouseHeld;
		private static float wheel;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>
		/// Only the left button (0) exists in this stub, here and in the Down and Up checks below;
		/// any other button gives false, unlike Unity, which also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseHeld && !lastMouseHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouseHeld && lastMouseHeld;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !lastKeys.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !keys.Contains(key) && lastKeys.Contains(key);
		}

		/// <summary>
		/// Only the wheel axis is read; any other axis name gives 0 in this stub, unlike Unity,
		/// which reads the axes set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse ScrollWheel" ? wheel : 0f;
		}

		internal static void setTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			Touch t = new Touch();
			t.fingerId = fingerId;
			t.position = position;
			t.phase = phase;
			nextTouches.Add(t);
		}

		internal static void setMouse(Vector2 position, bool held)
		{
			nextMouse = position;
			nextMouseHeld = held;
		}

		internal static void setKey(KeyCode key, bool held)
		{
			if (held)
				nextKeys.Add(key);
			else
				nextKeys.Remove(key);
		}

		internal static void setWheel(float delta)
		{
			nextWheel = delta;
		}

		// Touches last one frame; the first touch also moves the mouse, as on a phone
		internal static void beginFrame()
		{
			touches = nextTouches.ToArray();
			nextTouches.Clear();
			for (int i = 0; i < touches.Length; i++)
			{
				Vector2 last;
				if (touches[i].phase != TouchPhase.Began && lastTouch.TryGetValue(touches[i].fingerId, out last))
					touches[i].deltaPosition = touches[i].position - last;
				lastTouch[touches[i].fingerId] = touches[i].position;
			}
			if (touches.Length > 0)
				setMouse(touches[0].position, touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled);
			lastMouseHeld = mouseHeld;
			mouseHeld = nextMouseHeld;
			mousePosition = nextMouse;
			lastKeys = keys;
			keys = new HashSet<KeyCode>(nextKeys);
			wheel = nextWheel;
			nextWheel = 0f;
		}
	}
}
