// Stand-in for ShineEngine (app framework): view logics (BaseLogic for views opened through
// FGUIControl.addView, ItemLogic for the logics list items build for themselves) and their life cycle.
// In the global namespace: the generated view files use them without a using.
using System;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;

/// <summary>Data a view is opened with; a child logic's data sits in __childDataDict under the child's name.</summary>
public class IShowData
{
	public SMap<string,IShowData> __childDataDict=new SMap<string,IShowData>();
}

/// <summary>
/// Logic of a view. FGUIControl.addView runs onCreate, onLoadStart, builds the model, onLoadEnd,
/// show (events bound, onShow), onEnterStart, onEnterEnd; then onUpdate / lateUpdate every frame;
/// removeView runs onExitStart, onExitEnd and doDispose (events unbound, model disposed, onDispose).
/// Child logics (bindChild) drive the parent model's child of their name and follow each step.
/// </summary>
public class BaseLogic
{
	/// <summary>Logic name (the view's name; a child logic's is its component's name in the parent).</summary>
	public string name;

	protected GComponent _model;
	protected IShowData _showData;

	private List<BaseLogic> _children=new List<BaseLogic>();
	internal bool disposed;

	public BaseLogic(string name="")
	{
		this.name=name;
	}

	/// <summary>Serial id of the open view (0 when not opened through addView).</summary>
	public int serialID
	{
		get;
		internal set;
	}

	/// <summary>The model (FairyGUI component) this logic drives.</summary>
	public GComponent model
	{
		get {return _model;}
	}

	/// <summary>Adds a child logic; it drives the child of its name in this logic's model.</summary>
	protected void bindChild(BaseLogic child)
	{
		_children.Add(child);
	}

	/// <summary>Component name in the package.</summary>
	public virtual string getModelName()
	{
		return name;
	}

	/// <summary>FairyGUI package the model is made from.</summary>
	public virtual string getPackageName()
	{
		return name;
	}

	/// <summary>Layer: views of a higher type sit above those of a lower one.</summary>
	public virtual int getViewType()
	{
		return 0;
	}

	/// <summary>Default show data, used when a view is opened without any.</summary>
	public virtual IShowData getData()
	{
		return null;
	}

	public virtual void onCreate()
	{
	}

	public virtual void onLoadStart()
	{
	}

	public virtual void onLoadEnd()
	{
	}

	public virtual void onShow()
	{
	}

	public virtual void onEnterStart()
	{
	}

	public virtual void onEnterEnd()
	{
	}

	public virtual void onUpdate(int dt)
	{
	}

	public virtual void lateUpdate()
	{
	}

	public virtual void onExitStart()
	{
	}

	public virtual void onExitEnd()
	{
	}

	public virtual void onDispose()
	{
	}

	/// <summary>Event handlers this logic wants while shown (event id to handler).</summary>
	public virtual void onGetSysRegisters(SMap<int,Action<BaseSystemEvt>> eventBindMap)
	{
	}

	/// <summary>Sets the model this logic drives.</summary>
	public void bindModel(GComponent model)
	{
		_model=model;
	}

	/// <summary>Joins the event routing and runs onShow.</summary>
	public virtual void show()
	{
		SMap<int,Action<BaseSystemEvt>> map=new SMap<int,Action<BaseSystemEvt>>();
		onGetSysRegisters(map);
		BaseSystemEvt.bind(this,map);
		onShow();
	}

	/// <summary>Closes this logic once: an open view through FGUIControl.removeView, any other logic alone (doDispose).</summary>
	public void dispose()
	{
		if(disposed)
			return;
		if(serialID>0)
		{
			GameC.fgui.removeView(serialID);
			return;
		}
		disposed=true;
		doDispose();
	}

	/// <summary>Disposes the child logics, leaves the event routing, takes the model down and runs onDispose.</summary>
	public virtual void doDispose()
	{
		foreach(BaseLogic child in _children)
			child.doDispose();
		BaseSystemEvt.unbind(this);
		_model.Dispose();
		onDispose();
	}

	// The steps FGUIControl runs; the children follow each

	internal void create(IShowData data)
	{
		_showData=data ?? getData();
		onCreate();
		onLoadStart();
		foreach(BaseLogic child in _children)
			child.create(_showData.__childDataDict.get(child.name));
	}

	internal void loadEnd(GComponent model)
	{
		_model=model;
		BaseModel baseModel=model as BaseModel;
		if(baseModel!=null && baseModel.logic==null)
			baseModel.setLogic(this);
		onLoadEnd();
		foreach(BaseLogic child in _children)
			child.loadEnd((GComponent)model.GetChild(child.name));
	}

	internal void showAll()
	{
		show();
		foreach(BaseLogic child in _children)
			child.showAll();
	}

	internal void enter()
	{
		onEnterStart();
		onEnterEnd();
		foreach(BaseLogic child in _children)
			child.enter();
	}

	internal void update(int dt)
	{
		onUpdate(dt);
		foreach(BaseLogic child in _children)
			child.update(dt);
	}

	internal void lateUpdateAll()
	{
		lateUpdate();
		foreach(BaseLogic child in _children)
			child.lateUpdateAll();
	}

	internal void exit()
	{
		foreach(BaseLogic child in _children)
			child.exit();
		onExitStart();
		onExitEnd();
	}
}

/// <summary>
/// Logic a list item builds for itself: its model binds it, registers it with FGUIControl.addItemLogic
/// (for onUpdate / lateUpdate) and calls show once its children are bound; dispose releases the logic
/// only (the model is disposed by its owner).
/// </summary>
public class ItemLogic:BaseLogic
{
	public override void doDispose()
	{
		BaseSystemEvt.unbind(this);
		onDispose();
	}
}
