/*
 * On init, indexes every factory output config twice: by item id in outPutItem, and grouped by
 * factory id in typeFactroy.
 */
using System.Collections.Generic;
using ShineEngine;

public class GFactroyoutputConfigEx:IConfigEx
{
	public static SMap<int,List<GFactoryoutputConfig>> typeFactroy = new SMap<int, List<GFactoryoutputConfig>>();
	public static SMap<int, GFactoryoutputConfig> outPutItem = new SMap<int, GFactoryoutputConfig>();//itemid为key value 为产出配置
	public void onInit()
	{

		foreach (GFactoryoutputConfig config in GFactoryoutputConfig.getGDic())
		{
			outPutItem.put(config.itemid, config);//工厂能生产的物品

			int type = config.factoryid;
			// The first config for a factory id creates its list; later ones append in getGDic
			// order.
			if (typeFactroy.contains(type))
			{
				typeFactroy[type].Add(config);
			}
			else
			{
				typeFactroy.put(type, new List<GFactoryoutputConfig>() {config});
			}
		}
    }
}
