/*
 * Looks up localized strings kept in a static map keyed by string. getText fetches a row, uses
 * getStr to pick the column for CommonSetting.languageType, and falls back to the key itself.
 */
using ShineEngine;

/// <summary>
/// language(语言表)
/// </summary>
[Hotfix]
public class GLanguageConfig:BaseConfig
{
	/// <summary>
	/// 全局数据(禁止修改)
	/// </summary>
	private static SMap<string,GLanguageConfig> _dic;
	
	/** key */
	public string key;
	/** 东 */
	public string zh_CN;
	/** 西 */
	public string en_US;
	/** 西 */
	public string zh_TW;
	
	/** 根据key获取 */
	public static GLanguageConfig getG(string key)
	{
		return _dic.get(key);
	}
	
	/** 添数据 */
	public static void addGDic(SMap<string,GLanguageConfig> dic)
	{
		_dic.putAll(dic);
	}
	
	/** 设置数据组 */
	public static void setGDic(SMap<string,GLanguageConfig> dic)
	{
		_dic=dic;
	}
	
	/** 获取数据组 */
	public static SMap<string,GLanguageConfig> getGDic()
	{
		return _dic;
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		//key
		key=stream.readUTF();
		//zh_CN
		zh_CN=stream.readUTF();
		//en_US
		en_US=stream.readUTF();
		//zh_TW
		zh_TW=stream.readUTF();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		//key
		stream.writeUTF(key);
		//zh_CN
		stream.writeUTF(zh_CN);
		//en_US
		stream.writeUTF(en_US);
		//zh_TW
		stream.writeUTF(zh_TW);
	}
	
	public static void afterReadConfigAll()
	{
	}
	
	public virtual string getStr(int type)
	{
		// Maps 1 to zh_CN, 2 to en_US and 3 to zh_TW. Any other type gives null, which getText
		// treats as no translation.
		switch(type)
		{
			case 1:
				return zh_CN;
			case 2:
				return en_US;
			case 3:
				return zh_TW;
		}
		
		return null;
	}
	
	/** 获取文字(找不到返回该key) */
	public static string getText(string key)
	{
		// A null or empty key is returned unchanged, with no lookup.
		if(key==null || key.Length==0)
			return key;
		
		GLanguageConfig config;
		if((config=getG(key))!=null)
		{
			string re;
			if((re=config.getStr(CommonSetting.languageType))!=null)
				return re;
		}
		
		// Reached when the row is absent or its column is null, for example with languageType 4.
		// The error is raised only when multi-language is on, and the key is returned in either
		// case.
		if(CommonSetting.useMultiLanguage)
		{
			Ctrl.throwError("找不到LanguageConfig",key);
		}
		
		return key;
	}
}
