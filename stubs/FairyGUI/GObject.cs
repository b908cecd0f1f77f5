// Stand-in for FairyGUI (UI library): GObject, the base of every UI object, with its place, look and events.
using System;
using System.Globalization;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI
{
	public class GObject
	{
		public string name = "";
		public GComponent parent { get; internal set; }
		// Null once disposed
		public DisplayObject displayObject { get; internal set; }

		private float _x;
		private float _y;
		private float _z;
		private float _width;
		private float _height;
		private float _scaleX = 1f;
		private float _scaleY = 1f;
		private bool _visible = true;
		private int _sortingOrder;
		internal bool disposed;
		// Its group (visible only with the group) and its display gear (visible on some pages of a controller)
		internal GGroup group;
		internal Controller gearController;
		internal int[] gearPages;

		/// <summary>
		/// Plain fields here, so setting rotation, alpha, touchable or grayed changes only the
		/// stored value; in FairyGUI these are properties that also update the display object.
		/// </summary>
		public float rotation;
		public float alpha = 1f;
		public bool touchable = true;
		public bool grayed;
		public Vector2 pivot;
		public bool pivotAsAnchor;

		private EventListener _onClick;
		private EventListener _onTouchBegin;
		private EventListener _onTouchMove;
		private EventListener _onTouchEnd;

		public GObject()
		{
			displayObject = new DisplayObject(this);
		}

		public float x
		{
			get { return _x; }
			set { setXY(value, _y); }
		}

		public Vector3 position
		{
			get { return new Vector3(_x, _y, _z); }
			set
			{
				_z = value.z;
				setXY(value.x, value.y);
			}
		}

		/// <summary>
		/// Only stores the position, and SetXY is internal here; in FairyGUI SetXY is public and
		/// also moves the display object.
		/// </summary>
		internal void setXY(float xv, float yv)
		{
			_x = xv;
			_y = yv;
		}

		/// <summary>
		/// Width and height are read-only here, so only SetSize (also called by setup) changes the
		/// size; in FairyGUI width and height also have setters.
		/// </summary>
		public float width
		{
			get { return _width; }
		}

		public float height
		{
			get { return _height; }
		}

		public Vector2 size
		{
			get { return new Vector2(_width, _height); }
		}

		public void SetSize(float wv, float hv)
		{
			_width = wv;
			_height = hv;
			layoutParent();
		}

		public Vector2 scale
		{
			get { return new Vector2(_scaleX, _scaleY); }
			set { SetScale(value.x, value.y); }
		}

		public void SetScale(float sx, float sy)
		{
			_scaleX = sx;
			_scaleY = sy;
		}

		public bool visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				layoutParent();
			}
		}

		// Not grayed and touchable; setting it sets both
		public bool enabled
		{
			get { return !grayed && touchable; }
			set
			{
				grayed = !value;
				touchable = value;
			}
		}

		// Children with a higher order come later (drawn on top); 0 keeps the child among the unsorted ones
		public int sortingOrder
		{
			get { return _sortingOrder; }
			set
			{
				// A negative order is kept as given here, while FairyGUI turns a negative sorting
				// order into 0.
				if (_sortingOrder == value)
					return;
				_sortingOrder = value;
				if (parent != null)
					parent.resort(this);
			}
		}

		public EventListener onClick { get { return _onClick ?? (_onClick = new EventListener()); } }
		public EventListener onTouchBegin { get { return _onTouchBegin ?? (_onTouchBegin = new EventListener()); } }
		public EventListener onTouchMove { get { return _onTouchMove ?? (_onTouchMove = new EventListener()); } }
		public EventListener onTouchEnd { get { return _onTouchEnd ?? (_onTouchEnd = new EventListener()); } }

		internal EventListener listener(int kind)
		{
			switch (kind)
			{
				case Stage.TouchBegin: return _onTouchBegin;
				case Stage.TouchMove: return _onTouchMove;
				case Stage.TouchEnd: return _onTouchEnd;
				default: return _onClick;
			}
		}

		public GLoader asLoader { get { return this as GLoader; } }
		public GList asList { get { return this as GList; } }
		public GProgressBar asProgress { get { return this as GProgressBar; } }

		// Host: drawn on screen - this and every parent up to GRoot shown
		public bool shown
		{
			get
			{
				for (GObject o = this; o != null; o = o.parent)
				{
					if (!o.shownHere)
						return false;
					if (o == GRoot._inst)
						return true;
				}
				return false;
			}
		}

		// Own flag, display object, group and display gear
		internal bool shownHere
		{
			get
			{
				return _visible && displayObject != null && displayObject.visible
					&& (group == null || group.shownHere)
					&& (gearController == null || Array.IndexOf(gearPages, gearController.selectedIndex) >= 0);
			}
		}

		// A point in this object's space to its parent's: scaled and rotated about the pivot
		internal Vector2 toParent(Vector2 p)
		{
			float px = pivot.x * _width;
			float py = pivot.y * _height;
			float dx = (p.x - px) * _scaleX;
			float dy = (p.y - py) * _scaleY;
			if (rotation != 0f)
			{
				double r = rotation * Math.PI / 180.0;
				float c = (float)Math.Cos(r);
				float s = (float)Math.Sin(r);
				float rx = dx * c - dy * s;
				dy = dx * s + dy * c;
				dx = rx;
			}
			return pivotAsAnchor ? new Vector2(_x + dx, _y + dy) : new Vector2(_x + px + dx, _y + py + dy);
		}

		internal Vector2 fromParent(Vector2 p)
		{
			float px = pivot.x * _width;
			float py = pivot.y * _height;
			float dx = pivotAsAnchor ? p.x - _x : p.x - _x - px;
			float dy = pivotAsAnchor ? p.y - _y : p.y - _y - py;
			if (rotation != 0f)
			{
				double r = -rotation * Math.PI / 180.0;
				float c = (float)Math.Cos(r);
				float s = (float)Math.Sin(r);
				float rx = dx * c - dy * s;
				dy = dx * s + dy * c;
				dx = rx;
			}
			return new Vector2(_scaleX == 0f ? 0f : dx / _scaleX + px, _scaleY == 0f ? 0f : dy / _scaleY + py);
		}

		// To stage (screen pixel, y down) coordinates
		public Vector2 LocalToGlobal(Vector2 pt)
		{
			for (GObject o = this; o != null; o = o.parent)
				pt = o.toParent(pt);
			return pt;
		}

		// Host: the bounds of a local rect on the stage
		public Rect LocalToGlobal(Rect rect)
		{
			Vector2 a = LocalToGlobal(new Vector2(rect.xMin, rect.yMin));
			Vector2 b = LocalToGlobal(new Vector2(rect.xMax, rect.yMin));
			Vector2 c = LocalToGlobal(new Vector2(rect.xMin, rect.yMax));
			Vector2 d = LocalToGlobal(new Vector2(rect.xMax, rect.yMax));
			float x0 = Math.Min(Math.Min(a.x, b.x), Math.Min(c.x, d.x));
			float y0 = Math.Min(Math.Min(a.y, b.y), Math.Min(c.y, d.y));
			float x1 = Math.Max(Math.Max(a.x, b.x), Math.Max(c.x, d.x));
			float y1 = Math.Max(Math.Max(a.y, b.y), Math.Max(c.y, d.y));
			return new Rect(x0, y0, x1 - x0, y1 - y0);
		}

		// The topmost touchable object under a point given in this object's space
		internal virtual GObject hitTest(Vector2 local)
		{
			return local.x >= 0 && local.y >= 0 && local.x < _width && local.y < _height ? this : null;
		}

		private void layoutParent()
		{
			GList list = parent as GList;
			if (list != null)
				list.layoutItems();
		}

		public void RemoveFromParent()
		{
			if (parent != null)
				parent.removeChild(this);
		}

		public virtual void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			RemoveFromParent();
			displayObject.destroy();
			displayObject = null;
		}

		public GTweener TweenMove(Vector2 endValue, float duration)
		{
			Vector2 start = new Vector2(_x, _y);
			return GTween.add(this, duration, t =>
			{
				Vector2 v = Vector2.Lerp(start, endValue, t);
				setXY(v.x, v.y);
			});
		}

		public GTweener TweenMoveX(float endValue, float duration)
		{
			float start = _x;
			return GTween.add(this, duration, t => setXY(start + (endValue - start) * t, _y));
		}

		public GTweener TweenMoveY(float endValue, float duration)
		{
			float start = _y;
			return GTween.add(this, duration, t => setXY(_x, start + (endValue - start) * t));
		}

		public GTweener TweenScale(Vector2 endValue, float duration)
		{
			Vector2 start = scale;
			return GTween.add(this, duration, t =>
			{
				Vector2 v = Vector2.Lerp(start, endValue, t);
				SetScale(v.x, v.y);
			});
		}

		public GTweener TweenRotate(float endValue, float duration)
		{
			float start = rotation;
			return GTween.add(this, duration, t => rotation = start + (endValue - start) * t);
		}

		public GTweener TweenFade(float endValue, float duration)
		{
			float start = alpha;
			return GTween.add(this, duration, t => alpha = start + (endValue - start) * t);
		}

		// Placement and look from a child's element in its parent's definition
		internal void setup(XElement e)
		{
			name = attr(e, "name", name);
			setXY(num(e, "x", _x), num(e, "y", _y));
			SetSize(num(e, "width", _width), num(e, "height", _height));
			string s = attr(e, "scale", null);
			if (s != null)
			{
				Vector2 v = vec(s);
				SetScale(v.x, v.y);
			}
			s = attr(e, "pivot", null);
			if (s != null)
				pivot = vec(s);
			pivotAsAnchor = attr(e, "anchor", pivotAsAnchor ? "true" : "false") == "true";
			rotation = num(e, "rotation", rotation);
			alpha = num(e, "alpha", alpha);
			_visible = attr(e, "visible", "true") == "true";
			touchable = attr(e, "touchable", touchable ? "true" : "false") == "true";
			grayed = attr(e, "grayed", grayed ? "true" : "false") == "true";
			readProps(e);
		}

		// What a kind of object reads besides placement: text, url, title ...
		internal virtual void readProps(XElement e)
		{
		}

		internal static string attr(XElement e, string key, string def)
		{
			XAttribute a = e.Attribute(key);
			return a != null ? a.Value : def;
		}

		internal static float num(XElement e, string key, float def)
		{
			XAttribute a = e.Attribute(key);
			return a != null ? float.Parse(a.Value, CultureInfo.InvariantCulture) : def;
		}

		private static Vector2 vec(string s)
		{
			string[] p = s.Split(',');
			return new Vector2(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
		}
	}

	// The drawn side of a UI object: its own visible/grayed switches and a GameObject made when asked for
	public class DisplayObject
	{
		public bool visible = true;
		public bool grayed;
		internal GObject owner;
		private GameObject _gameObject;

		internal DisplayObject(GObject owner)
		{
			this.owner = owner;
		}

		public GameObject gameObject
		{
			get
			{
				if (_gameObject == null)
				{
					_gameObject = new GameObject(owner != null && owner.name != "" ? owner.name : GetType().Name);
					_gameObject.transform.SetParent(Stage.inst.gameObject.transform, false);
				}
				return _gameObject;
			}
			internal set { _gameObject = value; }
		}

		internal void destroy()
		{
			if (_gameObject != null)
				UnityEngine.Object.Destroy(_gameObject);
		}
	}

	// Holds a component's children; a list's container moves when the list scrolls (never here)
	public class Container : DisplayObject
	{
		public float x;

		internal Container(GObject owner) : base(owner)
		{
		}
	}
}
