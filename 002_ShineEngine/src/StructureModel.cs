/*
 * Represents one placed building on the city grid as a Unity component: it holds the building's
 * own data copy, its loaded prefab and effects, and its aura and buff managers. createModel adds
 * the component to a new GameObject, and setData then loads the prefab, places and rotates it,
 * registers auras and fire state, and runs initBuff after a TimeDriver delay of 1. Every frame,
 * Update ticks the auras; for non-temp models it also rolls random house fires and refreshes the
 * factory smoke and sleep effects about once per second. Buff add/remove callbacks, wired in the
 * constructor, show or clear service bubbles and trigger DistributeFire. DistributeFire picks a
 * covering station, which sends a fire engine through instanceCarToFire.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;
using FairyGUI;
/// <summary>
/// building model
/// </summary>
public class StructureModel : MonoBehaviour
{
	[HideInInspector]
	public GameObject model;
	[HideInInspector]
	public GameObject childModel;
	[HideInInspector]
	public EventAddSceneBubbleData modelBubble;
	public int modelDir;//记录建筑实际朝向，以便旋转后还原朝向
	public bool isTempModel;
	public string structurekey = "";
	/// <summary>
	/// The component's own copy of the building data. setData copies fields into it instead of
	/// keeping the caller's object, and setModel, setDir and setPos keep it in sync.
	/// </summary>
	public SDBuildData data = new SDBuildData();
	public int types;
	/// <summary>
	/// Stays -1 until setPos asks the build manager for the road group index, which getWayIndex
	/// returns.
	/// </summary>
	public int groupIndex = -1;
	/// <summary>
	/// Car currently sent out by this building when it acts as a fire station. While it is set,
	/// DistributeFire skips this station.
	/// </summary>
	public CarNode fireEngine;
	/// <summary>
	/// Any non-null value makes waitState report Waiting, which blocks further dispatch to this
	/// building.
	/// </summary>
	public CarNode fireEngine_wait;
	public StructureAuraManager auras = new StructureAuraManager();
	public StructureBuffManager buffs = new StructureBuffManager();
	[HideInInspector]
	public SDHouseItemData uphouseData;
	[HideInInspector]
	public int uphousePeopleNumber;
	[HideInInspector]
	public List<GameObject> smokeEffects = new List<GameObject>();
	[HideInInspector]
	public List<GameObject> zzzEffects = new List<GameObject>();
	[HideInInspector]
	public GameObject fireEffects;
	/// <summary>
	/// Seconds accumulated toward the next random fire roll in fireUpdate.
	/// </summary>
	float timer;
	/// <summary>
	/// Priority order matters: a waiting engine wins over a fire. A burning building with a car
	/// already on its way reports Waiting, not Fire, so DistributeFire and getInRangeFireModel
	/// ignore it.
	/// </summary>
	public int waitState
	{
		get {
            if (fireEngine_wait != null)
            {
				return WaitStructureEngine.Waiting;
			}
			if (data.isFire)
			{
				return WaitStructureEngine.Fire;
            }
           
			return WaitStructureEngine.Normal;
		}
	}
	[HideInInspector]
	public bool IsFire { get => data.isFire; }
	/// <summary>
	/// Runs when AddComponent creates the component. Both managers therefore point back to this
	/// model, and the buff listeners exist before setData adds any auras.
	/// </summary>
	private StructureModel()
    {
		auras.setBelongModel(this);
		buffs.setParent(this);
		buffs.registerAddBuffListener(addBuffHandler);
		buffs.registerRemoveBuffListener(removeBuffHandler);
	}
	/// <summary>
	/// 获取当前气泡
	/// </summary>
	/// <returns></returns>
	public SceneUIItemBase curBubble()
	{
		return BubbleSystemUtils.curBubble(structurekey);
	}
	/// <summary>
	/// 根据类型，子类型添加气泡
	/// </summary>
	/// <param name="type"></param>
	/// <param name="subtype"></param>
	/// <param name="bubble"></param>
	public void addBubble(int type, int subtype, SceneUIItemBase bubble)
	{
		BubbleSystemUtils.addBubble(structurekey, type, subtype, bubble);
	}
    /// <summary>
    /// Only non-temp houses with a level above 0 get service bubbles. Each GHaloConfig entry is
    /// checked once through checkCreateNoBubble.
    /// </summary>
    public void initBuff()
    {
		if (isTempModel)
		{
			return;
		}
		if (data.type == BuildType.house)
		{
			if (data.lv==0)
			{
				return;
			}
			foreach(GHaloConfig item in GHaloConfig.getGDic())
            {
				int serverType = item.ID;
				checkCreateNoBubble(serverType);
            }
		}   
    }

    /// <summary>
    /// Skips entries whose nohalo is -1 and services that are not open. For buff 0 the bubble
    /// appears when the house is not served; otherwise it appears when the house is served. Any
    /// existing bubble of the same server type is disposed first, so at most one remains.
    /// </summary>
    void checkCreateNoBubble(int servertype)
    {
		Ctrl.log("创建服务不足气泡", servertype);
		GHaloConfig temp = GHaloConfig.getG(servertype);
		if (temp.nohalo!=-1)
        {
            if (CityServerSystemUtils.isOpenServer(servertype))
            {//判断这个服务是否开启时
                if (temp.buff == 0)
                {//事情服务
                    if (!CityServerSystemUtils.isServer(servertype, data))
                    {
                        SceneUIItemBase oldb = BubbleSystemUtils.getBubble(structurekey, (int)BubbleType.bubble_server, servertype);
                        if (oldb != null)
                        {
                            oldb.item.Dispose();
                        }
                        ItemServerBubbleLogic.create(this, (int)BubbleType.bubble_server, servertype, temp.nohalo);
                    }
                }
                else
                {
                    if (CityServerSystemUtils.isServer(servertype, data))
                    {//是私人服务
                        SceneUIItemBase oldb = BubbleSystemUtils.getBubble(structurekey, (int)BubbleType.bubble_server, servertype);
                        if (oldb != null)
                        {
                            oldb.item.Dispose();
                        }
                        ItemServerBubbleLogic.create(this, (int)BubbleType.bubble_server, servertype, temp.nohalo);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirror of checkCreateNoBubble, but it tests the live buff through getIsHaveServer instead of
    /// the data. It only disposes bubbles and never creates one.
    /// </summary>
    void checkRemoveNoBubble(int servertype)
    {
		GHaloConfig temp = GHaloConfig.getG(servertype);
		if (temp.nohalo != -1)
		{
			if (CityServerSystemUtils.isOpenServer(servertype))
			{//判断这个服务是否开启时
				if (temp.buff == 0)
				{//事情服务

					if (getIsHaveServer(servertype))
					{//是私人服务
						SceneUIItemBase oldb = BubbleSystemUtils.getBubble(structurekey, (int)BubbleType.bubble_server, servertype);
						if (oldb != null)
						{
							oldb.item.Dispose();
						}
					}
				}
				else
				{
					if (!getIsHaveServer(servertype))
					{
						SceneUIItemBase  oldb = BubbleSystemUtils.getBubble(structurekey,(int)BubbleType.bubble_server, servertype);
						if (oldb != null)
						{
							oldb.item.Dispose();
						}
					}
				}
			}
		}
	}
    /// <summary>
    /// Called by the buff manager when a buff of this type is gained. For levelled houses, the
    /// matching service bubble may be removed first.
    /// </summary>
    void addBuffHandler(int type, StructureAura aura)
    {
		if (data.type == BuildType.house && data.lv != 0)
		{
			checkRemoveNoBubble(type);
		}
		switch (type)
		{
			case (int)BuildAgeLvType.fangohuo:
				Ctrl.log("消防车发车 添加buff", structurekey);
				// The dispatch is delayed by 1 through TimeDriver rather than run inside the buff
				// callback.
				TimeDriver.instance.setTimeOut(() => { DistributeFire(); },1);
				break;
			default:
				break;
		}
    }
    /// <summary>
    /// Losing a buff can bring back the bubble for that service on levelled houses.
    /// </summary>
    void removeBuffHandler(int type, StructureAura aura)
    {
		if (data.type == BuildType.house && data.lv != 0)
		{
			checkCreateNoBubble(type);
		}
	}

	void Awake()
	{
		
	}

    /// <summary>
    /// The aura manager is active only while this component is enabled.
    /// </summary>
    public void OnEnable()
	{
		auras.isOpen = true;
	}
	public void OnDisable()
	{
		auras.isOpen = false;
	}
	/// <summary>
	/// Temp models, such as placement previews, still update auras but never catch fire or spawn
	/// factory effects.
	/// </summary>
	public void Update()
	{
		auras.update();
		if (!isTempModel)
		{
			fireUpdate();
			factroySmoke();
		}
	}
	float smokeTimer = 0;
	/// <summary>
	/// Throttled to roughly one pass per second. The timer resets to 0, so any overshoot past 1
	/// second is dropped.
	/// </summary>
	public void factroySmoke()
    {
		smokeTimer += Time.deltaTime;
		if (smokeTimer>=1)
		{
			smokeTimer = 0;
		}
		else
        {
			return ;
        }
		if (data.type != BuildType.factory)
        {
			return;
        }
        #region 抽象工厂判断
        bool isWorking = false;
		bool isDormancy = true;
		// Scans workshop slots 0 to 5. Any work slot marks the factory working and stops the scan.
		// A noWork slot only clears dormancy, and other states change nothing. Example: states
		// [other, noWork, work, ...] give isWorking true and isDormancy false at slot 2. All slots
		// in other states leave it dormant.
		for (int i = 0; i < 6; i++)
		{
			int state = FactorySystemUtils.getWorkShopState(structurekey,i);
			switch (state)
			{
			case FactoryStateType.work:
				isWorking = true;
				isDormancy = false;
				break;
			case FactoryStateType.noWork:
				isDormancy = false;
				break;
			}
			if (isWorking)
			{
				break;
			}
		}
		#endregion
	
		// Smoke applies only to factories whose config type is FactoryDefine.factory. Sleep icons
		// below apply to every factory.
		if (GFactoryConfig.getG(data.subtype).factorytype == FactoryDefine.factory)
		{
			if (isWorking)
			{
				// Effects are spawned once while the list is empty. yanxyz holds "x,y,z" triples
				// separated by ';', and each triple becomes one smoke object at that local
				// position under childModel.
				if (smokeEffects.Count <= 0)
				{
					string[] zs = GFactoryConfig.getG(data.subtype).yanxyz.Split(';');
					foreach (string str in zs)
                    {
						string[] pos = str.Split(',');
						GameObject smoke = LoadControl.getAsset("sceneEffect/Smoke.prefab");
						smoke.transform.parent = childModel.transform;
						smoke.transform.localPosition = new Vector3(Convert.ToSingle(pos[0]), Convert.ToSingle(pos[1]), Convert.ToSingle(pos[2]));
						smokeEffects.Add(smoke);
						smoke.transform.localScale = new Vector3(2f, 2f, 2f);
                    }
				}
			}
			else
			{
				if (smokeEffects.Count > 0)
				{
					foreach (GameObject go in smokeEffects)
					{
						UnityEngine.GameObject.Destroy(go);
					}
				}
				smokeEffects.Clear();
			}
		}
		if (isDormancy)
		{
			// Same parsing as smoke but from zzixyz, at scale 3, with FaceCamera added so the icon
			// turns toward the camera.
			if (zzzEffects.Count <= 0) 
			{
				string[] zs = GFactoryConfig.getG(data.subtype).zzixyz.Split(';');
				foreach (string str in zs)
				{
					string[] pos = str.Split(',');
					GameObject smoke = LoadControl.getAsset("sceneEffect/Zzz.prefab");
					smoke.transform.parent = childModel.transform;
					smoke.transform.localPosition = new Vector3(Convert.ToSingle(pos[0]), Convert.ToSingle(pos[1]), Convert.ToSingle(pos[2]));
					zzzEffects.Add(smoke);
					smoke.transform.localScale = new Vector3(3f, 3f, 3f);
					smoke.AddComponent<FaceCamera>();
				}
			}
		}
		else
		{
			if (zzzEffects.Count > 0)
			{
				foreach (GameObject go in zzzEffects)
				{
					UnityEngine.GameObject.Destroy(go);
				}
			}
			zzzEffects.Clear();
		}
	}

    /// <summary>
    /// Only levelled houses that are not burning roll for fire. The roll starts once the player's
    /// level reaches the unlock level of the first fire city-server config. Every "qfcd" seconds a
    /// value from Utils.getRandom(1, 100) is compared to "yesprobability" when a fire buff covers
    /// the house, or to "noprobability" otherwise. Example: qfcd 60 and noprobability 10 roll once
    /// a minute and ignite on values below 10.
    /// </summary>
    public void fireUpdate()
    {
        if (data.type == BuildType.house)
        {
            if (!IsFire && data.lv != 0)
            {
                if (GServicebuildingConfigEx.typeCityServer[CityServerTypeDefine.fire][0].unlocklevel > UserSystemUtils.getUserLv())
                {
                    return;
                }
                timer += Time.deltaTime;
                if (timer >= Convert.ToInt32(GConstantConfig.getG("qfcd").value))
                {
                    timer = 0;
                    int i = Utils.getRandom(1, 100);
                    if (buffs.getBuff(CityServerTypeDefine.fire) != null)
                    {//消防
                        if (i < Convert.ToInt32(GConstantConfig.getG("yesprobability").value))
                        {
                            setFire(true);
                        }
                    }
                    else
                    {
                        if (i < Convert.ToInt32(GConstantConfig.getG("noprobability").value))
                        {
                            setFire(true);
                        }
                    }
                }
            }
        }
    }

	//获取气泡
    public SceneUIItemBase getBubble()
	{
		SceneUIItemBase item = BubbleSystemUtils.curBubble(structurekey);
        if (item == null)
            return null;
		return SceneBubbleViewLogic.getBubble(item.id);
	}
	public void setBubble()
	{

	}

	public void removeBubble()
	{

	}
	/// <summary>
	/// Managers are always torn down, but bubbles keyed by structurekey are removed only for
	/// non-temp models.
	/// </summary>
	private void OnDestroy()
	{
		auras.destroy();
		buffs.destroy();
		if(!isTempModel)
			BubbleSystemUtils.removeBubble(structurekey);
	}

	/// <summary>
	/// create structure model
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static StructureModel createModel(SDBuildData data,bool istemp = false)
	{
		GameObject root = new GameObject();
		StructureModel model = root.AddComponent<StructureModel>();
        model.isTempModel = istemp;
		root.transform.parent = GameManager.game.buildManager.transform.GetChild(data.type);
		model.setData(data);
        foreach (KeyValuePair<int, SDAuraData> dataInfo in data.auramgr.aurasList)
        {
			model.data.auramgr.aurasList[dataInfo.Key] = dataInfo.Value;
		}
		return model;
	}
	/// <summary>
	/// Roads use subType, houses use subId (the level), and other types use subType. isBuildUp only
	/// affects houses.
	/// </summary>
	private GameObject getPrefab(int type, int subType, int subId, bool isBuildUp)
	{
		GameObject prefab = null;
		switch (type)
		{
			case BuildType.road:
				prefab = Building.getRoadPrefab(subType);
				break;

			case BuildType.house:
				prefab = isBuildUp ? getCJHouseBuild(type, subId) : getBuildPrefab(type, subId);
				break;
			default:
				prefab = getBuildPrefab(type, subType);
				break;
		}
        return prefab;
	}
	public void setKey(string key)
    {
		this.structurekey = key;
    }

	/// <summary>
	/// set model info from a model data
	/// </summary>
	/// <param name="data"></param>
	public void setData(SDBuildData data)
	{
		setKey(data.id);
		setModel(data.type, data.subtype,data.lv);
		setDir(data.dir);
		setPos(new Vector2Int(data.x, data.y));
		setAura(data.auramgr);
		this.data.buildIndex = data.buildIndex;
		this.data.id = data.id;
		setFire(data.isFire);
		setFeiQiData();
        TimeDriver.instance.setTimeOut(()=> { initBuff(); } ,1);
	}
	
	/// <summary>
	/// Each entry is stored in data by key, overwriting an entry with the same key, and registered
	/// with the aura manager.
	/// </summary>
	public void setAura(SDAuraMgrData auramgrdata)
    {
        foreach (KeyValuePair<int, SDAuraData> dataInfo in auramgrdata.aurasList)
        {
			data.auramgr.aurasList[dataInfo.Key] = dataInfo.Value;
			auras.addAura(dataInfo.Value);
		}
	}
	/// <summary>
	/// Turning fire on spawns Fire.prefab under childModel at the "x,y,z" firexyz of the current
	/// level's upgrade config. After a TimeDriver delay of 1 it shows the fire bubble and tries
	/// dispatch. Turning it off destroys the effect, removes the fire bubble with subtype 1 and
	/// clears the obsolete entry.
	/// </summary>
	public void setFire(bool isfire)
    {
		MapSystemUtils.fireBuild(structurekey,isfire);
		data.isFire = isfire;
        if (isfire)
        {
			GameObject fire = LoadControl.getAsset("sceneEffect/Fire.prefab");
			fire.transform.parent = childModel.transform;
			string[] firexyz = GBuildingupConfig.getG(data.lv).firexyz.Split(',');
			fire.transform.localPosition = new Vector3(Convert.ToSingle(firexyz[0]), Convert.ToSingle(firexyz[1]), Convert.ToSingle(firexyz[2]));
			fireEffects =  fire;
			TimeDriver.instance.setTimeOut(()=> {
				ItemServerBubbleLogic.create(this, (int)BubbleType.bubble_fire, 1, 1);
				Ctrl.log("消防车发车 设置房子着火");
				DistributeFire();
			},1);
			HouseSystemUtils.addObsoleteData(structurekey,1);
		}
        else
        {
            if (fireEffects)
            {
				GameObject.Destroy(fireEffects);
				fireEffects = null;
			}
			BubbleSystemUtils.removeBubble(structurekey, (int)BubbleType.bubble_fire, 1);
			HouseSystemUtils.removeObsoleteData(structurekey);
		}
	}

	public void setFeiQiData()
    {
    }
	/// <summary>
	/// Acts only when this building burns and has no waiting engine. It collects the fire-buff
	/// providers whose station has no car out and is not the manager's buildGoSM, then asks a
	/// random one to send a car. With no candidate nothing happens until another fire buff is added
	/// or setFire runs again.
	/// </summary>
	public void DistributeFire()
    {
		if (waitState != WaitStructureEngine.Fire)
			return;
		if (buffs.getBuff(CityServerTypeDefine.fire) != null)
		{
			List<string> needZhenJiu = new List<string>();
			StructureBuff buff = buffs.getBuff(CityServerTypeDefine.fire);
			foreach (KeyValuePair<string,StructureAura> info in buff.auraProvideList)
			{
				StructureAura aura = info.Value;
				if (aura.auraManager.auraManagerModel.fireEngine == null)
				{
					if(GameManager.game.buildManager.buildGoSM == null||GameManager.game.buildManager.buildGoSM.structurekey != aura.auraManager.auraManagerModel.structurekey)
						needZhenJiu.Add(info.Key);
				}
			
			}
			if (needZhenJiu.Count > 0)
			{
				int index = Utils.getRandom(0, needZhenJiu.Count-1);
				buff.auraProvideList[needZhenJiu[index]].auraManager.auraManagerModel.instanceCarToFire(this);
			}
		}
    }

	/// <summary>
	/// Destroys any previous prefab before loading the new one. Non-city-server types index the tag
	/// table directly, so their value must be 0 to 3. Unity also requires each tag to be defined in
	/// the project.
	/// </summary>
	public GameObject setModel(int type, int subType, int subId, bool isUpHouse = false)
	{
		if (model)
		{
			UnityEngine.GameObject.Destroy(model);
		}
		data.type = type;
		data.subtype = subType;
		data.lv = subId;
        if (type == BuildType.cityserver)
        {
			GServicebuildingConfig cfg = GServicebuildingConfig.getG(subType);
			tag = Utils.getCityServerTypeTag(cfg.servicetype);
			name = Utils.getCityServerTypeTag(cfg.servicetype);
		}
        else
        {
			string[] tags = { "Road", "House", "Factory", "CityServer"};
			tag = tags[type];
			name = tags[type];
		}
		model = getPrefab(type, subType, subId,isUpHouse);
		model.transform.parent = transform;
		//设置模型位置
		model.transform.localPosition = new Vector3(0, 0, 0);
		return model;
	}

	/// <summary>
	/// Rotates only the loaded prefab, not this root, and keeps modelDir equal to the stored
	/// direction.
	/// </summary>
	public void setDir(int dir)
	{
		data.dir = dir;
		model.transform.localRotation = Quaternion.Euler(0, Utils.getRotate((EDir)dir), 0);
		modelDir = dir;
	}

	public int getDir()
    {
		return data.dir;
    }

	/// <summary>
	/// Converts the grid corner to the world centre of the footprint, with grid y mapping to
	/// negative world z. Example: pos (3,5) and size (2,2) give world (4, 0, -6).
	/// </summary>
	public void setPos(Vector2Int pos)
	{
		data.x = pos.x;
		data.y = pos.y;

		Vector2Int size = getSize();
		transform.position = new Vector3(pos.x + (size.x / 2f), 0, -pos.y - (size.y / 2f));
		groupIndex = GameManager.game.buildManager.getGroupIndex(this);
	}
	/// <summary>
	/// 获取建筑的位置
	/// </summary>
	/// <returns></returns>
	public Vector2Int getPos()
	{
		return new Vector2Int(data.x, data.y);
	}
	
	public Vector2Int getSize()
	{
		return Utils.getBuildSize(data.type, data.subtype);
	}
	/// <summary>
	/// Searches all renderers, including inactive ones, for objects named "effect". Each is fitted
	/// to the footprint and building height and centred vertically. isClick overrides the green/red
	/// choice made by isFix.
	/// </summary>
	public void fixMaterial(bool isActive,bool isFix = false,bool isClick = false)
	{
		Renderer[] meshs = transform.gameObject.GetComponentsInChildren<Renderer>(true);
		foreach (Renderer hehe in meshs)
		{
			if (hehe.gameObject.name == "effect")
			{
				hehe.gameObject.SetActive(isActive);
				hehe.transform.localScale = new Vector3(getSize().x, getHeight(), getSize().y);
				hehe.transform.localPosition = new Vector3(0, getHeight() / 2, 0);
                if (isClick)
                {
					hehe.material = Common.halfWriteMat;
				}
                else
                {
					Material mat = isFix ? Common.greenMat : Common.redMat;
					hehe.material = mat;
				}
			}
			
		}
	}
    /// <summary>
    /// Checks only direct children named "peopleHeight" and stretches their y scale to height.
    /// </summary>
    public void fixPeopleEffect(bool isActive,float height)
    {
		foreach (Transform hehe in transform.gameObject.transform)
		{
			if (hehe.gameObject.name == "peopleHeight")
			{
                hehe.gameObject.SetActive(isActive);
				hehe.localScale = new Vector3(hehe.localScale.x, height, hehe.localScale.z);
			}
		}
	}
	/// <summary>
	/// Level-0 houses use the house config by subtype, levelled houses use the upgrade config by
	/// level, and factories and city servers use their configs by subtype. Roads and any other type
	/// return 1.
	/// </summary>
	public float getHeight()
	{
		if (data.type == BuildType.house)
        {
			if (data.lv == 0)
			{
				return GBuildinghouseConfig.getG(data.subtype).height;
			}
            else
            {
				return GBuildingupConfig.getG(data.lv).height;
			}
		}
        else if(data.type == BuildType.factory)
        {
			return GFactoryConfig.getG(data.subtype).height;
        }else if (data.type == BuildType.cityserver)
        {
			return GServicebuildingConfig.getG(data.subtype).height;
		}
		return 1;
	}
	/// <summary>
	/// The loop variable names are swapped, but the cells cover size.x columns by size.y rows from
	/// the grid position. Example: size (2,3) at (4,1) marks x 4 to 5 and y 1 to 3. Every cell is
	/// also unlocked.
	/// </summary>
	public void setMapCellType(CellType type, string key = "")
	{
		for (int y = 0; y < getSize().x; y++)
		{
			for (int x = 0; x < getSize().y; x++)
			{
				Vector2Int temppos = new Vector2Int(getPos().x + y, getPos().y + x);
				Cell temp = GameManager.game.mapBlockManager.placementGrid[temppos.x, temppos.y];
				temp.structureKey = key;
				temp.cellType = type;
				temp.isUnlock = true;
			}
		}
	}

	public bool getIsHaveServer(int type)
	{
		if (buffs.getBuff(type) == null)
		{
			return false;
		}
		return true;
	}
    #region 路径指路
    public int getWayIndex()
	{
		return groupIndex;
	}
	/// <summary>
	/// Moves half a tile past the footprint edge on the facing side, using size.x for left/right
	/// and size.y for up/down. Example: left with size.x 2 gives x minus 1.5.
	/// </summary>
	public Vector3 getFrontPos()
	{
		Vector3 pos = new Vector3(model.transform.position.x, model.transform.position.y, model.transform.position.z);
		switch ((EDir)data.dir)
		{
			case EDir.left:
				pos.x = pos.x - getSize().x * 0.5f - 0.5f;
				break;
			case EDir.right:
				pos.x = pos.x + getSize().x * 0.5f + 0.5f;
				break;
			case EDir.up:
				pos.z = pos.z + getSize().y * 0.5f + 0.5f;
				break;
			case EDir.down:
				pos.z = pos.z - getSize().y * 0.5f - 0.5f;
				break;
		}

		return pos;
	}
	/// <summary>
	/// 获取距离该建筑1格距离边上的格子坐标
	/// </summary>
	/// <returns></returns>
	public List<Vector2Int> getFrontGridVector()
	{
		int dir = getDir();
		Vector2Int basePos = getPos();
		Vector2Int size = getSize();
		List<Vector2Int> listVector2 = new List<Vector2Int>();
		Vector2Int offset = new Vector2Int(0, 0);
		if (dir == 0)
        {
			offset = new Vector2Int(-1,0);
			for (int i = 0; i < size[1]; i++)
            {
				listVector2.Add(new Vector2Int(basePos.x, basePos.y + i)+offset);
			}
		}
		else if (dir == 2)
		{
			offset = new Vector2Int(1, 0);
			for (int i = 0; i < size[1]; i++)
			{
				listVector2.Add(new Vector2Int(basePos.x + size[0] - 1, basePos.y + i) + offset);
			}
		}
		else if (dir == 1)
		{
			offset = new Vector2Int(0, -1);
			for (int i = 0; i < size[0]; i++)
			{
				listVector2.Add(new Vector2Int(basePos.x + i, basePos.y) + offset);
			}
		}
		else if (dir == 3)
		{
			offset = new Vector2Int(0, 1);
			for (int i = 0; i < size[0]; i++)
			{
				listVector2.Add(new Vector2Int(basePos.x + i, basePos.y + size[1] - 1) + offset);
			}
		}
		return listVector2;
	}

	/// <summary>
	/// 获取这个建筑的正面都是路，且路的路径都是连着的
	/// </summary>
	/// <returns></returns>
	public List<StructureModel> getFrontRoad()
	{
		List<StructureModel> roads = new List<StructureModel>();
		List<Vector2Int> listV = getFrontGridVector();
		foreach (Vector2Int item in listV)
        {
			StructureModel model = GameManager.game.buildManager.getModel(item);
            if (model!=null&&model.data.type== BuildType.road)
            {
				roads.Add(model);
            }
        }
		if (roads.Count == listV.Count)
		{
			return roads;
		}
		else
		{
			roads.Clear();
			return roads;
		}
	}
	
	/// <summary>
	/// False when the front is not fully road. Otherwise each road must have the direction flag
	/// pointing to the previous road in the list. A single front road counts as connected.
	/// </summary>
	public bool IsFrontWalkRoad()
	{
		List<StructureModel> roads = getFrontRoad();
		if (roads.Count == 0)
			return false;
		for (int i = 1; i < roads.Count; i++)
		{
			StructureModel model = roads[i - 1];
			EDir dir = toSideDir(roads[i].getPos(), model.getPos());
			if (!GameManager.game.buildManager.roadManager.getDataDirs(roads[i].data)[(int)dir])
			{
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// x is compared before y. Example: cur (5,2) and other (4,2) give left. Equal positions fall
	/// through to up.
	/// </summary>
	private EDir toSideDir(Vector2Int curpos,Vector2Int otherpos)
    {
		if (curpos.x>otherpos.x)
        {
			return EDir.left;
		}
		else if (curpos.x <otherpos.x)
		{
			return EDir.right;
		}
		else if (curpos.y < otherpos.y)
		{
			return EDir.down;
		}
		else
		{
			return EDir.up;
		}
	}
	#endregion
	/// <summary>
	/// 发车
	/// </summary>
	public void instanceCarToFire(StructureModel buffModel)
    {
		fireEngine = CarNode.createCar(this, buffModel);
	}

    #region 消防拖车获得
    /// <summary>
    /// Only tells the car to destroy itself and does not clear fireEngine.
    /// </summary>
    public void destroyCar()
    {
		if (fireEngine != null)
		{
			fireEngine.destroyCar();
		}
	}
	/// <summary>
	/// Returns the burning building nearest by Utils.sortModelOfDistance with this station's auras,
	/// or null if none is in range.
	/// </summary>
	public StructureModel getFireTarget()
	{
		List<StructureModel> needTarget = getInRangeFireModel();
		if (needTarget.Count > 0)
		{
			needTarget = Utils.sortModelOfDistance(needTarget, auras);
			return needTarget[0];
		}
		return null;
	}
	#endregion
	#region 获取消防拖车需要去的地方
	/// <summary>
	/// Refreshes the auras, then reads the building keys covered by this station's fire aura. It
	/// keeps only buildings that exist and report Fire, which already means burning with no waiting
	/// engine.
	/// </summary>
	List<StructureModel> getInRangeFireModel()
	{
		List<StructureModel> models = new List<StructureModel>();
		auras.refreshAura();
		if(auras.getAure(CityServerTypeDefine.fire)!=null)
        {
			List<string> keys = auras.getAure(CityServerTypeDefine.fire).auradata.buffs;
			Ctrl.log("getInRangeFireModel", keys.Count);
			foreach (string item in keys)
			{
				StructureModel model = GameManager.game.buildManager.getStructureModelOfKey(item);
				if (model != null && model.waitState == WaitStructureEngine.Fire && model.IsFire)
				{
					Ctrl.log("getInRangeFireModel", model.IsFire);
					models.Add(model);
				}
			}
		}
        else
        {
			return models;
		}
		
		return models;
	}
    #endregion
    StructureBuffManager getBuffManager(string key)
    {
		return BuildManager.getModel(key).buffs;
    }

	#region 隐藏房子
	
    /// <summary>
    /// Hides every part of the house, then lets houseDrop bring them back one by one. uphouseData
    /// and uphousePeopleNumber must be set before calling.
    /// </summary>
    public void houseHide()
    {
		for (var i = 0; i < childModel.transform.childCount; i++)
		{
			childModel.transform.GetChild(i).gameObject.SetActive(false);
		}
		StartCoroutine(houseDrop());
	}
	/// <summary>
	/// The gold icon flies to the HUD, then the exp icon, while the bubbles stay hidden. Each
	/// hidden part waits "buildingupbx" milliseconds, reappears and tweens down one unit to its
	/// original position. After the last part, the model is rebuilt from the current data, the
	/// people icon flies, and the bubbles return. The guide advances from N1_3 if no guide sprite
	/// is set.
	/// </summary>
	IEnumerator houseDrop()
	{
		Utils.createUpgradeMove(new Vector3(model.transform.position.x, getHeight() / 2, model.transform.position.z), GameManager.game.goldPos, "ui://Common/hb1",uphouseData.addgold,BubbleType.bubble_gold,()=> {
			Utils.playsound(GameSound.getGold);
			GameManager.game.showgoldNode = true;
			Utils.createUpgradeMove(new Vector3(model.transform.position.x, getHeight() / 2, model.transform.position.z), GameManager.game.expPos, "ui://Common/hb3", uphouseData.addexp, BubbleType.bubble_exp, () => {
				GameManager.game.showLevelNode = true;
				Utils.playsound(GameSound.getExp);
			});
		});
		BubbleSystemUtils.setBubbleVisiable(structurekey,false);
		for (var i = 0; i < childModel.transform.childCount; i++)
        {
			Transform item = childModel.transform.GetChild(i);
			if (item.gameObject.activeSelf)
			{
				continue;
			}
			Transform child = item;
			Vector3 beforePos = new Vector3(child.transform.position.x, child.transform.position.y + 1, child.transform.position.z);
			Vector3 curPos = new Vector3(beforePos.x, beforePos.y - 1, beforePos.z);
			int downHouseTime = Convert.ToInt32(GConstantConfig.getG("buildingupbx").value);
			yield return new WaitForSeconds(downHouseTime/1000f);
			Utils.playsound(GameSound.houseUpgrade);
			if (child != null&&child.gameObject!=null)
			{
				child.gameObject.SetActive(true);
			}
			Tween.vector3.create(beforePos, curPos, downHouseTime, (temp) => {
				if (child != null && child.transform != null)
				{
					child.transform.position = temp;
				}
			});
			if (i == childModel.transform.childCount - 1)
			{
				Utils.playsound(GameSound.houseUpgradeEnd);
				GameObject eject = LoadControl.getAsset("sceneEffect/win.prefab");
				eject.transform.parent = this.transform;
				eject.transform.localPosition = new Vector3(0, getHeight(), 0);
				eject.GetComponent<ParticleSystem>().Play();
				setModel(data.type, data.subtype, data.lv);
				setDir(data.dir);
				Utils.createUpgradeMove(new Vector3(model.transform.position.x, getHeight() / 2, model.transform.position.z), 
					GameManager.game.peoplePos, "ui://Common/qp1017",uphousePeopleNumber, BubbleType.bubble_people, () => {
						GameManager.game.showPeopleNode = true;
						GameManager.game.showhappyNode = true;
						Utils.playsound(GameSound.getPeople);
						BubbleSystemUtils.setBubbleVisiable(structurekey, true);
						if(GuideSystemUtils.getCurGuideStep() == GuideStepKeys.N1_3 && GameManager.game.guideSprite == null)
                        {
							GameManager.game.guideSprite = UIBuildButtonViewLogic.getRoadBtn();
							GuideSystemUtils.nextStep();
						}
				});
			}
		}
	}
    #endregion
    /// <summary>
    /// Starts from build.prefab, or swaps to cityBuild.prefab for city servers, and attaches the
    /// type's model as childModel. City-server materials are applied only when the model has no
    /// Animator. Level-0 houses use zf001 with height 1. Roads and other types get no child model.
    /// </summary>
    public GameObject getBuildPrefab(int type, int subtype)
	{
		GameObject prefab = LoadControl.getAsset("unit/baseprefab/build.prefab");
		GameObject modelPref;

		float modelHeight = 1;
		if (type == BuildType.house)
		{
            if (subtype <= 0)
            {
				modelPref = LoadControl.getAsset("unit/baseprefab/zf001.prefab");
            }
			else
			{
				GBuildingupConfig hehe = GBuildingupConfig.getG(subtype);
				modelHeight = hehe.height;
				modelPref = LoadControl.getAsset("unit/houseModel/" + hehe.modelid + "/" + hehe.modelid + ".prefab");
				modelPref.GetComponent<Renderer>().material = (Material)LoadControl.getResource("unit/houseModel/" + hehe.modelid + "/" + hehe.chartlet + ".mat");
			}
			modelPref.transform.parent = prefab.transform;
			modelPref.transform.localPosition = new Vector3(0, 0, 0);
			childModel = modelPref;
		}
		else if (type == BuildType.factory)
		{
			GFactoryConfig hehe = GFactoryConfig.getG(subtype);
			modelHeight = hehe.height;
			modelPref = LoadControl.getAsset("unit/factroyModel/" + hehe.modelid + "/" + hehe.modelid + ".prefab");
			modelPref.GetComponent<Renderer>().material = (Material)LoadControl.getResource("unit/factroyModel/" + hehe.modelid + "/" + hehe.chartlet + ".mat");
			modelPref.transform.parent = prefab.transform;
			modelPref.transform.localPosition = new Vector3(0, 0, 0);
			childModel = modelPref;
		}
		else if (type == BuildType.cityserver)
		{
			Destroy(prefab);
			prefab = LoadControl.getAsset("unit/baseprefab/cityBuild.prefab");
			GServicebuildingConfig hehe = GServicebuildingConfig.getG(subtype);
			modelHeight = hehe.height;
			modelPref = LoadControl.getAsset("unit/cityserverModel/" + hehe.modelid + "/" + hehe.modelid + ".prefab");
			if(modelPref.GetComponent<Animator>()==null)
				modelPref.GetComponent<Renderer>().material = (Material)LoadControl.getResource("unit/cityserverModel/" + hehe.modelid + "/" + hehe.chartlet + ".mat");
			modelPref.transform.parent = prefab.transform;
			modelPref.transform.localPosition = new Vector3(0, 0, 0);
			childModel = modelPref;
		}

		// The collider takes the model height with its bottom at ground level. Example: height 3
		// gives size y 3 and centre y 1.5.
		BoxCollider boxCollider = prefab.GetComponent<BoxCollider>();
		boxCollider.size = new Vector3(boxCollider.size.x, modelHeight, boxCollider.size.z);
		boxCollider.center = new Vector3(0, modelHeight / 2, 0);
		return prefab;
	}
	/// <summary>
	/// 创建传进来的等级的房子
	/// </summary>
	/// <param name="type"></param>
	/// <param name="subtype"></param>
	/// <returns></returns>
	public GameObject getCJHouseBuild(int type, int subtype)
	{
		GameObject prefab = LoadControl.getAsset("unit/baseprefab/build.prefab");
		GameObject modelPref;

		float modelHeight = 1;
		if (type == BuildType.house)
		{
			if (subtype <= 0)
			{
				modelPref = LoadControl.getAsset("unit/baseprefab/zf001.prefab");
			}
			else
			{
				GBuildingupConfig hehe = GBuildingupConfig.getG(subtype);
				modelHeight = hehe.height;
				modelPref = LoadControl.getAsset("unit/houseModel/" + hehe.modelid + "/" + hehe.cmodelid + ".prefab");
				Material material = (Material)LoadControl.getResource("unit/houseModel/" + hehe.modelid + "/" + hehe.chartlet + ".mat");
				Building.setModelRender(modelPref, material);
			}
			modelPref.transform.parent = prefab.transform;
			modelPref.transform.localPosition = new Vector3(0, 0, 0);
			childModel = modelPref;
		}

		BoxCollider boxCollider = prefab.GetComponent<BoxCollider>();
		boxCollider.size = new Vector3(boxCollider.size.x, modelHeight, boxCollider.size.z);
		boxCollider.center = new Vector3(0, modelHeight / 2, 0);
		return prefab;
	}
}
