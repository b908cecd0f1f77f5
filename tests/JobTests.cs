using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The player's jobs, played through the host from a new player: the guide (chapters 1-7) in
/// tests/jobs/guide.txt, then the job's own taps in tests/jobs/JOB.txt.
/// </summary>
public class JobTests
{
	private static string play(string job)
	{
		string dir=Path.Combine(Device.root,"tests","jobs");
		string[] commands=File.ReadAllLines(Path.Combine(dir,"guide.txt")).Concat(File.ReadAllLines(Path.Combine(dir,job+".txt"))).ToArray();
		string output=Device.run(Device.newSaveFolder(),commands);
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

		Assert.Contains("ohayoo_game_powerIndex",output);
		Assert.Contains("ohayoo_game_waterIndex",output);
		Assert.True(output.Split("[ItemServerBubble] model 销毁完成").Length>3);
		Assert.DoesNotContain("ItemServerBubble",lastScreen(output));
	}

	[Fact]
	public void bothFactoryKindsProduceAndDeliver()
	{
		string output=play("produce");

		Assert.Contains("生产完成",output);
		Assert.True(output.Split("sound/factroy_receive.mp3").Length>6);
		Assert.Contains("loadIcon ui://Common/item_7",lastScreen(output));
		Assert.Contains("loadIcon ui://Common/item_8",lastScreen(output));
	}

	[Fact]
	public void warehouseUpgradesItsCapacity()
	{
		string output=play("store");

		Assert.Contains("test \"仓库扩建成功！\"",output);
		Assert.Contains("storeText \"7/80\"",output);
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
	}

	[Fact]
	public void settingsGiftAndNameTakeEffect()
	{
		string output=play("settings");

		Assert.True(output.Split("[audio] music sound/BGM.mp3 loop").Length>2);
		Assert.Contains("ad_position\":\"福利视频",output);
		Assert.Contains("diamondText \"44\"",output);
		Assert.Contains("playerName \"z\"",output);
	}

	[Fact]
	public void buildingsMoveAndAreRemoved()
	{
		string output=play("move_remove");

		Assert.Contains("Factory/build(Clone) (9.5,0,-35.5)",output);
		Assert.Contains("powerTower/cityBuild(Clone) (6,0,-36)",output);
		Assert.True(output.Split("sound/house_destroy.mp3").Length>2);
		Assert.DoesNotContain("Factory/build",lastScreen(output));
		Assert.DoesNotContain("powerTower",lastScreen(output));
	}
}
