// Stand-in for FairyGUI (UI library): GComponent (children, controllers, transitions), GGroup, GRoot.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
	public class GComponent : GObject
	{
		internal readonly List<GObject> children = new List<GObject>();
		internal readonly List<Controller> controllers = new List<Controller>();
		internal readonly List<Transition> transitions = new List<Transition>();
		// Hit on its own rect too, not only through its children
		internal bool opaque;

		public Container container { get; private set; }

		public GComponent()
		{
			container = new Container(this);
		}

		public int numChildren { get { return children.Count; } }

		public GObject GetChildAt(int index)
		{
			return children[index];
		}

		public GObject[] GetChildren()
		{
			return children.ToArray();
		}

		public GObject GetChild(string childName)
		{
			return children.Find(c => c.name == childName);
		}

		public GObject AddChild(GObject child)
		{
			return AddChildAt(child, children.Count);
		}

		// At index, kept within the unsorted children (or by sortingOrder when it has one)
		public GObject AddChildAt(GObject child, int index)
		{
			if (child.parent != null)
				child.parent.removeChild(child);
			child.parent = this;
			children.Insert(child.sortingOrder == 0 ? Math.Min(index, sortedIndex(child)) : sortedIndex(child), child);
			childrenChanged();
			return child;
		}

		public int GetChildIndex(GObject child)
		{
			return children.IndexOf(child);
		}

		internal GObject removeChild(GObject child)
		{
			if (children.Remove(child))
			{
				child.parent = null;
				childrenChanged();
			}
			return child;
		}

		// Unsorted children keep their order ahead of the sorted ones, which go by sortingOrder
		private int sortedIndex(GObject child)
		{
			int i = 0;
			if (child.sortingOrder == 0)
			{
				while (i < children.Count && children[i].sortingOrder == 0)
					i++;
				return i;
			}
			while (i < children.Count && children[i].sortingOrder <= child.sortingOrder)
				i++;
			return i;
		}

		internal void resort(GObject child)
		{
			children.Remove(child);
			children.Insert(sortedIndex(child), child);
			childrenChanged();
		}

		internal virtual void childrenChanged()
		{
		}

		internal Controller controller(string controllerName)
		{
			return controllers.Find(c => c.name == controllerName);
		}

		public Controller GetControllerAt(int index)
		{
			return controllers[index];
		}

		public Transition GetTransitionAt(int index)
		{
			return transitions[index];
		}

		// Called once the component and its children are made from the package
		public virtual void ConstructFromXML(XML xml)
		{
		}

		public override void Dispose()
		{
			if (disposed)
				return;
			foreach (GObject child in children.ToArray())
				child.Dispose();
			base.Dispose();
		}

		internal override GObject hitTest(Vector2 local)
		{
			for (int i = children.Count - 1; i >= 0; i--)
			{
				GObject child = children[i];
				if (!child.shownHere || !child.touchable)
					continue;
				GObject hit = child.hitTest(child.fromParent(local));
				if (hit != null)
					return hit;
			}
			return opaque ? base.hitTest(local) : null;
		}

		// Controllers, children, groups and display gears, transitions, then the kind's own parts
		internal void construct(UIPackage pkg, XElement def)
		{
			SetSize(num(def, "width", width), num(def, "height", height));
			opaque = attr(def, "opaque", opaque ? "true" : "false") == "true";
			List<XElement> elements = new List<XElement>();
			foreach (XElement e in def.Elements())
			{
				string kind = e.Name.LocalName;
				if (kind == "controller")
					controllers.Add(new Controller(e));
				else if (kind == "transition")
					transitions.Add(new Transition(e));
				else
				{
					GObject child = UIObjectFactory.newChild(pkg, e);
					child.setup(e);
					child.parent = this;
					children.Add(child);
					elements.Add(e);
				}
			}
			for (int i = 0; i < elements.Count; i++)
			{
				string groupName = attr(elements[i], "group", null);
				if (groupName != null)
					children[i].group = (GGroup)GetChild(groupName);
				string gear = attr(elements[i], "display", null);
				if (gear != null)
				{
					string[] p = gear.Split(':');
					children[i].gearController = controller(p[0]);
					children[i].gearPages = Array.ConvertAll(p[1].Split(','), int.Parse);
				}
			}
			readProps(def);
			childrenChanged();
			ConstructFromXML(new XML());
		}
	}

	// Shows and hides its members together; not hit itself
	public class GGroup : GObject
	{
		internal override GObject hitTest(Vector2 local)
		{
			return null;
		}
	}

	// The root of the UI, scaled by the content scale factor to screen pixels
	public class GRoot : GComponent
	{
		internal static GRoot _inst;

		public static GRoot inst
		{
			get
			{
				if (_inst == null)
				{
					_inst = new GRoot();
					_inst.name = "GRoot";
					_inst.applyScale();
				}
				return _inst;
			}
		}

		public void SetContentScaleFactor(int designResolutionX, int designResolutionY, UIContentScaler.ScreenMatchMode screenMatchMode)
		{
			Stage.inst.gameObject.GetComponent<UIContentScaler>().apply(designResolutionX, designResolutionY);
			applyScale();
		}

		// The screen in design units
		internal void applyScale()
		{
			float f = UIContentScaler.scaleFactor;
			SetScale(f, f);
			SetSize(Screen.width / f, Screen.height / f);
		}
	}

	// Scales the UI so the design resolution fits the screen
	public class UIContentScaler : MonoBehaviour
	{
		public enum ScreenMatchMode
		{
			MatchWidthOrHeight,
		}

		public static float scaleFactor = 1f;
		public bool ignoreOrientation;

		// Match width or height: the whole design fits the screen
		internal void apply(float dx, float dy)
		{
			// A design taken for the other orientation is turned to match the screen
			if (!ignoreOrientation && (Screen.width > Screen.height) != (dx > dy))
			{
				float t = dx;
				dx = dy;
				dy = t;
			}
			scaleFactor = Math.Min(Screen.width / dx, Screen.height / dy);
		}
	}

	// Pages by index; selecting one shows the children geared to it
	public class Controller
	{
		internal string name;
		public int selectedIndex;

		internal Controller(XElement e)
		{
			name = GObject.attr(e, "name", "");
			selectedIndex = (int)GObject.num(e, "selected", 0);
		}
	}

	// A timed animation of a component; here only its length is kept, and Play calls back when it ends
	public class Transition
	{
		public delegate void PlayCompleteCallback();

		private readonly float duration;

		internal Transition(XElement e)
		{
			duration = GObject.num(e, "duration", 0);
		}

		public void Play(PlayCompleteCallback onComplete = null)
		{
			GTweener t = GTween.add(null, duration, null);
			if (onComplete != null)
				t.OnComplete(() => onComplete());
		}
	}
}
