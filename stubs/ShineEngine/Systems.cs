// Stand-in for ShineEngine's system layer: BaseSystem<T> (life cycle and the player's save section
// of type T) and Player (systems, save and load through writeToStream / loadFromStream).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ShineEngine
{
	public abstract class BaseSystem
	{
		public virtual void onRegist()
		{
		}

		public virtual void onInitSystem()
		{
		}

		public virtual void onStartUpdate()
		{
		}

		public virtual void onUpdate(int dt)
		{
		}

		public virtual void onGetSysRegisters(SMap<int,Action<BaseSystemEvt>> eventBindMap)
		{
		}
	}

	public abstract class BaseSystem<T>:BaseSystem where T:BaseSaveData
	{
		/// <summary>The section of the current player's record whose type is T.</summary>
		public T saveData
		{
			get
			{
				BaseSaveData data=Player.instance.getData();
				foreach(FieldInfo f in data.GetType().GetFields())
				{
					if(f.FieldType==typeof(T))
						return (T)f.GetValue(data);
				}
				return null;
			}
		}
	}

	public abstract class Player
	{
		/// <summary>The current player.</summary>
		public static Player instance;

		private List<BaseSystem> _systems=new List<BaseSystem>();

		/// <summary>A new player replaces the current one, whose systems stop receiving events.</summary>
		public Player()
		{
			if(instance!=null)
			{
				foreach(BaseSystem s in instance._systems)
					BaseSystemEvt.unbind(s);
			}
			instance=this;
		}

		public abstract BaseSaveData getData();

		public virtual void preConstruct()
		{
		}

		public virtual void construct()
		{
		}

		public virtual void init()
		{
		}

		public virtual void initNewPlayer()
		{
		}

		public virtual void loadFromStream(BytesReadStream stream)
		{
		}

		public virtual void writeToStream(BytesWriteStream stream)
		{
		}

		public virtual void onPlayerLoaded()
		{
		}

		public virtual void setLanguage(int type)
		{
			CommonSetting.languageType=type;
		}

		/// <summary>Registers systems: each gets its event handlers bound.</summary>
		public void registSystems(params BaseSystem[] systems)
		{
			foreach(BaseSystem s in systems)
			{
				_systems.Add(s);
				SMap<int,Action<BaseSystemEvt>> map=new SMap<int,Action<BaseSystemEvt>>();
				s.onGetSysRegisters(map);
				BaseSystemEvt.bind(s,map);
			}
		}

		/// <summary>
		/// Constructs the player, loads it from bytes and starts its systems; with no bytes the player
		/// is new and registers first (onRegist).
		/// </summary>
		public void start(byte[] saved)
		{
			preConstruct();
			construct();
			init();
			loadFromStream(new BytesReadStream(saved ?? new byte[0]));
			if(saved==null || saved.Length==0)
			{
				foreach(BaseSystem s in _systems)
					s.onRegist();
			}
			foreach(BaseSystem s in _systems)
				s.onInitSystem();
			foreach(BaseSystem s in _systems)
				s.onStartUpdate();
			onPlayerLoaded();
		}

		public byte[] toBytes()
		{
			BytesWriteStream stream=new BytesWriteStream();
			writeToStream(stream);
			return stream.getByteArray();
		}

		/// <summary>One frame of the systems.</summary>
		public void onUpdate(int dt)
		{
			foreach(BaseSystem s in _systems)
				s.onUpdate(dt);
		}
	}
}
