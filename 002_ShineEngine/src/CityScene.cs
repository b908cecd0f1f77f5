/*
 * Describes the city scene to the engine. The constructor names it "city" and queues every asset
 * path it needs, so loading can fetch them before the scene starts. Once the scene is up,
 * onSceneLoad finds the camera, detector and manager objects by name and stores them in public
 * fields, which GameManager.init then copies. registLogics attaches GameManager as the scene
 * logic, and onGetSysRegisters maps system event ids to handlers. The bubble handlers look up
 * structures through buildManager, so they need onSceneLoad to have run first.
 */
using main;
using UnityEngine;
using ShineEngine;
using System;
using System.Collections.Generic;

/*
* CityScene 加载城市(主场景)
*/ 

public class CityScene : BaseScene {
	
	/// <summary>
	/// Null from construction until onSceneLoad fills it and the five fields below;
	/// GameManager.init reads all six from here.
	/// </summary>
	public Camera mainCamera;
	public ObjectDetector objectDetector;
	public BuildManager buildManager;
	public MapBlockManager mapBlockManager;
	public GameObject lineManager;
	public GameObject carManager;
    /// <summary>
    /// Invoked with 1 at the end of onSceneLoad without a null check, so the constructor must
    /// receive a non-null delegate.
    /// </summary>
    public Action<int> loadEndCallback;

    public CityScene (Action<int>  endCallback){

        //设定场景数据

        _sceneDefine = new SceneDefine();

		_sceneDefine.sceneName = "city";


		
		// The path list is built during construction, so GBuildingupConfig, GFactoryConfig and
		// GServicebuildingConfig must already hold their data when a CityScene is created.
		addLoadRes(_sceneDefine);

        loadEndCallback = endCallback;
    }
    
	//场景加载完毕时会调用onLoad  (可以初始化场景一次性的东西)
	public override void onSceneLoad(){
		// GameObject.Find returns null when no active object has that name, and calling
		// GetComponent on null throws, so the loaded scene must contain active objects with these
		// exact names.
		mainCamera = GameObject.Find("sceneCamera").GetComponent<Camera>(); 
		objectDetector = GameObject.Find("ObjectDetector").GetComponent<ObjectDetector>(); 
		buildManager = GameObject.Find("buildManager").GetComponent<BuildManager>();
		mapBlockManager = GameObject.Find("mapBlockManager").GetComponent<MapBlockManager>();
		lineManager = GameObject.Find("lineManager");
		carManager = GameObject.Find("carManager");
		// The fields are all filled before the base call and before the load callback fires.
		base.onSceneLoad();

        loadEndCallback(1);
    }
    
	//添加逻辑前(用于添加主逻辑)
	protected override void registLogics() {
		// GameManager reaches this scene through its cityScene property, which casts _scene to
		// CityScene, so this logic only works when attached from a CityScene.
		addLogic<GameManager>();
	}


	
	//按功能获取监听
	public override void onGetSysRegisters(SMap<int,Action<BaseSystemEvt>> eventBindMap) {
		//功能监听
		eventBindMap[EnumSysEvent.addHouseServeData] = this.handleAddHouseServeData;
		eventBindMap[EnumSysEvent.removeHouseServeData] = this.handleRemoveHouseServeData;
		eventBindMap[EnumSysEvent.addHouseUpData] = this.handleAddHouseUpData;
		eventBindMap[EnumSysEvent.removeHouseUpData] = this.handleRemoveHouseUpData;
		eventBindMap[EnumSysEvent.refreshHouseUpData] = this.handleRefreshHouseUpData;
		eventBindMap[EnumSysEvent.endRefreshHouseUpData] = this.handleEndRefreshHouseUpData;
		eventBindMap[EnumSysEvent.addHouseObsolete] = this.handleAddHouseObsolete;
		eventBindMap[EnumSysEvent.removeHouseObsolete] = this.handleRemoveHouseObsolete;
		eventBindMap[EnumSysEvent.addHouseTaskData] = this.handleaddHouseTask;
		eventBindMap[EnumSysEvent.addHouseServeData] = this.handleaddHouseServe;
		eventBindMap[EnumSysEvent.uICommonDialog] = this.handleuiCommonDialog;
	}
	
	/// <summary>
	/// The cast throws InvalidCastException if an event of another type arrives under this id;
	/// otherwise the event's tipstr is shown through Utils.Tip.
	/// </summary>
	public void handleuiCommonDialog(BaseSystemEvt evt) {
		EventUICommonDialogData data = (EventUICommonDialogData)evt;
		Utils.Tip(data.tipstr);
	}

	public void handleCreateBuild(BaseSystemEvt evt) {
		EventCreateBuildData data = (EventCreateBuildData)evt;
	}
    public void handleRemoveBuild(BaseSystemEvt evt) {
		EventRemoveBuildData data = (EventRemoveBuildData)evt;
	}
    public void handleAddHouseServeData(BaseSystemEvt evt) {
		EventAddHouseServeDataData data = (EventAddHouseServeDataData)evt;

	}
	public void handleRemoveHouseServeData(BaseSystemEvt evt) {
		EventRemoveHouseServeDataData data = (EventRemoveHouseServeDataData)evt;
	}
	public void handleAddHouseObsolete(BaseSystemEvt evt) {
		EventAddHouseObsoleteData data = (EventAddHouseObsoleteData)evt;
	}
	public void handleRemoveHouseObsolete(BaseSystemEvt evt) {
		EventRemoveHouseObsoleteData data = (EventRemoveHouseObsoleteData)evt;
	}
	public void handleaddHouseTask(BaseSystemEvt evt) {
		EventAddHouseTaskDataData data = (EventAddHouseTaskDataData)evt;
		// Events whose key is not in the global structure dictionary are dropped and no bubble
		// appears; for a present key the dictionary is read a second time to get the structure for
		// the bubble.
		if (buildManager.getGlobalStructureDictionary().ContainsKey(data.data.key))
		{
			ItemTaskBubbleLogic.create(buildManager.getGlobalStructureDictionary()[data.data.key], data.data.taskId);
		}
	}

	public void handleaddHouseServe(BaseSystemEvt evt) {
		EventAddHouseServeDataData data = (EventAddHouseServeDataData)evt;
		if (buildManager.getGlobalStructureDictionary().ContainsKey(data.data.key))
		{
			// Type, subtype and bubbleId from the event are passed on unchanged to the bubble.
			ItemServerEnoughBubbleLogic.create(buildManager.getGlobalStructureDictionary()[data.data.key], data.data.type, data.data.subtype, data.data.bubbleId);
		}
	}
	public void handleAddHouseUpData(BaseSystemEvt evt) {
		EventAddHouseUpDataData data = (EventAddHouseUpDataData)evt;
	}
	public void handleRemoveHouseUpData(BaseSystemEvt evt) {
		EventRemoveHouseUpDataData data = (EventRemoveHouseUpDataData)evt;
	}
	public void handleRefreshHouseUpData(BaseSystemEvt evt) {
		EventRefreshHouseUpDataData data = (EventRefreshHouseUpDataData)evt;
	}
	public void handleEndRefreshHouseUpData(BaseSystemEvt evt) {
		EventEndRefreshHouseUpDataData data = (EventEndRefreshHouseUpDataData)evt;
	}


	/// <summary>
	/// Appends paths in a fixed order: shaders, the scene, materials, fixed unit prefabs, effect
	/// prefabs, then model paths from the three building configs and the road prefabs, and finally
	/// hands the whole list to _sceneDefine as one array.
	/// </summary>
	private void addLoadRes(SceneDefine _sceneDefine) {
		//shader
		List<string> loadResArrayList = new List<string>();
		loadResArrayList.Add("shader/HumanSkin.shader");
		loadResArrayList.Add("shader/SkyGradient.shader");
		//scene
		loadResArrayList.Add("scene/city.unity");
		//material
		loadResArrayList.Add("material/writeMat.mat");
		loadResArrayList.Add("material/halfwriteMat.mat");
		loadResArrayList.Add("material/RoadUpgradeMat.mat");
		loadResArrayList.Add("material/GreenMat.mat");
		loadResArrayList.Add("material/powMat.mat");
		loadResArrayList.Add("material/rubbishMat.mat");
		loadResArrayList.Add("material/WaterMat.mat");
		loadResArrayList.Add("material/powMat1.mat");
		loadResArrayList.Add("material/rubbishMat1.mat");
		loadResArrayList.Add("material/WaterMat1.mat");

		//unit
		loadResArrayList.Add("unit/road/flag.prefab");
		loadResArrayList.Add("unit/map/mapgrid");
		loadResArrayList.Add("unit/map/pointgrid.prefab");
		loadResArrayList.Add("unit/line/line_send.prefab");
		loadResArrayList.Add("unit/line/line_receive.prefab");
		loadResArrayList.Add("unit/line/sphere.prefab");
		loadResArrayList.Add("unit/car/qt3020.prefab");

		//特效
		string[] itemArray1 = { "juese", "Daoluchaichu", "DaoluJianzao", "Fire", "Gongchangdaoju", "huo1",
								"Jianzhuchaichu", "Jianzhufangzhi", "Jinbi Trail", "Jingyan Trail", "Penquan", "penshui2",
								"peopleCube", "Prop Glow", "Smoke", "Water", "win", "yan", "Yanhua", "Zuanshi Trail", "Zzz"};
		// Each effect name becomes a prefab path, for example "Fire" gives
		// "sceneEffect/Fire.prefab".
		for (int i = 0; i < itemArray1.Length; i++)
		{
			loadResArrayList.Add("sceneEffect/" + itemArray1[i] + ".prefab");
		}

		loadResArrayList.Add("unit/baseprefab/zf001.prefab");
		loadResArrayList.Add("unit/baseprefab/build.prefab");
		loadResArrayList.Add("unit/map/suopai.prefab");
		loadResArrayList.Add("sound/BGM.mp3");

		loadResArrayList.Add("unit/baseprefab/cityBuild.prefab");

		//操作区域
		for (int i = 1; i <= GBuildingupConfig.getGDic().Count; i++)
		{
			// Config ids are read as 1 to Count, so the table must hold contiguous ids starting at
			// 1. A model path is added once per modelid: two entries with modelid "A" both produce
			// "unit/houseModel/A/A", and the second one is skipped.
			if(!loadResArrayList.Contains("unit/houseModel/" + GBuildingupConfig.getG(i).modelid + "/" + GBuildingupConfig.getG(i).modelid))
			{
				loadResArrayList.Add("unit/houseModel/" + GBuildingupConfig.getG(i).modelid + "/" + GBuildingupConfig.getG(i).modelid);
			}
			//建筑材质
			if (!loadResArrayList.Contains("unit/houseModel/" + GBuildingupConfig.getG(i).modelid + "/" + GBuildingupConfig.getG(i).cmodelid))
			{
				loadResArrayList.Add("unit/houseModel/" + GBuildingupConfig.getG(i).modelid + "/" + GBuildingupConfig.getG(i).cmodelid);
			}
			// The chartlet material path is added without a Contains check, unlike the model and
			// cmodelid paths above.
			loadResArrayList.Add("unit/houseModel/" + GBuildingupConfig.getG(i).modelid + "/" + GBuildingupConfig.getG(i).chartlet + ".mat");
		}

		for (int i = 1; i <= GFactoryConfig.getGDic().Count; i++)
		{
			// Same pattern as the house loop but without a cmodelid entry: one model path per
			// modelid plus one chartlet material per entry.
			if (!loadResArrayList.Contains("unit/factroyModel/" + GFactoryConfig.getG(i).modelid + "/" + GFactoryConfig.getG(i).modelid))
			{
				loadResArrayList.Add("unit/factroyModel/" + GFactoryConfig.getG(i).modelid + "/" + GFactoryConfig.getG(i).modelid);
			}
			//建筑材质
			loadResArrayList.Add("unit/factroyModel/" + GFactoryConfig.getG(i).modelid + "/" + GFactoryConfig.getG(i).chartlet + ".mat");
		}
		
		for (int i = 1; i <= GServicebuildingConfig.getGDic().Count; i++)
		{
			if (!loadResArrayList.Contains("unit/cityserverModel/" + GServicebuildingConfig.getG(i).modelid + "/" + GServicebuildingConfig.getG(i).modelid))
			{
				loadResArrayList.Add("unit/cityserverModel/" + GServicebuildingConfig.getG(i).modelid + "/" + GServicebuildingConfig.getG(i).modelid);
			}
			//建筑材质
			loadResArrayList.Add("unit/cityserverModel/" + GServicebuildingConfig.getG(i).modelid + "/" + GServicebuildingConfig.getG(i).chartlet + ".mat");
		}

		//公路操作区域
		for (int i = 0; i < 5; i++)
		{
			// Adds unit/road/0.prefab through unit/road/4.prefab.
			loadResArrayList.Add("unit/road/" + i + ".prefab");
		}

		//调用加载资源
		string[] loadAry = new string[loadResArrayList.Count];
		// Copies the list, in order, into an array of the same length, and that array is what
		// _sceneDefine.addLoadRes receives.
		for (int i = 0; i < loadResArrayList.Count; i++)
		{
			loadAry[i] = loadResArrayList[i];
		}
		_sceneDefine.addLoadRes(loadAry);
	}
}
