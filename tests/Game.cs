/*
 * Sets up the game's static state for unit tests. It reads the CSV tables into configs, rebuilds
 * the service-building index and starts a fresh GPlayer at level 1. It then advances the game
 * clock and the player update together in 100 ms frames.
 */
using System;
using ShineEngine;

/// <summary>Starts a new player with its systems on tables given as CSV, and runs game frames.</summary>
public static class Game
{
	/// <summary>
	/// Pairs of a ConfigType field name and that table's CSV, whose first row is the name:type
	/// header. start reads them two at a time, so the count must stay even.
	/// </summary>
	public static readonly string[] tables=
	{
		"Constant","key:string,value:string,sound:string\nhappycd,10,\nservicetodaynum,\"24,5\",\nservicenummax,3,\nservicetime,\"1,1\",\ntasktodaymax,\"24,5\",\ntasknummax,3,\ntasktime,\"1,1\",",
		"Initialbuilding","id:int,name:string,type:int,sontype:int,modelid:int,direction:int,coordinate:string",
		"Halo","ID:int,name:string,happynum:int,qfprobability:int,qfcd:int,buff:int,yeshalo:int,nohalo:int,qfdown:int\n1,water,10,0,0,0,7,8,0",
		"Servicebuilding","id:int,modelid:string,chartlet:string,icon:string,name:string,height:float,servicetype:int,buildmassif:string,areatype:int,volume:string,pollution:string,addnum:int,unlocklevel:int,gold:int,goldadd:int,returngold:float\n1,m,c,i,Tower,2,1,1_1,1,2_2,0,0,1,100,0,0.5",
		"Taskbubble","id:int,name:string,describe:string,target:string,reward:string,unlocklevel:string\n5,task,d,\"101,2\",\"1,20\",\"1,10\"",
		"Growingtask","id:int,name:string,describe:string,target:string,reward:string",
		"Warehouse","ID:int,unlockingtype:string,wareunm:int\n1,\"1,100\",10\n2,\"1,200\",20",
		"Leve","level:int,experience:int,reward:int,buildunlocking:string,itemunlocking:string,moduleunlocking:string,neshousemax:int,uphousemax:int\n1,100,0,,,,5,5\n2,200,0,,,,5,5\n3,300,0,,,,5,5\n4,400,0,,,,5,5",
		"Factory","id:int,modelid:string,chartlet:string,icon:string,name:string,height:float,factorytype:int,buildmassif:string,unlocklevel:int,gold:int,outputlattice1:string,factorymax:int,yanxyz:string,zzixyz:string\n1,m,c,i,Mill,3,2,2_2,1,100,\"2,0;2,10\",2,,",
		"Factoryoutput","id:int,itemid:int,name:string,unlocklevel:int,value:int,time:int,num:int,factoryid:int,formula:string\n3,201,Flour,1,5,60,2,1,\"101,2\"",
		"GuideStep","id:string,nextStep:string,returnStep:string,showDialog:int,dialogPos:float,dialogText:string,showMask:int,handtype:int\n1_1,1_2,1_1,1,0.5,hello,1,1\n1_2,1_3,1_1,0,0,,0,0",
	};

	/// <summary>Reads the tables, then starts a new player (no save) at level 1.</summary>
	public static GPlayer start()
	{
		GConfigReadData reader=new GConfigReadData();
		// Each name is looked up as a constant field of ConfigType by reflection. A name with no
		// such field makes GetField return null and the call throw.
		for(int i=0;i<tables.Length;i+=2)
			reader.readTable((int)typeof(ConfigType).GetField(tables[i]).GetRawConstantValue(),tables[i+1],false);
		// Replaced with an empty map before onInit, so nothing from an earlier start is left in
		// it.
		GServicebuildingConfigEx.typeCityServer=new SMap<int,System.Collections.Generic.List<GServicebuildingConfig>>();
		new GServicebuildingConfigEx().onInit();
		// Cleared so that start(null) does not pick up the previous test's record.
		GPlayer.data=null;
		GPlayer player=new GPlayer();
		player.start(null);
		// Set after start, so every test begins at level 1.
		GPlayer.data.user.lv=1;
		return player;
	}

	/// <summary>Runs game frames of 100 ms for the given time.</summary>
	public static void run(int ms)
	{
		// Runs ceil(ms/100) frames: run(2000) is 20 frames and run(150) is 2, that is 200 ms.
		for(int t=0;t<ms;t+=100)
		{
			TimeDriver.instance.tick(100);
			Player.instance.onUpdate(100);
		}
	}
}
