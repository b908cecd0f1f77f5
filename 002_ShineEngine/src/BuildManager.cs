/*
 * Keeps every building on the map in one dictionary keyed by structure key, and gives each one to
 * a per-type sub-manager (road, house, factory, city service) that Awake creates as a tagged child
 * object. Create, remove, move and level-up changes go out as events whose dispatch callback runs
 * the matching handle method; that method updates the dictionary, the sub-manager, the placement
 * grid cells and the population. A long-press on a building makes a temporary copy (buildGoSM and
 * LongPressModel). Update drags the copy while the touch is held, and a confirm item then moves,
 * cancels or removes the building. For service buildings with areatype 1, refreshLine and
 * renderLine draw line renderers along A* road paths to the houses those buildings buff, and
 * coroutines send balls along the lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ShineEngine;
using UnityEngine.EventSystems;
using FairyGUI;


/// <summary>
/// 建筑地图管理
/// </summary>
public class BuildManager : MonoBehaviour
{
    /// <summary>建筑数据</summary>
    private Dictionary<string, StructureModel> structureDictionary = null;
    
    /// <summary>
    /// Maps a sending building's structure key to the line objects drawn from it. renderLine adds
    /// entries and removeLine clears the whole map.
    /// </summary>
    private Dictionary<string, List<GameObject>> lineList = null;
    /// <summary>建筑管理模块</summary>
    [HideInInspector]
    public Dictionary<int, StructureManager> subManager = new Dictionary<int, StructureManager>();
    /// <summary>
    /// The temporary copy that longPressHandler creates while a building is being relocated, and
    /// null otherwise. While it is set, longPress ignores new presses. The confirm, cancel and
    /// remove callbacks restore its materials before setting it back to null.
    /// </summary>
    [HideInInspector]
    public StructureModel buildGoSM;

    /// <summary>
    /// The same temporary copy as buildGoSM, set once the confirm item exists. While it is
    /// non-null, clickBuild picks cells by ground raycast and Update can drag it. refreshLine also
    /// adds it to the senders so lines preview its current spot.
    /// </summary>
    public StructureModel LongPressModel;

    /// <summary>
    /// Static lookup through the game-wide BuildManager instance that returns null for an unknown
    /// key. initbuff uses it to resolve aura owners and buffed buildings by key.
    /// </summary>
    public static StructureModel getModel(string key)
    {
        if (GameManager.game.buildManager.getStructureDictionary().ContainsKey(key))
        {
            return GameManager.game.buildManager.getStructureDictionary()[key];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Set to true in initBuilds when the unfinished guide was at step "5_3" or "5_4" before
    /// returnStep ran. No code in this class sets it back to false.
    /// </summary>
    public bool isFactroyGuide = false;
    /// <summary>
    /// 获得子管理类
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public StructureManager getSubManager(int type)
    {
        // Indexes the dictionary directly, so a type that Awake did not register throws
        // KeyNotFoundException. The typed properties below cast the result to each concrete
        // manager.
        return subManager[type];
    }


    /// <summary>
    /// 获得所有道路管理
    /// </summary>
    /// <returns></returns>
    public RoadManager roadManager { get { return (RoadManager)getSubManager((int)EBuildType.Road); } }
    /// <summary>
    /// 获得所有住宅管理
    /// </summary>
    /// <returns></returns>
    public HouseManager houseManager { get { return (HouseManager)getSubManager((int)EBuildType.House); } }
    /// <summary>
    /// 获得所有生产工厂管理
    /// </summary>
    /// <returns></returns>
    public FactroyManager factroyManager { get { return (FactroyManager)getSubManager((int)EBuildType.Factory); } }
    /// <summary>
    /// 获得所有服务建筑管理
    /// </summary>
    /// <returns></returns>
    public CityServerManager cityServerManager { get { return (CityServerManager)getSubManager((int)EBuildType.CityServer); } }

    /// <summary>
    /// 获得建筑所在道路组的索引
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public int getGroupIndex(StructureModel model)
    {
        // Returns the road group of the first front road, but only when the front roads form a
        // connected chain. For each road i from 1 on, the direction toward road i-1 must be open
        // in road i's direction flags. For example, with two front roads where road 1's flag
        // toward road 0 is false, the result is -1. No front road also gives -1.
        List<StructureModel> roads = getFrontRoad(model);
        if (roads.Count == 0)
        {
            return -1;
        }
        for (int i = 1; i < roads.Count; i++)
        {
            StructureModel prev = roads[i - 1];
            EDir dir = roadManager.toSideDir(roads[i].getPos(), prev.getPos());
            if (!roadManager.getDataDirs(roads[i].data)[(int)dir])
            {
                return -1;
            }
        }
        return roadManager.getGroupIndexOfRoad(roads[0].structurekey);
    }
    
    /// <summary>
    /// Each sub-manager gets its own child object whose tag names its type, and it is registered
    /// under its EBuildType number. setOtherTagMaterials later tells these children apart by tag,
    /// so the tags here must match the strings used there.
    /// </summary>
    void Awake()
    {
        GameObject roadManager = new GameObject("roadManager");
        roadManager.transform.parent = transform;
        roadManager.AddComponent<RoadManager>();
        roadManager.tag = "Road";
        subManager[(int)EBuildType.Road]=roadManager.GetComponent<RoadManager>();

        GameObject houseManager = new GameObject("houseManager");
        houseManager.transform.parent = transform;
        houseManager.AddComponent<HouseManager>();
        houseManager.tag = "House";
        subManager[(int)EBuildType.House] = houseManager.GetComponent<HouseManager>();

        GameObject factroyManager = new GameObject("factroyManager");
        factroyManager.transform.parent = transform;
        factroyManager.AddComponent<FactroyManager>();
        factroyManager.tag = "Factory";
        subManager[(int)EBuildType.Factory] = factroyManager.GetComponent<FactroyManager>();

        GameObject cityServerManager = new GameObject("cityServerManager");
        cityServerManager.transform.parent = transform;
        cityServerManager.AddComponent<CityServerManager>();
        cityServerManager.tag = "CityServer";
        subManager[(int)EBuildType.CityServer] = cityServerManager.GetComponent<CityServerManager>();

        // Created here rather than at the field, so they exist before initBuilds or any event
        // handler fills them.
        structureDictionary = new Dictionary<string, StructureModel>();
        lineList = new Dictionary<string, List<GameObject>>();

        // Touch down and up from STouchControl set IsMouseDown. Update only drags the relocation
        // copy while this flag is true.
        STouchControl.touchOneFunc += (isDown)=> { setMouseDown(isDown); };
    }



    public List<StructureModel> findBuilds(Vector2Int start)
    {

        return null;
    }


    /// <summary>
    /// Returns the live dictionary itself, the same object that getStructureDictionary returns, so
    /// changes made by callers change the map data.
    /// </summary>
    public Dictionary<string, StructureModel> getGlobalStructureDictionary()
    {
        return structureDictionary;
    }



    /// <summary>
    /// 通过服务端的数据初始化地图
    /// </summary>
    /// <param name="buildsData"></param>
    public void initBuilds(Dictionary<string, SDBuildData> buildsData)
    {
        // Loads each server building with init set to true, so no placement effect is spawned
        // during load. Keys already present are skipped by addStructureModel.
        foreach (KeyValuePair<string, SDBuildData> de in buildsData)
        {
            string key = de.Key;
            SDBuildData data = de.Value;
            addStructureModel(key, data, true);
        }
        ((RoadManager)getSubManager((int)EBuildType.Road)).refreshGroupFunc = () => {
            foreach (KeyValuePair<string, StructureModel> kv in structureDictionary)
            {
                kv.Value.groupIndex = this.getGroupIndex(kv.Value);
            }
        };

        // Runs after all buildings are in the dictionary. initBuildData then restores auras, buffs
        // and bubbles, which need every owner and target to exist.
        roadManager.initGroup();
        initBuildData();

        // The map grid is added but left hidden; longPressHandler shows it while a building is
        // being moved.
        GameManager.game.mapBlockManager.addMapGrid();
        GameManager.game.mapBlockManager.setMapGrid(false);

        // When the guide is unfinished, the factory-guide flag is taken from the step as it stands
        // before returnStep runs. The step checks that follow compare against the step after
        // returnStep.
        if (!GuideSystemUtils.isGuideEnd())
        {
            if(GuideSystemUtils.getCurGuideStep()== "5_3" || GuideSystemUtils.getCurGuideStep() == "5_4")
            {
                isFactroyGuide = true;
            }
            GuideSystemUtils.returnStep();
        }

        // At step "1_1", only the first house met while walking the dictionary gets a bubble, and
        // that bubble's item becomes the guide sprite. The loop then stops.
        if (GuideSystemUtils.getCurGuideStep() == "1_1")
        {
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "1_1", "点击升级箭头" });
            foreach (KeyValuePair<string, StructureModel> kv in structureDictionary)
            {
                StructureModel model = kv.Value;
                if(model.data.type == (int)EBuildType.House)
                {
                    houseManager.createBubble(model);
                    GameManager.game.guideSprite = model.curBubble().item;
                    break;
                }
            }
        }
        // At step "7_1", the first level-0 house supplies the guide sprite. Its bubble is read
        // directly, so it must already exist from loading.
        if (GuideSystemUtils.getCurGuideStep() == "7_1")
        {
            List<StructureModel> houses = GameManager.game.buildManager.getModelOfType((int)EBuildType.House);
            foreach (StructureModel temp in houses)
            {
                if (temp.data.lv == 0)
                {
                    GameManager.game.guideSprite = temp.curBubble().item;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// For each building, in this order: apply stored auras as buffs, then create the server-enough
    /// bubble, then create the task bubble.
    /// </summary>
    public void initBuildData()
    {
        foreach (KeyValuePair<string, StructureModel> kv in structureDictionary)
        {
            StructureModel model = kv.Value;
            initbuff(model);
            initServerEnoughAward(model);
            iniTask(model);
        }
    }

    /// <summary>
    /// Each aura stored in this building's data names an owner key and a list of buffed building
    /// keys. Each buffed key that resolves to a building receives the owner's aura with the same
    /// index as the dictionary key. Keys with no building are skipped.
    /// </summary>
    public void initbuff(StructureModel model)
    {
        foreach (KeyValuePair<int, SDAuraData> kv in model.data.auramgr.aurasList)
        {
            StructureModel owner = getModel(kv.Value.key);
            foreach (string buffKey in kv.Value.buffs)
            {
                StructureModel effected = getModel(buffKey);
                if (effected != null)
                {
                    effected.buffs.addBuff(owner.auras.getAure(kv.Key));
                }
            }
        }
    }

    public void initServerEnoughAward(StructureModel model)
    {
        // A bubble is created only when HouseSystemUtils returns data for this key; null means
        // this building has no pending server-enough award.
        SDHouseServeData serverEnoughData = HouseSystemUtils.getServerEnoughAwardData(model.structurekey);
        if (serverEnoughData != null)
        {
            ItemServerEnoughBubbleLogic.create(model, serverEnoughData.type, serverEnoughData.subtype, serverEnoughData.bubbleId);
        }
    }

    public void iniTask(StructureModel model)
    {
        // Same pattern as above: a task bubble is created only when task data exists for this key.
        SDHouseTaskData taskData = HouseSystemUtils.getTaskData(model.structurekey);
        if (taskData != null)
        {
            ItemTaskBubbleLogic.create(model, taskData.taskId);
        }

    }
    /// <summary>
    /// 造房子扣金币
    /// </summary>
    /// <param name="modelData"></param>
    public void costPriceOfBuild(SDBuildData modelData)
    {

        // Factory: the configured gold. House: free. CityServer: base gold plus goldadd for each
        // earlier copy; for example, gold 100, goldadd 20 and buildIndex 3 give 100 + 2*20 = 140.
        // Roads and other types cost 0. The amount is taken off by adding its negative to Gold.
        int price = 0;
        if (modelData.type == (int)EBuildType.Factory)
        {
            price = GFactoryConfig.getG(modelData.subtype).gold;
        }
        else if (modelData.type == (int)EBuildType.House)
        {
            price = 0;
        }
        else if (modelData.type == (int)EBuildType.CityServer)
        {
            price = GServicebuildingConfig.getG(modelData.subtype).gold + (modelData.buildIndex - 1) * GServicebuildingConfig.getG(modelData.subtype).goldadd;
        }

        EventAddCurrencyData.addCurrency((int)ECurrencyType.Gold, -price);
    }

    /// <summary>
    /// 增加建筑到地图
    /// </summary>
    /// <param name="model"></param>
    public void AddOneToStructureDictionary(StructureModel model)
    {
        // Clears the auras stored in the placed model's data so the new building starts without
        // them. The create event carries this data, and the building itself is made in
        // handleCreateBuild when the dispatch callback runs. The placed preview object is then
        // destroyed.
        model.data.auramgr.aurasList.Clear();
        EventCreateBuildData evt = EventCreateBuildData.create(model.data, 0);
        // Each change method uses the same pattern: the event's dispatch gets a callback that runs
        // the local handler, so the map changes only through that handler.
        evt.dispatch(() => { handleCreateBuild(evt); });
        UnityEngine.Object.Destroy(model.gameObject);
    }

    public void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        // The same handlers are registered with the system event map, so events that arrive there
        // change the map in the same way as local dispatches.
        eventBindMap[EnumSysEvent.CreateBuild] += handleCreateBuild;
        eventBindMap[EnumSysEvent.RemoveBuild] += handleRemoveBuild;
        eventBindMap[EnumSysEvent.MoveBuild] += handleMoveBuild;
        eventBindMap[EnumSysEvent.LevelupBuild] += handleLevelupBuild;
        eventBindMap[EnumSysEvent.fireBuild] += handleFireBuild;
    }

    /// <summary>
    /// Dispatches a remove event only for a known key; an unknown key is just printed together with
    /// the message.
    /// </summary>
    public void RemoveOneFromStructureDictionary(string structrueKey)
    {
        if (structureDictionary.ContainsKey(structrueKey))
        {
            EventRemoveBuildData evt = EventRemoveBuildData.create(structrueKey, GameManager.game.mapId);
            evt.dispatch(() => { handleRemoveBuild(evt); });
        }
        else
        {
            Ctrl.print("找不到删除的模型", structrueKey);
        }
    }

    /// <summary>
    /// The event carries the key and the model's data; handleMoveBuild reads the new position and
    /// direction from the event.
    /// </summary>
    public void MoveOneFromToStructureDictionary(StructureModel model)
    {
        EventMoveBuildData evt = EventMoveBuildData.create(model.structurekey, model.data);
        evt.dispatch(() => { handleMoveBuild(evt); });

    }

    /// <summary>
    /// lv is the target level; handleLevelupBuild writes it into the data and rebuilds the visual.
    /// </summary>
    public void upgradeBuild(string modelKey, int lv)
    {
        EventLevelupBuildData evt = EventLevelupBuildData.create(modelKey, lv);
        evt.dispatch(() => { handleLevelupBuild(evt); });
    }

    /// <summary>
    /// Same lookup as the static getModel(string), but on this instance's dictionary; it returns
    /// null for an unknown key.
    /// </summary>
    public StructureModel getStructureModelOfKey(string key)
    {
        if (structureDictionary.ContainsKey(key))
        {
            return structureDictionary[key];
        }
        else
        {
            return null;
        }
    }

    public Dictionary<string, StructureModel> getStructureDictionary()
    {
        return structureDictionary;
    }

    /// <summary>
    /// The cell-type table is indexed by the type number: 0 marks cells as Road, 1 as House, 2 as
    /// Factory and 3 as CityServer. A type outside 0 to 3 throws. The cells are tagged with the
    /// structure key so getModel(Vector2Int) can map a cell back to its building.
    /// </summary>
    private StructureModel CreateANewStructureModel(SDBuildData buildData, string structureKey)
    {
        StructureModel model = StructureModel.createModel(buildData);
        model.structurekey = structureKey;
        CellType[] cellType = { CellType.Road, CellType.House, CellType.Factory, CellType.CityServer };
        model.setMapCellType(cellType[buildData.type], structureKey);
        return model;
    }

    
    /// <summary>
    /// A key already in the dictionary is ignored, so repeated create data does not duplicate a
    /// building. The placement effect plays only for buildings added after initial load.
    /// </summary>
    public void addStructureModel(string key, SDBuildData data, bool init = false)
    {
        if (!structureDictionary.ContainsKey(key))
        {
            StructureModel model = CreateANewStructureModel(data, key);

            addStructureModel(model);
            if (!init)
            {
                addBuildEffect(model);
            }

        }
    }

    /// <summary>
    /// The effect is parented to model.model, the visual child, at its local origin, so it follows
    /// the building. Roads and all other types use different prefabs.
    /// </summary>
    private void addBuildEffect(StructureModel model)
    {

        if (model.data.type == (int)EBuildType.Road)
        {
            UnityEngine.GameObject tempGo = LoadControl.getAsset("sceneEffect/DaoluJianzao.prefab");
            tempGo.transform.parent = model.model.transform;
            tempGo.transform.localPosition = new Vector3(0, 0, 0);
        }
        else {
            UnityEngine.GameObject tempGo = LoadControl.getAsset("sceneEffect/Jianzhufangzhi.prefab");
            tempGo.transform.parent = model.model.transform;
            tempGo.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// The effect is parented to the building's own transform, not to model.model, because the
    /// visual child is hidden just below and the effect must stay visible. After the timeout the
    /// whole object, effect included, is destroyed.
    /// </summary>
    private void removeBuildEffect(StructureModel model)
    {

        if (model.data.type == (int)EBuildType.Road)
        {
            UnityEngine.GameObject tempGo = LoadControl.getAsset("sceneEffect/Daoluchaichu.prefab");
            tempGo.transform.parent = model.transform;
            tempGo.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            UnityEngine.GameObject tempGo = LoadControl.getAsset("sceneEffect/Jianzhuchaichu.prefab");
            tempGo.transform.parent = model.transform;
            tempGo.transform.localPosition = new Vector3(0, 0, 0);
        }

        model.model.gameObject.SetActive(false);
        TimeDriver.instance.setTimeOut(() => {
            // Unity's overloaded null check skips a model whose object was already destroyed
            // during the wait.
            if (model != null)
            {
                GameObject.Destroy(model.gameObject);
            }
        }, 1000);

    }

    /// <summary>
    /// The dictionary and the sub-manager must always change together. Dictionary.Add throws on a
    /// duplicate key, which addStructureModel(string, ...) guards against.
    /// </summary>
    private void addStructureModel(StructureModel model)
    {
        structureDictionary.Add(model.structurekey, model);
        getSubManager(model.data.type).addStructureModel(model);
    }

    /// <summary>
    /// Removes the model from the sub-manager first and then from the dictionary. Callers clear the
    /// grid cells separately.
    /// </summary>
    private void removeStructureModel(StructureModel model)
    {
        getSubManager(model.data.type).removeStructureModel(model);
        structureDictionary.Remove(model.structurekey);
    }

    /// <summary>
    /// The building's key is the id inside the event data. The price is charged after the building
    /// is added, and population is refreshed last so it counts the new building.
    /// </summary>
    public void handleCreateBuild(BaseSystemEvt evt)
    {
        EventCreateBuildData e = (EventCreateBuildData)evt;
        addStructureModel(e.data.id, e.data);
        costPriceOfBuild(e.data);
        EventPopulationData.refresh();
    }

    /// <summary>
    /// 获得对应屏幕位置的模型
    /// </summary>
    /// <param name="mapPos"></param>
    /// <returns></returns>
    public StructureModel getModel(Vector2Int mapPos)
    {
        // Cells outside the map return null. Cells whose key is not in the dictionary also return
        // null, which includes empty cells.
        if (GameManager.game.mapBlockManager.IsOutSide(mapPos))
            return null;
        string key = GameManager.game.mapBlockManager.placementGrid[mapPos.x, mapPos.y].structureKey;
        if (!structureDictionary.ContainsKey(key))
        {
            return null;
        }
        return structureDictionary[key];
    }

    /// <summary>
    /// The building leaves the dictionary before refreshLine runs, so the redrawn lines no longer
    /// start from it. Its grid cells are set to Empty last. Population is refreshed even when the
    /// key was unknown.
    /// </summary>
    public void handleRemoveBuild(BaseSystemEvt evt)
    {
        EventRemoveBuildData e = (EventRemoveBuildData)evt;

        if (structureDictionary.ContainsKey(e.key))
        {
            StructureModel model = structureDictionary[e.key];

            removeStructureModel(model);
            removeBuildEffect(model);

            if (model.data.type == (int)EBuildType.CityServer&&(GServicebuildingConfig.getG(model.data.subtype).areatype == 1))
            {
                refreshLine(GServicebuildingConfig.getG(model.data.subtype).servicetype);
            }

            model.setMapCellType(CellType.Empty);
        }

        EventPopulationData.refresh();
    }

    /// <summary>
    /// Clears the old cells before changing position, then marks the new cells with the same type
    /// table as CreateANewStructureModel, so the grid never holds the key in two places. groupIndex
    /// is recomputed for the new front roads. A moved fire station refreshes its aura and sends a
    /// car if it finds a target.
    /// </summary>
    public void handleMoveBuild(BaseSystemEvt evt)
    {
        EventMoveBuildData e = (EventMoveBuildData)evt;

        if (structureDictionary.ContainsKey(e.key))
        {
            StructureModel model = structureDictionary[e.key];
            model.setMapCellType(CellType.Empty);
            model.setPos(e.newPos);
            model.setDir(e.dir);
            CellType[] cellType = { CellType.Road, CellType.House, CellType.Factory, CellType.CityServer };
            model.setMapCellType(cellType[model.data.type], model.structurekey);
            model.groupIndex = GameManager.game.buildManager.getGroupIndex(model);
            if (model.data.type == (int)EBuildType.CityServer && GServicebuildingConfig.getG(model.data.subtype).servicetype == EnumServicesType.Fire)
            {
                model.auras.refreshAura();
                StructureModel target = model.getFireTarget();
                if (target != null)
                {
                    model.instanceCarToFire(target);
                }
            }

        }

        EventPopulationData.refresh();
    }

    /// <summary>
    /// Rebuilds the model for the new level; the last argument is true only for houses. The
    /// direction is applied again after the rebuild, and every bubble of this key is raised to the
    /// new height, both on the item and on its view.
    /// </summary>
    public void handleLevelupBuild(BaseSystemEvt evt)
    {
        EventLevelupBuildData e = (EventLevelupBuildData)evt;
        StructureModel model = getStructureModelOfKey(e.key);
        model.data.lv = e.num;
        model.setModel(model.data.type, model.data.subtype, model.data.lv, model.data.type == (int)EBuildType.House);
        model.setDir(model.data.dir);

        List<SceneUIItemBase> bubbles = BubbleSystemUtils.getBubbles(e.key);
        for (int i = 0; i < bubbles.Count; i++)
        {
            SceneUIItemBase bubble = bubbles[i];
            
            bubble.target_h = model.getHeight();
            //更新气泡的高度
            SceneBubbleViewLogic.getBubble(bubble.id).target_h = bubble.target_h;
       }

        // Buffs are recomputed and houseHide is applied after the new visual exists, because both
        // act on the rebuilt model.
        model.initBuff();
        model.houseHide();

        EventPopulationData.refresh();
    }
    public void handleFireBuild(BaseSystemEvt evt)
    {
        EventFireBuildData e = (EventFireBuildData)evt;
    }

    /// <summary>
    /// Walks the direct children, which are the sub-manager objects from Awake. Road children are
    /// left alone. A child whose tag equals tag is left alone unless subTag is given; then its own
    /// children not tagged subTag go to SetRenderer. Every other sub-manager goes to SetRenderer
    /// whole. For example, ("CityServer", a service tag) leaves roads and that service's buildings
    /// untouched.
    /// </summary>
    public void setOtherTagMaterials(string tag,string subTag=null)
    {
        foreach (Transform childTrans in transform)
        {
            if (childTrans.tag == "Road")
            {
            }
            else if (childTrans.tag == tag)
            {
                if (subTag != null)
                {
                    foreach (Transform child2 in childTrans)
                    {
                        if (child2.tag == subTag)
                        {

                        }
                        else
                        {
                            Building.SetRenderer(child2.gameObject);
                        }
                    }
                }

            }
            else
            {
                Building.SetRenderer(childTrans.gameObject);
            }
        }
        GameManager.game.mapBlockManager.setSceneObjectMat();
    }

    
    /// <summary>
    /// Returns four lists indexed by EDir number. A list is empty when that side has no in-map
    /// neighbour cells or when any of them fails the road test.
    /// </summary>
    public List<List<Vector2Int>> getAllNeightPoints(StructureModel model)
    {
        List<List<Vector2Int>> outlist = new List<List<Vector2Int>>();
        Map mapGrid = GameManager.game.mapBlockManager.placementGrid;
        for (int i = 0; i < 4; i++)
        {
            List<Vector2Int> inList = new List<Vector2Int>();
            foreach (Vector2Int v in getBuildNeightPoint(model, (EDir)i))
            {
                // A side counts only if every cell next to it is unlocked road (a building is built
                // along a road); one other cell empties that side's list.
                if (mapGrid[v.x, v.y].isUnlock && mapGrid[v.x, v.y].cellType == CellType.Road)
                {
                    inList.Add(v);
                }
                else
                {
                    inList.Clear();
                    break;
                }
            }
            outlist.Add(inList);
        }
        return outlist;
    }

    /// <summary>
    /// Checks the footprint first. Cells carrying this model's own key do not block, so a
    /// relocation copy that shares the original's key can be dropped back over the original. After
    /// that it returns the first side with a road.
    /// </summary>
    public int getPlaceDir(StructureModel model)
    {
        Map mapGrid = GameManager.game.mapBlockManager.placementGrid;
        foreach (Vector2Int v in getModelHoldPosition(model))
        {
            Cell cell = mapGrid[v.x, v.y];
            // Return codes: -3 means a locked cell is covered, -2 means a cell is taken by another
            // building, -1 means no side along a road, and 0 to 3 is the first such side in EDir order.
            if (!cell.isUnlock) return -3;
            if (cell.cellType != CellType.Empty && cell.structureKey != model.structurekey) return -2;
        }
        List<List<Vector2Int>> points = getAllNeightPoints(model);
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i].Count > 0)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 获得相邻点
    /// </summary>
    /// <param name="model"></param>
    /// <param name="dir"></param>
    /// <returns></returns>
    public List<Vector2Int> getBuildNeightPoint(StructureModel model, EDir dir)
    {
        List<Vector2Int> check = getModelHoldPosition(model);
        List<Vector2Int> outlist = new List<Vector2Int>();
        Vector2Int step=new Vector2Int(0,0);
        if (dir == EDir.left)
        {
            step = new Vector2Int(-1,0);
        }
        else if (dir == EDir.up)
        {
            step =  new Vector2Int(0, -1);
        }
        else if (dir == EDir.right)
        {
            step =  new Vector2Int(1,0);
        }
        else if (dir == EDir.down)
        {
            step =  new Vector2Int(0,1);
        }
        foreach (var v in check)
        {
            Vector2Int dis = v + step;
            if (check.Contains(new Vector2Int(dis.x, dis.y)) == false && (!GameManager.game.mapBlockManager.IsOutSide(dis)))
            {
                outlist.Add(dis);
            }
        }
        return outlist;
    }

    /// <summary>
    /// 获取建筑的占用坐标
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public List<Vector2Int> getModelHoldPosition(StructureModel model)
    {
        List<Vector2Int> points = new List<Vector2Int>();
        int w = model.getSize().x;
        int h = model.getSize().y;
        for (int i = 0; i < w; i++)
        {
            for (int j = 0; j < h; j++)
            {
                points.Add(new Vector2Int(model.getPos().x + i, model.getPos().y + j));
            }
        }
        return points;
    }

    /// <summary>
    /// Ignored while the touch is over UI or while a relocation copy already exists (Unity's bool
    /// conversion of buildGoSM).
    /// </summary>
    public void longPress(Vector2 pos)
    {
        if (Stage.isTouchOnUI ||(buildGoSM)) return;
        longPressHandler(pos);
    }

    private EventAddSceneItemData easItem = null;
    /// <summary>
    /// Converts the hit object's parent local position to a grid cell with x unchanged and y = -z.
    /// For example, a parent at (3,0,-8) gives cell (3,8). Only types above 0 start a relocation,
    /// so type 0, which the cell table maps to Road, cannot be picked up.
    /// </summary>
    public void longPressHandler(Vector2 pos)
    {
        Ray ray = GameManager.game.mainCamera.ScreenPointToRay(pos);
        GameObject model = GameManager.game.objectDetector.RaycastAll(ray);
        Vector2Int targetPos = new Vector2Int((int)model.transform.parent.localPosition.x, (int)-model.transform.parent.localPosition.z);
        string key = GameManager.game.mapBlockManager.placementGrid[targetPos.x, targetPos.y].structureKey;
        if (key != "" && structureDictionary.ContainsKey(key))
        {
            StructureModel building = structureDictionary[key];

            if (Building.checkChildRenderIsSet(building.gameObject)) return;

            if (building.data.type > 0)
            {
                // The copy takes the original's position, type, level and direction with the id
                // "newdata". Its structurekey is set to the original's, so getPlaceDir treats the
                // original's cells as its own.
                SDBuildData data = new SDBuildData();
                data.x = building.data.x;
                data.y = building.data.y;
                data.type = building.data.type;
                data.subtype = building.data.subtype;
                data.lv = building.data.lv;
                data.dir = building.data.dir;
                data.auramgr = building.data.auramgr;
                data.id = "newdata";
                StructureModel newModel = StructureModel.createModel(data,true);
                buildGoSM = newModel;
                newModel.structurekey = building.structurekey;
                newModel.isTempModel = true;
                // The original stays in the dictionary and on the grid but is hidden; each
                // callback below shows it again.
                building.gameObject.SetActive(false);
                newModel.fixMaterial(true, true,false);
                UIBuildButtonViewLogic.hidePanel();
                SceneBubbleViewLogic.setModelVisiable(false);


                // Runs after confirm, cancel or remove to reopen the panel for this building type
                // and turn camera gestures back on. It stays a no-op for types without a branch.
                Action callback = () => { };
                if (newModel.data.type == (int)EBuildType.House)
                {
                    GameManager.game.buildManager.setOtherTagMaterials("House");
                    callback = () => {
                        UIBuildButtonViewLogic.hidePanel();
                        UIHousePanelLogic.show(null);
                        GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
                    };
                   
                    if (UIHousePanelLogic.housePanel != null)
                    {
                        UIHousePanelLogic.housePanel.displayObject.visible = false;
                    }
                    MainC.audio.playMusic(GameSound.houseViewBg, true, true);
                    
                }
                else if (newModel.data.type == (int)EBuildType.Factory)
                {
                    GameManager.game.buildManager.setOtherTagMaterials("Factory");
                    callback = () => {
                        UIBuildButtonViewLogic.hidePanel();
                        UIFactoryPanelLogic.show(null);
                        GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
                    };

                    if (UIFactoryPanelLogic.factroyPanel != null)
                    {
                        UIFactoryPanelLogic.factroyPanel.displayObject.visible = false;
                    }
                    MainC.audio.playMusic(GameSound.factroyViewBg, true, true);
                }
                else if (newModel.data.type == (int)EBuildType.CityServer)
                {
                    GServicebuildingConfig config = GServicebuildingConfig.getG(building.data.subtype);
                    string tag = Utils.getCityServerTypeTag(config.servicetype);
                    GameManager.game.buildManager.setOtherTagMaterials("CityServer", tag);

                    if (config.servicetype == EnumServicesType.Water)
                    {
                        MainC.audio.playMusic(GameSound.waterViewBg, true, true);
                    }
                    else if (config.servicetype == EnumServicesType.Electricity)
                    {
                        MainC.audio.playMusic(GameSound.powerViewBg, true, true);
                    }
                    else if (config.servicetype == EnumServicesType.Recycling)
                    {
                        MainC.audio.playMusic(GameSound.rubbishViewBg, true, true);
                    }
                    else if (config.servicetype == EnumServicesType.Fire)
                    {
                        MainC.audio.playMusic(GameSound.fireViewBg, true, true);
                    }
                    else if (config.servicetype == EnumServicesType.Convenience)
                    {
                        MainC.audio.playMusic(GameSound.parkViewBg, true, true);
                    }

                    // Service buildings that draw lines show a line preview as soon as they are
                    // picked up.
                    if (config.areatype == 1)
                    {
                        refreshLine(config.servicetype);
                    }
                    callback = () => {
                        UIBuildButtonViewLogic.hidePanel();
                        UICityServerPanelData uiCityServerPanelData = UICityServerPanelLogic.newData();
                        uiCityServerPanelData.serviceType = GServicebuildingConfig.getG(newModel.data.subtype).servicetype;
                        UICityServerPanelLogic.show(uiCityServerPanelData);
                        GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
                    };


                    // A picked-up fire station's car is destroyed so it does not keep driving from
                    // the old spot.
                    if (config.servicetype == EnumServicesType.Fire && building.fireEngine != null)
                    {
                        building.fireEngine.destroyCar();
                    }

                    if (UICityServerPanelLogic.cityPanel != null)
                    {

                        UICityServerPanelLogic.cityPanel.displayObject.visible = false;
                    }
                }

                // The grid stays visible until the relocation ends.
                GameManager.game.mapBlockManager.setMapGrid(true);
                // The three callbacks are confirm, cancel and remove. Confirm dispatches the move
                // with the copy's data, so the original takes the copy's position through
                // handleMoveBuild. Materials are restored on buildGoSM before it is set to null;
                // Destroy is deferred to the end of the frame, so the copy is still usable here.
                easItem=ItemConfirmLogic.create(newModel.gameObject, new Vector2(0, 50), (ItemLogic logic) =>
                {
                    Utils.playsound(GameSound.housePlace);
                        MoveOneFromToStructureDictionary(newModel);
                    GameObject.Destroy(newModel.gameObject);
                    building.gameObject.SetActive(true);
                    buildGoSM.fixMaterial(false, true, false);
                    LongPressModel = null;
                    buildGoSM = null;
                    logic.model.Dispose();
                    removeLine();
                        callback();

                        



                }, (ItemLogic logic) =>
                {
                    // Cancel does the same cleanup as confirm without sending a move, so the
                    // original stays where it was.
                    building.gameObject.SetActive(true);
                    GameObject.Destroy(newModel.gameObject);
                    buildGoSM.fixMaterial(false, true, false);
                    LongPressModel = null;
                    buildGoSM = null;
                  logic.model.Dispose();
                    removeLine();


                    callback();



                }, (ItemLogic logic) =>
                {
                   // The cleanup runs only if the player confirms in the remove panel. It runs
                   // before the remove event is sent.
                   destroyStructure(building, () =>
                    {
                        GameObject.Destroy(newModel.gameObject);
                        building.gameObject.SetActive(true);

                        buildGoSM.fixMaterial(false, true, false);
                        LongPressModel = null;
                        buildGoSM = null;
                        removeLine();

                        callback();
                        logic.model.Dispose();

                    });

                }
                );
                // Set last, after the confirm item exists; from the next Update on, the copy can
                // be dragged.
                LongPressModel = newModel;
            }
        }
    }

    public void destroyStructure(StructureModel model, Action callback)
    {
        // The name and price only feed the remove panel; no currency is changed here. Factories
        // show their configured gold. City services show their build cost times returngold; for
        // example, (100 + 2*20) * 0.5 = 70. Other types show an empty name and 0.
        string name = "";
        float price = 0;
        if (model.data.type == (int)EBuildType.Factory)
        {
            name = GFactoryConfig.getG(model.data.subtype).name;
            price  = GFactoryConfig.getG(model.data.subtype).gold;
        }
        else if (model.data.type == (int)EBuildType.CityServer)
        {
            GServicebuildingConfig config = GServicebuildingConfig.getG(model.data.subtype);
            name = config.name;
            price = (config.gold + (model.data.buildIndex - 1) * config.goldadd) * GServicebuildingConfig.getG(model.data.subtype).returngold;
        }


        UIRemoveData uIRemoveData = UIRemoveLogic.newData();
        uIRemoveData.buildName = name;
        uIRemoveData.buildPrice = price;
        // On confirm, the caller's cleanup runs first, then the sound plays, then the remove event
        // goes out through RemoveOneFromStructureDictionary.
        uIRemoveData.confirmCallback = () =>
        {
            callback();
            Utils.playsound(GameSound.buildDestroy);
            RemoveOneFromStructureDictionary(model.structurekey);
        };

        UIRemoveLogic.show(uIRemoveData);
    }

    public void clickBuild(Vector2 pos)
    {
        // Taps are ignored over UI and while the build button view is hidden.
        if (Stage.isTouchOnUI) return;
        if (!UIBuildButtonViewLogic.selfModel.displayObject.visible) return;
        Vector2Int targetPos;
        Ray ray = GameManager.game.mainCamera.ScreenPointToRay(pos);


        // While relocating, the tapped ground cell is used. Otherwise the cell comes from the hit
        // object's parent, the same way as in longPressHandler.
        if (LongPressModel)
        {
            targetPos = GameManager.game.objectDetector.RaycastGround(ray);
        }
        else
        {
            GameObject model = GameManager.game.objectDetector.RaycastAll(ray);
            targetPos = new Vector2Int((int)model.transform.parent.localPosition.x, (int)-model.transform.parent.localPosition.z);
        }

        // Taps outside the map do nothing.
        if (GameManager.game.mapBlockManager.IsOutSide(targetPos))
            return;
        string key = GameManager.game.mapBlockManager.placementGrid[targetPos.x, targetPos.y].structureKey;
        if (key != "" && structureDictionary.ContainsKey(key))
        {
            Utils.playsound(GameSound.commonButton);
            StructureModel building = structureDictionary[key];
            if (Building.checkChildRenderIsSet(building.gameObject)) return;

            // Factories open the panel for factorytype 1 or 2; other factory types open nothing.
            if (building.data.type == (int)EBuildType.Factory)
            {
                if (GFactoryConfig.getG(building.data.subtype).factorytype == 1)
                {
                    UIRawFactroyData uIRawFactroyData = UIRawFactroyLogic.newData();
                    uIRawFactroyData.buildKey = building.structurekey;
                    uIRawFactroyData.factroyId = building.data.subtype;
                    UIRawFactroyLogic.show(uIRawFactroyData);
                }
                else if (GFactoryConfig.getG(building.data.subtype).factorytype == 2)
                {
                    UIMakeFactroyData uIMakeFactroyData = UIMakeFactroyLogic.newData();
                    uIMakeFactroyData.buildKey = building.structurekey;
                    uIMakeFactroyData.factoryId = building.data.subtype;
                    UIMakeFactroyLogic.show(uIMakeFactroyData);
                }
              
            }

            // At guide step "5_1" only the factory panel may open.
            if (GuideSystemUtils.getCurGuideStep() == "5_1")
            {
                return;
            }

            if (building.data.type == (int)EBuildType.House ||
                building.data.type == (int)EBuildType.CityServer)
            {
                // Level-0 houses give no info panel.
                if (building.data.type == (int)EBuildType.House)
                {
                    if (building.data.lv == 0)
                    {
                        return;
                    }
                }
                building.fixMaterial(true, true, true);
                UIBuildInfoData uIInforData = UIBuildInfoLogic.newData();
                uIInforData.model = building;
                uIInforData.touchPos = pos;
                UIBuildInfoLogic.show(uIInforData);
               
            }


        }
        else if (LongPressModel)
        {
            getSubManager(LongPressModel.data.type).buildStructure(LongPressModel.data.subtype, targetPos);
            GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
        }
    }



    public void Update()
    {
        // Each frame with a relocation copy and a held touch: dragging starts only when the ray's
        // first hit has the same name as the copy's first child. Once IsDragModel is set, it lasts
        // until the touch is released, so the finger may slide off the model.
        if (LongPressModel && IsMouseDown)
        {
            if (Stage.isTouchOnUI) return;
            Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
           
            if (GameManager.game.objectDetector.RaycastAll(ray).name== LongPressModel.transform.GetChild(0).name||IsDragModel)
            {
                 IsDragModel = true;
                // The copy follows the ground cell under the finger, and the camera stops panning
                // while it is dragged.
                Vector2Int target = GameManager.game.objectDetector.RaycastGround(ray);
                getSubManager(LongPressModel.data.type).buildStructure(LongPressModel.data.subtype, target);
                GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = false;
                // The confirm button is enabled only while getPlaceDir is 0 or more, meaning a
                // free, unlocked spot with a road side.
                if (easItem!=null)
                {
                    ((ItemConfirm)easItem.item).rightBtn.enabled = getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
                }
                // Service copies recompute their aura at the new cell, and line-drawing ones
                // redraw their lines there.
                if (LongPressModel.data.type == (int)EBuildType.CityServer)
                {
                    LongPressModel.auras.refreshAura();
                    GServicebuildingConfig config = GServicebuildingConfig.getG(LongPressModel.data.subtype);
                    if (config.areatype == 1)
                    {
                        refreshLine(config.servicetype);
                    }
                }



            }
            else
            {
                // When the touch is not on the copy, camera gestures come back so the view can
                // pan.
                GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
            }

        }
    }


    private bool IsMouseDown { get; set; }

    private bool IsDragModel;


    /// <summary>
    /// Releasing the touch ends a drag; pressing does not start one, because Update decides that
    /// from the raycast.
    /// </summary>
    private void setMouseDown(bool isDown)
    {
        IsMouseDown = isDown;
        if (IsDragModel&& isDown==false)
        {
            IsDragModel = false;
        }
    }


    //无缓存
    public List<StructureModel> getModelOfType(int type)
    {
        // Scans the whole dictionary on each call and returns a new list.
        List<StructureModel> outlist = new List<StructureModel>();
        foreach (KeyValuePair<string, StructureModel> de in this.structureDictionary)
        {
            if (de.Value.data.type == type)
            {
                outlist.Add(de.Value);
            }
        }
        return outlist;
    }

    /// <summary>
    /// 获得建筑物的相邻点
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public List<Vector2Int> getFrontGridVector(StructureModel model)
    {
        return model.getFrontGridVector();
    }

    /// <summary>
    /// 获得前节点的位置
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public Vector3 getFrontPos(StructureModel model)
    {
        return model.getFrontPos();
    }

    /// <summary>
    /// 获得周围的公路
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public List<StructureModel> getFrontRoad(StructureModel model)
    {
        return model.getFrontRoad();
    }

    /// <summary>
    /// 是不是有门口路
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public bool IsFrontWalkRoad(StructureModel model)
    {
        return model.IsFrontWalkRoad();
    }

    /// <summary>
    /// 获得可行走道路的居民区
    /// </summary>
    /// <returns></returns>
    public List<StructureModel> getHouseOfRoad(StructureModel model)
    {
        return getStructureModelOfRoad((int)EBuildType.House, -1, model);
    }

    /// <summary>
    /// Filters the given list by type; a subtype of 0 or less matches any subtype.
    /// </summary>
    public List<StructureModel> findModel(int type, int subtype, List<StructureModel> list)
    {
        List<StructureModel> outList = new List<StructureModel>();
        foreach (StructureModel structureModel in list)
        {
            if (structureModel.data.type == type)
            {
                if (subtype > 0)
                {
                    if (structureModel.data.subtype == subtype)
                    {
                        outList.Add(structureModel);
                    }
                }
                else
                {
                    outList.Add(structureModel);
                }
            }
        }
        return outList;
    }
    /// <summary>
    /// 获得某一组内的建筑
    /// </summary>
    /// <param name="type"></param>
    /// <param name="model"></param>
    /// <returns></returns>
    public List<StructureModel> getStructureModelOfRoad(int type, int subtype, StructureModel model)
    {
        // model is expected to be a road, because its key is looked up as a road. renderLine
        // passes a building's front road through getHouseOfRoad.
        int groupIndex = roadManager.getGroupIndexOfRoad(model.structurekey);
        List<StructureModel> outList = new List<StructureModel>();
        if (groupIndex > -1)
        {
            List<StructureModel> listOfGroup = roadManager.getGroupOfIndex(groupIndex);
            if (type == (int)EBuildType.Road)
            {
                // For roads, the group's own list is returned, not a copy.
                return listOfGroup;
            }
            // Checks the four grid neighbours of each road in the group. A neighbour counts only
            // if it has the wanted type, has a front walk road, and lists this very road among its
            // front roads. Each building is added once. A subtype of -1 matches any subtype.
            foreach (StructureModel roadModel in listOfGroup)
            {
                Vector2Int v2i = roadModel.getPos();
                List<StructureModel> checkList = new List<StructureModel>();
                checkList.Add(this.getModel(new Vector2Int(v2i.x - 1, v2i.y)));
                checkList.Add(this.getModel(new Vector2Int(v2i.x + 1, v2i.y)));
                checkList.Add(this.getModel(new Vector2Int(v2i.x, v2i.y - 1)));
                checkList.Add(this.getModel(new Vector2Int(v2i.x, v2i.y + 1)));
                foreach (var hModel in checkList)
                {
                    if (hModel != null)
                        if (hModel.data.type == type)
                            if (IsFrontWalkRoad(hModel))
                                if (getFrontRoad(hModel).Contains(roadModel))
                                    if (outList.Contains(hModel) == false)
                                        if (subtype == -1 || hModel.data.subtype == subtype)
                                            outList.Add(hModel);
                }
            }
        }
        return outList;
    }
    public void removeLine()
    {
        // Every child under the line manager is destroyed, including flags from renderSendFlag and
        // renderReceiveFlag. Destroy is deferred, so childCount does not shrink during the loop.
        for (int i = 0; i < GameManager.game.lineManager.transform.childCount; i++)
        {
            GameObject.Destroy(GameManager.game.lineManager.transform.GetChild(i).gameObject);
        }
        lineList.Clear();
    }
    public void refreshLine(int serverType)
    {
        // Only water, electricity and recycling draw lines. All existing lines are cleared first,
        // then redrawn for every open sender of this service type with areatype 1.
        if (serverType == EnumServicesType.Water || serverType == EnumServicesType.Electricity || serverType == EnumServicesType.Recycling)
        {
            List<StructureModel> modelList = getModelOfType((int)EBuildType.CityServer);
            removeLine();
            // The dragged copy joins the senders so its lines preview the new spot.
            if (LongPressModel)
            {
                modelList.Add(LongPressModel);
            }
            foreach (StructureModel sendEnginModel in modelList)
            {
                if (sendEnginModel.auras.isOpen)
                {
                    int subtype = sendEnginModel.data.subtype;
                    if (GServicebuildingConfig.getG(subtype).areatype == 1 &&
                        GServicebuildingConfig.getG(subtype).servicetype == serverType)
                    {
                        renderLine(serverType, sendEnginModel);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 在地图上给设施画线
    /// </summary>
    /// <param name="model"></param>
    public void renderLine(int serverType, StructureModel model)
    {
        // The aura is refreshed first so the receivers' buffs match the sender's current position.
        // Any earlier line parent with this key as its name is destroyed.
        model.auras.refreshAura();
        lineList.Remove(model.structurekey);
        UnityEngine.Object.Destroy(GameObject.Find(model.structurekey));
        List<StructureModel> receiveModelList = new List<StructureModel>();
        // Receivers are the houses along the road group of the sender's first front road, kept
        // only if they carry a buff for this service. A sender without a front walk road has no
        // receivers.
        if (IsFrontWalkRoad(model))
        {
            receiveModelList = getHouseOfRoad(getFrontRoad(model)[0]);
        }
        for (int i = receiveModelList.Count - 1; i >= 0; i--)
        {
            if (receiveModelList[i].buffs.getBuff(serverType) == null)
            {
                receiveModelList.RemoveAt(i);
            }
        }

        if (lineList.ContainsKey(model.structurekey) == false)
        {
            lineList.Add(model.structurekey, new List<GameObject>());
        }

        if (receiveModelList.Count > 0)
        {
            GameObject LinesParent = new GameObject(model.structurekey);

            LinesParent.transform.parent = GameManager.game.lineManager.transform;

            // Recycling swaps the send and receive prefabs, so its flow is shown in the other
            // direction. The one send node is initialised again for each line, and each receiver
            // gets its own node.
            GameObject nodeSend = LoadControl.getAsset(serverType != EnumServicesType.Recycling ? "unit/line/line_send.prefab" : "unit/line/line_receive.prefab");

            foreach (StructureModel receiveModel in receiveModelList)
            {
                LineRenderer lineRenderer = createLine(serverType, model, receiveModel);
                GameObject singleLine = lineRenderer.gameObject;
                singleLine.transform.parent = LinesParent.transform;
                lineList[model.structurekey].Add(singleLine);
                GameObject nodeReceive = LoadControl.getAsset(serverType != EnumServicesType.Recycling ? "unit/line/line_receive.prefab" : "unit/line/line_send.prefab");
                nodeReceive.GetComponent<LineNode>().init(1, serverType, lineRenderer);
                nodeSend.GetComponent<LineNode>().init(2, serverType, lineRenderer);
            }

            foreach (Transform lineTrans in LinesParent.transform)
            {
                Utils.lineAnimation(lineTrans.GetComponent<LineRenderer>());
            }

            // Balls are sent only outside relocation, so a dragged preview shows static lines.
            if (this.LongPressModel == null)
            {
                StartCoroutine(sendBall(model, nodeSend, LinesParent));
            }
        }
    }

    public IEnumerator createBallNode(StructureModel model, GameObject node, GameObject lineParent)
    {

        // Water uses the w keys, power the e keys, and everything else the l keys; each value is
        // "min,max". The count picks how many lines get a ball, and line indices past the line
        // count are skipped without waiting. Each ball waits a random delay in milliseconds; for
        // example, 500 to 1500 means 0.5 to 1.5 seconds.
        int serverType = GServicebuildingConfig.getG(model.data.subtype).servicetype;
        string[] param = (serverType == (int)EServiceBuildingType.Water ? GConstantConfig.getG("wdegreenum") :
                            (serverType == (int)EServiceBuildingType.Power ? GConstantConfig.getG("edegreenum") : GConstantConfig.getG("ldegreenum"))).value.Split(',');
        int degreeNumMin = Convert.ToInt32(param[0]);
        int degreeNumMax = Convert.ToInt32(param[1]);
        int num = Utils.getRandom(degreeNumMin, degreeNumMax);
        for (int i = 0; i < num; i++)
        {
            if (lineParent == null || i >= lineParent.transform.childCount)
            {
                continue;
            }
            string[] param1 = (serverType == (int)EServiceBuildingType.Water ? GConstantConfig.getG("wdegreenumtime") :
                         (serverType == (int)EServiceBuildingType.Power ? GConstantConfig.getG("edegreenumtime") : GConstantConfig.getG("ldegreenumtime"))).value.Split(',');
            int time1 = Utils.getRandom(Convert.ToInt32(param1[0]), Convert.ToInt32(param1[1]));
            yield return new WaitForSeconds((float)(time1 / 1000.0));
            if (node != null)
            {
                node.GetComponent<BallNode>().instanceBall(serverType, lineParent.transform.GetChild(i).GetComponent<LineRenderer>());
            }
        }
    }

    public IEnumerator sendBall(StructureModel model, GameObject node, GameObject lineParent)
    {
        // Runs a random number of waves, the first after 0.1 seconds and later ones after a random
        // delay from the config. Each wave starts its own createBallNode, so waves can overlap.
        int serverType = GServicebuildingConfig.getG(model.data.subtype).servicetype;
        string[] param1 = (serverType == (int)EServiceBuildingType.Water ? GConstantConfig.getG("wdegree") :
                                        (serverType == (int)EServiceBuildingType.Power ? GConstantConfig.getG("edegree") : GConstantConfig.getG("ldegree"))).value.Split(',');
        int Min1 = Convert.ToInt32(param1[0]);
        int Max1 = Convert.ToInt32(param1[1]);
        int num = Utils.getRandom(Min1, Max1);
        for (int i = 0; i < num; i++)
        {
            string[] param2 = (serverType == (int)EServiceBuildingType.Water ? GConstantConfig.getG("wdegreetime") :
                                        (serverType == (int)EServiceBuildingType.Power ? GConstantConfig.getG("edegreetime") : GConstantConfig.getG("ldegreetime"))).value.Split(',');
            int time = Utils.getRandom(Convert.ToInt32(param2[0]), Convert.ToInt32(param2[1]));
            yield return new WaitForSeconds(i == 0 ? 0.1f : (float)(time / 1000.0));
            StartCoroutine(createBallNode(model, node, lineParent));
        }
    }

    public float getFlagSize()
    {
        return 0.6f;
    }

    /// <summary>
    /// serverType is used as the service building config id to look up the service type. The flag
    /// goes under the line manager, so removeLine clears it too.
    /// </summary>
    public void renderSendFlag(int serverType, StructureModel model)
    {
        GameObject nodeSend = LoadControl.getAsset("unit/line/line_send.prefab");
        nodeSend.GetComponent<LineNode>().init(getFlagSize(), GServicebuildingConfig.getG(serverType).servicetype, model);
        nodeSend.transform.parent = GameManager.game.lineManager.transform;
    }

    public void renderReceiveFlag(int serverType, StructureModel model)
    {
        GameObject nodeReceive = LoadControl.getAsset("unit/line/line_receive.prefab");
        nodeReceive.GetComponent<LineNode>().init(getFlagSize(), GServicebuildingConfig.getG(serverType).servicetype, model);
        nodeReceive.transform.parent = GameManager.game.lineManager.transform;
    }

    /// <summary>
    /// 路径压缩
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public List<Vector2Int> simplifyRoad(List<Vector2Int> list)
    {
        // Keeps the first point, the last point and each turning point. isNS is true while
        // consecutive points share y. For example, (0,0),(1,0),(2,0),(2,1),(2,2) gives
        // (0,0),(2,0),(2,2). Lists of two or fewer points are returned unchanged.
        if (list.Count <= 2)
        {
            return list;
        }
        List<Vector2Int> outList = new List<Vector2Int>();
        bool isNS = list[0].y == list[1].y;
        outList.Add(list[0]);

        for (int i = 2; i < list.Count; i++)
        {
            Vector2Int v1 = list[i - 1];
            Vector2Int v2 = list[i];
            if (isNS)
            {
                if (v1.y != v2.y)
                {
                    isNS = !isNS;
                    outList.Add(v1);
                }
            }
            else
            {
                if (v1.x != v2.x)
                {
                    isNS = !isNS;
                    outList.Add(v1);
                }
            }
        }
        outList.Add(list[list.Count - 1]);
        return outList;
    }




    /// <summary>
    /// 画线
    /// </summary>
    /// <param name="serverType"></param>
    /// <param name="sendModel"></param>
    /// <param name="receiveModel"></param>
    /// <returns></returns>
    public LineRenderer createLine(int serverType, StructureModel sendModel, StructureModel receiveModel)
    {
        List<StructureModel> list = getFrontRoad(sendModel);
        List<StructureModel> list1 = getFrontRoad(receiveModel);

        // The road path runs from the last front road of the sender to the last front road of the
        // receiver.
        Vector2Int start = new Vector2Int(list[list.Count - 1].getPos().x, list[list.Count - 1].getPos().y);
        Vector2Int target = new Vector2Int(list1[list1.Count - 1].getPos().x, list1[list1.Count - 1].getPos().y);
        List<Vector2Int> roadList = GameManager.AStarSearch_road(start, target);
        roadList = simplifyRoad(roadList);
        GameObject singleLine = new GameObject("line");
        singleLine.AddComponent<LineRenderer>();
        LineRenderer lineRenderer = singleLine.GetComponent<LineRenderer>();
        lineRenderer.positionCount = roadList.Count;

        // The points in order are: sender centre, sender front point, each simplified road cell
        // except the last, receiver front point, receiver centre. Duplicates are skipped. A road
        // cell (3,8) becomes (3.5, 0, -8.5), the centre of that cell in world space.
        List<Vector3> positionList = new List<Vector3>();
        positionList.Add(sendModel.transform.position);

        if (list.Count >= 1)
        {
            Vector3 pos = getFrontPos(sendModel);
            if (positionList.Contains(pos) == false)
            {
                positionList.Add(getFrontPos(sendModel));
            }
        }
        for (int i = 0; i < roadList.Count; i++)
        {
            if (i != roadList.Count - 1)
            {
                Vector3 pos1 = new Vector3(roadList[i].x + 0.5f, 0, -roadList[i].y - 0.5f);
                if (positionList.Contains(pos1) == false)
                {
                    positionList.Add(pos1);
                }
            }
        }
        if (list1.Count >= 1)
        {
            Vector3 pos2 = getFrontPos(receiveModel);
            if (positionList.Contains(pos2) == false)
            {
                positionList.Add(getFrontPos(receiveModel));
            }
        }
        if (positionList.Contains(receiveModel.transform.position) == false)
        {
            positionList.Add(receiveModel.transform.position);
        }

        // The final point count replaces the first one set from the road list, because extra
        // points were added.
        lineRenderer.positionCount = positionList.Count;
        for (int i = 0; i < positionList.Count; i++)
        {
            lineRenderer.SetPosition(i, positionList[i]);
        }

        // Each service gets its own material; anything other than water and power uses the rubbish
        // material. The high corner and cap vertex counts round the line's joints and ends.
        singleLine.layer = 9;

        Material mat = null;
        switch (serverType)
        {
            case (int)EServiceBuildingType.Water:
                mat = Common.waterMat;
                break;
            case (int)EServiceBuildingType.Power:
                mat = Common.powerMat;
                break;
            default:
                mat = Common.rubbishMat;
                break;
        }

        lineRenderer.material = mat;
        lineRenderer.startWidth = 0.1f;

        lineRenderer.numCornerVertices = 45;
        lineRenderer.numCapVertices = 90;
        return lineRenderer;
    }

    /// <summary>
    /// 获得车辆行驶路径
    /// </summary>
    /// <param name="sendModel"></param>
    /// <param name="receiveModel"></param>
    /// <returns></returns>
    public List<Vector3> createCarPath(StructureModel sendModel, StructureModel receiveModel)
    {
        // Same road path as createLine, but the first simplified road point is dropped when there
        // is more than one. Building centres are added only for city service buildings, so a car
        // to or from a house stops at its front point.
        List<StructureModel> list = getFrontRoad(sendModel);
        List<StructureModel> list1 = getFrontRoad(receiveModel);

        Vector2Int start = new Vector2Int(list[list.Count - 1].getPos().x, list[list.Count - 1].getPos().y);
        Vector2Int target = new Vector2Int(list1[list1.Count - 1].getPos().x, list1[list1.Count - 1].getPos().y);
        List<Vector2Int> roadList = GameManager.AStarSearch_road(start, target);


        roadList = simplifyRoad(roadList);
        if (roadList.Count > 1)
        {
            roadList.RemoveAt(0);
        }

        List<Vector3> positionList = new List<Vector3>();
        if (sendModel.data.type == (int)EBuildType.CityServer)
        {
            positionList.Add(sendModel.transform.position);
        }
        if (list.Count >= 1)
        {
            Vector3 pos = getFrontPos(sendModel);
            if (positionList.Contains(pos) == false)
            {
                positionList.Add(getFrontPos(sendModel));
            }
        }

        foreach (Vector2Int temp in roadList)
        {
            // Compares by value, so any road point equal to the last one is skipped, not only the
            // final entry.
            if (temp != roadList[roadList.Count - 1])
            {
                Vector3 pos1 = new Vector3(temp.x + 0.5f, 0, -temp.y - 0.5f);
                if (positionList.Contains(pos1) == false)
                {
                    positionList.Add(pos1);
                }
            }
        }

        if (list1.Count >= 1)
        {
            Vector3 pos2 = getFrontPos(receiveModel);
            if (positionList.Contains(pos2) == false)
            {
                positionList.Add(getFrontPos(receiveModel));
            }
        }
        if (receiveModel.data.type == (int)EBuildType.CityServer)
        {
            positionList.Add(receiveModel.transform.position);
        }

        return positionList;
    }
}
