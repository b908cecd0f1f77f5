/*
 * Plain save-data classes that hold game state as public fields and nested BaseSaveData objects.
 * PlayerData reaches them, and GPlayer writes them to JSON and reads them back. They contain no
 * logic: the field initializers set the values a new player starts with, and most collections are
 * created empty so code can add to them without a null check.
 */
using System.Collections.Generic;

public class SDAchievementData:BaseSaveData
{
	public Dictionary<int,SDAchievementItemData> items=new Dictionary<int,SDAchievementItemData>();

}
public class SDAchievementItemData:BaseSaveData
{
	public int num;
	public bool isReceived;
}
public class SDAuraData:BaseSaveData
{
	public string key="";
	public int type;
	public bool isOverlay;
	public int power;
	public int w;

	public int h;
	public List<string> buffs=new List<string>();

	public bool isNeedWay=true;

}
public class SDAuraMgrData:BaseSaveData
{
	public Dictionary<int,SDAuraData> aurasList=new Dictionary<int,SDAuraData>();
}
public class SDBagData:BaseSaveData
{
	public Dictionary<int,SDItemData> items=new Dictionary<int, SDItemData>();
	/// <summary>
	/// A new bag starts at level 1.
	/// </summary>
	public int lv = 1;
}
public class SDBubbleData:BaseSaveData
{

}
public class SDBuildData:BaseSaveData
{
	public string id="";
	public int type;
	public int subtype;

	public int buildIndex;
	public int lv;
	public int x;
	public int y;
	public int dir=1;
	public bool isFire;
	public SDAuraMgrData auramgr=new SDAuraMgrData();
}
public class SDCityServerData:BaseSaveData
{
	public Dictionary<int,int> subIndex=new Dictionary<int, int>();
}
public class SDCurrencyData:BaseSaveData
{
	public int gold;
	public int diamond;
	/// <summary>
	/// New players start with 1 crystal, while gold and diamond start at 0.
	/// </summary>
	public int crystal = 1;
	public int getFreeGoldCount;
	public int getFreeCrystalCount;
	public int lastRefreshFreeGoldTime;
	public int lastRefreshFreeCrystalTime;
	public string name;

}
public class SDExpRewardData:BaseSaveData
{
	public string roleSerialID;
	public int reward;
}
public class SDFactoryData:BaseSaveData
{
	public Dictionary<string,SDFactoryWorkshopData> Factorys=new Dictionary<string,SDFactoryWorkshopData>();
	public Dictionary<int,int> subIndex=new Dictionary<int, int>();
}
public class SDFactoryItemData:BaseSaveData
{
	/// <summary>
	/// A slot starts with type -1 rather than 0, so a type of 0 stays a separate value.
	/// </summary>
	public int type=-1;
	public long time;
}
public class SDFactoryWorkshopData:BaseSaveData
{
	public int factoryid;
	public List<SDFactoryItemData> workshops = new List<SDFactoryItemData>();

}
public class SDGachievementData:BaseSaveData
{

}

public class SDGameRatioData:BaseSaveData
{
	public float goldRatio;
	public float crystalRatio;
	public float expRatio;
	public float boxQualityRatio;
	public int peakMaxLevel;
	public int equipMaxLevel;
	public int peakLevelExp;
	public int nextUpgradeFloor;
}
public class SDGuideData:BaseSaveData
{
	/// <summary>
	/// Same default as EventSetGuideStepData.step.
	/// </summary>
	public string step="1_1";
}
public class SDHouseData:BaseSaveData
{
	public long taskTime;
	public long taskLasttime;
	public int taskNum;
	public long serveTime;
	public long serveLasttime;
	public int serveNum;
	/// <summary>
	/// Houses are kept in four string-keyed maps: regular, obsolete, task and serve.
	/// </summary>
	public Dictionary<string,SDHouseItemData> houses=new Dictionary<string,SDHouseItemData>();

	public Dictionary<string,SDHouseObsoleteData> obsoleteHouses=new Dictionary<string,SDHouseObsoleteData>();

	public Dictionary<string,SDHouseTaskData> taskHouses=new Dictionary<string, SDHouseTaskData>();
	public Dictionary<string,SDHouseServeData> serveHouses=new Dictionary<string,SDHouseServeData>();

}
public class SDHouseItemData:BaseSaveData
{
	public string key="";
	/// <summary>
	/// time and type both start at -1 rather than 0.
	/// </summary>
	public long time=-1;
	public int nextId;
	public int type=-1;
	public int addgold;
	public int addexp;
	/// <summary>
	/// Unlike the other collections, this list has no initializer and stays null until it is
	/// assigned or loaded.
	/// </summary>
	public List<SDItemData> items;

}
public class SDHouseLackServeData:BaseSaveData
{
	public string key="";
	public long time;
}
public class SDHouseObsoleteData:BaseSaveData
{
	public string key="";
	public int type;
}
