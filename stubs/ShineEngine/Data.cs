// Stand-in for ShineEngine's data base classes: BaseData / BaseConfig (byte-stream records),
// BaseSaveData, BaseSaveDataLevelUp, BaseDynamicData with DynamicDataPool, IConfigEx.
using System;
using System.Collections.Generic;

/// <summary>A section of the saved player record (serialized as JSON by the game); the game's save
/// sections name it without a using, so it stands in the global namespace.</summary>
public class BaseSaveData
{
}

namespace ShineEngine
{
	public class BaseData
	{
		public void readBytesSimple(BytesReadStream stream)
		{
			toReadBytesSimple(stream);
		}

		protected virtual void toReadBytesSimple(BytesReadStream stream)
		{
		}

		protected virtual void toWriteBytesSimple(BytesWriteStream stream)
		{
		}
	}

	/// <summary>One config row.</summary>
	public class BaseConfig:BaseData
	{
		/// <summary>Called after a table is read; rows override it to build derived values.</summary>
		public virtual void refresh()
		{
		}
	}

	/// <summary>A save-data upgrade step.</summary>
	public interface BaseSaveDataLevelUp
	{
	}

	/// <summary>Config extension: built and initialised once every table is read.</summary>
	public interface IConfigEx
	{
		void onInit();
	}

	/// <summary>Pooled data with a type id.</summary>
	public class BaseDynamicData
	{
		public int type;

		public BaseDynamicData(int type)
		{
			this.type=type;
		}

		/// <summary>Called each time the instance is taken from its pool.</summary>
		public virtual void onUse()
		{
		}

		/// <summary>Releases the instance; subclasses return it to their pool.</summary>
		public virtual void dispose()
		{
		}
	}

	public class DynamicDataPool<T> where T:class
	{
		private Func<T> _create;
		private Stack<T> _free=new Stack<T>();

		public DynamicDataPool(Func<T> create)
		{
			_create=create;
		}

		public T getOne()
		{
			return _free.Count>0 ? _free.Pop() : _create();
		}

		public void recycleOne(T obj)
		{
			if(!_free.Contains(obj))
				_free.Push(obj);
		}

		public void preCache(int count)
		{
			while(_free.Count<count)
				_free.Push(_create());
		}
	}
}
