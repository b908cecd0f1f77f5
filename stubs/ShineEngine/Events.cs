// Stand-in for ShineEngine's system events: BaseSystemEvt routes an event id to every handler bound
// through onGetSysRegisters (by systems, scenes and views) and tells its sender when all are done.
using System;
using System.Collections.Generic;

namespace ShineEngine
{
	public class BaseSystemEvt:BaseDynamicData
	{
		private static Dictionary<int,List<KeyValuePair<object,Action<BaseSystemEvt>>>> _handlers=new Dictionary<int,List<KeyValuePair<object,Action<BaseSystemEvt>>>>();

		/// <summary>Adds an owner's handlers (from its onGetSysRegisters) to the routing.</summary>
		public static void bind(object owner,SMap<int,Action<BaseSystemEvt>> map)
		{
			foreach(int key in map.getKeys())
			{
				List<KeyValuePair<object,Action<BaseSystemEvt>>> list;
				if(!_handlers.TryGetValue(key,out list))
					_handlers[key]=list=new List<KeyValuePair<object,Action<BaseSystemEvt>>>();
				list.Add(new KeyValuePair<object,Action<BaseSystemEvt>>(owner,map[key]));
			}
		}

		/// <summary>Removes every handler an owner bound.</summary>
		public static void unbind(object owner)
		{
			foreach(var list in _handlers.Values)
				list.RemoveAll(p=>p.Key==owner);
		}

		private int _pending;
		private Action _callback;
		private Action _asyncFinishCall;

		public BaseSystemEvt(int id):base(id)
		{
		}

		/// <summary>A handler that sets this finishes later, when it calls it.</summary>
		public Action asyncFinishCall
		{
			get {return _asyncFinishCall;}
			set
			{
				if(value==null)
				{
					_asyncFinishCall=null;
					return;
				}
				_pending++;
				bool done=false;
				_asyncFinishCall=()=>
				{
					value();
					if(!done)
					{
						done=true;
						finishOne();
					}
				};
			}
		}

		public void dispatch()
		{
			dispatch(null);
		}

		/// <summary>Runs every handler of this id; callback once all (async ones too) are done.</summary>
		public void dispatch(Action callback)
		{
			_callback=callback;
			_pending=1;
			_asyncFinishCall=null;
			List<KeyValuePair<object,Action<BaseSystemEvt>>> list;
			if(_handlers.TryGetValue(type,out list))
			{
				foreach(var p in list.ToArray())
					p.Value(this);
			}
			finishOne();
		}

		private void finishOne()
		{
			if(--_pending==0 && _callback!=null)
			{
				Action c=_callback;
				_callback=null;
				c();
			}
		}
	}
}
