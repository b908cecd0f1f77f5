using Shine;
using ShineEngine;

/// <summary>
/// 配置(远程客户端平台类型)
/// </summary>
public class GClientPlatformTypeConfig:BaseConfig
{
	/// <summary>
	/// Keyed by the int platform type; null until setGDic runs.
	/// </summary>
	private static IntObjectMap<GClientPlatformTypeConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static IntObjectMap<GClientPlatformTypeConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GClientPlatformTypeConfig getG(int id)
	{
		return _dic.get(id);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(IntObjectMap<GClientPlatformTypeConfig> dic)
	{
		// Stores the given map by reference.
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(IntObjectMap<GClientPlatformTypeConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	///<summary>
	///类型(idEnum,Linux?,远程客户端平台类型)
	///</summary>
	public int id;
	
	///<summary>
	///标题(string,边界:字符串(1~20))
	///</summary>
	public string name;

	/// <summary>
	/// 从二进制流读取(参考格式)
	/// </summary>
	 protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Base fields come first in the stream.
		base.toReadBytesSimple(stream);
		
		// Reads id then name; toWriteBytesSimple writes them in the same order, and both must
		// change together.
		id=stream.readInt();
		name=stream.readUTF();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(this.id);
		stream.writeUTF(this.name);
	}
	
	///<summary>
	///读完所有表last
	///</summary>
	public static void afterReadConfigAll()
	{
	}
}
