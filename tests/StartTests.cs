using System.IO;
using Xunit;

/// <summary>The start (Main on the stand-in engine): a new player reaches the city and is saved.</summary>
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

}
