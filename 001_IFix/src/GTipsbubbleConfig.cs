using Shine;
using ShineEngine;

/// <summary>
/// 配置(提示气泡)
/// </summary>
public class GTipsbubbleConfig:BaseConfig
{
	/// <summary>
	/// Null until setGDic is called; getG on an unloaded table throws NullReferenceException.
	/// </summary>
	private static IntObjectMap<GTipsbubbleConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static IntObjectMap<GTipsbubbleConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GTipsbubbleConfig getG(int id)
	{
		return _dic.get(id);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(IntObjectMap<GTipsbubbleConfig> dic)
	{
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(IntObjectMap<GTipsbubbleConfig> dic)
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
	///图标
	///</summary>
	public string icon;
	
	///<summary>
	///tips
	///</summary>
	public string tips;
	
	///<summary>
	///奖励（{类型,奖励ID,数值,expend消耗}|{类型,奖励ID,数值,expend消耗}）
	///</summary>
	public string reward;

	/// <summary>
	/// 从二进制流读取(参考格式)
	/// </summary>
	 protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Base fields come before these in the stream.
		base.toReadBytesSimple(stream);
		
		// reward is kept as raw text; nothing in this class parses its grouped form.
		id=stream.readInt();
		name=stream.readUTF();
		icon=stream.readUTF();
		tips=stream.readUTF();
		reward=stream.readUTF();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		// Mirrors the read order field for field; changing one side alone breaks reading back what
		// was written.
		stream.writeInt(this.id);
		stream.writeUTF(this.name);
		stream.writeUTF(this.icon);
		stream.writeUTF(this.tips);
		stream.writeUTF(this.reward);
	}
	
	///<summary>
	///读完所有表last
	///</summary>
	public static void afterReadConfigAll()
	{
	}
}
