/*
 * On init, stores only the item config with id 1, under key 1.
 */
using ShineEngine;

public class GItemConfigEx:IConfigEx
{
	public static SMap<int, GItemConfig> typeItemDict = new SMap<int, GItemConfig>();
	public void onInit()
	{
		GItemConfig config = GItemConfig.getG(1);
		typeItemDict.put(1,config);
    }
}
