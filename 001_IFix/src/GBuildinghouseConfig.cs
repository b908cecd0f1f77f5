/*
 * Building house rows are read from and written to a binary stream and kept in a static map keyed
 * by integer id. Lookups, merges and reads of the map all go through that one field, which setGDic
 * must fill first.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GBuildinghouseConfig:BaseConfig
{
	private static IntObjectMap<GBuildinghouseConfig> _dic;

	public int id;
	public string type;
	public string modelid;
	public string icon;
	/// <summary>
	/// The only float in the row; it uses readFloat here, and writeFloat must stay at the same
	/// position on the write side.
	/// </summary>
	public float height;
	public string name;
	public string buildmassif;
	public int volume;
	public int unlockingtype;
	public int unlockingnum;

	public static GBuildinghouseConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildinghouseConfig> dic)
	{
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildinghouseConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static IntObjectMap<GBuildinghouseConfig> getGDic()
	{
		// Returns the live shared map, not a copy, so any change the caller makes is seen by getG.
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		id=stream.readInt();
		type=stream.readUTF();
		modelid=stream.readUTF();
		icon=stream.readUTF();
		height=stream.readFloat();
		name=stream.readUTF();
		buildmassif=stream.readUTF();
		volume=stream.readInt();
		unlockingtype=stream.readInt();
		unlockingnum=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(id);
		stream.writeUTF(type);
		stream.writeUTF(modelid);
		stream.writeUTF(icon);
		stream.writeFloat(height);
		stream.writeUTF(name);
		stream.writeUTF(buildmassif);
		stream.writeInt(volume);
		stream.writeInt(unlockingtype);
		stream.writeInt(unlockingnum);
	}

	public static void afterReadConfigAll()
	{
	}
}
