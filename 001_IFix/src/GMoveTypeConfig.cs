using Shine;
using ShineEngine;

/// <summary>
/// 配置(寻路类型)
/// </summary>
public class GMoveTypeConfig:BaseConfig
{
	/// <summary>
	/// Keyed by the int move type; null until setGDic runs, so getG throws before loading.
	/// </summary>
	private static IntObjectMap<GMoveTypeConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static IntObjectMap<GMoveTypeConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GMoveTypeConfig getG(int id)
	{
		return _dic.get(id);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(IntObjectMap<GMoveTypeConfig> dic)
	{
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(IntObjectMap<GMoveTypeConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	///<summary>
	///类型(idEnum,SeaAir?,跳点寻路算法类型)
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
		base.toReadBytesSimple(stream);
		
		// The field order id, name must match toWriteBytesSimple, or loaded rows get shifted
		// values.
		id=stream.readInt();
		name=stream.readUTF();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Base data is written ahead of these fields.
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
