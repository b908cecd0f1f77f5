/*
 * Achievement rows are read from and written to a binary stream, and looked up by integer id
 * through one static map that the whole class shares. setGDic must run before getG or addGDic,
 * because both dereference that map and it starts out null. Each row handles the base class's
 * fields first and then its own, always in the same fixed order.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GAchievementConfig:BaseConfig
{
	/// <summary>
	/// Shared by every instance; setGDic stores the reference it is given, so later edits to the
	/// caller's map show up in getG as well.
	/// </summary>
	private static IntObjectMap<GAchievementConfig> _dic;

	public int id;
	public int achtype;
	public string name;
	public string achicon;
	public int achnum;
	public int unlocklevel;
	public string describe;
	public int reward1type;
	public int reward1num;
	public int reward2type;
	public int reward2num;
	public int reward3type;
	public int reward3num;

	public static GAchievementConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(IntObjectMap<GAchievementConfig> dic)
	{
		// Merges the given rows into the map already set, so this only works after setGDic has
		// run.
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(IntObjectMap<GAchievementConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static IntObjectMap<GAchievementConfig> getGDic()
	{
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// This order must match toWriteBytesSimple exactly; inserting or reordering one field here
		// shifts every later read, e.g. name would then read the bytes written for achicon.
		id=stream.readInt();
		achtype=stream.readInt();
		name=stream.readUTF();
		achicon=stream.readUTF();
		achnum=stream.readInt();
		unlocklevel=stream.readInt();
		describe=stream.readUTF();
		reward1type=stream.readInt();
		reward1num=stream.readInt();
		reward2type=stream.readInt();
		reward2num=stream.readInt();
		reward3type=stream.readInt();
		reward3num=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(id);
		stream.writeInt(achtype);
		stream.writeUTF(name);
		stream.writeUTF(achicon);
		stream.writeInt(achnum);
		stream.writeInt(unlocklevel);
		stream.writeUTF(describe);
		stream.writeInt(reward1type);
		stream.writeInt(reward1num);
		stream.writeInt(reward2type);
		stream.writeInt(reward2num);
		stream.writeInt(reward3type);
		stream.writeInt(reward3num);
	}

	public static void afterReadConfigAll()
	{
	}
}
