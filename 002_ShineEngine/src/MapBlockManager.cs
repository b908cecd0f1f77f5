//地块管理类
using System.Collections.Generic;
using System;
using UnityEngine;
using ShineEngine;
using FairyGUI;

/// <summary>
/// Tracks which map cells are unlocked and draws each configured map block's state: lock markers,
/// border points, floor plates and scenery. Blocks come from GMapConfig, whose coordinate1 holds
/// semicolon-separated rectangles "minX,minY,maxX,maxY"; getBlockIdOfPosition, renderLockLine and
/// unlockMapBlock parse that text on every call. Awake builds the cell grid and loads prefabs, then
/// init applies the unlocked cells from its list and registers a click listener. Clicks on locked
/// blocks lead to unlockMapBlock, which updates the grid and rebuilds the markers, border points
/// and plates. Map cell (x, y) is placed at world (x, 0, -y).
/// </summary>
public class MapBlockManager : MonoBehaviour
{
    /// <summary>
    /// Map size in cells; Awake reads it to size placementGrid, so it has to be set before Awake
    /// runs.
    /// </summary>
    public int width;
    public int height;
    public Map placementGrid;

    public GameObject tree;
    public GameObject mapgrid;
    public GameObject pointGrid;
    public GameObject guidePoint;
    public GameObject sceneObjct;  //场景中所有对象
    public GameObject sceneNatureObjects;

    private int mapId;

    private GameObject gridModel;
    private GameObject linePoints;

    private int mapClickKey;

    /// <summary>
    /// Border point objects: block id, then border cell, then the spawned object; a cell holds at
    /// most one object per block.
    /// </summary>
    private Dictionary<int, Dictionary<Vector2Int, GameObject>> mapLine;
    /// <summary>
    /// Lock marker per block, keyed by the block id found at the centre of the block's rectangle.
    /// </summary>
    private Dictionary<int, GameObject> mapLockObj;
    /// <summary>
    /// Scenery objects keyed by their name, which is a block id as text, so lookups use
    /// blockId.ToString().
    /// </summary>
    private Dictionary<string, GameObject> sceneNature;
    private Dictionary<int, GameObject> gridList; //地基底板对象列表

    void Awake()
    {
        placementGrid = new Map(width, height);
        mapLine = new Dictionary<int, Dictionary<Vector2Int, GameObject>>();
        mapLockObj = new Dictionary<int, GameObject>();
        sceneNature = new Dictionary<string, GameObject>();
        gridList = new Dictionary<int, GameObject>();

        gridModel = new GameObject("gridModel");
        gridModel.transform.parent = transform;
        gridModel.transform.position = new Vector3(0f, 0f, 0f);

        linePoints = new GameObject("linePoints");
        // Any inspector value is replaced here, and this root is not parented under the manager.
        guidePoint = new GameObject("guidePoint");
        linePoints.transform.parent = transform;
        linePoints.transform.position = new Vector3(0f, 0f, 0f);

        mapgrid = (GameObject)LoadControl.getResource("unit/map/mapgrid.prefab");
        pointGrid = (GameObject)LoadControl.getResource("unit/map/pointgrid.prefab");

        setNature();
    }

    /// <summary>
    /// Each child name must parse as an integer; Convert.ToInt32 throws on any other name. Children
    /// whose id is not in the config are skipped.
    /// </summary>
    void setNature()
    {
        foreach (Transform model in sceneNatureObjects.transform)
        {

            int blockId = System.Convert.ToInt32(model.name);

            if (GMapConfig.getGDic().contains(blockId))
            {
                sceneNature.Add(model.name, model.gameObject);
            }
        }
    }

    /// <summary>
    /// Drops every plate, then makes one plate per unlocked block. Only the first rectangle of the
    /// block's coordinate1 sizes it, and gridList stops a block that covers many unlocked cells
    /// from getting a second plate.
    /// </summary>
    public void addMapGrid()
    {
        removeMapGrid();

        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {

                if (placementGrid[i, j].isUnlock)
                {

                    // Returns -1 for a cell outside every rectangle, so such cells share the
                    // single -1 entry in gridList.
                    int blockId = getBlockIdOfPosition(new Vector2Int(i, j));

                    if (!gridList.ContainsKey(blockId))
                    {

                        GameObject grid = (GameObject)GameObject.Instantiate(mapgrid);
                        grid.transform.parent = gridModel.transform;

                        string[] posArr = GMapConfig.getG(blockId).coordinate1.Split(';')[0].Split(',');
                        List<int> posList = new List<int>();

                        for (int k = 0; k < posArr.Length; k++)
                        {
                            posList.Add(System.Convert.ToInt32(posArr[k]));
                        }

                        Transform mesh = grid.transform.GetChild(0);

                        // For "0,0,10,20": the mesh scale is (1, 1, 2), the root sits at world (0,
                        // 0, 0) and the mesh at local (5, -0.05, -10), so the plate spans the
                        // rectangle in world x and -z.
                        mesh.localScale = new Vector3((posList[2] - posList[0]) / 10f, 1, (posList[3] - posList[1]) / 10f);
                        grid.transform.position = new Vector3(posList[0], 0, -posList[1]);
                        mesh.localPosition = new Vector3((posList[2] - posList[0]) / 2f, -0.05f, -((posList[3] - posList[1]) / 2f));

                        // The texture repeats once per cell, here 10 by 20 times.
                        mesh.GetComponent<Renderer>().materials[0].SetTextureScale("_MainTex", new Vector2(posList[2] - posList[0], posList[3] - posList[1]));

                        gridList.Add(blockId, grid);
                    }
                }
            }
        }
    }

    void removeMapGrid()
    {
        foreach (Transform model in gridModel.transform)
        {
            GameObject.Destroy(model.gameObject);
        }
        // Unity's Destroy runs at the end of the frame, so clearing the map here lets addMapGrid
        // rebuild within the same frame.
        gridList.Clear();
    }

    public void setMapGrid(bool active)
    {
        foreach (Transform model in gridModel.transform)
        {
            model.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// Inside this method gridList names the parameter, the list of unlocked cells, and not the
    /// field of plates.
    /// </summary>
    public void init(List<Vector2Int> gridList)
    {

        // The key is kept so OnDestroy can remove this listener.
        mapClickKey = GTouchManager.touchMgr.addClickListener(onclickMapGrid);

        foreach (Vector2Int pos in gridList)
        {
            placementGrid[pos.x, pos.y].isUnlock = true;

            Vector2Int mapPos = new Vector2Int(pos.x, pos.y);
            int blockId = getBlockIdOfPosition(mapPos); //解锁这块地

            if (sceneNature.ContainsKey(blockId.ToString())) //隐藏地图上的对象
            {
                sceneNature[blockId.ToString()].SetActive(false);
            }

            // Unlocked blocks lose their border points; renderLockLine below adds only the points
            // the new state still needs.
            if (mapLine.ContainsKey(blockId) && mapLine[blockId].Count >= 0)
            {
                foreach (KeyValuePair<Vector2Int, GameObject> pair in mapLine[blockId])
                {
                    GameObject.Destroy(pair.Value);
                }
                mapLine.Remove(blockId);
            }
        }


        if (gridList.Count <= 0)//移除了初始地块后，会服务端会返回一个空数组过来
        {
            unlockMapBlock(1001001);
        }

        //render border
        renderLockLine();
    }

    //建立上锁图片
    public GameObject addLock(Vector2 pos)
    {
        GameObject ret = LoadControl.getAsset("unit/map/suopai.prefab");

        ret.transform.parent = transform;
        ret.transform.position = new Vector3(pos.x, 0, -pos.y);

        return ret;
    }


    /// <summary>
    /// True when the block's unlockingnum is at most the user level; renderLockLine draws locks and
    /// borders only for such blocks.
    /// </summary>
    public bool getBlockCanLock(int blockId)
    {
        GMapConfig data = GMapConfig.getG(blockId);
        return data.unlockingnum <= UserSystemUtils.getUserLv();
    }

    /// <summary>
    /// Walks block ids 1001001 upward, one per config entry. For each rectangle it adds a lock at
    /// the centre when that centre cell is locked, then places points on the rectangle's outline,
    /// max edges included. For "2,3,6,5" the centre is (4,4) and the lock goes to world (4, 0, -4).
    /// </summary>
    public void renderLockLine()
    {

        IntObjectMap<GMapConfig> dic = GMapConfig.getGDic();
        for (int k = 0; k < dic.Count; ++k)
        {
            int blockId = 1001001 + k;
            string[] area = GMapConfig.getG(blockId).coordinate1.Split(';');
            foreach (string line in area)
            {
                if (line == "-1" || line == "")
                {
                    continue;
                }

                string[] range = line.Split(',');
                Vector2Int minpos = new Vector2Int(int.Parse(range[0]), int.Parse(range[1]));
                Vector2Int maxpos = new Vector2Int(int.Parse(range[2]), int.Parse(range[3]));
                // Integer division takes the lower cell for even sums: "2,3,7,5" gives x = 4.
                Vector2Int mapBlockCenterPos = new Vector2Int((minpos.x + maxpos.x) / 2, (minpos.y + maxpos.y) / 2);

                int blockIndex = getBlockIdOfPosition(mapBlockCenterPos);
                bool lineShow = CheckIfPositionInUnlock(mapBlockCenterPos);

                if (getBlockCanLock(blockId)) //仅解锁的大陆走这个逻辑
                {
                    if (!mapLockObj.ContainsKey(blockIndex) && !lineShow)
                    {
                        //create lock
                        GameObject lockObj = addLock(new Vector2((minpos.x + maxpos.x) / 2f, (minpos.y + maxpos.y) / 2f));
                        mapLockObj.Add(blockIndex, lockObj);
                    }

                    for (int i = minpos.x; i <= maxpos.x; i++)
                    {
                        for (int j = minpos.y; j <= maxpos.y; j++)
                        {
                            if (i == minpos.x || i == maxpos.x || j == minpos.y || j == maxpos.y)
                            {
                                Vector2Int pos = new Vector2Int(i, j);
                                Vector2Int vec2 = new Vector2Int(i, j - 1);

                                // A point is needed when the block is still locked, or when the
                                // cell at j-1 is locked, which keeps borders that face locked
                                // ground.
                                if (!lineShow || !CheckIfPositionInUnlock(vec2))
                                {
                                    if (mapLine.ContainsKey(blockId))
                                    {
                                        Dictionary<Vector2Int, GameObject> dict = mapLine[blockId];
                                        // Once the block has points, another one is added only
                                        // where the 3x3 area around the cell reaches a cell of
                                        // another block or outside all blocks (id -1); the first
                                        // point of a block skips this check.
                                        foreach (Vector2Int pos2 in getAllNearPoint(pos))
                                        {
                                            int currentBlockId2 = getBlockIdOfPosition(pos2);
                                            if (currentBlockId2 != blockId)
                                            {
                                                if (!dict.ContainsKey(pos))
                                                {
                                                    GameObject point = createPoint(i, j, blockId);
                                                    dict.Add(pos, point);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        GameObject point = createPoint(i, j, blockId);
                                        Dictionary<Vector2Int, GameObject> pointList = new Dictionary<Vector2Int, GameObject>();
                                        pointList.Add(pos, point);
                                        mapLine.Add(blockId, pointList);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the nine cells of the 3x3 square centred on mapPos, mapPos itself included.
    /// </summary>
    List<Vector2Int> getAllNearPoint(Vector2Int mapPos)
    {
        List<Vector2Int> ret = new List<Vector2Int>();
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                ret.Add(new Vector2Int(mapPos.x + i - 1, mapPos.y + j - 1));
            }
        }

        return ret;
    }

    GameObject createPoint(int x, int y, int blockId)
    {
        // The copy is named after its block id and placed under linePoints, so clearing mapLine's
        // objects removes them from the scene.
        GameObject tree = GameObject.Instantiate(this.tree);
        tree.name = blockId.ToString();

        this.tree.tag = "Nature";
        this.tree.layer = 8;

        tree.transform.position = new Vector3(x, 0, -y);
        tree.transform.parent = linePoints.transform;
        return tree;
    }

    //地图消除后的操作
    public void unlockMapBlock(int blockId)
    {
        foreach (string line in GMapConfig.getG(blockId).coordinate1.Split(';'))
        {
            if (line == "-1" || line == "")
            {
                continue;
            }

            string[] range = line.Split(',');
            Vector2Int minpos = new Vector2Int(int.Parse(range[0]), int.Parse(range[1]));
            Vector2Int maxpos = new Vector2Int(int.Parse(range[2]), int.Parse(range[3]));

            //dispatch th event
            EventUnLockMapTiledData.createAndDispatch(minpos, maxpos, mapId);

            //update tiles
            for (int i = minpos.x; i < maxpos.x; i++)
            {
                for (int j = minpos.y; j < maxpos.y; j++)
                {
                    placementGrid[i, j].isUnlock = true;
                }
            }
        }

        if (mapLockObj.ContainsKey(blockId))
        {
            GameObject.Destroy(mapLockObj[blockId]);
            mapLockObj.Remove(blockId);
        }

        if (sceneNature.ContainsKey(blockId.ToString())) //隐藏地图上的对象
        {
            sceneNature[blockId.ToString()].SetActive(false);
        }


        //地块解锁的时候清除所有边框
        foreach (KeyValuePair<int, Dictionary<Vector2Int, GameObject>> pair in mapLine)
        {
            foreach (KeyValuePair<Vector2Int, GameObject> pair2 in pair.Value)
            {
                GameObject.Destroy(pair2.Value);
            }
        }
        mapLine.Clear();
        renderLockLine();

        // Plates are rebuilt for the new unlocked area but left hidden until setMapGrid(true).
        addMapGrid();
        setMapGrid(false);
    }

    /// <summary>
    /// Returns the first block in id order with a rectangle that holds mapPos, or -1. Bounds are
    /// half-open: (5,4) is in "2,3,6,5" but (6,4) is not.
    /// </summary>
    public int getBlockIdOfPosition(Vector2Int mapPos)
    {
        IntObjectMap<GMapConfig> dic = GMapConfig.getGDic();
        for (int i = 0; i < dic.Count; ++i)
        {
            GMapConfig mapData = GMapConfig.getG(1001001 + i);
            string[] area = mapData.coordinate1.Split(';');
            foreach (string line in area)
            {
                if (line == "-1" || line == "")
                {
                    continue;
                }

                string[] range = line.Split(',');
                Vector2Int minpos = new Vector2Int(int.Parse(range[0]), int.Parse(range[1]));
                Vector2Int maxpos = new Vector2Int(int.Parse(range[2]), int.Parse(range[3]));

                if (mapPos.x >= minpos.x && mapPos.x < maxpos.x && mapPos.y >= minpos.y && mapPos.y < maxpos.y)
                {
                    return mapData.id;
                }
            }
        }

        return -1;
    }


    internal StructureModel GetStructureAt(Vector2Int mapPos)
    {
        // Expects mapPos inside the map; there is no bounds check before indexing.
        string key = placementGrid[mapPos.x, mapPos.y].structureKey;
        return GameManager.game.buildManager.getStructureModelOfKey(key);
    }

    //传入坐标，获取当前格子的邻居UI的类型
    internal CellType[] GetNeighbourTypesFor(Vector2Int mapPos)
    {
        return placementGrid.GetAllAdjacentCellTypes(mapPos);
    }

    //判断坐标是否处于解锁区域
    internal bool CheckIfPositionInUnlock(Vector2Int mapPos)
    {
        // Outside positions count as locked, so callers can pass neighbours past the map edge.
        if (IsOutSide(mapPos))
        {
            return false;
        }

        return placementGrid[mapPos.x, mapPos.y].isUnlock;
    }

    //建造行为监听
    public void onclickMapGrid(Vector2 vec)
    {
        // Touches that land on a FairyGUI element are ignored.
        if (Stage.isTouchOnUI)
        {
            return;
        }

        Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
        Vector2Int _inputPoint = GameManager.game.objectDetector.RaycastGround(ray, false);
        int blockId = this.getBlockIdOfPosition(_inputPoint);

        // Ground outside every block or outside the map is ignored, as is ground already unlocked.
        if (blockId == -1 || IsOutSide(_inputPoint))
        {
            return;
        }

        if (CheckIfPositionInUnlock(_inputPoint))
        {
            return;
        }

        GMapConfig mapBlock = GMapConfig.getG(blockId);
        Ctrl.print("FFFFFFFFFFFFFFF =============", blockId);
        // unlockingtype 1 checks only user level and hands the unlock to the UI; type 2 checks
        // population and currency and unlocks at once; other types do nothing.
        if (mapBlock.unlockingtype == 1)
        {
            if (GPlayer.data.user.lv >= mapBlock.unlockingnum)
            {
                UILockMapBlockData uiData = UILockMapBlockLogic.newData();
                uiData.mapblockId = blockId;
                uiData.mapConfig = mapBlock;
                uiData.callback = unlockMapBlock;
                UILockMapBlockLogic.show(uiData);
            }
            else
            {
                Utils.Tip("达到" + mapBlock.unlockingnum.ToString() + "级解锁这块地");
            }
        }
        else if (mapBlock.unlockingtype == 2)
        {
            //当前城市人口达到
            if (UserSystemUtils.getAllPopulation() >= mapBlock.unlockingnum)
            {
                if (CurrencySystemUtils.checkCurrency(mapBlock.moneytypr, mapBlock.moneynum))
                {
                    // The cost is taken by dispatching a negative amount, then the block unlocks.
                    EventAddCurrencyData.addCurrency(mapBlock.moneytypr, -mapBlock.moneynum);
                    unlockMapBlock(blockId);
                }
                else
                {
                    Utils.Tip(mapBlock.moneytypr.ToString() + "货币不足");
                }
            }
            else
            {
                Utils.Tip("当前" + blockId.ToString() + "地图块需要" + mapBlock.unlockingnum.ToString() + "人才可升级");
            }
        }
    }

    /// <summary>
    /// Free means the cell type is Empty; position must be inside the map since it is not bounds
    /// checked.
    /// </summary>
    internal bool CheckIfPositionIsFree(Vector2Int position)
    {
        return placementGrid[position.x, position.y].cellType == CellType.Empty;
    }

    /// <summary>
    /// Stamps every cell of the model's footprint, from getPos() over getSize(), with its key and a
    /// cell type matched to the build type; unmatched types give Empty.
    /// </summary>
    public void ModifyCelltypeOfBuild(string key, StructureModel model)
    {
        for (int x = 0; x < model.getSize().x; x++)
        {
            for (int y = 0; y < model.getSize().y; y++)
            {
                Vector2Int newpos = new Vector2Int(model.getPos().x + x, model.getPos().y + y);
                CellType cell = CellType.Empty;
                if (model.data.type == EBuildType.Road)
                {
                    cell = CellType.Road;
                }
                else if (model.data.type == EBuildType.House)
                {
                    cell = CellType.House;
                }
                else if (model.data.type == EBuildType.Factory)
                {
                    cell = CellType.Factory;
                }
                else if (model.data.type == EBuildType.CityServer)
                {
                    cell = CellType.CityServer;
                }
                placementGrid[newpos.x, newpos.y].structureKey = key;
                placementGrid[newpos.x, newpos.y].cellType = cell;
                placementGrid[newpos.x, newpos.y].isUnlock = true; //修改类型的时候，同时代表这块区域已经解锁
            }
        }
    }

    //判断输入坐标是否在地图范围
    public bool IsOutSide(Vector2Int mapPos)
    {
        // Valid cells are 0..width-1 and 0..height-1; with width 40, x = 40 is outside.
        if (mapPos.x < 0 || mapPos.x >= width || mapPos.y < 0 || mapPos.y >= height)
        {
            return true;
        }

        return false;
    }

    public void setSceneObjectMat()
    {
        Building.SetRenderer(sceneObjct);
    }

    public void OnDestroy()
    {
        // Removes the click listener registered in init, and is skipped when the touch manager no
        // longer exists.
        if(GTouchManager.touchMgr)
        {
            GTouchManager.touchMgr.removeListener(ETouchType.touchClick, mapClickKey);
        }
    }

    /// <summary>
    /// Places two points at each x from 2 to 8, at map rows 37 and 38, fourteen points in all, at
    /// 0.3 scale under guidePoint.
    /// </summary>
    public void instanceGuidePointOf2_2()
    {
        List<int> arr = new List<int>();
        arr.Add(2);
        arr.Add(3);
        arr.Add(4);
        arr.Add(5);
        arr.Add(6);
        arr.Add(7);
        arr.Add(8);

        foreach (int x in arr)
        {
            GameObject point = GameObject.Instantiate(pointGrid);
            GameObject point2 = GameObject.Instantiate(pointGrid);
            point.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            point.transform.parent = guidePoint.transform;
            point.transform.position = new Vector3(x, 0, -37);

            point2.transform.parent = guidePoint.transform;
            point2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            point2.transform.position = new Vector3(x, 0, -38);
        }
    }

    public void instanceGuidePointOf3_3()
    {
        Utils.showGuideEffect(1);
    }

    public void instanceGuidePointOf4_2()
    {
        Utils.showGuideEffect(2);
    }

    public void instanceGuidePointOf6_2()
    {
        Utils.showGuideEffect(2);
    }

    public void destroyGuidePoint()
    {
        // Destroy is deferred to the end of the frame, so childCount and the child indices do not
        // change during this loop.
        for (int i = 0; i < guidePoint.transform.childCount; i++)
        {
            GameObject.Destroy(guidePoint.transform.GetChild(i).gameObject);
        }
    }
}
