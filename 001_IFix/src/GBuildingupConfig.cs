/*
 * Rows with model, icon, level and position text are serialized to and from a binary stream and
 * stored in a static map keyed by integer id. Call setGDic before getG or addGDic, since the map
 * is null until then.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GBuildingupConfig:BaseConfig
{
	private static IntObjectMap<GBuildingupConfig> _dic;

	public int id;
	/// <summary>
	/// Here modelid is an int while cmodelid is a string; changing a field's type means changing
	/// both its read call and its write call.
	/// </summary>
	public int modelid;
	public string cmodelid;
	public string name;
	public int chartlet;
	public int icon;
	public float height;
	public int type;
	public int level;
	public int addman;
	public string firexyz;

	public static GBuildingupConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingupConfig> dic)
	{
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingupConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static IntObjectMap<GBuildingupConfig> getGDic()
	{
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Base fields come first, then this class's fields; the write method keeps the same
		// sequence so that a written row reads back intact.
		base.toReadBytesSimple(stream);

		id=stream.readInt();
		modelid=stream.readInt();
		cmodelid=stream.readUTF();
		name=stream.readUTF();
		chartlet=stream.readInt();
		icon=stream.readInt();
		height=stream.readFloat();
		type=stream.readInt();
		level=stream.readInt();
		addman=stream.readInt();
		firexyz=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(id);
		stream.writeInt(modelid);
		stream.writeUTF(cmodelid);
		stream.writeUTF(name);
		stream.writeInt(chartlet);
		stream.writeInt(icon);
		stream.writeFloat(height);
		stream.writeInt(type);
		stream.writeInt(level);
		stream.writeInt(addman);
		stream.writeUTF(firexyz);
	}

	public static void afterReadConfigAll()
	{
	}
}
