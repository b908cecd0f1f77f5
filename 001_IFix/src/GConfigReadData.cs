/*
 * Loads configuration tables from a byte stream into maps held on one instance, then passes those
 * maps to each config class's static storage. Each override takes a numeric table type code.
 * readBytesOne sends the code to the matching read method, and refreshDataOne sends it to the
 * matching refresh pass. setToConfigOne hands the map to the class's setGDic, or addToConfigOne
 * hands it to addGDic, and afterReadConfigAllOne runs the class's post-load hook. The global
 * record is handled differently: it is one object rather than a map, it goes through GGlobal, and
 * it has no refresh or add step. A table's read must come before its refresh or publish calls,
 * because those calls use the field that the read assigns.
 */
using System;
using ShineEngine;

/// <summary>
/// Every table field stays null until readBytesOne has been called with that table's type code, so
/// callers must read a table before refreshing or publishing it.
/// </summary>
[Hotfix]
public class GConfigReadData:ConfigReadData
{
	///<summary>global</summary>
	public GGlobalReadData global;
	///<summary>建筑等级</summary>
	public IntObjectMap<GBuildingupConfig> gbuildingupDic;
	///<summary>建筑坐标</summary>
	public IntObjectMap<GBuildingupxyConfig> gbuildingupxyDic;
	///<summary>渠道类型</summary>
	public SMap<String,GChannelTypeConfig> gchannelTypeDic;
	///<summary>客户端登录类型</summary>
	public IntObjectMap<GClientPlatformTypeConfig> gclientPlatformTypeDic;
	///<summary>感染概率</summary>
	public IntObjectMap<GCoronaprobabilityConfig> gcoronaprobabilityDic;
	///<summary>游戏指引步骤</summary>
	public SMap<String,GGuideStepConfig> gguideStepDic;
	///<summary>初始建筑</summary>
	public IntObjectMap<GInitialbuildingConfig> ginitialbuildingDic;
	///<summary>物品</summary>
	public IntObjectMap<GItemConfig> gitemDic;
	///<summary>语言_key类型</summary>
	public SMap<String,GLanguageConfig> glanguageDic;
	///<summary>语言类型</summary>
	public IntObjectMap<GLanguageTypeConfig> glanguageTypeDic;
	///<summary>移动类型</summary>
	public IntObjectMap<GMoveTypeConfig> gmoveTypeDic;
	///<summary>奖励id</summary>
	public IntObjectMap<GRewardConfig> grewardDic;
	///<summary>成就</summary>
	public IntObjectMap<GAchievementConfig> gachievementDic;
	///<summary>建筑等级表</summary>
	public IntObjectMap<GBuildinghouseConfig> gbuildinghouseDic;
	///<summary>常量</summary>
	public SMap<String,GConstantConfig> gconstantDic;
	///<summary>工厂表</summary>
	public IntObjectMap<GFactoryConfig> gfactoryDic;
	///<summary>工厂产出表</summary>
	public IntObjectMap<GFactoryoutputConfig> gfactoryoutputDic;
	///<summary>成长任务</summary>
	public IntObjectMap<GGrowingtaskConfig> ggrowingtaskDic;
	///<summary>Halo</summary>
	public IntObjectMap<GHaloConfig> ghaloDic;
	///<summary>HAPPY</summary>
	public IntObjectMap<GHappyConfig> ghappyDic;
	///<summary>房屋等级</summary>
	public IntObjectMap<GLeveConfig> gleveDic;
	///<summary>地图</summary>
	public IntObjectMap<GMapConfig> gmapDic;
	///<summary>服务建筑</summary>
	public IntObjectMap<GServicebuildingConfig> gservicebuildingDic;
	///<summary>服务类型</summary>
	public IntObjectMap<GServicetypeConfig> gservicetypeDic;
	///<summary>自动气泡</summary>
	public IntObjectMap<GTaskbubbleConfig> gtaskbubbleDic;
	///<summary>气泡</summary>
	public IntObjectMap<GTipsbubbleConfig> gtipsbubbleDic;
	///<summary>仓库</summary>
	public IntObjectMap<GWarehouseConfig> gwarehouseDic;
	/// <summary>
	/// Builds no maps up front; each map is created only when its table is read, sized to the row
	/// count found in the stream.
	/// </summary>
	public GConfigReadData()
	{
		
	}
	
	/// <summary>
	/// Reads a single global record rather than a counted list, so there is no map and no key;
	/// setToConfigOne later passes this object to GGlobal.readFromData.
	/// </summary>
	protected virtual void readGlobal(BytesReadStream stream)
	{
		// A new object is made on every call, so reading Global a second time replaces the earlier
		// record instead of updating it.
		global=new GGlobalReadData();
		global.readBytesSimple(stream);
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readBuildingup(BytesReadStream stream)
	{
		GBuildingupConfig v;
		
		// The table starts with its row count. For a count of 3, the loop below reads three rows
		// back to back, and the map is created with room for 3.
		int len=stream.readLen();
		// A new map replaces any map left by an earlier read of this table, so rows from two reads
		// are never combined in this field.
		gbuildingupDic=new IntObjectMap<GBuildingupConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			// Each row gets its own object because the object itself is stored in the map; reusing
			// one instance would leave every key pointing at the last row read.
			v=new GBuildingupConfig();
			// The row must be read before the put below, because the key comes from a field filled
			// by this read.
			v.readBytesSimple(stream);
			// Keyed by the row's id field, so lookups in this table use that id.
			gbuildingupDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Calls refresh on every stored row once the whole table is in memory. The map is dereferenced
	/// immediately, so readBuildingup must already have run for this instance.
	/// </summary>
	private void refreshBuildingup()
	{
		if(!gbuildingupDic.isEmpty())
		{
			// Each slot of the returned array is checked for null before use, and null slots are
			// skipped.
			var v0s=gbuildingupDic.getValues();
			// Walks from the last slot to the first; for an array of length 4 it visits indices 3,
			// 2, 1, 0.
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readBuildingupxy(BytesReadStream stream)
	{
		GBuildingupxyConfig v;
		
		// A count of 0 leaves an empty map and skips the loop, and refreshBuildingupxy then does
		// nothing because of its isEmpty check.
		int len=stream.readLen();
		gbuildingupxyDic=new IntObjectMap<GBuildingupxyConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GBuildingupxyConfig();
			v.readBytesSimple(stream);
			// This table is keyed by the row's ID field, which is a different member name from the
			// id used by GBuildingupConfig.
			gbuildingupxyDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Same refresh pass as the other tables; it must run after readBuildingupxy because it reads
	/// gbuildingupxyDic.
	/// </summary>
	private void refreshBuildingupxy()
	{
		if(!gbuildingupxyDic.isEmpty())
		{
			var v0s=gbuildingupxyDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readChannelType(BytesReadStream stream)
	{
		GChannelTypeConfig v;
		
		int len=stream.readLen();
		// A string-keyed map: the id of a channel type row is a String, unlike the integer-keyed
		// tables.
		gchannelTypeDic=new SMap<String,GChannelTypeConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GChannelTypeConfig();
			v.readBytesSimple(stream);
			// Rows are stored under their string id, so lookups must use that exact string.
			gchannelTypeDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refreshes every channel type row. An empty table skips the loop entirely.
	/// </summary>
	private void refreshChannelType()
	{
		if(!gchannelTypeDic.isEmpty())
		{
			var v0s=gchannelTypeDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readClientPlatformType(BytesReadStream stream)
	{
		GClientPlatformTypeConfig v;
		
		int len=stream.readLen();
		// Integer-keyed, sized from the count that readLen has just consumed.
		gclientPlatformTypeDic=new IntObjectMap<GClientPlatformTypeConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GClientPlatformTypeConfig();
			v.readBytesSimple(stream);
			// Keyed by the row's id; a wrong key field here would make lookups by that id miss.
			gclientPlatformTypeDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Runs each platform type row's refresh hook, from the last slot of the values array to the
	/// first.
	/// </summary>
	private void refreshClientPlatformType()
	{
		if(!gclientPlatformTypeDic.isEmpty())
		{
			var v0s=gclientPlatformTypeDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readCoronaprobability(BytesReadStream stream)
	{
		GCoronaprobabilityConfig v;
		
		int len=stream.readLen();
		gcoronaprobabilityDic=new IntObjectMap<GCoronaprobabilityConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GCoronaprobabilityConfig();
			v.readBytesSimple(stream);
			// Keyed by the ID field of each probability row.
			gcoronaprobabilityDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Refreshes the probability rows; it depends on readCoronaprobability having assigned the map
	/// first.
	/// </summary>
	private void refreshCoronaprobability()
	{
		if(!gcoronaprobabilityDic.isEmpty())
		{
			var v0s=gcoronaprobabilityDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readGuideStep(BytesReadStream stream)
	{
		GGuideStepConfig v;
		
		int len=stream.readLen();
		// Another string-keyed table: guide step rows use a String id.
		gguideStepDic=new SMap<String,GGuideStepConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GGuideStepConfig();
			v.readBytesSimple(stream);
			// Each guide step is stored under its string id once its fields have been read.
			gguideStepDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Gives every guide step row its refresh call after loading.
	/// </summary>
	private void refreshGuideStep()
	{
		if(!gguideStepDic.isEmpty())
		{
			var v0s=gguideStepDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readInitialbuilding(BytesReadStream stream)
	{
		GInitialbuildingConfig v;
		
		int len=stream.readLen();
		// One map per read; an earlier initial-building map on this instance is replaced.
		ginitialbuildingDic=new IntObjectMap<GInitialbuildingConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GInitialbuildingConfig();
			v.readBytesSimple(stream);
			// Initial-building rows are keyed by id.
			ginitialbuildingDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass over the initial-building rows, skipping null slots.
	/// </summary>
	private void refreshInitialbuilding()
	{
		if(!ginitialbuildingDic.isEmpty())
		{
			var v0s=ginitialbuildingDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readItem(BytesReadStream stream)
	{
		GItemConfig v;
		
		int len=stream.readLen();
		// Integer-keyed item table, sized from the stream's row count.
		gitemDic=new IntObjectMap<GItemConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GItemConfig();
			v.readBytesSimple(stream);
			// Items are keyed by ID, not id.
			gitemDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Refreshes every item row. It must follow readItem, since an unassigned gitemDic would throw
	/// here.
	/// </summary>
	private void refreshItem()
	{
		if(!gitemDic.isEmpty())
		{
			var v0s=gitemDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readLanguage(BytesReadStream stream)
	{
		GLanguageConfig v;
		
		int len=stream.readLen();
		// String-keyed language table.
		glanguageDic=new SMap<String,GLanguageConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GLanguageConfig();
			v.readBytesSimple(stream);
			// Language rows are stored under their key field rather than an id, so a lookup takes
			// the text key.
			glanguageDic.put(v.key,v);
		}
	}
	
	/// <summary>
	/// Runs refresh on each language row after the whole language table has been read.
	/// </summary>
	private void refreshLanguage()
	{
		if(!glanguageDic.isEmpty())
		{
			var v0s=glanguageDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readLanguageType(BytesReadStream stream)
	{
		GLanguageTypeConfig v;
		
		int len=stream.readLen();
		// Integer-keyed table of language types.
		glanguageTypeDic=new IntObjectMap<GLanguageTypeConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GLanguageTypeConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			glanguageTypeDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for language types.
	/// </summary>
	private void refreshLanguageType()
	{
		if(!glanguageTypeDic.isEmpty())
		{
			var v0s=glanguageTypeDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readMoveType(BytesReadStream stream)
	{
		GMoveTypeConfig v;
		
		int len=stream.readLen();
		// Integer-keyed movement type table.
		gmoveTypeDic=new IntObjectMap<GMoveTypeConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GMoveTypeConfig();
			v.readBytesSimple(stream);
			// Keyed by id after the row is read.
			gmoveTypeDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for movement types.
	/// </summary>
	private void refreshMoveType()
	{
		if(!gmoveTypeDic.isEmpty())
		{
			var v0s=gmoveTypeDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readReward(BytesReadStream stream)
	{
		GRewardConfig v;
		
		int len=stream.readLen();
		// Integer-keyed reward table.
		grewardDic=new IntObjectMap<GRewardConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GRewardConfig();
			v.readBytesSimple(stream);
			// Rewards are keyed by ID.
			grewardDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Refreshes every reward row, visiting the values array from back to front.
	/// </summary>
	private void refreshReward()
	{
		if(!grewardDic.isEmpty())
		{
			var v0s=grewardDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readAchievement(BytesReadStream stream)
	{
		GAchievementConfig v;
		
		int len=stream.readLen();
		// Integer-keyed achievement table.
		gachievementDic=new IntObjectMap<GAchievementConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GAchievementConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			gachievementDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for achievements; it runs only if readAchievement has filled the map with at
	/// least one row.
	/// </summary>
	private void refreshAchievement()
	{
		if(!gachievementDic.isEmpty())
		{
			var v0s=gachievementDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readBuildinghouse(BytesReadStream stream)
	{
		GBuildinghouseConfig v;
		
		int len=stream.readLen();
		// Integer-keyed building level table.
		gbuildinghouseDic=new IntObjectMap<GBuildinghouseConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GBuildinghouseConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			gbuildinghouseDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for the building level rows.
	/// </summary>
	private void refreshBuildinghouse()
	{
		if(!gbuildinghouseDic.isEmpty())
		{
			var v0s=gbuildinghouseDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readConstant(BytesReadStream stream)
	{
		GConstantConfig v;
		
		int len=stream.readLen();
		// String-keyed constant table.
		gconstantDic=new SMap<String,GConstantConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GConstantConfig();
			v.readBytesSimple(stream);
			// Constants are stored under their key field, as language rows are.
			gconstantDic.put(v.key,v);
		}
	}
	
	/// <summary>
	/// Refreshes each constant row after loading.
	/// </summary>
	private void refreshConstant()
	{
		if(!gconstantDic.isEmpty())
		{
			var v0s=gconstantDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readFactory(BytesReadStream stream)
	{
		GFactoryConfig v;
		
		int len=stream.readLen();
		// Integer-keyed factory table.
		gfactoryDic=new IntObjectMap<GFactoryConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GFactoryConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			gfactoryDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for factories.
	/// </summary>
	private void refreshFactory()
	{
		if(!gfactoryDic.isEmpty())
		{
			var v0s=gfactoryDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readFactoryoutput(BytesReadStream stream)
	{
		GFactoryoutputConfig v;
		
		int len=stream.readLen();
		// Integer-keyed factory output table, read separately from the factory table.
		gfactoryoutputDic=new IntObjectMap<GFactoryoutputConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GFactoryoutputConfig();
			v.readBytesSimple(stream);
			// Keyed by the output row's own id.
			gfactoryoutputDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for factory output rows.
	/// </summary>
	private void refreshFactoryoutput()
	{
		if(!gfactoryoutputDic.isEmpty())
		{
			var v0s=gfactoryoutputDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readGrowingtask(BytesReadStream stream)
	{
		GGrowingtaskConfig v;
		
		int len=stream.readLen();
		// Integer-keyed growth task table.
		ggrowingtaskDic=new IntObjectMap<GGrowingtaskConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GGrowingtaskConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			ggrowingtaskDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for growth tasks.
	/// </summary>
	private void refreshGrowingtask()
	{
		if(!ggrowingtaskDic.isEmpty())
		{
			var v0s=ggrowingtaskDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readHalo(BytesReadStream stream)
	{
		GHaloConfig v;
		
		int len=stream.readLen();
		// Integer-keyed halo table.
		ghaloDic=new IntObjectMap<GHaloConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GHaloConfig();
			v.readBytesSimple(stream);
			// Keyed by ID.
			ghaloDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for halo rows.
	/// </summary>
	private void refreshHalo()
	{
		if(!ghaloDic.isEmpty())
		{
			var v0s=ghaloDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readHappy(BytesReadStream stream)
	{
		GHappyConfig v;
		
		int len=stream.readLen();
		// Integer-keyed happiness table.
		ghappyDic=new IntObjectMap<GHappyConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GHappyConfig();
			v.readBytesSimple(stream);
			// Keyed by ID.
			ghappyDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for happiness rows.
	/// </summary>
	private void refreshHappy()
	{
		if(!ghappyDic.isEmpty())
		{
			var v0s=ghappyDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readLeve(BytesReadStream stream)
	{
		GLeveConfig v;
		
		int len=stream.readLen();
		// Integer-keyed house level table.
		gleveDic=new IntObjectMap<GLeveConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GLeveConfig();
			v.readBytesSimple(stream);
			// Unlike the other tables, this one is keyed by the row's level field. A row whose
			// level is 5 is found under key 5.
			gleveDic.put(v.level,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for the level rows, which are reached through their level keys.
	/// </summary>
	private void refreshLeve()
	{
		if(!gleveDic.isEmpty())
		{
			var v0s=gleveDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readMap(BytesReadStream stream)
	{
		GMapConfig v;
		
		int len=stream.readLen();
		// Integer-keyed map table.
		gmapDic=new IntObjectMap<GMapConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GMapConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			gmapDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for map rows.
	/// </summary>
	private void refreshMap()
	{
		if(!gmapDic.isEmpty())
		{
			var v0s=gmapDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readServicebuilding(BytesReadStream stream)
	{
		GServicebuildingConfig v;
		
		int len=stream.readLen();
		// Integer-keyed service building table.
		gservicebuildingDic=new IntObjectMap<GServicebuildingConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GServicebuildingConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			gservicebuildingDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for service buildings.
	/// </summary>
	private void refreshServicebuilding()
	{
		if(!gservicebuildingDic.isEmpty())
		{
			var v0s=gservicebuildingDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readServicetype(BytesReadStream stream)
	{
		GServicetypeConfig v;
		
		int len=stream.readLen();
		// Integer-keyed service type table.
		gservicetypeDic=new IntObjectMap<GServicetypeConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GServicetypeConfig();
			v.readBytesSimple(stream);
			// Keyed by ID.
			gservicetypeDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for service types.
	/// </summary>
	private void refreshServicetype()
	{
		if(!gservicetypeDic.isEmpty())
		{
			var v0s=gservicetypeDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readTaskbubble(BytesReadStream stream)
	{
		GTaskbubbleConfig v;
		
		int len=stream.readLen();
		// Integer-keyed automatic bubble table.
		gtaskbubbleDic=new IntObjectMap<GTaskbubbleConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GTaskbubbleConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			gtaskbubbleDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for the automatic bubble rows.
	/// </summary>
	private void refreshTaskbubble()
	{
		if(!gtaskbubbleDic.isEmpty())
		{
			var v0s=gtaskbubbleDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readTipsbubble(BytesReadStream stream)
	{
		GTipsbubbleConfig v;
		
		int len=stream.readLen();
		// Integer-keyed bubble table, kept apart from the automatic bubbles.
		gtipsbubbleDic=new IntObjectMap<GTipsbubbleConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GTipsbubbleConfig();
			v.readBytesSimple(stream);
			// Keyed by id.
			gtipsbubbleDic.put(v.id,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for bubble rows.
	/// </summary>
	private void refreshTipsbubble()
	{
		if(!gtipsbubbleDic.isEmpty())
		{
			var v0s=gtipsbubbleDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	///<summary>读表代码(recordDataClass.csv)</summary>
	protected virtual void readWarehouse(BytesReadStream stream)
	{
		GWarehouseConfig v;
		
		int len=stream.readLen();
		// Integer-keyed warehouse table, the last table read by this class.
		gwarehouseDic=new IntObjectMap<GWarehouseConfig>(len);
		
		for(int i=0;i<len;i++)
		{
			v=new GWarehouseConfig();
			v.readBytesSimple(stream);
			// Keyed by ID.
			gwarehouseDic.put(v.ID,v);
		}
	}
	
	/// <summary>
	/// Refresh pass for warehouse rows; like every refresh pass, it needs the map to exist already.
	/// </summary>
	private void refreshWarehouse()
	{
		if(!gwarehouseDic.isEmpty())
		{
			var v0s=gwarehouseDic.getValues();
			for(int i=v0s.Length-1;i>=0;--i)
			{
				var v0=v0s[i];
				if(v0!=null)
				{
					v0.refresh();
				}
			}
		}
	}
	
	/// <summary>
	/// Publishes one table by passing its map field to the owning class's setGDic. The field is
	/// passed as it stands, so the matching readBytesOne call must come first. A code with no case
	/// here does nothing.
	/// </summary>
	public override void setToConfigOne(int type)
	{
		switch(type)
		{
			case ConfigType.Global:
			{
				// Global has no map: GGlobal is loaded from the record, and its afterReadConfig
				// hook runs at once. It is the only case that calls a hook at this stage.
				GGlobal.readFromData(global);
				GGlobal.afterReadConfig();
			}
				break;
			
			case ConfigType.Buildingup:
			{
				// The remaining cases each pass their own table field to their own class, one
				// table per code.
				GBuildingupConfig.setGDic(gbuildingupDic);
			}
				break;
			case ConfigType.Buildingupxy:
			{
				GBuildingupxyConfig.setGDic(gbuildingupxyDic);
			}
				break;
			case ConfigType.ChannelType:
			{
				GChannelTypeConfig.setGDic(gchannelTypeDic);
			}
				break;
			case ConfigType.ClientPlatformType:
			{
				GClientPlatformTypeConfig.setGDic(gclientPlatformTypeDic);
			}
				break;
			case ConfigType.Coronaprobability:
			{
				GCoronaprobabilityConfig.setGDic(gcoronaprobabilityDic);
			}
				break;
			case ConfigType.GuideStep:
			{
				GGuideStepConfig.setGDic(gguideStepDic);
			}
				break;
			case ConfigType.Initialbuilding:
			{
				GInitialbuildingConfig.setGDic(ginitialbuildingDic);
			}
				break;
			case ConfigType.Item:
			{
				GItemConfig.setGDic(gitemDic);
			}
				break;
			case ConfigType.Language:
			{
				GLanguageConfig.setGDic(glanguageDic);
			}
				break;
			case ConfigType.LanguageType:
			{
				GLanguageTypeConfig.setGDic(glanguageTypeDic);
			}
				break;
			case ConfigType.MoveType:
			{
				GMoveTypeConfig.setGDic(gmoveTypeDic);
			}
				break;
			case ConfigType.Reward:
			{
				GRewardConfig.setGDic(grewardDic);
			}
				break;
			case ConfigType.Achievement:
			{
				GAchievementConfig.setGDic(gachievementDic);
			}
				break;
			case ConfigType.Buildinghouse:
			{
				GBuildinghouseConfig.setGDic(gbuildinghouseDic);
			}
				break;
			case ConfigType.Constant:
			{
				GConstantConfig.setGDic(gconstantDic);
			}
				break;
			case ConfigType.Factory:
			{
				GFactoryConfig.setGDic(gfactoryDic);
			}
				break;
			case ConfigType.Factoryoutput:
			{
				GFactoryoutputConfig.setGDic(gfactoryoutputDic);
			}
				break;
			case ConfigType.Growingtask:
			{
				GGrowingtaskConfig.setGDic(ggrowingtaskDic);
			}
				break;
			case ConfigType.Halo:
			{
				GHaloConfig.setGDic(ghaloDic);
			}
				break;
			case ConfigType.Happy:
			{
				GHappyConfig.setGDic(ghappyDic);
			}
				break;
			case ConfigType.Leve:
			{
				GLeveConfig.setGDic(gleveDic);
			}
				break;
			case ConfigType.Map:
			{
				GMapConfig.setGDic(gmapDic);
			}
				break;
			case ConfigType.Servicebuilding:
			{
				GServicebuildingConfig.setGDic(gservicebuildingDic);
			}
				break;
			case ConfigType.Servicetype:
			{
				GServicetypeConfig.setGDic(gservicetypeDic);
			}
				break;
			case ConfigType.Taskbubble:
			{
				GTaskbubbleConfig.setGDic(gtaskbubbleDic);
			}
				break;
			case ConfigType.Tipsbubble:
			{
				GTipsbubbleConfig.setGDic(gtipsbubbleDic);
			}
				break;
			case ConfigType.Warehouse:
			{
				GWarehouseConfig.setGDic(gwarehouseDic);
			}
				break;
		}
	}
	
	/// <summary>
	/// Follows the same routing as setToConfigOne but calls addGDic. Global has no case here, so
	/// passing the Global code does nothing.
	/// </summary>
	public override void addToConfigOne(int type)
	{
		switch(type)
		{
			// Case order has no effect: a code matches at most one case, so the order differs from
			// setToConfigOne without changing behaviour.
			case ConfigType.Language:
			{
				GLanguageConfig.addGDic(glanguageDic);
			}
				break;
			case ConfigType.Achievement:
			{
				GAchievementConfig.addGDic(gachievementDic);
			}
				break;
			case ConfigType.Buildinghouse:
			{
				GBuildinghouseConfig.addGDic(gbuildinghouseDic);
			}
				break;
			case ConfigType.Buildingup:
			{
				GBuildingupConfig.addGDic(gbuildingupDic);
			}
				break;
			case ConfigType.Buildingupxy:
			{
				GBuildingupxyConfig.addGDic(gbuildingupxyDic);
			}
				break;
			case ConfigType.ChannelType:
			{
				GChannelTypeConfig.addGDic(gchannelTypeDic);
			}
				break;
			case ConfigType.ClientPlatformType:
			{
				GClientPlatformTypeConfig.addGDic(gclientPlatformTypeDic);
			}
				break;
			case ConfigType.Constant:
			{
				GConstantConfig.addGDic(gconstantDic);
			}
				break;
			case ConfigType.Coronaprobability:
			{
				GCoronaprobabilityConfig.addGDic(gcoronaprobabilityDic);
			}
				break;
			case ConfigType.Factory:
			{
				GFactoryConfig.addGDic(gfactoryDic);
			}
				break;
			case ConfigType.Factoryoutput:
			{
				GFactoryoutputConfig.addGDic(gfactoryoutputDic);
			}
				break;
			case ConfigType.Growingtask:
			{
				GGrowingtaskConfig.addGDic(ggrowingtaskDic);
			}
				break;
			case ConfigType.GuideStep:
			{
				GGuideStepConfig.addGDic(gguideStepDic);
			}
				break;
			case ConfigType.Halo:
			{
				GHaloConfig.addGDic(ghaloDic);
			}
				break;
			case ConfigType.Happy:
			{
				GHappyConfig.addGDic(ghappyDic);
			}
				break;
			case ConfigType.Initialbuilding:
			{
				GInitialbuildingConfig.addGDic(ginitialbuildingDic);
			}
				break;
			case ConfigType.Item:
			{
				GItemConfig.addGDic(gitemDic);
			}
				break;
			case ConfigType.LanguageType:
			{
				GLanguageTypeConfig.addGDic(glanguageTypeDic);
			}
				break;
			case ConfigType.Leve:
			{
				GLeveConfig.addGDic(gleveDic);
			}
				break;
			case ConfigType.Map:
			{
				GMapConfig.addGDic(gmapDic);
			}
				break;
			case ConfigType.MoveType:
			{
				GMoveTypeConfig.addGDic(gmoveTypeDic);
			}
				break;
			case ConfigType.Reward:
			{
				GRewardConfig.addGDic(grewardDic);
			}
				break;
			case ConfigType.Servicebuilding:
			{
				GServicebuildingConfig.addGDic(gservicebuildingDic);
			}
				break;
			case ConfigType.Servicetype:
			{
				GServicetypeConfig.addGDic(gservicetypeDic);
			}
				break;
			case ConfigType.Taskbubble:
			{
				GTaskbubbleConfig.addGDic(gtaskbubbleDic);
			}
				break;
			case ConfigType.Tipsbubble:
			{
				GTipsbubbleConfig.addGDic(gtipsbubbleDic);
			}
				break;
			case ConfigType.Warehouse:
			{
				GWarehouseConfig.addGDic(gwarehouseDic);
			}
				break;
		}
	}
	
	/// <summary>
	/// Runs the afterReadConfigAll hook of one table's class. Unlike the refresh and add switches,
	/// this one includes Global and calls it through GGlobal.
	/// </summary>
	public override void afterReadConfigAllOne(int type)
	{
		switch(type)
		{
			// GGlobal receives two hooks in total: afterReadConfig during setToConfigOne, and
			// afterReadConfigAll here.
			case ConfigType.Global:
			{
				GGlobal.afterReadConfigAll();
			}
				break;
			case ConfigType.Language:
			{
				GLanguageConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Achievement:
			{
				GAchievementConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Buildinghouse:
			{
				GBuildinghouseConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Buildingup:
			{
				GBuildingupConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Buildingupxy:
			{
				GBuildingupxyConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ChannelType:
			{
				GChannelTypeConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ClientPlatformType:
			{
				GClientPlatformTypeConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Constant:
			{
				GConstantConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Coronaprobability:
			{
				GCoronaprobabilityConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Factory:
			{
				GFactoryConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Factoryoutput:
			{
				GFactoryoutputConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Growingtask:
			{
				GGrowingtaskConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GuideStep:
			{
				GGuideStepConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Halo:
			{
				GHaloConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Happy:
			{
				GHappyConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Initialbuilding:
			{
				GInitialbuildingConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Item:
			{
				GItemConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.LanguageType:
			{
				GLanguageTypeConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Leve:
			{
				GLeveConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Map:
			{
				GMapConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.MoveType:
			{
				GMoveTypeConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Reward:
			{
				GRewardConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Servicebuilding:
			{
				GServicebuildingConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Servicetype:
			{
				GServicetypeConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Taskbubble:
			{
				GTaskbubbleConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Tipsbubble:
			{
				GTipsbubbleConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Warehouse:
			{
				GWarehouseConfig.afterReadConfigAll();
			}
				break;
		}
		
	}
	
	public override void makeConstSize()
	{
		
	}
	
	/// <summary>
	/// Sends a type code to its reader. Each reader consumes its row count and rows from the stream
	/// in place, so the stream must be positioned at that table's data. An unlisted code reads
	/// nothing and leaves the stream where it was.
	/// </summary>
	protected override void readBytesOne(int type,BytesReadStream stream)
	{
		switch(type)
		{
			// Global is the only reader that takes one record instead of a counted list.
			case ConfigType.Global:
			{
				readGlobal(stream);
			}
				break;
			case ConfigType.Language:
			{
				readLanguage(stream);
			}
				break;
			case ConfigType.Achievement:
			{
				readAchievement(stream);
			}
				break;
			case ConfigType.Buildinghouse:
			{
				readBuildinghouse(stream);
			}
				break;
			case ConfigType.Buildingup:
			{
				readBuildingup(stream);
			}
				break;
			case ConfigType.Buildingupxy:
			{
				readBuildingupxy(stream);
			}
				break;
			case ConfigType.ChannelType:
			{
				readChannelType(stream);
			}
				break;
			case ConfigType.ClientPlatformType:
			{
				readClientPlatformType(stream);
			}
				break;
			case ConfigType.Constant:
			{
				readConstant(stream);
			}
				break;
			case ConfigType.Coronaprobability:
			{
				readCoronaprobability(stream);
			}
				break;
			case ConfigType.Factory:
			{
				readFactory(stream);
			}
				break;
			case ConfigType.Factoryoutput:
			{
				readFactoryoutput(stream);
			}
				break;
			case ConfigType.Growingtask:
			{
				readGrowingtask(stream);
			}
				break;
			case ConfigType.GuideStep:
			{
				readGuideStep(stream);
			}
				break;
			case ConfigType.Halo:
			{
				readHalo(stream);
			}
				break;
			case ConfigType.Happy:
			{
				readHappy(stream);
			}
				break;
			case ConfigType.Initialbuilding:
			{
				readInitialbuilding(stream);
			}
				break;
			case ConfigType.Item:
			{
				readItem(stream);
			}
				break;
			case ConfigType.LanguageType:
			{
				readLanguageType(stream);
			}
				break;
			case ConfigType.Leve:
			{
				readLeve(stream);
			}
				break;
			case ConfigType.Map:
			{
				readMap(stream);
			}
				break;
			case ConfigType.MoveType:
			{
				readMoveType(stream);
			}
				break;
			case ConfigType.Reward:
			{
				readReward(stream);
			}
				break;
			case ConfigType.Servicebuilding:
			{
				readServicebuilding(stream);
			}
				break;
			case ConfigType.Servicetype:
			{
				readServicetype(stream);
			}
				break;
			case ConfigType.Taskbubble:
			{
				readTaskbubble(stream);
			}
				break;
			case ConfigType.Tipsbubble:
			{
				readTipsbubble(stream);
			}
				break;
			case ConfigType.Warehouse:
			{
				readWarehouse(stream);
			}
				break;
		}
	}
	
	/// <summary>
	/// Runs the refresh pass for one table's rows. There is no Global case, so the global record is
	/// never refreshed through this method.
	/// </summary>
	public override void refreshDataOne(int type)
	{
		switch(type)
		{
			case ConfigType.Language:
			{
				refreshLanguage();
			}
				break;
			case ConfigType.Achievement:
			{
				refreshAchievement();
			}
				break;
			case ConfigType.Buildinghouse:
			{
				refreshBuildinghouse();
			}
				break;
			case ConfigType.Buildingup:
			{
				refreshBuildingup();
			}
				break;
			case ConfigType.Buildingupxy:
			{
				refreshBuildingupxy();
			}
				break;
			case ConfigType.ChannelType:
			{
				refreshChannelType();
			}
				break;
			case ConfigType.ClientPlatformType:
			{
				refreshClientPlatformType();
			}
				break;
			case ConfigType.Constant:
			{
				refreshConstant();
			}
				break;
			case ConfigType.Coronaprobability:
			{
				refreshCoronaprobability();
			}
				break;
			case ConfigType.Factory:
			{
				refreshFactory();
			}
				break;
			case ConfigType.Factoryoutput:
			{
				refreshFactoryoutput();
			}
				break;
			case ConfigType.Growingtask:
			{
				refreshGrowingtask();
			}
				break;
			case ConfigType.GuideStep:
			{
				refreshGuideStep();
			}
				break;
			case ConfigType.Halo:
			{
				refreshHalo();
			}
				break;
			case ConfigType.Happy:
			{
				refreshHappy();
			}
				break;
			case ConfigType.Initialbuilding:
			{
				refreshInitialbuilding();
			}
				break;
			case ConfigType.Item:
			{
				refreshItem();
			}
				break;
			case ConfigType.LanguageType:
			{
				refreshLanguageType();
			}
				break;
			case ConfigType.Leve:
			{
				refreshLeve();
			}
				break;
			case ConfigType.Map:
			{
				refreshMap();
			}
				break;
			case ConfigType.MoveType:
			{
				refreshMoveType();
			}
				break;
			case ConfigType.Reward:
			{
				refreshReward();
			}
				break;
			case ConfigType.Servicebuilding:
			{
				refreshServicebuilding();
			}
				break;
			case ConfigType.Servicetype:
			{
				refreshServicetype();
			}
				break;
			case ConfigType.Taskbubble:
			{
				refreshTaskbubble();
			}
				break;
			case ConfigType.Tipsbubble:
			{
				refreshTipsbubble();
			}
				break;
			case ConfigType.Warehouse:
			{
				refreshWarehouse();
			}
				break;
		}
	}
	
	/// <summary>
	/// Accepts data only when its version number equals the constant below. Any other value,
	/// including 0, returns false.
	/// </summary>
	public override bool checkConfigVersion(int configVersion)
	{
		return configVersion==68680957;
	}
}
