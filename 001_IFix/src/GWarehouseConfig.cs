using Shine;
using ShineEngine;

/// <summary>
/// 配置(仓库)
/// </summary>
public class GWarehouseConfig:BaseConfig
{
	/// <summary>
	/// Keyed by ID; null until setGDic runs, so lookups before loading throw.
	/// </summary>
	private static IntObjectMap<GWarehouseConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static IntObjectMap<GWarehouseConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GWarehouseConfig getG(int ID)
	{
		return _dic.get(ID);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(IntObjectMap<GWarehouseConfig> dic)
	{
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(IntObjectMap<GWarehouseConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	///<summary>
	///ID
	///</summary>
	public int ID;
	
	///<summary>
	///解锁条件
	///</summary>
	public string unlockingtype;
	
	///<summary>
	///物品数量（个）
	///</summary>
	public int wareunm;

	/// <summary>
	/// 从二进制流读取(参考格式)
	/// </summary>
	 protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// The order ID, unlockingtype, wareunm must match toWriteBytesSimple. wareunm is an int
		// and unlockingtype a string.
		ID=stream.readInt();
		unlockingtype=stream.readUTF();
		wareunm=stream.readInt();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		// Uses the same field order as the read, so a written table reads back unchanged.
		stream.writeInt(this.ID);
		stream.writeUTF(this.unlockingtype);
		stream.writeInt(this.wareunm);
	}
	
	///<summary>
	///读完所有表last
	///</summary>
	public static void afterReadConfigAll()
	{
	}
}
