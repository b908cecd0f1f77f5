/*
 * Builds a static two-level lookup of building upgrade configs, by type and then by level, which
 * onInit fills from the configs that GBuildingupConfig.getGDic enumerates.
 */
using System.Collections.Generic;
using ShineEngine;

///<summary>
///建筑物升级配置扩展
///</summary>
public class GBuildingupConfigEx : IConfigEx
{
	/// <summary>
	/// <type 建筑物类型<------level 等级<-->list 规则>
	/// </summary>
	public static Dictionary<int, Dictionary<int, List<GBuildingupConfig>>> typeBuildupDict = new Dictionary<int, Dictionary<int, List<GBuildingupConfig>>>();
	public void onInit()
	{
		foreach(GBuildingupConfig config in GBuildingupConfig.getGDic())
		{
			if (typeBuildupDict.ContainsKey(config.type))
			{
				Dictionary<int, List<GBuildingupConfig>> levelDict = typeBuildupDict[config.type];
				// Rows that share a type and a level go into one list in enumeration order; for
				// example, two rows with type 1 and level 3 make typeBuildupDict[1][3] hold two
				// entries.
				if(levelDict.ContainsKey(config.level))
				{
					levelDict[config.level].Add(config);
				}
				else
				{
					levelDict.Add(config.level, new List<GBuildingupConfig>() { config});
				}
			}
			else
			{
				Dictionary<int, List<GBuildingupConfig>> levelDict = new Dictionary<int, List<GBuildingupConfig>>();
				levelDict.Add(config.level, new List<GBuildingupConfig>() { config });

				typeBuildupDict.Add(config.type, levelDict);
			}
		}
	}
}
