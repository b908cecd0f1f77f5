using System.IO;
using Xunit;

/// <summary>The start (Main on the stand-in engine): a new player reaches the city, and comes back.</summary>
public class StartTests
{
	[Fact]
	public void newPlayerReachesTheCityAndIsSaved()
	{
		string save=Device.newSaveFolder();
		string screen=Device.run(save,"wait 8000","screen","quit");

		Assert.DoesNotContain("Exception",screen);
		Assert.Contains("\"isNewPlayer\":\"True\"",screen);
		Assert.Contains("UIUserView UIUserView",screen);
		Assert.Contains("UIBuildButtonView UIBuildButtonView",screen);
		Assert.Contains("Hand Hand",screen);
		Assert.Contains("[scene] city",screen);
		Assert.Contains("House/build",screen);
		Assert.True(File.Exists(Path.Combine(save,"player.bin")));
	}

	[Fact]
	public void secondStartLoadsTheSavedPlayer()
	{
		string save=Device.newSaveFolder();
		Device.run(save,"wait 3000","quit");
		string again=Device.run(save,"wait 3000","quit");

		Assert.Contains("read player data",again);
		Assert.Contains("\"isNewPlayer\":\"False\"",again);
		Assert.DoesNotContain("Exception",again);
	}

	[Fact]
	public void guideLeadsThroughUpgradingTheHouseAndBuildingARoad()
	{
		string save=Device.newSaveFolder();
		string play=Device.run(save,"wait 8000",
			"tap 556 1115","wait 500","tap 540 1600","wait 4000",
			"tap 140 1800","wait 1000","drag 386 1148 760 1148 600","wait 500","tap 968 1247","wait 1000","screen","quit");

		Assert.DoesNotContain("Exception",play);
		Assert.Contains("\"guideStepId\":\"3_1\"",play);
		Assert.Contains("FGUITextField levelText \"1\"",play);
		Assert.Contains("Road/1(Clone)",play);
	}
}
