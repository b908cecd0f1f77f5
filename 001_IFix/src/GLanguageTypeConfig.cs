using ShineEngine;

/// <summary>
/// 语言类型
/// </summary>
public class GLanguageTypeConfig:BaseConfig
{
	private static IntObjectMap<GLanguageTypeConfig> _dic;
	
	public static IntObjectMap<GLanguageTypeConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// _dic stays null until setGDic is called, so getG and addGDic called before it throw.
	/// </summary>
	public static GLanguageTypeConfig getG(int id)
	{
		return _dic.get(id);
	}
	
	public static void setGDic(IntObjectMap<GLanguageTypeConfig> dic)
	{
		_dic=dic;
	}
	
	public static void addGDic(IntObjectMap<GLanguageTypeConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	public int id;
	
	public string name;

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		id=stream.readInt();
		name=stream.readUTF();
	}
	
	/// <summary>
	/// Writes in the same order toReadBytesSimple reads: id, then name.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(this.id);
		stream.writeUTF(this.name);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
