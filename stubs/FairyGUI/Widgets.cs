// Stand-in for FairyGUI (UI library): GButton, GList, GTextField, GTextInput, GLoader, GImage, GGraph, GProgressBar.
using System;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI
{
	// A component hit on its whole rect
	public class GButton : GComponent
	{
		public GButton()
		{
			opaque = true;
		}
	}

	// Items from its default item, laid out by index in a column, a row or rows wrapped at its width
	public class GList : GComponent
	{
		internal string defaultItem;
		internal string layout = "SingleColumn";
		internal float lineGap;
		internal float columnGap;

		public GObject AddItemFromPool()
		{
			return AddChild(UIPackage.createFromURL(defaultItem));
		}

		public int numItems { get { return children.Count; } }

		internal override void childrenChanged()
		{
			layoutItems();
		}

		internal void layoutItems()
		{
			float cx = 0;
			float cy = 0;
			float lineSize = 0;
			foreach (GObject child in children)
			{
				if (!child.visible)
					continue;
				float w = child.width * child.scale.x;
				float h = child.height * child.scale.y;
				if (layout == "SingleRow")
				{
					child.setXY(cx, 0);
					cx += w + columnGap;
				}
				else if (layout == "FlowHorizontal")
				{
					if (cx > 0 && cx + w > width)
					{
						cx = 0;
						cy += lineSize + lineGap;
						lineSize = 0;
					}
					child.setXY(cx, cy);
					cx += w + columnGap;
					lineSize = Math.Max(lineSize, h);
				}
				else
				{
					child.setXY(0, cy);
					cy += h + lineGap;
				}
			}
		}

		// Items outside the list's rect are clipped
		internal override GObject hitTest(Vector2 local)
		{
			if (local.x < 0 || local.y < 0 || local.x >= width || local.y >= height)
				return null;
			return base.hitTest(local);
		}

		internal override void readProps(XElement e)
		{
			defaultItem = attr(e, "defaultItem", defaultItem);
			layout = attr(e, "layout", layout);
			lineGap = num(e, "lineGap", lineGap);
			columnGap = num(e, "columnGap", columnGap);
		}
	}

	public class GTextField : GObject
	{
		private string _text = "";

		public virtual string text
		{
			get { return _text; }
			set { _text = value; }
		}

		internal override void readProps(XElement e)
		{
			if (e.Attribute("text") != null)
				text = attr(e, "text", "");
		}
	}

	// Takes the keys typed while it has the focus (tapped last); onChanged after each edit
	public class GTextInput : GTextField
	{
		private EventListener _onChanged;

		public EventListener onChanged { get { return _onChanged ?? (_onChanged = new EventListener()); } }

		internal void type(char c)
		{
			string t = text;
			if (c == '\b')
			{
				if (t.Length == 0)
					return;
				text = t.Substring(0, t.Length - 1);
			}
			else
				text = t + c;
			if (_onChanged != null)
				_onChanged.call(new EventContext(this, null));
		}
	}

	// Shows the picture at url (a package item "ui://..."); nothing is drawn here
	public class GLoader : GObject
	{
		public string url;

		internal override void readProps(XElement e)
		{
			url = attr(e, "url", url);
		}
	}

	public class GImage : GObject
	{
	}

	public class GGraph : GObject
	{
	}

	public class GProgressBar : GComponent
	{
		public double value;
		public double max = 100;

		public GTweener TweenValue(double endValue, float duration)
		{
			double start = value;
			return GTween.add(this, duration, t => value = start + (endValue - start) * t);
		}

		internal override void readProps(XElement e)
		{
			value = num(e, "value", (float)value);
			max = num(e, "max", (float)max);
		}
	}
}
