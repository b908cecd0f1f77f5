/*
 * Writes a filled player record to a byte stream and reads it back into a cleared GPlayer.data,
 * checking that nested dictionaries and lists survive. An empty stream instead yields a record
 * marked as a new user.
 */
using System.Collections.Generic;
using ShineEngine;
using Xunit;

/// <summary>The data layer (001): the player's save record.</summary>
public class DataLayerTests
{
	[Fact]
	public void playerRecordSurvivesSaveAndLoad()
	{
		GPlayer.data=new PlayerData();
		GPlayer.data.bag.items[12]=new SDItemData{type=12,num=3};
		GPlayer.data.achievement.items[4]=new SDAchievementItemData{num=9,isReceived=true};
		GPlayer.data.currency.gold=150;
		SDMapData map=new SDMapData();
		map.builds["b1"]=new SDBuildData{id="b1",type=2,x=5,y=6};
		map.subIndex[1]=new Dictionary<int,int>{{2,3}};
		GPlayer.data.level.map.Add(map);

		BytesWriteStream stream=new BytesWriteStream();
		new GPlayer().writeToStream(stream);
		// Cleared so that every value asserted below can only have come back through the bytes.
		GPlayer.data=null;
		new GPlayer().loadFromStream(new BytesReadStream(stream.getByteArray()));

		Assert.False(GPlayer.data.user.isNewUser);
		Assert.Equal(3,GPlayer.data.bag.items[12].num);
		Assert.True(GPlayer.data.achievement.items[4].isReceived);
		Assert.Equal(150,GPlayer.data.currency.gold);
		Assert.Equal(6,GPlayer.data.level.map[0].builds["b1"].y);
		Assert.Equal(3,GPlayer.data.level.map[0].subIndex[1][2]);
	}

	[Fact]
	public void emptyStreamMakesNewPlayer()
	{
		GPlayer.data=null;
		// With zero bytes there is nothing to read, and the load makes a fresh record instead.
		new GPlayer().loadFromStream(new BytesReadStream(new byte[0]));

		Assert.True(GPlayer.data.user.isNewUser);
	}
}
