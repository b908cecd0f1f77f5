// The game's own kinds and ids that the systems use and nobody declared; building types are
// EBuildType's (002), the service types here are the ones the 002 names point at.

/// <summary>
/// EBuildType under the names the house and service helpers use.
/// </summary>
public class EnumBuildType : EBuildType
{
	public const int Factroy = Factory;
}

/// <summary>
/// EBuildType under the names MapSystem uses; a city service is a public building.
/// </summary>
public class EnumBuildingType : EBuildType
{
	public const int Public = CityServer;
}

/// <summary>
/// Service types, GServicebuildingConfig.servicetype (also the aura and buff type): 1 water tower,
/// 2 power tower, 3 rubbish, 4 fire station, 5 park, as Utils.getCityServerTypeTag and the
/// OhayooSdkLog subtypes count them.
/// </summary>
public class EnumServicesType
{
	public const int Water = 1;
	public const int Electricity = 2;
	public const int Recycling = 3;
	public const int Fire = 4;
	public const int Convenience = 5;
}

/// <summary>
/// Kinds of house requests; the request's type is also the BubbleSystemUtils type of its bubble
/// (ItemTaskBubbleLogic shows the task bubble as 3).
/// </summary>
public class EnumHouseServeType
{
	public const int NeedService = 2;
	public const int NeedTask = 3;
}

/// <summary>
/// Aura types the house numbers read; the park's aura adds population.
/// </summary>
public class EnumBubbleCSMId
{
	public const int addPopulationPer = EnumServicesType.Convenience;
}
