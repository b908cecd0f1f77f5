/*
 * Saves one map's state: camera position, rotation and distance as floats, plus tile locks, builds
 * keyed by string, a bag and several nested sub-records. Every collection and sub-record field is
 * created at construction, so none starts null.
 */
using System.Collections.Generic;

public class SDMapData : BaseSaveData
{
	public float camera_x;
	public float camera_y;
	public float camera_z;
	public float camera_rotatex;
	public float camera_rotatey;
	public float camera_distance;
	public List<SDMapLockData> mapTileLocks = new List<SDMapLockData>();
	public Dictionary<string, SDBuildData> builds = new Dictionary<string, SDBuildData>();
	public SDBagData bag = new SDBagData();
	/// <summary>
	/// Inner dictionaries are not created automatically; each outer key needs its own dictionary
	/// added before values can go under it.
	/// </summary>
	public Dictionary<int, Dictionary<int, int>> subIndex = new Dictionary<int, Dictionary<int, int>>();
	public SDHouseData housedata = new SDHouseData();
	public SDFactoryData factorydata = new SDFactoryData();
	public SDCityServerData cityServer = new SDCityServerData();
	public SDBubbleData bubbledata = new SDBubbleData();
}
