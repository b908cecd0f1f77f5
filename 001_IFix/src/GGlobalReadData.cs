using ShineEngine;

/// <summary>
/// 全服参数(读取数据)
/// </summary>
public class GGlobalReadData:BaseConfig
{
	public int ownPlayerNum;
	public int playerNameLength;
	public bool isNameUseAreaIDAsFront;
	public bool canPlayerNameRepeat;
	public int clientOfflineWorkTimeChangeDailyNum;
	public int showNetDelayMinTime;
	public int showNetDelayMaxTime;
	public int activationCodeLength;
	public bool activationCodeUseBatch;
	public int infoLogKeepTime;
	public int infoLogKeepNum;
	public int clientRandomSeedNum;
	public int pageToolShowCD;
	public int bigFloatWei;

	/// <summary>
	/// Fields are read in this fixed order right after the base fields. The bytes carry no field
	/// names, so moving, adding or dropping one read shifts every later value.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		ownPlayerNum=stream.readInt();
		playerNameLength=stream.readInt();
		isNameUseAreaIDAsFront=stream.readBoolean();
		canPlayerNameRepeat=stream.readBoolean();
		clientOfflineWorkTimeChangeDailyNum=stream.readInt();
		showNetDelayMinTime=stream.readInt();
		showNetDelayMaxTime=stream.readInt();
		activationCodeLength=stream.readInt();
		activationCodeUseBatch=stream.readBoolean();
		infoLogKeepTime=stream.readInt();
		infoLogKeepNum=stream.readInt();
		clientRandomSeedNum=stream.readInt();
		pageToolShowCD=stream.readInt();
		bigFloatWei=stream.readInt();
	}
}
