/*
 * On init, groups every service building config into lists keyed by servicetype, each list in the
 * order getGDic yields them.
 */
using System.Collections.Generic;
using ShineEngine;

public class GServicebuildingConfigEx:IConfigEx
{
	public static SMap<int,List<GServicebuildingConfig>> typeCityServer = new SMap<int, List<GServicebuildingConfig>>();
	public void onInit()
	{
		foreach (GServicebuildingConfig config in GServicebuildingConfig.getGDic())
		{
			int type = config.servicetype;
			if (typeCityServer.contains(type))
			{
				typeCityServer[type].Add(config);
			}
			else
			{
				typeCityServer.put(type, new List<GServicebuildingConfig>() {config});
			}
		}
    }
}
