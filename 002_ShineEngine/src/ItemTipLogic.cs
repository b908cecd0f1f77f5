/*
 * Manages a text tip floating above a structure. create queues an "ItemTip" scene item at the
 * structure's own height and sets its text once the item exists. hideModel and showModel toggle
 * the tip's visibility, and showModel also replaces the text.
 */
using ShineEngine;
using UnityEngine;

public class ItemTipLogic:ItemLogic
{
	private ItemTip model{get{return (ItemTip)_model;}}

	/** 结构型建筑,需要传入自己的高度 */
	public static EventAddSceneItemData create(StructureModel model,string tips)
	{
		Vector2 offset=new Vector2(0,0);
		var event2 = EventAddSceneItemData.addItem("ItemTip",model.gameObject,model.getHeight(),offset);
		event2.dispatch(()=>{
			var item=(ItemTip)event2.item;
			item.logic.initItem(tips);
		});
		return event2;
	}

	/** 初始化 */
	public void initItem(string tips)
	{
		model.tiptext.text = tips;
	}

	/** 隐藏当前建筑的提示*/
	public void hideModel()
	{
		model.displayObject.visible = false;

	}

	/** 显示当前建筑的提示*/
	public void showModel(string tips)
	{
		model.displayObject.visible = true;
		model.tiptext.text = tips;
	}
}
