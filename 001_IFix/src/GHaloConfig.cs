using ShineEngine;

/// <summary>
/// 光环
/// </summary>
[Hotfix]
public class GHaloConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static IntObjectMap<GHaloConfig> _dic;
	
	/** 光环 */
	public int ID;
	/** 名称 */
	public string name;
	/** 开心值消耗 */
	public int happynum;
	/** 强夫概率 */
	public int qfprobability;
	/** 强夫CD */
	public int qfcd;
	/** 效益 */
	public int buff;
	/** 开心光环 */
	public int yeshalo;
	/** 不开心光环 */
	public int nohalo;
	/** 强夫结束恢复时间 */
	public int qfdown;
	
	/** 根据key获取 */
	public static GHaloConfig getG(int ID)
	{
		// Keyed by ID; a missing aura id gives null.
		return _dic.get(ID);
	}
	
	/** 添数据 */
	public static void addGDic(IntObjectMap<GHaloConfig> dic)
	{
		// Merges into the current map, so the map must already be set; duplicates take the new
		// row.
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(IntObjectMap<GHaloConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static IntObjectMap<GHaloConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// Nine fields, eight of them ints, are read in a fixed order; swapping two ints would still
	/// parse but give wrong values silently.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//ID
		ID=stream.readInt();
		//name
		name=stream.readUTF();
		//happynum
		happynum=stream.readInt();
		//qfprobability
		qfprobability=stream.readInt();
		//qfcd
		qfcd=stream.readInt();
		//buff
		buff=stream.readInt();
		//yeshalo
		yeshalo=stream.readInt();
		//nohalo
		nohalo=stream.readInt();
		//qfdown
		qfdown=stream.readInt();
	}
	
	/// <summary>
	/// Keep this order identical to the reader, as mismatched int fields cannot be detected.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//ID
		stream.writeInt(ID);
		//name
		stream.writeUTF(name);
		//happynum
		stream.writeInt(happynum);
		//qfprobability
		stream.writeInt(qfprobability);
		//qfcd
		stream.writeInt(qfcd);
		//buff
		stream.writeInt(buff);
		//yeshalo
		stream.writeInt(yeshalo);
		//nohalo
		stream.writeInt(nohalo);
		//qfdown
		stream.writeInt(qfdown);
	}
	
	/// <summary>
	/// Nothing to link after load for this table.
	/// </summary>
	public static void afterReadConfigAll()
	{
	}
}
