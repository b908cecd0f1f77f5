/*
 * Holds task rows in a static map keyed by id and shared by all instances. setGDic installs the
 * map, addGDic merges more rows into it, and getG or getGDic read from it. The read and write
 * overrides move the fields of a row in one fixed order, and the two must keep matching.
 */
using ShineEngine;

/// <summary>
/// growingtask(成长任务&每日任务)
/// </summary>
[Hotfix]
public class GGrowingtaskConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GGrowingtaskConfig> _dic;
	
	/** 编号 */
	public int id;
	/** 名称 */
	public string name;
	/** 描述 */
	public string describe;
	/** 目标 */
	public string target;
	/** 奖励 */
	public string reward;
	
	/** 根据key获取 */
	public static GGrowingtaskConfig getG(int id)
	{
		return _dic.get(id);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GGrowingtaskConfig> dic)
	{
		// Merges rows into the map that setGDic installed. _dic starts out null, so this call
		// fails if setGDic has not run yet.
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GGrowingtaskConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GGrowingtaskConfig> getGDic()
	{
		return _dic;
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//id
		id=stream.readInt();
		//name
		name=stream.readUTF();
		//describe
		describe=stream.readUTF();
		//target
		target=stream.readUTF();
		//reward
		reward=stream.readUTF();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//id
		stream.writeInt(id);
		//name
		stream.writeUTF(name);
		//describe
		stream.writeUTF(describe);
		//target
		stream.writeUTF(target);
		//reward
		stream.writeUTF(reward);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
