/*
 * Drives a confirm bubble that floats over a scene object. create queues an add-scene-item event
 * for "ItemConfirm", and once the item exists it sets the remove-button state and attaches the
 * caller's callbacks. onShow wires each button to those callbacks, and onDispose clears them.
 */
using System;
using ShineEngine;
using UnityEngine;

public class ItemConfirmLogic:ItemLogic
{
	private ItemConfirm model{get{return (ItemConfirm)_model;}}

	public Action<ItemLogic> errorHandler=null;
	public Action<ItemLogic> rightHandler=null;
	public Action<ItemLogic> removeHandler=null;//删除操作的回调
	
	public static EventAddSceneItemData create(GameObject target,Vector2 offset,Action<ItemLogic> rightHandler,Action<ItemLogic> errorHandler,Action<ItemLogic> removeHandler = null)
	{
		var _event = EventAddSceneItemData.addItem("ItemConfirm",target,0,offset);
		_event.dispatch(()=>{
			var _item=(ItemConfirm)_event.item;
			// Controller index 0 is chosen when a remove callback is supplied and index 1 when it
			// is not, so the remove button's state follows whether there is anything to call.
			_item.showRemove.selectedIndex= removeHandler!=null ? 0 : 1; 
			_item.logic.rightHandler += rightHandler;
			_item.logic.errorHandler += errorHandler;
			_item.logic.removeHandler += removeHandler;
		});
		return _event;
	}

	public override void onShow()
	{
		Ctrl.log(new object[]{"[ItemConfirm] model 显示完成 ...",removeHandler,errorHandler});

		model.removeBtn.onClick.Add(()=>{
			Utils.playsound(GameSound.commonButton);
			if(removeHandler!=null)
				removeHandler(this);
		});
		model.errorBtn.onClick.Add(()=>{
			Utils.playsound(GameSound.closeButton);
			if(errorHandler!=null)
				errorHandler(this);
		});
		model.rightBtn.onClick.Add(()=>{
			if(rightHandler!=null)
				rightHandler(this);
		});
		
		// noerrorBtn and norightBtn fire the same error and right callbacks as errorBtn and
		// rightBtn, so both button variants act the same.
		model.noerrorBtn.onClick.Add(()=>{
			Utils.playsound(GameSound.closeButton);
			if(errorHandler!=null)
				errorHandler(this);
		});
		model.norightBtn.onClick.Add(()=>{
			if(rightHandler!=null)
				rightHandler(this);
		});
	}

	/** 清空事件绑定 */
	private void clearEvent()
	{
		// Once these are null, later clicks do nothing, because every button handler checks its
		// callback for null first.
		errorHandler=null;
		rightHandler=null;
		removeHandler=null;
	}

	public override void onDispose()
	{
		clearEvent();
	}
}
