using Shine;
using ShineEngine;

/// <summary>
/// 配置(说明气泡)
/// </summary>
public class GTaskbubbleConfig:BaseConfig
{
	/// <summary>
	/// Null until setGDic runs; addGDic merges into it and needs a loaded table first.
	/// </summary>
	private static IntObjectMap<GTaskbubbleConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static IntObjectMap<GTaskbubbleConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GTaskbubbleConfig getG(int id)
	{
		return _dic.get(id);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(IntObjectMap<GTaskbubbleConfig> dic)
	{
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(IntObjectMap<GTaskbubbleConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	///<summary>
	///ID
	///</summary>
	public int id;
	
	///<summary>
	///名称
	///</summary>
	public string name;
	
	///<summary>
	///说明
	///</summary>
	public string describe;
	
	///<summary>
	///任务物
	///</summary>
	public string target;
	
	///<summary>
	///奖励
	///</summary>
	public string reward;
	
	///<summary>
	///解锁等级
	///</summary>
	public string unlocklevel;

	/// <summary>
	/// 从二进制流读取(参考格式)
	/// </summary>
	 protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// Every field after id is read as a string, unlocklevel included, so the stream carries it
		// as text rather than an int.
		id=stream.readInt();
		name=stream.readUTF();
		describe=stream.readUTF();
		target=stream.readUTF();
		reward=stream.readUTF();
		unlocklevel=stream.readUTF();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		// Write order must stay identical to the read order above, or saved tables load into the
		// wrong fields.
		stream.writeInt(this.id);
		stream.writeUTF(this.name);
		stream.writeUTF(this.describe);
		stream.writeUTF(this.target);
		stream.writeUTF(this.reward);
		stream.writeUTF(this.unlocklevel);
	}
	
	///<summary>
	///读完所有表last
	///</summary>
	public static void afterReadConfigAll()
	{
	}
}
