using ShineEngine;

/// <summary>
/// guide_step(引导表)
/// </summary>
[Hotfix]
public class GGuideStepConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static SMap<string,GGuideStepConfig> _dic;
	
	/** 对应关系 */
	public string id;
	/** 下一步ID */
	public string nextStep;
	/** 返回步骤 */
	public string returnStep;
	/** 是否弹窗 */
	public int showDialog;
	/** 弹窗位置 */
	public float dialogPos;
	/** 弹窗内容 */
	public string dialogText;
	/** 是否遮罩 */
	public int showMask;
	/** 手指样式 */
	public int handtype;
	
	/** 根据key获取 */
	public static GGuideStepConfig getG(string id)
	{
		// Keys are compared as strings, so a step id differs from one with other case or spacing.
		return _dic.get(id);
	}
	
	/** 添数据 */
	public static void addGDic(SMap<string,GGuideStepConfig> dic)
	{
		// Entries with an id already present are replaced by the incoming step.
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(SMap<string,GGuideStepConfig> dic)
	{
		// Replaces the whole table; callers holding the old map keep seeing old steps.
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static SMap<string,GGuideStepConfig> getGDic()
	{
		return _dic;
	}
	
	/// <summary>
	/// dialogPos is a float read between two ints; reordering or changing its type shifts every
	/// later field.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//id
		id=stream.readUTF();
		//nextStep
		nextStep=stream.readUTF();
		//returnStep
		returnStep=stream.readUTF();
		//showDialog
		showDialog=stream.readInt();
		//dialogPos
		dialogPos=stream.readFloat();
		//dialogText
		dialogText=stream.readUTF();
		//showMask
		showMask=stream.readInt();
		//handtype
		handtype=stream.readInt();
	}
	
	/// <summary>
	/// Mirrors the reader field for field, including the float position, so data written here reads
	/// back unchanged.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//id
		stream.writeUTF(id);
		//nextStep
		stream.writeUTF(nextStep);
		//returnStep
		stream.writeUTF(returnStep);
		//showDialog
		stream.writeInt(showDialog);
		//dialogPos
		stream.writeFloat(dialogPos);
		//dialogText
		stream.writeUTF(dialogText);
		//showMask
		stream.writeInt(showMask);
		//handtype
		stream.writeInt(handtype);
	}
	
	public static void afterReadConfigAll()
	{
	}
}
