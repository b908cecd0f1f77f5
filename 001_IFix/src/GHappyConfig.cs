/*
 * Holds happiness-stage rows in a static map keyed by ID. setGDic must run before addGDic, because
 * addGDic merges rows into that same map.
 */
using ShineEngine;

/// <summary>
/// 开心阶段
/// </summary>
[Hotfix]
public class GHappyConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GHappyConfig> _dic;
	
	/** 开心阶段 */
	public int ID;
	/** 图标 */
	public string icon;
	/** 开心系数 */
	public string happycoe;
	
	/** 根据key获取 */
	public static GHappyConfig getG(int ID)
	{
		return _dic.get(ID);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GHappyConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GHappyConfig> dic)
	{
		// Replaces the whole map, so any rows merged in earlier are dropped.
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GHappyConfig> getGDic()
	{
		return _dic;
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//ID
		ID=stream.readInt();
		//icon
		icon=stream.readUTF();
		//happycoe
		happycoe=stream.readUTF();
	}
	
	/// <summary>
	/// Must write the fields in the same order that toReadBytesSimple reads them, after the base
	/// fields. Otherwise a reload shifts every later value.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//ID
		stream.writeInt(ID);
		//icon
		stream.writeUTF(icon);
		//happycoe
		stream.writeUTF(happycoe);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
