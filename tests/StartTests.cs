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
}
