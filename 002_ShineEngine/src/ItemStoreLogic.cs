/*
 * Item logic for an owned bag entry; onInit sets its count label and its icon URL.
 */
using FairyGUI;
using ShineEngine;

/// <summary>
/// 已有物品
/// </summary>
public class ItemStoreLogic:ItemLogic
{
	public void onInit(string url, int number)
	{
		model.numberText.text= number.ToString();
        model.loadIcon.asLoader.url=url;
	}

	private ItemStore model {get{return ((ItemStore) _model);}}

}
