/*
 * Tracks one required item against the bag. init records the needed and owned counts and shows
 * them as owned/needed. canUpgrade and getNeedNumber answer from those stored counts until init is
 * called again.
 */
using ShineEngine;
using shineFgui;

/// <summary>
/// buyItemInfo逻辑
/// </summary>
public class buyItemInfoLogic:ItemLogic
{
	private int needNumber;

	private int bagNumberproperty;

	public override void onShow()
	{
		Ctrl.log("[buyItemInfo] model 显示完成 ...");
	}

	/// <summary>
	/// The owned count is 0 when the bag has no entry. For example, owning 3 of 5 shows 3/5 in the
	/// second color and getNeedNumber returns 2, while owning 7 of 5 returns -2.
	/// </summary>
	public void init(SDItemData config)
    {
		model.itemIcon.asLoader.url = Utils.getItemTextureUrl(config.type);
		SDItemData itemData = BagSystemUtils.getItemData(config.type);
		int num = 0;
		if (itemData != null)
		{
			num = BagSystemUtils.getItemData(config.type).num;
		}
		needNumber = config.num;
		bagNumberproperty = num;
		model.needNumber.text = "[color=#48505f]" + num + "/" + config.num + "[/color]";
		if (num < config.num)
        {
			model.needNumber.text = "[color=#f35a5c]" + num + "/" + config.num + "[/color]";
		}
	}

	public override void onUpdate(int dt)
	{

	}

	public override void onDispose()
	{
		Ctrl.log("[buyItemInfo] model 销毁完成 ...");
	}

	/// <summary>
	/// Before init runs, both counts are 0, so this returns true.
	/// </summary>
	public bool canUpgrade()
    {
		return bagNumberproperty >= needNumber;
    }
	
	public int getNeedNumber()
    {
		return needNumber - bagNumberproperty;
	}
	
	private buyItemInfo model => (buyItemInfo)_model;
}
