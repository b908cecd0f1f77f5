/*
 * Grid coordinate rows, each made of an ID and a gridxy string, are stored in a static map keyed
 * by ID. They are serialized with the same read/write pairing as the other configs.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GBuildingupxyConfig:BaseConfig
{
	private static IntObjectMap<GBuildingupxyConfig> _dic;

	/// <summary>
	///  id
	/// </summary>
	public int ID;
	/// <summary>
	///  xy
	/// </summary>
	public string gridxy;

	public static GBuildingupxyConfig getG(int ID)
	{
		return _dic.get(ID);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingupxyConfig> dic)
	{
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingupxyConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static IntObjectMap<GBuildingupxyConfig> getGDic()
	{
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// Reads ID and then gridxy; toWriteBytesSimple writes them in the same order, so both
		// sides must change together.
		ID=stream.readInt();
		gridxy=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(ID);
		stream.writeUTF(gridxy);
	}

	public static void afterReadConfigAll()
	{
	}
}
