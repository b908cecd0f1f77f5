// The game's own kinds, ids and names that the scene, build and view scripts use and nobody declared.
// Where one kind stands under several names, the lesser names point at the fuller one.

/// <summary>
/// Building type, the SDBuildData.type of the save and GInitialbuildingConfig.type: road 0, house 1,
/// factory 2, city service 3. BuildManager keys its sub-managers by it. Constants, not an enum,
/// because callers pass them as int without a cast.
/// </summary>
public class EBuildType
{
	public const int Road = 0;
	public const int House = 1;
	public const int Factory = 2;
	public const int CityServer = 3;

	//其它写法
	public const int ROAD = Road;
	public const int CityService = CityServer;
}

/// <summary>
/// EBuildType under the names StructureModel and HouseManager use.
/// </summary>
public class BuildType
{
	public const int road = EBuildType.Road;
	public const int house = EBuildType.House;
	public const int factory = EBuildType.Factory;
	public const int cityserver = EBuildType.CityServer;
	public const int BUILD_HOUSE = EBuildType.House;
}

/// <summary>
/// What stands on a map cell. The building kinds come first in EBuildType order; a cell nobody
/// holds is Empty. None is the road under the name the searches use (AStarSearch_road passes only
/// None cells, AStarSearch lets a road drag cross Empty or None).
/// </summary>
public enum CellType
{
	Road,
	House,
	Factory,
	CityServer,
	Empty,
	None = Road
}

/// <summary>
/// A side of a cell; declaration order gives 0 to 3, the order RoadManager and BuildManager count
/// sides in. Same values as GEnum.EDir, which the callers do not name.
/// </summary>
public enum EDir
{
	left = (int)GEnum.EDir.left,
	up = (int)GEnum.EDir.up,
	right = (int)GEnum.EDir.right,
	down = (int)GEnum.EDir.down
}

/// <summary>
/// The open sides of a road piece, indexed by EDir; RoadManager.dirToRoadDir's bool[4] turns into it.
/// </summary>
public struct RoadDir
{
	private bool[] _sides;

	public bool this[int dir]
	{
		get { return _sides[dir]; }
	}

	public static implicit operator RoadDir(bool[] sides)
	{
		RoadDir roadDir = new RoadDir();
		roadDir._sides = sides;
		return roadDir;
	}
}

/// <summary>
/// The gestures GTouchManager keeps listeners for.
/// </summary>
public enum ETouchType
{
	touchBegan,
	touchMove,
	touchEnd,
	touchClick,
	touchLongPress,
	touchRotate,
	touchTwoMove,
	touchScale
}

/// <summary>
/// View layers returned by getViewType; a higher type shows above a lower one. The others are
/// written as numbers: 1 scene bubbles, 3 windows, 5 tips, 7 guide.
/// </summary>
public class ViewType
{
	//建造面板,在普通窗口之上
	public const int WindowExtra = 4;
	//居中弹窗,在提示之上
	public const int Center = 6;
}

/// <summary>
/// UI package and component names.
/// </summary>
public class UIName
{
	public const string UIBuildButtonView = "UIBuildButtonView";
	public const string UIRoadPanel = "UIRoadPanel";
}

/// <summary>
/// Guide step keys as GuideSystemUtils.getCurGuideStep returns them.
/// </summary>
public class GuideStepKeys
{
	public const string N1_3 = "1_3";
}

/// <summary>
/// Bubble kinds. bubble_gold and bubble_exp are the fly effects of Utils.createUpgradeMove
/// (1 gold, 2 diamond, 3 exp trail); bubble_server and bubble_fire are BubbleSystemUtils types,
/// after 3 (task) and 4 (video), so they show behind those.
/// </summary>
public class BubbleType
{
	public const int bubble_gold = 1;
	public const int bubble_exp = 3;
	public const int bubble_people = 4;
	public const int bubble_server = 5;
	public const int bubble_fire = 6;
}

/// <summary>
/// BubbleSystemUtils type of the house upgrade bubble; the lowest, so it shows in front.
/// </summary>
public enum EnumBubbleType
{
	House = 1
}

/// <summary>
/// StructureModel.waitState: whether a fire engine is on its way.
/// </summary>
public class WaitStructureEngine
{
	public const int Normal = 0;
	public const int Waiting = 1;
	public const int Fire = 2;
}

/// <summary>
/// Workshop states of FactorySystemUtils.getWorkShopState (0 locked, 1 next to unlock, 2 idle,
/// 3 working, 4 product waiting).
/// </summary>
public class FactoryStateType
{
	public const int work = 3;
	public const int noWork = 4;
}

/// <summary>
/// Workshop state under the name ItemFactoryBubbleLogic uses.
/// </summary>
public class TCommonMachine
{
	public const int SOnePeopleMachineDataStateStockOut = FactoryStateType.noWork;
}

/// <summary>
/// GFactoryConfig.factorytype: 1 raw material (UIRawFactroy), 2 making (UIMakeFactroy).
/// </summary>
public class FactoryDefine
{
	public const int factory = 2;
}

/// <summary>
/// Error codes FactorySystem.handleDelivery answers.
/// </summary>
public enum EnumMaterialGetError
{
	Success = 0,
	FactoryNotExist = 1,
	WorkshopNotExist = 2,
	BagFull = 3
}

/// <summary>
/// Currency types of EventAddCurrencyData (CurrencySystem: 1 gold, 2 diamond).
/// </summary>
public enum ECurrencyType
{
	Gold = CurrencySystemUtils.CURRENCY_TYPE_GOLD
}

/// <summary>
/// Currency type under the name ItemLockItemLogic uses.
/// </summary>
public class CurrencySystemConfig
{
	public const int DIAMOND = CurrencySystemUtils.CURRENCY_TYPE_DIAMOND;
}

/// <summary>
/// Service types (GServicebuildingConfig.servicetype, also the aura and buff type) under the names
/// the line, ball and bubble code uses; the values are EnumServicesType's.
/// </summary>
public class EServerType
{
	public const int WATER_TOWER = EnumServicesType.Water;
	public const int POWER_TOWER = EnumServicesType.Electricity;
	public const int RUBBISH = EnumServicesType.Recycling;
	public const int PeopleCube = EnumServicesType.Convenience;
}

/// <summary>
/// Service type under the name the fire code uses.
/// </summary>
public class CityServerTypeDefine
{
	public const int fire = EnumServicesType.Fire;
}

/// <summary>
/// Service types under the names ItemCityServerLogic uses: the three line services, the one with a
/// radiation range (the fire station) and the park.
/// </summary>
public enum CityServerType
{
	Water = EnumServicesType.Water,
	Electricity = EnumServicesType.Electricity,
	Gas = EnumServicesType.Recycling,
	Power = EnumServicesType.Fire,
	Park = EnumServicesType.Convenience
}

/// <summary>
/// Service types of the line senders in BuildManager.
/// </summary>
public enum EServiceBuildingType
{
	Water = EnumServicesType.Water,
	Power = EnumServicesType.Electricity
}

/// <summary>
/// Bubble type of a missing-service bubble under the name ItemServerBubbleLogic compares it with.
/// </summary>
public enum EnumTreeServerType
{
	Water = BubbleType.bubble_server
}

/// <summary>
/// Service types under the names of the service info view (initType_1 to initType_5).
/// </summary>
public class EnumHouseType
{
	public const int Residence = EnumServicesType.Water;
	public const int Commercial = EnumServicesType.Electricity;
	public const int Industry = EnumServicesType.Recycling;
	public const int Function = EnumServicesType.Fire;
	public const int Park = EnumServicesType.Convenience;
}

/// <summary>
/// Buff types StructureModel reacts to; a buff's type is its aura's service type.
/// </summary>
public enum BuildAgeLvType
{
	fangohuo = EnumServicesType.Fire
}

/// <summary>
/// Holder of EnumSysEvent for the views that name it EnumC.EnumSysEvent.
/// </summary>
public class EnumC
{
	public class EnumSysEvent : global::EnumSysEvent
	{
	}
}

namespace Config
{
	/// <summary>
	/// Defines as CityServerManager and FactroyManager name them (D.EBuildType, D.EServerType).
	/// </summary>
	public static class D
	{
		public class EBuildType : global::EBuildType
		{
		}

		public class EServerType : global::EServerType
		{
		}
	}
}
