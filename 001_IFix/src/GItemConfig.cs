/*
 * Keeps item rows in a static map keyed by ID. getG reads one row and getGDic returns the whole
 * map. The read and write overrides serialize a row after the base fields.
 */
using ShineEngine;

/// <summary>
/// 物品表
/// </summary>
[Hotfix]
public class GItemConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GItemConfig> _dic;
	
	/** 物品编号 */
	public int ID;
	/** 图标 */
	public string icon;
	/** 物品名字 */
	public string name;
	/** 钻石价值 */
	public int diamondvalue;
	
	/** 根据key获取 */
	public static GItemConfig getG(int ID)
	{
		return _dic.get(ID);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GItemConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GItemConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GItemConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// Reads ID, icon, name and diamondvalue in the same order that toWriteBytesSimple writes them.
	/// Changing one method without the other misaligns every later field.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//ID
		ID=stream.readInt();
		//icon
		icon=stream.readUTF();
		//name
		name=stream.readUTF();
		//diamondvalue
		diamondvalue=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//ID
		stream.writeInt(ID);
		//icon
		stream.writeUTF(icon);
		//name
		stream.writeUTF(name);
		//diamondvalue
		stream.writeInt(diamondvalue);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
