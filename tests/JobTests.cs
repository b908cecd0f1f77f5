using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The player's jobs, played through the host from a new player: the guide (chapters 1-7) in
/// tests/jobs/guide.txt, then the job's own taps in tests/jobs/JOB.txt.
/// </summary>
public class JobTests
{
	private static string play(string job)
	{
		return playIn(Device.root,File.ReadAllLines(Path.Combine(Device.root,"tests","jobs",job+".txt")));
	}

	/// <summary>The guide, then the given commands, with the host started in workDir (on a new save folder unless given).</summary>
	private static string playIn(string workDir,string[] commands,string saveFolder=null)
	{
		string guide=Path.Combine(Device.root,"tests","jobs","guide.txt");
		string output=Device.runIn(workDir,saveFolder??Device.newSaveFolder(),File.ReadAllLines(guide).Concat(commands).ToArray());
		Assert.DoesNotContain("Exception",output);
		Assert.Contains("完成7_4引导",output);
		return output;
	}

	/// <summary>What the last `screen` printed.</summary>
	private static string lastScreen(string output)
	{
		return output.Substring(output.LastIndexOf("[screen]"));
	}

	[Fact]
	public void guideEndsAndServicesServeTheHousesAlongTheRoad()
	{
		string output=play("services");
		string screen=lastScreen(output);

		Assert.Contains("powerTower/cityBuild",screen);
		Assert.Contains("waterTower/cityBuild",screen);
		Assert.DoesNotContain("ItemServerBubble",screen);
		// two dialog steps in a row (4_1, 4_2) show one guide character
		Assert.Single(Regex.Matches(output.Split("[screen]")[1],"ItemGuide ItemGuide"));
	}

	[Fact]
	public void roadEndDraggedBackOverSeveralTilesShortensTheRoad()
	{
		string screen=lastScreen(play("road"));

		// ends at x=1, 9, 13 and 15; straight pieces at x=2..8 and 14
		Assert.Matches(@"Road/0\(Clone\) .*\(4 of them\)",screen);
		Assert.Matches(@"Road/1\(Clone\) .*\(8 of them\)",screen);
	}

	[Fact]
	public void bothFactoryKindsProduceAndDeliver()
	{
		string output=play("produce");

		Assert.Contains("loadIcon ui://Common/item_7",lastScreen(output));
		Assert.Contains("loadIcon ui://Common/item_8",lastScreen(output));
	}

	[Fact]
	public void warehouseUpgradesItsCapacity()
	{
		string output=play("store");

		Assert.Contains("test \"仓库扩建成功！\"",output);
		// only item_4's missing units were bought, and the upgrade spent all five of them
		string[] screens=output.Split("[screen]");
		Assert.DoesNotContain("ui://Common/item_4",screens[screens.Length-2]);
	}

	[Fact]
	public void plotsUnlockByLevelAndByPopulation()
	{
		string output=play("unlock");

		Assert.Contains("test \"达到3级解锁这块地\"",output);
		Assert.Contains("costvalue \"2000\"",output);
		Assert.DoesNotContain("nature/1001002",lastScreen(output));
		Assert.DoesNotContain("nature/1001004",lastScreen(output));
	}

	[Fact]
	public void tasksAreDoneAndClaimed()
	{
		string output=play("tasks");

		Assert.Contains("taskName \"升级住宅\"",output);
		Assert.Contains("taskName \"建造供水站\"",output);
		Assert.Contains("taskName \"建造加工厂\"",output);
		Assert.Contains("diamondText \"44\"",output);
		// once the 60 s change of materials runs out, the house's arrow upgrades it
		Assert.Contains("House/win(Clone) (4,2,-36) at 496,1037 (3 of them)",lastScreen(output));
	}

	[Fact]
	public void taskButtonGoesAfterTheLastTask()
	{
		// a copy of res/ whose task table keeps only the first task
		string work=Device.newSaveFolder();
		foreach(string file in Directory.GetFiles(Path.Combine(Device.root,"res"),"*",SearchOption.AllDirectories))
		{
			string copy=Path.Combine(work,Path.GetRelativePath(Device.root,file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file,copy);
		}
		string table=Path.Combine(work,"res","config","Growingtask.csv");
		File.WriteAllLines(table,File.ReadAllLines(table).Take(2));

		// claim it (open the task, claim), place a water station as tasks.txt does, then tap the task
		// button and its award where they were
		string output=playIn(work,new[]{"tap 60 320","wait 1000","tap 190 320","wait 2000",
			"tap 920 1800","wait 1000","tap 78 1600","wait 1000","drag 90 1730 561 1180 800","wait 500","tap 815 1288","wait 1000","tap 1005 1475","wait 1000",
			"tap 60 320","tap 190 320","wait 1000","tap 190 320","wait 1000","screen"});
		Assert.DoesNotContain("taskBtn",lastScreen(output));
		Assert.Contains("waterTower/cityBuild",lastScreen(output));
	}

	[Fact]
	public void settingsGiftAndNameTakeEffect()
	{
		string output=play("settings");
		string[] screens=output.Split("[screen]");

		// the settings view's switches off, then on again
		Assert.Equal(2,Regex.Matches(screens[^5],"GImage off").Count);
		Assert.Equal(2,Regex.Matches(screens[^4],"GImage on").Count);
		Assert.Contains("diamondText \"44\"",output);
		Assert.Contains("playerName \"z\"",output);
	}

	[Fact]
	public void twoFingersZoomTurnAndTiltTheCameraWithinItsLimits()
	{
		string[] ground=play("camera").Split("[screen]").TakeLast(9)
			.Select(s=>Regex.Match(s,@"sceneObjects/ground \S+ at (\S+)").Groups[1].Value).ToArray();

		// spread, spread, spread at the nearest; pinch; twist; tilt, tilt at the steepest; on the HUD
		bool[] moved={true,true,false,true,true,true,false,false};
		for(int i=0;i<moved.Length;i++)
			Assert.Equal(moved[i],ground[i+1]!=ground[i]);
	}

	[Fact]
	public void audioSwitchesHoldAtRestart()
	{
		// settings: music off, sound off, close
		string save=Device.newSaveFolder();
		playIn(Device.root,new[]{"tap 1020 80","wait 1000","tap 740 885","tap 740 1065","tap 880 720","wait 1000"},save);

		// a new start plays no music, a tap on settings no sound, and the view shows both off; both on again
		string again=Device.run(save,"wait 8000","tap 1020 80","wait 1000","screen","tap 740 885","tap 740 1065");
		Assert.DoesNotContain("[audio]",again.Substring(0,again.IndexOf("> tap 740 885")));
		Assert.Equal(2,Regex.Matches(lastScreen(again),"GImage off").Count);
		Assert.Contains("[audio] music",Device.run(save,"wait 8000"));
	}

	[Fact]
	public void buildingsMoveAndAreRemoved()
	{
		string output=play("move_remove");
		string[] screens=output.Split("[screen]");

		Assert.Contains("Factory/build(Clone) (9.5,0,-35.5)",output);
		Assert.Contains("powerTower/cityBuild(Clone) (6,0,-36)",output);
		Assert.True(output.Split("sound/house_destroy.mp3").Length>2);
		// the remove view opens above the scene's widgets, and its confirm removes the power plant
		Assert.True(screens[^4].IndexOf("UIRemove")>screens[^4].IndexOf("SceneUIView"));
		Assert.DoesNotContain("Factory/build",screens[^3]);
		Assert.DoesNotContain("powerTower",screens[^3]);
		// a tap on the greyed-out tick leaves the house site (and its widget) where it was
		string site=Regex.Match(screens[^2],@"ItemConfirm ItemConfirm \S+").Value;
		Assert.Contains("norightBtn",screens[^1]);
		Assert.Equal(site,Regex.Match(screens[^1],@"ItemConfirm ItemConfirm \S+").Value);
	}

	[Fact]
	public void sdkSampleStartsTheSdkAndPlaysTheRewardVideo()
	{
		// its button: load (a second tap while loading and a third while the ad plays are refused)
		string output=Device.runIn(Device.root,Device.newSaveFolder(),new[]{"wait 3000","tap 150 150","tap 150 150","wait 1000","tap 150 150","wait 5000"},"sdkdemo");

		string[] order={"CurrentSdkVersion","deviceID = ","登录成功","OnRewardVideoAdLoad","OnRewardVideoAdCached","onRewardedAdShow",
			"广告已经加载","onVideoComplete","OnRewardVerify : rewardVerify = True","onRewardedAdClosed"};
		int at=0;
		foreach(string step in order)
		{
			at=output.IndexOf(step,at);
			Assert.True(at>=0,step);
		}
		Assert.Single(Regex.Matches(output,"OnRewardVideoAdLoad"));
	}
}
