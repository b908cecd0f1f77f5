using Shine;
using ShineEngine;

/// <summary>
/// 配置(服务建筑类型)
/// </summary>
public class GServicetypeConfig:BaseConfig
{
	/// <summary>
	/// Null until setGDic runs; getG and addGDic throw before the table is loaded.
	/// </summary>
	private static IntObjectMap<GServicetypeConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static IntObjectMap<GServicetypeConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GServicetypeConfig getG(int ID)
	{
		return _dic.get(ID);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(IntObjectMap<GServicetypeConfig> dic)
	{
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(IntObjectMap<GServicetypeConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	///<summary>
	///ID
	///</summary>
	public int ID;
	
	///<summary>
	///开启图标
	///</summary>
	public string yesicon;
	
	///<summary>
	///未开启图标
	///</summary>
	public string noicon;
	
	///<summary>
	///名称
	///</summary>
	public string name;

	/// <summary>
	/// 从二进制流读取(参考格式)
	/// </summary>
	 protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Base data comes before these fields in the stream.
		base.toReadBytesSimple(stream);
		
		// Read order mirrors toWriteBytesSimple: ID, yesicon, noicon, name. Any change must be
		// made on both sides.
		ID=stream.readInt();
		yesicon=stream.readUTF();
		noicon=stream.readUTF();
		name=stream.readUTF();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		// Must follow the same order as toReadBytesSimple.
		stream.writeInt(this.ID);
		stream.writeUTF(this.yesicon);
		stream.writeUTF(this.noicon);
		stream.writeUTF(this.name);
	}
	
	///<summary>
	///读完所有表last
	///</summary>
	public static void afterReadConfigAll()
	{
	}
}
