/*
 * Factory output rows link an item id and a factory id with unlock level, value, time, count and a
 * formula string. They are stored in a static map keyed by integer id, which setGDic must set
 * before lookups.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GFactoryoutputConfig:BaseConfig
{
	private static IntObjectMap<GFactoryoutputConfig> _dic;

	public int id;
	public int itemid;
	public string name;
	public int unlocklevel;
	public int value;
	public int time;
	public int num;
	public int factoryid;
	/// <summary>
	/// Kept as the raw string from the stream; nothing here parses it.
	/// </summary>
	public string formula;

	public static GFactoryoutputConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(IntObjectMap<GFactoryoutputConfig> dic)
	{
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(IntObjectMap<GFactoryoutputConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static IntObjectMap<GFactoryoutputConfig> getGDic()
	{
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// Reads nine fields in the order that toWriteBytesSimple writes them; the only strings are
		// name and formula.
		id=stream.readInt();
		itemid=stream.readInt();
		name=stream.readUTF();
		unlocklevel=stream.readInt();
		value=stream.readInt();
		time=stream.readInt();
		num=stream.readInt();
		factoryid=stream.readInt();
		formula=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(id);
		stream.writeInt(itemid);
		stream.writeUTF(name);
		stream.writeInt(unlocklevel);
		stream.writeInt(value);
		stream.writeInt(time);
		stream.writeInt(num);
		stream.writeInt(factoryid);
		stream.writeUTF(formula);
	}

	/// <summary>
	/// Empty hook; nothing runs after all rows are read.
	/// </summary>
	public static void afterReadConfigAll()
	{
	}
}
