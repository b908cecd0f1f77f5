// Stand-in for ShineEngine (app framework): FGUIControl, which opens and closes views (serial ids),
// keeps the item logics and gives both their frame updates; the views of a type share a layer.
using System;
using System.Collections.Generic;
using FairyGUI;

namespace ShineEngine
{
	public class FGUIControl
	{
		/// <summary>Turns a text (a language key) into what is shown; the game sets it in init.</summary>
		public static Func<string,string> getlanguage=(string text)=>text;

		private int _serialID;
		/// <summary>Open views in opening order.</summary>
		private List<BaseLogic> _openViews=new List<BaseLogic>();
		private List<BaseLogic> _items=new List<BaseLogic>();
		private Dictionary<int,GComponent> _layers=new Dictionary<int,GComponent>();

		/// <summary>Text fields and loaders are made as the framework's own, then the game's components are registered.</summary>
		public virtual void init()
		{
			UIObjectFactory.SetLoaderExtension(()=>new FGUILoader());
			UIObjectFactory.SetTextFieldExtension(()=>new FGUITextField());
			onRegisteredCom();
		}

		/// <summary>Fits the UI to the screen; the game sets the design size.</summary>
		public virtual void onAdapterScreen()
		{
		}

		/// <summary>The game registers its component classes here.</summary>
		protected virtual void onRegisteredCom()
		{
		}

		/// <summary>A view has been shown.</summary>
		protected virtual void onShowView(BaseLogic logic)
		{
		}

		/// <summary>A view has been disposed.</summary>
		protected virtual void onDisposeView(BaseLogic logic)
		{
		}

		/// <summary>Opens a view: builds its model from its package, shows it above the views of lower types and runs its life cycle (and its child logics'). Returns its serial id.</summary>
		public int addView(BaseLogic logic,IShowData showData)
		{
			int serialID=++_serialID;
			logic.serialID=serialID;
			_openViews.Add(logic);
			logic.create(showData);
			GComponent model=(GComponent)UIPackage.CreateObject(logic.getPackageName(),logic.getModelName());
			layer(logic.getViewType()).AddChild(model);
			logic.loadEnd(model);
			logic.showAll();
			onShowView(logic);
			logic.enter();
			return serialID;
		}

		/// <summary>The views of a type share one full-screen layer under GRoot, below the layers of higher
		/// types (at the top when none), so a view's sortingOrder orders it only within its layer.</summary>
		private GComponent layer(int viewType)
		{
			GComponent layer;
			if(_layers.TryGetValue(viewType,out layer))
				return layer;
			layer=new GComponent();
			layer.name="layer"+viewType;
			layer.SetSize(GRoot.inst.width,GRoot.inst.height);
			int index=GRoot.inst.numChildren;
			foreach(KeyValuePair<int,GComponent> higher in _layers)
			{
				if(higher.Key>viewType)
					index=Math.Min(index,GRoot.inst.GetChildIndex(higher.Value));
			}
			GRoot.inst.AddChildAt(layer,index);
			_layers[viewType]=layer;
			return layer;
		}

		/// <summary>Closes a view by serial id (an id already closed is ignored): exit, dispose, then onDisposeView. Exit actions run at once either way.</summary>
		public void removeView(int serialID,bool playExit=true)
		{
			BaseLogic logic=_openViews.Find(v=>v.serialID==serialID);
			if(logic==null)
				return;
			_openViews.Remove(logic);
			logic.disposed=true;
			logic.exit();
			logic.doDispose();
			onDisposeView(logic);
		}

		/// <summary>Registers an item logic for frame updates.</summary>
		public void addItemLogic(BaseLogic logic)
		{
			_items.Add(logic);
		}

		public void removeItemLogic(BaseLogic logic)
		{
			_items.Remove(logic);
		}

		/// <summary>One frame: onUpdate of the open views, then of the live item logics.</summary>
		public void onUpdate(int dt)
		{
			foreach(BaseLogic view in _openViews.ToArray())
			{
				if(_openViews.Contains(view))
					view.update(dt);
			}
			foreach(BaseLogic item in _items.ToArray())
			{
				if(!item.disposed && _items.Contains(item))
					item.onUpdate(dt);
			}
		}

		/// <summary>After the frame: lateUpdate of the open views and live item logics.</summary>
		public void lateUpdate()
		{
			foreach(BaseLogic view in _openViews.ToArray())
			{
				if(_openViews.Contains(view))
					view.lateUpdateAll();
			}
			foreach(BaseLogic item in _items.ToArray())
			{
				if(!item.disposed && _items.Contains(item))
					item.lateUpdate();
			}
		}
	}
}
