using ShineEngine;

/// <summary>
/// 地图表
/// </summary>
[Hotfix]
public class GMapConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GMapConfig> _dic;
	
	/** ID */
	public int id;
	/** 名字 */
	public string name;
	/** 坐标 */
	public string coordinate1;
	/** 解锁进程类型 */
	public int unlockingtype;
	/** 解锁进程数值 */
	public int unlockingnum;
	/** 解锁消耗类型 */
	public int moneytypr;
	/** 解锁消耗数值 */
	public int moneynum;
	
	/** 根据key获取 */
	public static GMapConfig getG(int id)
	{
		// Null for an unknown map id.
		return _dic.get(id);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GMapConfig> dic)
	{
		// Merges into the current table; ids already present take the new row.
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GMapConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GMapConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// Four ints follow the two strings; their order must match the writer, as a shift would not
	/// raise an error.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//id
		id=stream.readInt();
		//name
		name=stream.readUTF();
		//coordinate1
		coordinate1=stream.readUTF();
		//unlockingtype
		unlockingtype=stream.readInt();
		//unlockingnum
		unlockingnum=stream.readInt();
		//moneytypr
		moneytypr=stream.readInt();
		//moneynum
		moneynum=stream.readInt();
	}
	
	/// <summary>
	/// Mirrors the reader order after the base fields.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//id
		stream.writeInt(id);
		//name
		stream.writeUTF(name);
		//coordinate1
		stream.writeUTF(coordinate1);
		//unlockingtype
		stream.writeInt(unlockingtype);
		//unlockingnum
		stream.writeInt(unlockingnum);
		//moneytypr
		stream.writeInt(moneytypr);
		//moneynum
		stream.writeInt(moneynum);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
