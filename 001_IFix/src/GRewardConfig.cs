/*
 * Stores reward rows in a static map keyed by ID. setGDic installs the map, addGDic merges into it
 * and getG reads a row. The read and write overrides serialize ID, name and reward in matching
 * order.
 */
using ShineEngine;

/// <summary>
/// rewardtable(奖励表)
/// </summary>
[Hotfix]
public class GRewardConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GRewardConfig> _dic;
	
	/** 编号 */
	public int ID;
	/** 奖励名称 */
	public string name;
	/** 奖励数值 */
	public string reward;
	
	/** 根据key获取 */
	public static GRewardConfig getG(int ID)
	{
		return _dic.get(ID);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GRewardConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GRewardConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GRewardConfig> getGDic()
	{
		return _dic;
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//ID
		ID=stream.readInt();
		//name
		name=stream.readUTF();
		//reward
		reward=stream.readUTF();
	}
	
	/// <summary>
	/// Calls base first so the base fields come before ID, which is the layout toReadBytesSimple
	/// expects.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//ID
		stream.writeInt(ID);
		//name
		stream.writeUTF(name);
		//reward
		stream.writeUTF(reward);
	}
	
	/// <summary>
	/// Does nothing, so this table has no step after loading.
	/// </summary>
	public static void afterReadConfigAll()
	{
	}
}
