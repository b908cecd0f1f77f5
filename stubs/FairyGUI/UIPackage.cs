// Stand-in for FairyGUI (UI library): UIPackage (packages read from res/ui/<name>.xml), UIObjectFactory, UIConfig, FontManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI
{
	// A package is one file, res/ui/<name>.xml, read when first used:
	// <package id="9ex6mw22" name="UIBuildButtonView">
	//   <component id="9y1g1x" name="UIHousePanel" width="" height="" [extension="Button|ProgressBar"] [opaque="true"]>
	//     <controller name="" selected="0"/>   in GetControllerAt order
	//     <transition duration="0.5"/>          in GetTransitionAt order
	//     children in GetChildAt order: component (src = component id or name, pkg = another package's id or name),
	//     list (defaultItem = "ui://pkgId+compId", layout = SingleColumn|SingleRow|FlowHorizontal, lineGap, columnGap),
	//     text, richtext, input (text), loader (url), image, graph, group, button, progressbar (value, max);
	//     each with name x y width height, optionally visible touchable grayed alpha rotation scale="x,y"
	//     pivot="x,y" anchor="true" group="a group's name" display="controller name:page,page"
	public class UIPackage
	{
		private static readonly List<UIPackage> packages = new List<UIPackage>();

		internal string id;
		internal string name;
		// Component definitions by id and by name
		private readonly Dictionary<string, XElement> items = new Dictionary<string, XElement>();

		public static GObject CreateObject(string pkgName, string resName)
		{
			return find(pkgName).create(resName);
		}

		// "ui://pkgId+itemId" (ids of 8 characters) or "ui://pkgName/resName"
		internal static GObject createFromURL(string url)
		{
			string rest = url.Substring("ui://".Length);
			int slash = rest.IndexOf('/');
			if (slash >= 0)
				return CreateObject(rest.Substring(0, slash), rest.Substring(slash + 1));
			return find(rest.Substring(0, 8)).create(rest.Substring(8));
		}

		// A loaded package by name or id, else the file in res/ui with that name or id; a missing file throws
		internal static UIPackage find(string key)
		{
			UIPackage pkg = packages.Find(p => p.name == key || p.id == key);
			if (pkg != null)
				return pkg;
			string dir = folder();
			string file = Path.Combine(dir, key + ".xml");
			if (!File.Exists(file) && Directory.Exists(dir))
			{
				foreach (string f in Directory.GetFiles(dir, "*.xml"))
				{
					if (GObject.attr(XDocument.Load(f).Root, "id", null) == key)
						file = f;
				}
			}
			XElement root = XDocument.Load(file).Root;
			pkg = new UIPackage();
			pkg.id = GObject.attr(root, "id", "");
			pkg.name = GObject.attr(root, "name", "");
			foreach (XElement c in root.Elements("component"))
			{
				pkg.items[GObject.attr(c, "id", "")] = c;
				pkg.items[GObject.attr(c, "name", "")] = c;
			}
			packages.Add(pkg);
			return pkg;
		}

		// res/ui in the working directory or a folder above it, or above the program
		private static string folder()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "res", "ui");
					if (Directory.Exists(p))
						return p;
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "res", "ui");
		}

		internal GObject create(string res)
		{
			XElement def;
			if (!items.TryGetValue(res, out def))
				throw new KeyNotFoundException("FairyGUI: no component " + res + " in package " + name);
			string url = "ui://" + id + GObject.attr(def, "id", "");
			GComponent obj = UIObjectFactory.newComponent(url, GObject.attr(def, "extension", ""));
			obj.name = GObject.attr(def, "name", "");
			obj.construct(this, def);
			return obj;
		}
	}

	public static class UIObjectFactory
	{
		public delegate GComponent GComponentCreator();
		public delegate GLoader GLoaderCreator();
		public delegate GTextField GTextFieldCreator();

		private static readonly Dictionary<string, GComponentCreator> extensions = new Dictionary<string, GComponentCreator>();
		private static GLoaderCreator loaderCreator;
		private static GTextFieldCreator textFieldCreator;

		// The component at url is made as the creator's class
		public static void SetPackageItemExtension(string url, GComponentCreator creator)
		{
			extensions[url] = creator;
		}

		// Every loader child is made by this creator
		public static void SetLoaderExtension(GLoaderCreator creator)
		{
			loaderCreator = creator;
		}

		// Every text and rich text child is made by this creator
		public static void SetTextFieldExtension(GTextFieldCreator creator)
		{
			textFieldCreator = creator;
		}

		internal static GComponent newComponent(string url, string extension)
		{
			GComponentCreator creator;
			if (extensions.TryGetValue(url, out creator))
				return creator();
			if (extension == "Button")
				return new GButton();
			if (extension == "ProgressBar")
				return new GProgressBar();
			return new GComponent();
		}

		internal static GObject newChild(UIPackage pkg, XElement e)
		{
			switch (e.Name.LocalName)
			{
				case "component":
					string other = GObject.attr(e, "pkg", null);
					return (other != null ? UIPackage.find(other) : pkg).create(GObject.attr(e, "src", ""));
				case "list": return new GList();
				case "text":
				case "richtext": return textFieldCreator != null ? textFieldCreator() : new GTextField();
				case "input": return new GTextInput();
				case "loader": return loaderCreator != null ? loaderCreator() : new GLoader();
				case "image": return new GImage();
				case "graph": return new GGraph();
				case "group": return new GGroup();
				case "button": return new GButton();
				case "progressbar": return new GProgressBar();
				default: throw new InvalidDataException("FairyGUI: unknown child type " + e.Name.LocalName);
			}
		}
	}

	public static class UIConfig
	{
		public static string defaultFont = "";
	}

	public class BaseFont
	{
		internal string name;
	}

	public class DynamicFont : BaseFont
	{
		public DynamicFont(string name, Font font)
		{
			this.name = name;
		}
	}

	public static class FontManager
	{
		private static readonly Dictionary<string, BaseFont> fonts = new Dictionary<string, BaseFont>();

		public static void RegisterFont(BaseFont font)
		{
			fonts[font.name] = font;
		}
	}
}

namespace FairyGUI.Utils
{
	// What ConstructFromXML is handed; nothing reads the definition from it, so it holds none
	public class XML
	{
		internal XML()
		{
		}
	}
}
