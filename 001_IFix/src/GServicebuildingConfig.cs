using Shine;
using ShineEngine;

/// <summary>
/// 配置(服务建筑)
/// </summary>
public class GServicebuildingConfig:BaseConfig
{
	/// <summary>
	/// Holds the whole table keyed by id. It stays null until setGDic runs, so getG and addGDic
	/// throw NullReferenceException before loading.
	/// </summary>
	private static IntObjectMap<GServicebuildingConfig> _dic;
	
	/// <summary>
	/// 数据字典
	/// </summary>
	public static IntObjectMap<GServicebuildingConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// 获取单条数据
	/// </summary>
	public static GServicebuildingConfig getG(int id)
	{
		return _dic.get(id);
	}
	
	/// <summary>
	/// 存储所有数据
	/// </summary>
	public static void setGDic(IntObjectMap<GServicebuildingConfig> dic)
	{
		// Keeps the caller's map itself, so later changes to that map show up here.
		_dic=dic;
	}
	
	/// <summary>
	/// 添加所有数据
	/// </summary>
	public static void addGDic(IntObjectMap<GServicebuildingConfig> dic)
	{
		// Merges into the current table, so setGDic must have run first.
		_dic.putAll(dic);
	}
	
	///<summary>
	///ID
	///</summary>
	public int id;
	
	///<summary>
	///模型ID
	///</summary>
	public string modelid;
	
	///<summary>
	///贴图资源id
	///</summary>
	public string chartlet;
	
	///<summary>
	///图标ID
	///</summary>
	public string icon;
	
	///<summary>
	///名称
	///</summary>
	public string name;
	
	///<summary>
	///高度
	///</summary>
	public float height;
	
	///<summary>
	///类型（0住宅 1办公 2商业 3文教 4设施 5服务）
	///</summary>
	public int servicetype;
	
	///<summary>
	///可建造地块（1商业文教设施 2商业设施 3商业办公 4设施 5功能）
	///</summary>
	public string buildmassif;
	
	///<summary>
	///区域类型（0区内1区外2空白格子）
	///</summary>
	public int areatype;
	
	///<summary>
	///音量大小（1~5越大音量越大）
	///</summary>
	public string volume;
	
	///<summary>
	///污染（1~5越大污染越大）
	///</summary>
	public string pollution;
	
	///<summary>
	///增加人口
	///</summary>
	public int addnum;
	
	///<summary>
	///解锁等级(级)
	///</summary>
	public int unlocklevel;
	
	///<summary>
	///价格(银两)
	///</summary>
	public int gold;
	
	///<summary>
	///每小时工作收益（金蛋）
	///</summary>
	public int goldadd;
	
	///<summary>
	///拆除返银比例（100%）
	///</summary>
	public float returngold;

	/// <summary>
	/// 从二进制流读取(参考格式)
	/// </summary>
	 protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The base fields come first in the stream, so this call must stay ahead of the field
		// reads.
		base.toReadBytesSimple(stream);
		
		// Field order here must match toWriteBytesSimple exactly; a moved or added field shifts
		// every later read.
		id=stream.readInt();
		modelid=stream.readUTF();
		chartlet=stream.readUTF();
		icon=stream.readUTF();
		name=stream.readUTF();
		height=stream.readFloat();
		servicetype=stream.readInt();
		buildmassif=stream.readUTF();
		areatype=stream.readInt();
		volume=stream.readUTF();
		pollution=stream.readUTF();
		addnum=stream.readInt();
		unlocklevel=stream.readInt();
		gold=stream.readInt();
		goldadd=stream.readInt();
		returngold=stream.readFloat();
	}
	
	/// <summary>
	/// 写入二进制流(参考格式)
	/// </summary>
	 protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		// Keep this order in step with toReadBytesSimple.
		stream.writeInt(this.id);
		stream.writeUTF(this.modelid);
		stream.writeUTF(this.chartlet);
		stream.writeUTF(this.icon);
		stream.writeUTF(this.name);
		stream.writeFloat(this.height);
		stream.writeInt(this.servicetype);
		stream.writeUTF(this.buildmassif);
		stream.writeInt(this.areatype);
		stream.writeUTF(this.volume);
		stream.writeUTF(this.pollution);
		stream.writeInt(this.addnum);
		stream.writeInt(this.unlocklevel);
		stream.writeInt(this.gold);
		stream.writeInt(this.goldadd);
		stream.writeFloat(this.returngold);
	}
	
	///<summary>
	///读完所有表last
	///</summary>
	public static void afterReadConfigAll()
	{
	}
}
