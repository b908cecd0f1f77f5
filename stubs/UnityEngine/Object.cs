// Stand-in for UnityEngine (Unity engine): Object, GameObject and Component with Instantiate / Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		// Destroyed at the end of the frame
		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			PlayerLoop.destroyLater(obj);
		}

		internal virtual void destroyNow()
		{
			destroyed = true;
		}

		// Copy for Instantiate; GameObject and Component override it
		internal virtual Object cloneObject()
		{
			Object o = (Object)MemberwiseClone();
			o.name = name + "(Clone)";
			return o;
		}

		/// <summary>
		/// A null original throws NullReferenceException here, where Unity throws
		/// ArgumentException.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)original.cloneObject();
		}

		// The object's root survives SceneManager.LoadScene
		public static void DontDestroyOnLoad(Object target)
		{
			Component c = target as Component;
			GameObject go = c != null ? c.gameObject : (GameObject)target;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		// Components of type T on active objects (for the host)
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			// Only components are collected, so T = GameObject gives an empty array; Unity's
			// FindObjectsOfType<GameObject> returns the active game objects.
			foreach (GameObject go in GameObject.all)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					if (!c.destroyed && c is T)
						found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed;
			bool bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public sealed class GameObject : Object
	{
		// Every live game object in creation order (the scene)
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		private bool _activeSelf = true;
		private Transform _transform;
		internal bool keepOnLoad;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			attach(_transform);
			all.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = _transform; t != null; t = t.parent)
				{
					if (!t.gameObject._activeSelf)
						return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (value == _activeSelf)
				return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			PlayerLoop.activeChanged(this, was);
		}

		private void attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			attach(c);
			PlayerLoop.added(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			collect(includeInactive, found);
			return found.ToArray();
		}

		private void collect<T>(bool includeInactive, List<T> found)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T)
					found.Add((T)(object)c);
			}
			foreach (Transform child in _transform.children)
				child.gameObject.collect(includeInactive, found);
		}

		// First active object of that name
		public static GameObject Find(string name)
		{
			foreach (GameObject go in all)
			{
				// A name containing '/' is compared whole here; Unity's GameObject.Find reads it
				// as a path down the hierarchy.
				if (go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		internal override void destroyNow()
		{
			if (destroyed)
				return;
			PlayerLoop.goingAway(this);
			markDestroyed();
			_transform.SetParent(null, false);
		}

		private void markDestroyed()
		{
			destroyed = true;
			all.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in _transform.children)
				child.gameObject.markDestroyed();
		}

		internal override Object cloneObject()
		{
			return cloneTree(new Dictionary<Object, Object>());
		}

		// The copy; map takes each original object and component to its copy
		internal GameObject cloneTree(Dictionary<Object, Object> map)
		{
			PlayerLoop.copying++;
			GameObject copy = copyTree(this, map);
			PlayerLoop.copying--;
			copy.name = name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
			{
				if (kv.Key is Component && !(kv.Key is Transform))
					copyFields(kv.Key, kv.Value, map);
			}
			PlayerLoop.instantiated(copy);
			return copy;
		}

		// Same objects and components, nothing awake yet
		private static GameObject copyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go._activeSelf = src._activeSelf;
			map[src] = go;
			map[src._transform] = go._transform;
			go._transform.localPosition = src._transform.localPosition;
			go._transform.localRotation = src._transform.localRotation;
			go._transform.localScale = src._transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in src._transform.children)
			{
				GameObject cgo = copyTree(child.gameObject, map);
				cgo._transform.SetParent(go._transform, false);
			}
			return go;
		}

		// Serialized field values of one component (public or [SerializeField]; all of the stand-in's own),
		// references inside the copied tree pointing at the copies
		private static void copyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				bool own = t.Assembly == typeof(GameObject).Assembly && t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(IDictionary).IsAssignableFrom(f.FieldType))
						continue;
					if (!own && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
						continue;
					object v = f.GetValue(src);
					f.SetValue(dst, remap(v, map));
				}
			}
		}

		private static object remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null)
			{
				Object to;
				return map.TryGetValue(o, out to) ? to : v;
			}
			Array arr = v as Array;
			if (arr != null)
			{
				Array na = (Array)arr.Clone();
				for (int i = 0; i < na.Length; i++)
					na.SetValue(remap(na.GetValue(i), map), i);
				return na;
			}
			if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v)
					nl.Add(remap(e, map));
				return nl;
			}
			// Any other value, including an instance of a plain [Serializable] class, ends up
			// shared by reference between the original and the copy; Unity serializes such fields
			// by value, so its copy gets its own instance.
			return v;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal override void destroyNow()
		{
			if (destroyed)
				return;
			// Destroying a Transform here destroys its whole game object; Unity refuses, logs an
			// error and leaves both in place.
			if (this is Transform)
			{
				gameObject.destroyNow();
				return;
			}
			PlayerLoop.componentGoingAway(this);
			destroyed = true;
			gameObject.components.Remove(this);
		}

		internal override Object cloneObject()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			gameObject.cloneTree(map);
			return map[this];
		}
	}

	public class Behaviour : Component
	{
	}
}
