/*
 * Rows made of an ID, a name and an integer weight are serialized to and from a binary stream and
 * kept in a static map keyed by ID. setGDic has to supply the map before getG or addGDic is used.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GCoronaprobabilityConfig:BaseConfig
{
	private static IntObjectMap<GCoronaprobabilityConfig> _dic;

	public int ID;
	public string name;
	public int weight;

	public static GCoronaprobabilityConfig getG(int ID)
	{
		return _dic.get(ID);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(IntObjectMap<GCoronaprobabilityConfig> dic)
	{
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(IntObjectMap<GCoronaprobabilityConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static IntObjectMap<GCoronaprobabilityConfig> getGDic()
	{
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// Reads ID, name and weight in that order; toWriteBytesSimple writes the same three fields
		// in the same order, so rows round-trip.
		ID=stream.readInt();
		name=stream.readUTF();
		weight=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(ID);
		stream.writeUTF(name);
		stream.writeInt(weight);
	}

	public static void afterReadConfigAll()
	{
	}
}
