using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The city map (002): path search over the plot grid, road pieces, plots.</summary>
public class MapTests
{
	private const string mapTable="id:int,name:string,coordinate1:string,unlockingtype:int,unlockingnum:int,moneytypr:int,moneynum:int\n"
		+"1001001,home,\"0,0,4,3\",1,1,0,0\n"
		+"1001002,east,\"4,0,8,3;0,3,8,5\",1,3,1,100\n"
		+"1001003,far,-1,1,5,1,500";

	/// <summary>The scene's map of w x h locked empty cells, where GameManager's searches read it.</summary>
	private static MapBlockManager newMap(int w,int h)
	{
		// inactive until the size is set: Awake makes the grid from it
		GameObject go=new GameObject("mapBlockManager");
		go.SetActive(false);
		MapBlockManager map=go.AddComponent<MapBlockManager>();
		map.width=w;
		map.height=h;
		map.sceneNatureObjects=new GameObject("sceneNatureObjects");
		go.SetActive(true);
		GameManager.game=new GameManager();
		GameManager.game.mapBlockManager=map;
		return map;
	}

	[Fact]
	public void pathGoesAroundTakenAndLockedCellsByAShortestRoute()
	{
		MapBlockManager map=newMap(6,5);
		// (3,0) and (3,1) left locked; a house on (1,1) and (1,2), another on (4,2)
		for(int x=0;x<6;x++)
		{
			for(int y=0;y<5;y++)
				map.placementGrid[x,y].isUnlock=x!=3 || y>1;
		}
		foreach(Vector2Int p in new[]{new Vector2Int(1,1),new Vector2Int(1,2),new Vector2Int(4,2)})
		{
			map.placementGrid[p.x,p.y].cellType=CellType.House;
			map.placementGrid[p.x,p.y].structureKey=p.x==1 ? "h1" : "h2";
		}

		List<Vector2Int> path=GameManager.AStarSearch(new Vector2Int(0,1),new Vector2Int(5,1));

		// under the houses: 9 steps (over the top takes 11), both ends included
		Assert.Equal(10,path.Count);
		Assert.Equal(new Vector2Int(0,1),path[0]);
		Assert.Equal(new Vector2Int(5,1),path[9]);
		for(int i=1;i<path.Count;i++)
			Assert.Equal(1,Math.Abs(path[i].x-path[i-1].x)+Math.Abs(path[i].y-path[i-1].y));
		Assert.All(path,p=>Assert.True(map.placementGrid[p.x,p.y].isUnlock && map.placementGrid[p.x,p.y].cellType==CellType.Empty));

		Assert.Equal(new[]{new Vector2Int(2,2)},GameManager.AStarSearch(new Vector2Int(2,2),new Vector2Int(2,2)));
	}

	[Fact]
	public void searchAnswersEmptyWhenNoRouteOrTheEndIsBlocked()
	{
		MapBlockManager map=newMap(4,3);
		// column 2 locked, a factory on (1,1)
		for(int x=0;x<4;x++)
		{
			for(int y=0;y<3;y++)
				map.placementGrid[x,y].isUnlock=x!=2;
		}
		map.placementGrid[1,1].cellType=CellType.Factory;

		Assert.Empty(GameManager.AStarSearch(new Vector2Int(0,0),new Vector2Int(3,0)));
		Assert.Empty(GameManager.AStarSearch(new Vector2Int(0,0),new Vector2Int(1,1)));
		Assert.Empty(GameManager.AStarSearch(new Vector2Int(0,0),new Vector2Int(2,0)));
		Assert.Empty(GameManager.AStarSearch(new Vector2Int(0,0),new Vector2Int(4,0)));
	}

	/// <summary>
	/// Sides are left, up, right, down (EDir). dir turns the piece in 90 degree steps (Utils.getRotate)
	/// from its base: an end open right, a straight left-right, a corner open left and up, a T shut left.
	/// </summary>
	[Theory]
	[InlineData(false,false,false,false,0,-1)]
	[InlineData(true,false,false,false,0,2)]
	[InlineData(false,true,false,false,0,3)]
	[InlineData(false,false,true,false,0,0)]
	[InlineData(false,false,false,true,0,1)]
	[InlineData(true,false,true,false,1,0)]
	[InlineData(false,true,false,true,1,1)]
	[InlineData(true,true,false,false,2,0)]
	[InlineData(false,true,true,false,2,1)]
	[InlineData(false,false,true,true,2,2)]
	[InlineData(true,false,false,true,2,3)]
	[InlineData(false,true,true,true,3,0)]
	[InlineData(true,false,true,true,3,1)]
	[InlineData(true,true,false,true,3,2)]
	[InlineData(true,true,true,false,3,3)]
	[InlineData(true,true,true,true,4,0)]
	public void roadPieceTakesShapeAndDirFromItsOpenSides(bool left,bool up,bool right,bool down,int subType,int dir)
	{
		// inactive: RoadManager.Start needs the scene
		GameObject go=new GameObject("roadManager");
		go.SetActive(false);
		RoadManager roads=go.AddComponent<RoadManager>();
		bool[] sides={left,up,right,down};

		Assert.Equal(subType,roads.roadDirToSubType(sides));
		Assert.Equal(dir,roads.roadDirToDir(sides));
		// and back to the same sides
		Assert.Equal(sides,RoadManager.dirToRoadDir(roads.roadDirToSubType(sides),roads.roadDirToDir(sides)));
	}

	[Fact]
	public void cellBelongsToThePlotWhoseRectangleHoldsIt()
	{
		new GConfigReadData().readTable(ConfigType.Map,mapTable,false);
		MapBlockManager map=newMap(8,5);

		Assert.Equal(1001001,map.getBlockIdOfPosition(new Vector2Int(0,0)));
		Assert.Equal(1001001,map.getBlockIdOfPosition(new Vector2Int(3,2)));
		// a rectangle's max x and y are the next plot's
		Assert.Equal(1001002,map.getBlockIdOfPosition(new Vector2Int(4,0)));
		Assert.Equal(1001002,map.getBlockIdOfPosition(new Vector2Int(0,3)));
		Assert.Equal(1001002,map.getBlockIdOfPosition(new Vector2Int(7,4)));
		// in no rectangle (1001003 has none)
		Assert.Equal(-1,map.getBlockIdOfPosition(new Vector2Int(8,0)));
	}

	[Fact]
	public void plotOpensToUnlockAtItsLevel()
	{
		Game.start();
		new GConfigReadData().readTable(ConfigType.Map,mapTable,false);
		MapBlockManager map=newMap(8,5);

		Assert.True(map.getBlockCanLock(1001001));
		Assert.False(map.getBlockCanLock(1001002));
		GPlayer.data.user.lv=3;
		Assert.True(map.getBlockCanLock(1001002));
	}
}
