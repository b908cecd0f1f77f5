/*
 * Named constants for channels, client platforms, config table ids, languages and move types;
 * nothing here runs logic.
 */
using ShineEngine;

public class GChannelType
{
	public const string Appstore="appstore";

	public const string Overseas="overseas";

	public const string Android="android";

	public const string Googleplay="googleplay";

	/// <summary>
	/// Equals the number of channel strings declared above; it is a static field rather than a
	/// const, so it can be reassigned at run time.
	/// </summary>
	public static int size=4;
}
public class GClientPlatformType
{
	public const int Windows=1;

	public const int Mac=2;

	public const int Android=3;

	public const int Ios=4;

	/// <summary>
	/// One more than the largest value (4), so an array of length size can be indexed directly by
	/// any of these values.
	/// </summary>
	public static int size=5;
}
public class ConfigType
{
	/// <summary>
	/// off equals the smallest id here (Global, 101), and count, 131, is one past the largest
	/// (GuideStep, 130), so count minus off gives 30 slots. The ids below are not declared in
	/// numeric order.
	/// </summary>
	public const int off=101;
	public const int count=131;
	public const int Global=101;
	public const int Buildingup=102;
	public const int ClientPlatformType=103;
	public const int Coronaprobability=104;
	public const int Item=105;
	public const int Language=106;
	public const int MoveType=107;
	public const int Buildingupxy=123;
	public const int LanguageType=109;
	public const int ChannelType=120;
	public const int Buildinghouse=110;
	public const int Constant=111;
	public const int Leve=112;
	public const int Map=113;
	public const int Servicebuilding=114;
	public const int Taskbubble=115;
	public const int Tipsbubble=116;
	public const int GuideStep=130;
	public const int Initialbuilding=129;
	public const int Reward=117;
	public const int Achievement=121;
	public const int Factory=118;
	public const int Factoryoutput=119;
	public const int Growingtask=128;
	public const int Servicetype=122;
	public const int Halo=127;
	public const int Warehouse=126;
	public const int Happy=125;
}
public class GLanguageType
{
	public const int Zh_CN=1;

	public const int En_US=2;

	public const int Zh_TW=3;

	public static int size=4;
}
public class GMoveType
{
	public const int Freedom=1;

	public const int Route=2;

	public const int Static=3;

	public const int Private=4;

	public static int size=5;
}
