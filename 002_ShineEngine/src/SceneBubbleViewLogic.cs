/*
 * Runs the scene-bubble layer. On addSceneBubble events it creates bubble components, keeps them
 * in a static list and, each lateUpdate, moves each one to the screen position of its target
 * GameObject. Entries whose target or component is gone are dropped and their remove listeners
 * fired. show and dispose track view serial ids in a static map. onShow keeps the model in a
 * static field so setModelVisiable can reach it. Visibility applies to existing items and, through
 * isVisiable, to items added later.
 */
using System;
using ShineEngine;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public class SceneBubbleViewLogic:BaseLogic
{

    /// <summary>
    /// Works as a set, mapping each serial id returned by show to itself, so that dispose with -1
    /// can walk every view opened here.
    /// </summary>
    private static IntIntMap serialIDDict = new IntIntMap();
    private static SceneBubbleView selfModel;
    private SceneBubbleView model { get { return (SceneBubbleView)_model; } }

    private SceneBubbleViewData showData { get { return (SceneBubbleViewData)_showData; } }

    private bool isVisiable = true;
    /// <summary>
    /// Static and shared, so the static getBubble can search it. Entries are added in addItemView
    /// and removed in lateUpdate.
    /// </summary>
    public static List<SceneUIItemBase> itemList = new List<SceneUIItemBase>();

    /** 构造 */
    public SceneBubbleViewLogic():base("SceneBubbleView")
    {
        bindChilds();
    }

    public static SceneUIItemBase getBubble(int id)
    {
        // Linear search. Returns null when no entry carries the id.
        for (int i=0;i<itemList.Count;++i)
        {
            if (itemList[i].id == id)
                return itemList[i];
        }
        return null;
    }

	/**构造*/
	public SceneBubbleViewLogic (string name ="") : base(name)
	{
		bindChilds();
	}

	private void bindChilds()
	{
	}


	/** 构建 */
	public override void onCreate()
	{
		Ctrl.log("[SceneBubbleView] logic 构建完成 ...");

	}

	/** 开始加载 */
	public override void onLoadStart()
	{
		Ctrl.log("[SceneBubbleView] 开始加载 model ...");
	}

	/** 加载完成 */
	public override void onLoadEnd()
	{
		Ctrl.log("[SceneBubbleView] model 加载完成 ...");

		// The callback runs only after the package model has loaded, so it can rely on the view
		// existing.
		if (showData.callback!=null)
		{
			showData.callback();
		}
	}

	public override string getModelName()
	{
		return "SceneBubbleView";
	}

	public override int getViewType()
	{
		return 1;
	}

	public override string getPackageName()
	{
		return "SceneBubbleView";
	}


	public static SceneBubbleViewData newData()
	{
		return new SceneBubbleViewData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(SceneBubbleViewData showData = null)
	{
		if(showData == null)
		{
			showData = newData();
		}

		int serialID = GameC.fgui.addView(new SceneBubbleViewLogic(),showData);

		serialIDDict[serialID] = serialID;

		return serialID;

	}

	public static void dispose(int serialID = -1)
	{
		// -1 means remove every view id recorded by show.
		if(serialID == -1)
		{
			int[] keys = serialIDDict.getKeys();

			for(int i = 0;i<keys.Length;++i)
			{
				GameC.fgui.removeView(keys[i]);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID);
		}
	}

    /** 显示完成(显示即初始化) */
    public override void onShow()
    {
        Ctrl.log("[SceneBubbleView] model 显示 ...");
        model.sortingOrder = 0;
        // Stored statically so setModelVisiable can reach the live view without an instance.
        selfModel = model;
    }

    /** 开始入场动作 */
    public override void onEnterStart()
    {
        Ctrl.log("[SceneBubbleView] model 开始入场动作 ...");
    }

    /** 完成入场动作 */
    public override void onEnterEnd()
    {
        Ctrl.log("[SceneBubbleView] model 完成入场动作 ...");
    }

    public override void lateUpdate()
    {
        // Walks backward so that removing the current entry does not skip the next one.
        for (int i=itemList.Count-1;i>=0;i--)
        {
            SceneUIItemBase item = itemList[i];
            // A destroyed target, or one detached from its parent, ends the bubble: the component
            // is disposed, the remove listener runs and the entry is dropped.
            if (item.target ==null || item.target.transform.parent == null)
            {
                item.item.Dispose();
                item._onUIItemListener();
                itemList.Remove(item);
                continue;
            }
            // The component was already removed or disposed elsewhere, so it is not disposed
            // again. Only the listener runs and the entry is dropped.
            if (item.item ==null || item.item.parent == null||item.item.displayObject==null)
            {
                item._onUIItemListener();
                itemList.Remove(item);
                continue;
            }
            GameObject target = item.target;
            if (target)
            {
                // Keeps the target's x and z but uses the stored height target_h as y, so the
                // bubble follows the object at a fixed world height.
                Vector3 target_width = new Vector3(target.transform.position.x,item.target_h,target.transform.position.z);
                Vector3 posiiton = worldToScene(target_width);
                posiiton.x += item.offset.x;
                posiiton.y += item.offset.y;
                
                // Writes only on change. sortingOrder follows screen y, so a bubble lower on
                // screen draws over a higher one; for example, y 300 is drawn over y 120.
                if (posiiton != item.curPos)
                {
                    item.item.position = posiiton;
                    item.curPos = posiiton;
                    item.item.sortingOrder = (int)item.curPos.y;
                }
            } 
        }
    }


    /** 猜测gui线程(做些动画什么的)猜测在显示是完成后生效 */
    public override void onUpdate(int dt)
    {

    }

    private Vector2 worldToScene(Vector3 position)
    {
        Vector2 vec2 = GameManager.game.mainCamera.WorldToViewportPoint(position);
        // Viewport coordinates run from 0 to 1 with y upward, so y is flipped to FairyGUI's
        // top-down axis. For example, viewport (0.5, 0.25) in a 1000 by 600 view gives (500, 450).
        return new Vector2(model.width * vec2.x, model.height - model.height * vec2.y);
    }

    /** 开始离场动作 */
    public override void onExitStart()
    {
        Ctrl.log("[SceneBubbleView] model 开始离场动作 ...");

    }

    /** 完成离场动作 */
    public override void onExitEnd()
    {
        Ctrl.log("[SceneBubbleView] model 完成离场动作 ...");
    }

    /** 销毁完成 */
    public override void onDispose()
    {
        Ctrl.log("[SceneBubbleView] model 销毁完成 ...");
    }


    /** 获取角色关心的所有游戏事件和刷新事件 */
    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        eventBindMap[EnumSysEvent.addSceneBubble] = (evt) => { handleAddItem(evt); };
        eventBindMap[EnumSysEvent.removeBubble] = (evt) => { handleRemoveItem(evt); };
    }

    private void handleAddItem(BaseSystemEvt evt)
    {
        EventAddSceneBubbleData data = (EventAddSceneBubbleData)evt;
        SceneUIItemBase item = addItemView(data.itemName,data.target,data.target_h,data.offset);
        // The id and component are written back to the event so its dispatch callback can find
        // this entry through getBubble.
        data.id = Utils.getGlobalID();
        item.id = data.id;
        data.item = item.item;
        // Items added while the layer is hidden start hidden.
        if (!isVisiable)
        {
            item._visiable = false;
        }
    }

    private void handleRemoveItem(BaseSystemEvt evt)
    {
        EventRemoveBubbleData data = (EventRemoveBubbleData)evt;
    }

    private SceneUIItemBase addItemView(string itemName,GameObject target,float target_h,Vector2 offset = new Vector2())
    {
        GObject item = UIPackage.CreateObject("SceneBubbleView", itemName);
        // The component is attached only when the view is parented. It is recorded in itemList
        // regardless, and lateUpdate drops it on the next frame if it has no parent.
        if (model != null && model.parent !=null)
        {
            if (item != null)
            {
                model.AddChild(item);
            }
        }


        SceneUIItemBase itemData = new SceneUIItemBase();
        itemData.item = (BaseModel)item;
        itemData.target = target;
        itemData.target_h = target_h;
        itemData.offset = offset;
        itemList.Add(itemData);

        return itemData;
    }

    public void setVisiable(bool visiable)
    {
        isVisiable = visiable;
        for (int i=itemList.Count-1;i>=0;i--)
        {
            SceneUIItemBase item = itemList[i];
            if (item != null)
            {
                item._visiable = visiable;
            }
            
        }
    }

    public static void setModelVisiable(bool visiable)
    {
        if (selfModel != null)
        {
            // Does nothing until a view has reached onShow.
            selfModel.logic.setVisiable(visiable);
        }
    }

}
