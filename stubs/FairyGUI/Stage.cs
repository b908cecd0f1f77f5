// Stand-in for FairyGUI (UI library): Stage (the host's touches turned into UI events), EventListener, EventContext.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public delegate void EventCallback0();
	public delegate void EventCallback1(EventContext context);

	public class EventListener
	{
		private readonly List<Delegate> callbacks = new List<Delegate>();

		public void Add(EventCallback0 callback)
		{
			callbacks.Add(callback);
		}

		public void Remove(EventCallback0 callback)
		{
			callbacks.Remove(callback);
		}

		internal void add(EventCallback1 callback)
		{
			callbacks.Add(callback);
		}

		internal void call(EventContext context)
		{
			foreach (Delegate d in callbacks.ToArray())
			{
				EventCallback1 c1 = d as EventCallback1;
				if (c1 != null)
					c1(context);
				else
					((EventCallback0)d)();
			}
		}
	}

	// Add(EventCallback1) stands apart so that a parameterless `delegate { }` binds to Add(EventCallback0)
	// instead of matching both
	public static class EventListenerExtensions
	{
		public static void Add(this EventListener listener, EventCallback1 callback)
		{
			listener.add(callback);
		}
	}

	public class InputEvent
	{
		// Stage coordinates: screen pixels, y down
		public Vector2 position;
	}

	public class EventContext
	{
		internal object sender;
		public InputEvent inputEvent;

		internal EventContext(object sender, InputEvent inputEvent)
		{
			this.sender = sender;
			this.inputEvent = inputEvent;
		}

		// The sender gets this touch's moves and end even off its rect
		public void CaptureTouch()
		{
			GObject o = sender as GObject;
			if (o != null && !Stage.inst.captured.Contains(o))
				Stage.inst.captured.Add(o);
		}
	}

	// Reads the pointer each frame (touches move the mouse), hit-tests it against GRoot's tree and sends
	// onTouchBegin/onTouchEnd/onClick up from the object hit, onTouchMove to the objects that captured the touch
	public class Stage : Container
	{
		internal const int TouchBegin = 0;
		internal const int TouchMove = 1;
		internal const int TouchEnd = 2;
		internal const int Click = 3;
		// A press that moves further than this is not a click
		private const float ClickDragSensitivity = 8f;

		private static Stage _inst;
		private static readonly KeyCode[] keyCodes = (KeyCode[])Enum.GetValues(typeof(KeyCode));

		private EventListener _onTouchBegin;
		private bool down;
		private Vector2 downPosition;
		private Vector2 lastPosition;
		private GObject downTarget;
		private GTextInput focus;
		internal readonly List<GObject> captured = new List<GObject>();

		private Stage() : base(null)
		{
			// Lives across scene loads, like the UI it carries
			GameObject go = new GameObject("Stage");
			UnityEngine.Object.DontDestroyOnLoad(go);
			go.AddComponent<UIContentScaler>();
			go.AddComponent<StageEngine>();
			gameObject = go;
		}

		public static Stage inst
		{
			get { return _inst ?? (_inst = new Stage()); }
		}

		public EventListener onTouchBegin { get { return _onTouchBegin ?? (_onTouchBegin = new EventListener()); } }

		// The pointer was over a shown, touchable UI object when this frame's input was handled
		public static bool isTouchOnUI
		{
			get { return overUI; }
		}

		private static bool overUI;

		private static Vector2 pointer()
		{
			Vector3 m = Input.mousePosition;
			return new Vector2(m.x, Screen.height - m.y);
		}

		private static GObject hit(Vector2 pos)
		{
			GRoot root = GRoot._inst;
			if (root == null || !root.shownHere)
				return null;
			return root.hitTest(root.fromParent(pos));
		}

		internal void update()
		{
			Vector2 pos = pointer();
			overUI = hit(pos) != null;
			bool held = Input.GetMouseButton(0);
			if (held && !down)
				begin(pos);
			else if (held && pos != lastPosition)
				move(pos);
			else if (!held && down)
				end(pos);
			if (focus != null && focus.shown)
			{
				foreach (KeyCode k in keyCodes)
				{
					int c = (int)k;
					if ((c == 8 || c == 32 || (c >= 48 && c <= 57) || (c >= 97 && c <= 122)) && Input.GetKeyDown(k))
						focus.type((char)c);
				}
			}
		}

		private void begin(Vector2 pos)
		{
			down = true;
			downPosition = pos;
			lastPosition = pos;
			captured.Clear();
			downTarget = hit(pos);
			focus = downTarget as GTextInput;
			InputEvent evt = input(pos);
			bubble(downTarget, TouchBegin, evt);
			if (_onTouchBegin != null)
				_onTouchBegin.call(new EventContext(this, evt));
		}

		private void move(Vector2 pos)
		{
			lastPosition = pos;
			InputEvent evt = input(pos);
			foreach (GObject o in captured.ToArray())
			{
				EventListener l = o.listener(TouchMove);
				if (l != null && !o.disposed)
					l.call(new EventContext(o, evt));
			}
		}

		private void end(Vector2 pos)
		{
			down = false;
			lastPosition = pos;
			InputEvent evt = input(pos);
			GObject target = hit(pos);
			List<GObject> chain = bubble(target, TouchEnd, evt);
			foreach (GObject o in captured.ToArray())
			{
				EventListener l = o.listener(TouchEnd);
				if (l != null && !o.disposed && !chain.Contains(o))
					l.call(new EventContext(o, evt));
			}
			captured.Clear();
			// A click goes to the nearest object holding both where the press began and where it ended
			if ((pos - downPosition).magnitude > ClickDragSensitivity)
				return;
			for (GObject o = downTarget; o != null; o = o.parent)
			{
				if (chain.Contains(o))
				{
					bubble(o, Click, evt);
					return;
				}
			}
		}

		private static InputEvent input(Vector2 pos)
		{
			InputEvent evt = new InputEvent();
			evt.position = pos;
			return evt;
		}

		// Calls each object's listener from the target up to GRoot; returns that chain
		private static List<GObject> bubble(GObject target, int kind, InputEvent evt)
		{
			List<GObject> chain = new List<GObject>();
			for (GObject o = target; o != null; o = o.parent)
				chain.Add(o);
			foreach (GObject o in chain)
			{
				EventListener l = o.listener(kind);
				if (l != null && !o.disposed)
					l.call(new EventContext(o, evt));
			}
			return chain;
		}
	}

	// The hidden behaviour on the Stage's GameObject: each frame, input then tweens and transitions
	internal class StageEngine : MonoBehaviour
	{
		private void Update()
		{
			Stage.inst.update();
			GTween.update(Time.deltaTime);
		}
	}
}
