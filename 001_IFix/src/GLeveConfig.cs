/*
 * Holds per-level rows in a static map keyed by level and shared by all instances. setGDic
 * installs the map, addGDic merges rows into it, and getG looks up a level. The read and write
 * overrides move eight fields after the base fields, in one fixed order that both must keep.
 */
using ShineEngine;

/// <summary>
/// levelconfig(等级配置表)
/// </summary>
[Hotfix]
public class GLeveConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GLeveConfig> _dic;
	
	/** 等级 */
	public int level;
	/** 升级到该等级需要的经验 */
	public int experience;
	/** 奖励物品 */
	public int reward;
	/** 建筑解锁 */
	public string buildunlocking;
	/** 道具解锁 */
	public string itemunlocking;
	/** 系统功能解锁 */
	public string moduleunlocking;
	/** 邻居房屋亲密度上限 */
	public int neshousemax;
	/** 升级房屋等级亲密度上限 */
	public int uphousemax;
	
	/** 根据key获取 */
	public static GLeveConfig getG(int level)
	{
		// Uses the level number itself as the key.
		return _dic.get(level);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GLeveConfig> dic)
	{
		// putAll fails if setGDic has not yet installed a map, because _dic starts out null.
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GLeveConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GLeveConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// The order here must match toWriteBytesSimple: level, experience, reward, the three unlock
	/// strings, then the two caps.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//level
		level=stream.readInt();
		//experience
		experience=stream.readInt();
		//reward
		reward=stream.readInt();
		//buildunlocking
		buildunlocking=stream.readUTF();
		//itemunlocking
		itemunlocking=stream.readUTF();
		//moduleunlocking
		moduleunlocking=stream.readUTF();
		//neshousemax
		neshousemax=stream.readInt();
		//uphousemax
		uphousemax=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//level
		stream.writeInt(level);
		//experience
		stream.writeInt(experience);
		//reward
		stream.writeInt(reward);
		//buildunlocking
		stream.writeUTF(buildunlocking);
		//itemunlocking
		stream.writeUTF(itemunlocking);
		//moduleunlocking
		stream.writeUTF(moduleunlocking);
		//neshousemax
		stream.writeInt(neshousemax);
		//uphousemax
		stream.writeInt(uphousemax);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
