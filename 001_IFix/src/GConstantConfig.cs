/*
 * Constant rows are keyed by a string rather than an int and held in a static SMap. Otherwise the
 * pattern matches the other configs: setGDic first, then getG or addGDic.
 */
using ShineEngine;

/// <summary>
///  ... 配置
/// </summary>
public class GConstantConfig:BaseConfig
{
	private static SMap<string,GConstantConfig> _dic;

	public string key;
	public string value;
	public string sound;

	public static GConstantConfig getG(string key)
	{
		return _dic.get(key);
	}

	/// <summary>
	/// 添加DIc
	/// </summary>
	public static void addGDic(SMap<string,GConstantConfig> dic)
	{
		_dic.putAll(dic);
	}

	/// <summary>
	/// 设置DIC
	/// </summary>
	public static void setGDic(SMap<string,GConstantConfig> dic)
	{
		_dic = dic;
	}

	/// <summary>
	/// 得到DIC
	/// </summary>
	public static SMap<string,GConstantConfig> getGDic()
	{
		return _dic;
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// All three fields are strings; the order key, value, sound must match the write side.
		key=stream.readUTF();
		value=stream.readUTF();
		sound=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeUTF(key);
		stream.writeUTF(value);
		stream.writeUTF(sound);
	}

	public static void afterReadConfigAll()
	{
	}
}
