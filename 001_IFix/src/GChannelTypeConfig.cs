using Shine;
using ShineEngine;

/// <summary>
/// 配置(渠道类型)
/// </summary>
public class GChannelTypeConfig:BaseConfig
{
	/// <summary>
	/// Unlike the other tables, this one is keyed by the string id, so getG takes a string.
	/// </summary>
	private static SMap<string,GChannelTypeConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static SMap<string,GChannelTypeConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GChannelTypeConfig getG(string id)
	{
		return _dic.get(id);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(SMap<string,GChannelTypeConfig> dic)
	{
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(SMap<string,GChannelTypeConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	///<summary>
	///id(string,唯一,边界:string(2~255)(包含))
	///</summary>
	public string id;
	
	///<summary>
	///标题(string,边界:字符串(1~20))
	///</summary>
	public string name;

	/// <summary>
	/// 从二进制流读取(参考格式)
	/// </summary>
	 protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// id is read as a string to match the key type, and the order id, name must match the
		// writer.
		id=stream.readUTF();
		name=stream.readUTF();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeUTF(this.id);
		stream.writeUTF(this.name);
	}
	
	///<summary>
	///读完所有表last
	///</summary>
	public static void afterReadConfigAll()
	{
	}
}
