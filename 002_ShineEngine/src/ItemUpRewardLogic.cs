/*
 * Item logic for one reward entry: oninit fills the icon and a "+num" label and stores the item
 * id, which runanimation later reuses to fly the icon.
 */
using ExcelConfig;
using UnityEngine;
using ShineEngine;
using FairyGUI;

/// <summary>
/// 模块逻辑
/// </summary>
public class ItemUpRewardLogic:ItemLogic
{
    public int selfItemId;

	public override void onShow()
	{
		Ctrl.log("[ItemUpReward] model 显示完成 ...");
	}
	
	public override void onUpdate(int dt)
	{
	}
	
	public override void onDispose()
	{
		Ctrl.log("[ItemUpReward] model 销毁完成 ...");
	}

    public void oninit(int itemId, int num)
    {
        selfItemId = itemId;
        model.rewardIcon.asLoader.url = Utils.getItemTextureUrl(itemId);
        model.rewardNum.text = "+" + num.ToString();
    }

    public void runanimation()
    {
        // Call oninit first; before that, selfItemId is still 0.
        Utils.createMoveItem(model.rewardIcon, selfItemId, null);
    }
	private ItemUpReward model{get{return (ItemUpReward)_model;}}
}
