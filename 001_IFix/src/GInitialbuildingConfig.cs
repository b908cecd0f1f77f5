using ShineEngine;

/// <summary>
/// 初始建筑
/// </summary>
[Hotfix]
public class GInitialbuildingConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GInitialbuildingConfig> _dic;
	
	/** 编号 */
	public int id;
	/** 名字 */
	public string name;
	/** 类型 */
	public int type;
	/** 子类型 */
	public int sontype;
	/** 模型ID */
	public int modelid;
	/** 朝向 */
	public int direction;
	/** 坐标 */
	public string coordinate;
	
	/** 根据key获取 */
	public static GInitialbuildingConfig getG(int id)
	{
		// Returns null for an unknown building id.
		return _dic.get(id);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GInitialbuildingConfig> dic)
	{
		// Incoming rows replace ones with the same id; existing others are kept.
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GInitialbuildingConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GInitialbuildingConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// coordinate stays a raw string, read last; type, sontype, modelid and direction are four
	/// consecutive ints whose order must not change.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//id
		id=stream.readInt();
		//name
		name=stream.readUTF();
		//type
		type=stream.readInt();
		//sontype
		sontype=stream.readInt();
		//modelid
		modelid=stream.readInt();
		//direction
		direction=stream.readInt();
		//coordinate
		coordinate=stream.readUTF();
	}
	
	/// <summary>
	/// Must match the read order exactly, the base fields first, then the seven fields in sequence.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//id
		stream.writeInt(id);
		//name
		stream.writeUTF(name);
		//type
		stream.writeInt(type);
		//sontype
		stream.writeInt(sontype);
		//modelid
		stream.writeInt(modelid);
		//direction
		stream.writeInt(direction);
		//coordinate
		stream.writeUTF(coordinate);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
