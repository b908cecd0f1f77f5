/*
 * Runs a full-screen layer that hosts UI items pinned to scene objects. Callers raise an
 * add-scene-item system event. handleAddItem then builds the named component from the SceneUIView
 * package, adds it to the layer, and records its target, height and offset. Each lateUpdate
 * projects every tracked target through the main camera into layer coordinates and moves its item
 * there, dropping entries whose target or item is gone. The static show and dispose methods open
 * and close instances by serial ID.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;
using UnityEngine;

/// <summary>
/// Show data for the layer; callback, if set, runs when the model finishes loading.
/// </summary>
public class SceneUIViewData:IShowData
{
	public Action callback;
}

public class SceneUIViewLogic:BaseLogic
{
	public SceneUIViewLogic():base("SceneUIView")
	{
		bindChilds();
	}

	public SceneUIViewLogic(string name="") : base(name)
	{
		bindChilds();
	}
	
	/** 绑定全部子项 */
	private void bindChilds()
	{
	}
	
	/** 获取模型名 */
	public override string getModelName(){return "SceneUIView";}
	
	/** 获取视图类型 */
	public override int getViewType(){return 1;}
	
	/** 获取包名 */
	public override string getPackageName(){return "SceneUIView";}

	/** 构造数据 */
	public static SceneUIViewData newData()
	{
		return new SceneUIViewData();
	}

	/** 获取数据结构 */
	public override IShowData getData()
	{
		return newData();
	}

	/// <summary>
	/// Keys are the serial IDs returned by show, each mapped to itself; dispose(-1) closes the view
	/// for every key.
	/// </summary>
	private static IntIntMap serialIDDict=new IntIntMap();

	/** 显示 */
	public static int show(SceneUIViewData showData=null)
	{
		if(showData == null)
		{
			showData = newData();
		}

		int serialID = GameC.fgui.addView(new SceneUIViewLogic(),showData);

		serialIDDict[serialID] = serialID;

		return serialID;
	}
	
	/** 销毁 */
	public static void dispose(int serialID=-1)
	{
		// -1 means close every instance opened through show; any other value closes only that one
		// view.
		if(serialID == -1)
		{
			int[] keys= serialIDDict.getKeys();

			for(int i=0;i<keys.Length;i++)
			{
				GameC.fgui.removeView(keys[i],false);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID,false);
		}
	}
	
	private SceneUIView model{get{return (SceneUIView)_model;}}
	private SceneUIViewData showData{get{return (SceneUIViewData)_showData;}}
	
	public override void onCreate()
	{
		Ctrl.log("[SceneUIView] logic 构建完成 ...");
	}
	
	public override void onLoadStart()
	{
		Ctrl.log("[SceneUIView] 开始加载 model ...");
	}
	
	public override void onLoadEnd()
	{
		Ctrl.log("[SceneUIView] model 加载完成 ...");
		if(showData.callback != null)
		{
			showData.callback();
		}
	}
	
	public override void onShow()
	{
		Ctrl.log("[SceneUIView] model 显示 ...");
		// Sorting order 1 puts this layer above siblings with a lower order.
		model.sortingOrder=1;
	}
	
	public override void onEnterStart()
	{
		Ctrl.log("[SceneUIView] model 开始入场动作 ...");
	}
	
	public override void onEnterEnd()
	{
		Ctrl.log("[SceneUIView] model 完成入场动作 ...");
	}
	/// <summary>
	/// Remembered so that items added while the layer is hidden also start hidden.
	/// </summary>
	private bool isVisiable=true;
	private List<SceneUIItemBase> itemList=new List<SceneUIItemBase>();

	public override void lateUpdate()
	{
		// Walks backwards so that removing an entry inside the loop does not skip the next one.
		for(var i=itemList.Count - 1;i >= 0;i--)
		{
			var item=itemList[i];
			// If the target is destroyed or detached, its item is disposed as well. If only the
			// item is detached or gone, the entry is dropped without a dispose.
			if(item.target == null || item.target.transform.parent == null)
			{
				item.item.Dispose();
				itemList.Remove(item);
			}
			else if(item.item == null || item.item.parent == null || item.item.displayObject == null)
			{
				itemList.Remove(item);
			}
			else
			{
				GameObject target=item.target;
				
				if(target)
				{
					//计算位置
					var pos=new Vector3(target.transform.position.x,item.target_h,target.transform.position.z);

					Vector3 point=worldToScene(pos);

					point.x+=item.offset.x;
					point.y+=item.offset.y;

					// The position is written only when it changes, which skips redundant updates
					// on frames where nothing moved.
					if(point!=item.curPos)
					{
						item.item.position=point;

						item.curPos=point;
					}
				}
			}
		}
	}
	
	private Vector2 worldToScene(Vector3 position)
	{
		// The viewport point runs 0..1 with y growing upward. The return flips y because the
		// layer's y grows downward. For example, (0.5, 0.25) on a 1000x800 layer gives (500,
		// 800-200=600).
		var point=(Vector2)GameManager.game.mainCamera.WorldToViewportPoint(position);

		return new Vector2(model.width * point.x,model.height - model.height * point.y);
	}
	
	public override void onExitStart()
	{
		Ctrl.log("[SceneUIView] model 开始离场动作 ...");
	}
	
	public override void onExitEnd()
	{
		Ctrl.log("[SceneUIView] model 完成离场动作 ...");
	}
	
	public override void onDispose()
	{
		Ctrl.log("[SceneUIView] model 销毁完成 ...");
	}
	
	/** 获取系统事件绑定 */
	public override void onGetSysRegisters(SMap<int,Action<BaseSystemEvt>> eventBindMap)
	{
		eventBindMap[EnumSysEvent.addSceneItem]=handleAddItem;
	}
	
	private void handleAddItem(BaseSystemEvt evt)
	{
		EventAddSceneItemData _event=(EventAddSceneItemData) evt;

		var item = addItemView(_event.itemName,_event.target,_event.target_h,_event.offset,_event.tag);
		item.id=Utils.getGlobalID();
		// Writing the model back onto the event is what lets creators such as ItemTipLogic.create
		// read event2.item in their dispatch callback.
		_event.item=item.item;

		if(!isVisiable)
		{
			item.visiable=false;
		}
	}

	private SceneUIItemBase addItemView(string itemName,GameObject target,float target_h=0,Vector2 offset=default(Vector2),string tag="")
	{
		// itemName must name a component in the SceneUIView package, and the cast to BaseModel
		// below requires that component to be one.
		GObject view=UIPackage.CreateObject("SceneUIView",itemName);
		
		model.AddChild(view);
		
		var item=new SceneUIItemBase();
		item.item=(BaseModel)view;
		item.target=target;
		item.target_h=target_h;
		item.offset=offset;
		item.tag=tag;

		itemList.Add(item);
		return item;
	}

	public void setVisiable(bool visiable)
	{
		isVisiable=visiable;

		// This applies only to items already tracked; items added later pick up isVisiable in
		// handleAddItem.
		for(var i=itemList.Count - 1;i >= 0;i--)
		{
			var item=itemList[i];
			item.visiable=visiable;
		}
	}
}
