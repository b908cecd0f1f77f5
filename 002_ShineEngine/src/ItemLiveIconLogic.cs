/*
 * Shows one city service type as a pressable icon. A touch plays a quick 0.06 s press pulse, then
 * opens the city server panel for this service ID, tags matching buildings, shows the map grid and
 * hides the build button view.
 */
using FairyGUI;
using UnityEngine;
using ShineEngine;
public class ItemLiveIconLogic : ItemLogic
{
	public GServicetypeConfig selfConfig;
	private new ItemLiveIcon model
	{
		get
		{
			return (ItemLiveIcon)_model;
		}
	}
	public void onInit(GServicetypeConfig config)
	{
		selfConfig = config;
		model.loaderIcon.asLoader.url = "ui://Common/" + config.yesicon;
		model.iconName.text = config.name;
		listenHandler();
	}
	public void listenHandler()
	{
		model.onTouchBegin.Add(open);
	}
	public void open()
	{
		Utils.playsound(GameSound.commonButton);
		model.TweenScale(new Vector2(0.8f, 0.8f), 0.06f).OnComplete(delegate
		{
			model.TweenScale(new Vector2(1f, 1f), 0.06f).OnComplete(delegate
			{
				UICityServerPanelData uICityServerPanelData = UICityServerPanelLogic.newData();
				uICityServerPanelData.serviceType = selfConfig.ID;
				GameManager.game.buildManager.setOtherTagMaterials("CityServer", Utils.getCityServerTypeTag(selfConfig.ID));
				UICityServerPanelLogic.show(uICityServerPanelData);
				GameManager.game.mapBlockManager.setMapGrid(true);
				UIBuildButtonViewLogic.hidePanel();
			});
		});
	}
	public void setState(int state)
	{
		// State 2 grays out the icon and blocks touch. States 0 and 1 swap the yes and no icons,
		// except for ID 5, whose icon stays unchanged.
		model.loaderIcon.displayObject.grayed = state == 2;
		model.touchable = !(state == 2);
		if (selfConfig.ID != 5)
		{
			if (state == 0)
			{
				model.loaderIcon.asLoader.url = "ui://Common/" + selfConfig.yesicon;
			}
			else if (state == 1)
			{
				model.loaderIcon.asLoader.url = "ui://Common/" + selfConfig.noicon;
			}
		}
	}
}
