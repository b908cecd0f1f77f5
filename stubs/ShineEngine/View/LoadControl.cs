// Stand-in for ShineEngine (app framework): LoadControl. Art is not shipped: a loaded path gives a blank
// placeholder made from its kind (a prefab is a GameObject with a renderer, a box collider (none for an
// effect) and one child
// "mesh" with a renderer, carrying the scripts res/scene/prefabs.txt lists for it; a material a blank
// Material; a font a Font; anything else a blank Object).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ShineEngine
{
	public static class LoadControl
	{
		private static Dictionary<string,Object> _loaded=new Dictionary<string,Object>();
		/// <summary>Scripts per prefab path, from res/scene/prefabs.txt.</summary>
		private static Dictionary<string,string[]> _prefabScripts;
		/// <summary>Inactive, kept across scenes: prefab templates sit under it, out of the scene.</summary>
		private static GameObject _assetRoot;

		/// <summary>Loads one path; the callback runs on the next frame.</summary>
		public static void loadOne(string path,Action callback)
		{
			if(!_loaded.ContainsKey(path))
				_loaded[path]=makePlaceholder(path);
			TimeDriver.instance.setTimeOut(callback,0);
		}

		/// <summary>A loaded resource: the path itself, or the asset of that name in a folder loaded without extension ("a/b" holds "a/b.prefab"); null when not loaded.</summary>
		public static Object getResource(string path)
		{
			Object re;
			if(_loaded.TryGetValue(path,out re))
				return re;
			string ext=Path.GetExtension(path);
			if(ext.Length>0 && _loaded.ContainsKey(path.Substring(0,path.Length-ext.Length)))
			{
				re=makePlaceholder(path);
				_loaded[path]=re;
				return re;
			}
			Ctrl.log("[LoadControl] not loaded:",path);
			return null;
		}

		/// <summary>A new instance of a loaded prefab.</summary>
		public static GameObject getAsset(string path)
		{
			return (GameObject)Object.Instantiate(getResource(path));
		}

		private static Object makePlaceholder(string path)
		{
			string ext=Path.GetExtension(path).ToLowerInvariant();
			string name=Path.GetFileNameWithoutExtension(path);
			Object re;
			switch(ext)
			{
				case "":
					// A folder of assets: what it holds is made when asked for
					return new Object();
				case ".prefab":
					return makePrefab(path,name);
				case ".mat":
					re=new Material(Shader.Find("Standard"));
					break;
				case ".ttf":
				case ".otf":
					re=new Font();
					break;
				default:
					re=new Object();
					break;
			}
			re.name=name;
			return re;
		}

		private static GameObject makePrefab(string path,string name)
		{
			if(_assetRoot==null)
			{
				_assetRoot=new GameObject("[assets]");
				_assetRoot.SetActive(false);
				Object.DontDestroyOnLoad(_assetRoot);
			}
			GameObject go=new GameObject(name);
			go.transform.SetParent(_assetRoot.transform,false);
			go.AddComponent<MeshRenderer>().material=blankMaterial(name);
			// Effects (sceneEffect/) are particles: nothing to hit
			if(!path.StartsWith("sceneEffect/"))
				go.AddComponent<BoxCollider>();
			GameObject child=new GameObject("mesh");
			child.transform.SetParent(go.transform,false);
			child.AddComponent<MeshRenderer>().material=blankMaterial(name);

			string[] scripts;
			if(prefabScripts().TryGetValue(path,out scripts))
			{
				foreach(string s in scripts)
				{
					// "mesh/Name" goes on the child
					bool onChild=s.StartsWith("mesh/");
					addScript(onChild ? child : go,onChild ? s.Substring(5) : s);
				}
			}
			return go;
		}

		private static Material blankMaterial(string name)
		{
			Material m=new Material(Shader.Find("Standard"));
			m.name=name;
			return m;
		}

		/// <summary>
		/// Adds the game's script by class name; a renderer or GameObject field it leaves empty gets a
		/// child of that name carrying such a renderer (a MeshRenderer for a GameObject).
		/// </summary>
		private static void addScript(GameObject go,string typeName)
		{
			Type type=AppDomain.CurrentDomain.GetAssemblies().Select(a=>a.GetType(typeName)).First(t=>t!=null);
			Component c=go.AddComponent(type);
			foreach(FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				bool isObject=f.FieldType==typeof(GameObject);
				if((isObject || typeof(Renderer).IsAssignableFrom(f.FieldType)) && f.GetValue(c)==null)
				{
					GameObject part=new GameObject(f.Name);
					part.transform.SetParent(go.transform,false);
					Renderer r=(Renderer)part.AddComponent(isObject ? typeof(MeshRenderer) : f.FieldType);
					r.material=blankMaterial(f.Name);
					f.SetValue(c,isObject ? (object)part : r);
				}
			}
		}

		/// <summary>res/scene/prefabs.txt: "path: Script, mesh/Script" per line; # starts a comment.</summary>
		private static Dictionary<string,string[]> prefabScripts()
		{
			if(_prefabScripts!=null)
				return _prefabScripts;
			_prefabScripts=new Dictionary<string,string[]>();
			string file=Path.Combine(ShineSetting.resPath,"scene","prefabs.txt");
			if(!File.Exists(file))
				return _prefabScripts;
			foreach(string raw in File.ReadAllLines(file))
			{
				string line=raw.Split('#')[0].Trim();
				int colon=line.IndexOf(':');
				if(colon<0)
					continue;
				_prefabScripts[line.Substring(0,colon).Trim()]=line.Substring(colon+1).Split(',').Select(s=>s.Trim()).Where(s=>s.Length>0).ToArray();
			}
			return _prefabScripts;
		}
	}
}
