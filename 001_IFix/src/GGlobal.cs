using Shine;
using ShineEngine;

/// <summary>
/// 全服参数(全服参数)
/// </summary>
public class GGlobal
{
	/// <summary>
	///全服玩家自然增长数量
	/// </summary>
	public static int ownPlayerNum;
	/// <summary>
	///玩家名字最大长度
	/// </summary>
	public static int playerNameLength;
	/// <summary>
	///区服ID加固定字符作为玩家名字前缀
	/// </summary>
	public static bool isNameUseAreaIDAsFront;
	/// <summary>
	///玩家名是否允许重复
	/// </summary>
	public static bool canPlayerNameRepeat;
	/// <summary>
	///离线工资时间变更
	/// </summary>
	public static int clientOfflineWorkTimeChangeDailyNum;
	/// <summary>
	///网络延迟出现最小时间间隔
	/// </summary>
	public static int showNetDelayMinTime;
	/// <summary>
	///网络延迟出现最大时间间隔
	/// </summary>
	public static int showNetDelayMaxTime;
	/// <summary>
	///激活码长度
	/// </summary>
	public static int activationCodeLength;
	/// <summary>
	///激活码是否批量生成，否的话所有玩家都可以使用
	/// </summary>
	public static bool activationCodeUseBatch;
	/// <summary>
	///有记录操作日志的保存时间（单位秒）
	/// </summary>
	public static int infoLogKeepTime;
	/// <summary>
	///有记录操作日志的保存数量上限
	/// </summary>
	public static int infoLogKeepNum;
	/// <summary>
	///生成client的randomSeed时的种子数
	/// </summary>
	public static int clientRandomSeedNum;
	/// <summary>
	///页面工具中客户端功能触发间隔(s)
	/// </summary>
	public static int pageToolShowCD;
	/// <summary>
	///大数制式（1中文万  3英文thousand）
	/// </summary>
	public static int bigFloatWei;
	
	/// <summary>
	/// 读取配置
	/// </summary>
	public static void readFromData(GGlobalReadData data)
	{
		// Copies every value from the read data into static fields. A new setting needs its own
		// line here, or it keeps its default of 0 or false. A second call overwrites every field,
		// so the latest data wins.
		ownPlayerNum=data.ownPlayerNum;
		playerNameLength=data.playerNameLength;
		isNameUseAreaIDAsFront=data.isNameUseAreaIDAsFront;
		canPlayerNameRepeat=data.canPlayerNameRepeat;
		clientOfflineWorkTimeChangeDailyNum=data.clientOfflineWorkTimeChangeDailyNum;
		// Values are taken as read; none is checked or clamped here.
		showNetDelayMinTime=data.showNetDelayMinTime;
		showNetDelayMaxTime=data.showNetDelayMaxTime;
		activationCodeLength=data.activationCodeLength;
		activationCodeUseBatch=data.activationCodeUseBatch;
		infoLogKeepTime=data.infoLogKeepTime;
		infoLogKeepNum=data.infoLogKeepNum;
		clientRandomSeedNum=data.clientRandomSeedNum;
		pageToolShowCD=data.pageToolShowCD;
		bigFloatWei=data.bigFloatWei;
	}
	
	/// <summary>
	/// 配置读取完后(在GC前调用)
	/// </summary>
	public static void afterReadConfig()
	{
	}
	
	/// <summary>
	/// 读完所有配置
	/// </summary>
	public static void afterReadConfigAll()
	{
	}
}
