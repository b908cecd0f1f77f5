/*
 * Runs the city scene's game logic. init copies the object references that CityScene found,
 * publishes itself in the static game field, caches shared materials from loaded resources, asks
 * for map data to build the map blocks and buildings, and refreshes the daily gift count. The
 * static path searches read their grid and managers through game, so they only work after init has
 * run. AStarSearch walks free cells, while AStarSearch_road walks a doubled grid where cell edges
 * stand for road connections. showGift opens the gift view while the gift count allows it.
 */
using UnityEngine;
using System.Collections.Generic;
using main;
using ShineEngine;
using FairyGUI;

public class GameManager : BaseSceneLogic {

	public Camera mainCamera;
	public ObjectDetector objectDetector;

    public BuildManager buildManager;
	public MapBlockManager mapBlockManager;

	public GameObject lineManager;
	public GameObject carManager;

	[HideInInspector]
	public int mapId=0;

	/// <summary>
	/// Set to this instance in init; AStarSearch and AStarSearch_road read every manager through
	/// it.
	/// </summary>
	public static GameManager game;

	[HideInInspector]
	public bool isBuildView = false;

	[HideInInspector]
	public UnityEngine.Vector2 storePos = new UnityEngine.Vector2(0,0);
	[HideInInspector]
	public UnityEngine.Vector2 goldPos = new UnityEngine.Vector2(0,0);
	[HideInInspector]
	public UnityEngine.Vector2 diamondPos = new UnityEngine.Vector2(0,0);
	[HideInInspector]
	public UnityEngine.Vector2 peoplePos = new UnityEngine.Vector2(0,0);
	[HideInInspector]
	public UnityEngine.Vector2 expPos = new UnityEngine.Vector2(0,0);
	[HideInInspector]
	public GImage storeIcon;
	[HideInInspector]
	public GObject guideSprite;
	[HideInInspector]
	public bool showLevelNode = false;
	[HideInInspector]
	public bool showPeopleNode = false;
	[HideInInspector]
	public bool showhappyNode = false;
	[HideInInspector]
	public bool showgoldNode = false;

	public GameObject flag;

	private CityScene cityScene {
		get {
			// Casts the owning scene, so this logic must be attached to a CityScene, as
			// CityScene.registLogics does.
			return (CityScene)_scene;
		}
	}

    //初始化场景
    public override void init () {
        //game init
        mainCamera = cityScene.mainCamera;
        objectDetector = cityScene.objectDetector;
        buildManager = cityScene.buildManager;
		mapBlockManager = cityScene.mapBlockManager;
		lineManager = cityScene.lineManager;
        carManager = cityScene.carManager;

		game = this;
		// These paths match entries queued in CityScene.addLoadRes. Each result is cast directly,
		// so a resource of another type throws InvalidCastException here.
		Common.writeMat = (UnityEngine.Material)LoadControl.getResource("material/writeMat.mat");
		Common.halfWriteMat = (UnityEngine.Material)LoadControl.getResource("material/halfwriteMat.mat");
		Common.redMat = (UnityEngine.Material)LoadControl.getResource("material/RoadUpgradeMat.mat");
		Common.greenMat = (UnityEngine.Material)LoadControl.getResource("material/GreenMat.mat");
		Common.waterMat = (UnityEngine.Material)LoadControl.getResource("material/WaterMat.mat");
		Common.powerMat = (UnityEngine.Material)LoadControl.getResource("material/powMat.mat");
		Common.rubbishMat = (UnityEngine.Material)LoadControl.getResource("material/rubbishMat.mat");

		Common.waterMat1 = (UnityEngine.Material)LoadControl.getResource("material/WaterMat1.mat");
		Common.powerMat1 = (UnityEngine.Material)LoadControl.getResource("material/powMat1.mat");
		Common.rubbishMat1 = (UnityEngine.Material)LoadControl.getResource("material/rubbishMat1.mat");

		flag = (UnityEngine.GameObject)LoadControl.getResource("unit/road/flag.prefab");

		//初始化地图相关
        EventInitMapData.createAndDispatch(0, (mapData) => {
            //mapBlock
            mapBlockManager.init(mapData.unMapTilePoss);
            //build
            buildManager.initBuilds(mapData.builds);
        });

		//资源数据
		long currTimer = DateControl.getCurrentTimeMillis();
		// When the stored gift time falls on a different day from now, the gift count is reset to
		// the todaydiamond constant and the time is stamped. Further calls on the same day then
		// leave the count alone.
		if (!TimeUtils.isSameDay(currTimer, UserSystemUtils.getGiftTimer()))
		{
			UserSystemUtils.resetGiftNumber(System.Convert.ToInt32(GConstantConfig.getG("todaydiamond").value));
			UserSystemUtils.setGiftTimer(currTimer);
		}
    }

	/// <summary>
	/// Returns the path as grid coordinates, in the order MapSearch.AStarSearch gives them. The
	/// callback accepts a cell only when its type is Empty or None and it is unlocked.
	/// </summary>
	public static List<Vector2Int> AStarSearch(Vector2Int startPosition, Vector2Int endPosition)
	{
		MapBlockManager mapBlockManager = GameManager.game.mapBlockManager;
		Map _grid = GameManager.game.mapBlockManager.placementGrid;
		List<MapPoint> pathMapPointList = MapSearch.AStarSearch(
			new MapZise(mapBlockManager.width, mapBlockManager.height),
			new MapPoint(startPosition.x, startPosition.y),
			new MapPoint(endPosition.x, endPosition.y),
			(curPoint, parentPoint) =>
			{
				Cell targetCell = _grid[curPoint.x, curPoint.y];
				if ((targetCell.cellType != CellType.Empty && targetCell.cellType != CellType.None) || !targetCell.isUnlock)
				{
					return false;
				}
				else
				{
					return true;
				}
			});

		List<Vector2Int> pathList = new List<Vector2Int>();
		foreach (var item in pathMapPointList)
		{
			pathList.Add(new Vector2Int(item.x, item.y));
		}

		return pathList;
	}

	/// <summary>
	/// 只找公路块功能
	/// </summary>
	public static List<Vector2Int> AStarSearch_road(Vector2Int startPosition, Vector2Int endPosition)
	{
		MapBlockManager mapBlockManager = GameManager.game.mapBlockManager;
		Map _grid = GameManager.game.mapBlockManager.placementGrid;
		BuildManager buildManager = GameManager.game.buildManager;

		// Cell (x,y) becomes point (2x,2y), and the odd points between two cells stand for the
		// edge joining them. A grid of width W yields 2W-1 points per row, so no point lies past
		// the last cell.
		MapPoint startPoint = new MapPoint(startPosition.x*2, startPosition.y*2);
		MapPoint endPoint = new MapPoint(endPosition.x*2, endPosition.y*2);

		List<MapPoint> pathMapPointList = MapSearch.AStarSearch(
			new MapZise(mapBlockManager.width * 2 - 1, mapBlockManager.height * 2 - 1),
			startPoint,
			endPoint,
			(curPoint, parentPoint) =>
			{
				// Integer halving maps an edge point to the cell below it, so points (6,8) and
				// (7,8) both read cell (3,4).
				int x = curPoint.x / 2, y = curPoint.y / 2;
				Cell targetCell = _grid[x, y];
				// Even, even points are cells, and a step onto one is allowed only when the cell
				// type is None.
				if (curPoint.x % 2 == 0 && System.Math.Abs(curPoint.y) % 2 == 0)
				{
					if (targetCell.cellType == CellType.None)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else if (curPoint.x % 2 == 1 && System.Math.Abs(curPoint.y) % 2 == 1)
				{
					// Odd, odd points are corners between four cells and are never walkable.
					return false;
				}
				else if (curPoint.x % 2 == 1)
				{
					// Odd x with even y is the edge from cell (x/2,y/2) to the cell with x one
					// higher. It is passable only if the lower cell holds a Road structure whose
					// RoadDir entry 2 is set.
					StructureModel targetStructureModel = buildManager.getStructureModelOfKey(targetCell.structureKey);
					if (targetStructureModel == null)
					{
						return false;
					}
					if (targetStructureModel.data.type != EBuildType.Road)
					{
						return false;
					}

					RoadDir roadDir = RoadManager.dirToRoadDir(targetStructureModel.data.subtype, targetStructureModel.data.dir);
					if (roadDir[2])
					{
						return true;
					}
					return false;
				}
				else if (System.Math.Abs(curPoint.y) % 2 == 1)
				{
					// Even x with odd y is the edge to the cell with y one higher, tested the same
					// way but with RoadDir entry 3.
					StructureModel targetStructureModel = buildManager.getStructureModelOfKey(targetCell.structureKey);
					if (targetStructureModel == null)
					{
						return false;
					}
					if (targetStructureModel.data.type != EBuildType.Road)
					{
						return false;
					}

					RoadDir roadDir = RoadManager.dirToRoadDir(targetStructureModel.data.subtype, targetStructureModel.data.dir);
					if (roadDir[3])
					{
						return true;
					}
					return false;
				}
				return false;
			});

		List<Vector2Int> pathList = new List<Vector2Int>();
		// Only even, even points are kept and halved back into cells, so edge points drop out:
		// (6,8),(7,8),(8,8) becomes (3,4),(4,4).
		for (int i = 0; i < pathMapPointList.Count; i++)
		{
			MapPoint mapPoint = pathMapPointList[i];
			//方格
			if (mapPoint.x % 2 == 0 && mapPoint.y % 2 == 0)
			{
				pathList.Add(new Vector2Int(mapPoint.x/2, mapPoint.y / 2));
			}
		}

		return pathList;
	}
	
	//按功能获取监听
	public override void onGetSysRegisters(SMap<int, System.Action<BaseSystemEvt>> eventBindMap)
	{
	}
	

	public void showGift(string type)
	{
		// A gift count of -1 is treated like a positive count. Zero or any other negative value
		// shows the shortage tip instead.
		if (UserSystemUtils.getGiftNumber() == -1 || UserSystemUtils.getGiftNumber() > 0)
		{
			UIGiftViewData data = UIGiftViewLogic.newData();
			data.adtype = type;
			UIGiftViewLogic.show(data);
		}
		else
		{
			Utils.Tip("钻石不足！");
		}	
	}

	void Start () {
    }

	void Update () {
		
	}
}
