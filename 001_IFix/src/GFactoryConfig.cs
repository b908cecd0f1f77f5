/*
 * Factory rows describe model, icon, unlock level, gold and several coordinate strings. They are
 * serialized to and from a binary stream and held in one static map keyed by integer id. That map
 * is shared by the class and is null until setGDic assigns it.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GFactoryConfig:BaseConfig
{
	private static IntObjectMap<GFactoryConfig> _dic;

	public int id;
	public string modelid;
	public string chartlet;
	public string icon;
	public string name;
	/// <summary>
	/// The only float in the row, between string fields; readFloat and writeFloat must stay at
	/// matching positions.
	/// </summary>
	public float height;
	public int factorytype;
	public string buildmassif;
	public int unlocklevel;
	public int gold;
	public string outputlattice1;
	public int factorymax;
	public string yanxyz;
	public string zzixyz;

	public static GFactoryConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(IntObjectMap<GFactoryConfig> dic)
	{
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(IntObjectMap<GFactoryConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static IntObjectMap<GFactoryConfig> getGDic()
	{
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// Fourteen fields follow in a fixed order of ints, strings and one float; each read call's
		// type must match the write call at the same position.
		id=stream.readInt();
		modelid=stream.readUTF();
		chartlet=stream.readUTF();
		icon=stream.readUTF();
		name=stream.readUTF();
		height=stream.readFloat();
		factorytype=stream.readInt();
		buildmassif=stream.readUTF();
		unlocklevel=stream.readInt();
		gold=stream.readInt();
		outputlattice1=stream.readUTF();
		factorymax=stream.readInt();
		yanxyz=stream.readUTF();
		zzixyz=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(id);
		stream.writeUTF(modelid);
		stream.writeUTF(chartlet);
		stream.writeUTF(icon);
		stream.writeUTF(name);
		stream.writeFloat(height);
		stream.writeInt(factorytype);
		stream.writeUTF(buildmassif);
		stream.writeInt(unlocklevel);
		stream.writeInt(gold);
		stream.writeUTF(outputlattice1);
		stream.writeInt(factorymax);
		stream.writeUTF(yanxyz);
		stream.writeUTF(zzixyz);
	}

	/// <summary>
	/// Empty, so no post-processing runs once all rows are loaded; the fields keep exactly the
	/// values read from the stream.
	/// </summary>
	public static void afterReadConfigAll()
	{
	}
}
