// Stand-in for ShineEngine's collections (IntObjectMap, IntIntMap, SMap): maps over .NET's
// Dictionary that enumerate their values, as their callers' foreach loops expect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ShineEngine
{
	public class SMap<K,V>:IEnumerable<V>
	{
		private Dictionary<K,V> _dic;

		public SMap()
		{
			_dic=new Dictionary<K,V>();
		}

		public SMap(int capacity)
		{
			_dic=new Dictionary<K,V>(capacity);
		}

		/// <summary>default(V) when absent, so `map[k]+=v` starts from nothing.</summary>
		public V this[K key]
		{
			get {return get(key);}
			set {_dic[key]=value;}
		}

		public int Count
		{
			get {return _dic.Count;}
		}

		public void put(K key,V value)
		{
			_dic[key]=value;
		}

		public V get(K key)
		{
			V v;
			_dic.TryGetValue(key,out v);
			return v;
		}

		public bool contains(K key)
		{
			return _dic.ContainsKey(key);
		}

		public bool isEmpty()
		{
			return _dic.Count==0;
		}

		public int length()
		{
			return _dic.Count;
		}

		public void putAll(SMap<K,V> dic)
		{
			foreach(var kv in dic._dic)
				_dic[kv.Key]=kv.Value;
		}

		public V[] getValues()
		{
			return _dic.Values.ToArray();
		}

		public K[] getKeys()
		{
			return _dic.Keys.ToArray();
		}

		public void forEach(Action<K,V> func)
		{
			foreach(var kv in _dic.ToArray())
				func(kv.Key,kv.Value);
		}

		public IEnumerator<V> GetEnumerator()
		{
			return _dic.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class IntObjectMap<V>:SMap<int,V>
	{
		public IntObjectMap(int capacity):base(capacity)
		{
		}
	}

	public class IntIntMap:SMap<int,int>
	{
	}
}
