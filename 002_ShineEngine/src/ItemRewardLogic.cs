/*
 * Fills a reward list item: the item's texture goes into the icon loader and the count is shown
 * with a plus sign, so 5 reads "+5".
 */
using UnityEngine;
using FairyGUI;
using ShineEngine;

public class ItemRewardLogic : ItemLogic
{
    public void oninit(int itemId,int num)
    {
		model.rewardIcon.asLoader.url = Utils.getItemTextureUrl(itemId);
		model.rewardNum.text = "+" + num.ToString();
	}

    #region 内部属性
    //================ get|set ====================
    private new ItemReward model
    {
        get
        {
			return (ItemReward)_model;
		}
    }
	#endregion
}
