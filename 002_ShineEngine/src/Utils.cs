/*
 * Static helpers for the game's UI, random picks, time formatting, grid coordinates, building
 * sizes, sorting and tweened effects. They call into the game's config tables, FairyGUI and a
 * Tween library. Flying-reward effects follow one path: create an icon under GRoot, attach a trail
 * prefab, build a curve with getBezierPoints, then walk it with bezierMove, which chains one tween
 * per point and disposes the icon at the end. Several static fields hold state across calls: ID
 * counters, the shared timer and the current guide tween id. BallNode moves a sphere along a
 * LineRenderer's points, one tween per segment.
 */
using UnityEngine;
using System;
using ShineEngine;
using FairyGUI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
 

//各种独立函数
class Utils
{
	/// <summary>
	/// Builds a fresh TipsTextLogic data object, sets its text and shows it.
	/// </summary>
	public static void Tip(string text){
		var data = TipsTextLogic.newData();
        data.text = text;
        TipsTextLogic.show(data);
	}

    //根据指定的权重随机抽取
    public static int GetRandomWeightedIndex(float[] weights)
    {
        // Sums all weights so that one uniform draw in [0, total) can be mapped onto cumulative
        // buckets.
        float total = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            total += weights[i];
        }
        // Example: weights {1,3} give total 4; rnd 0.5 falls in bucket 0 and rnd 2.5 in bucket 1.
        // If all weights are zero, or if rnd equals total (Unity's float Range can return its
        // max), no bucket matches and the loop ends at return 0.
        float rnd = UnityEngine.Random.Range(0, total);
        float tempTotal = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            if (rnd >= tempTotal && rnd < tempTotal + weights[i])
            {
                return i;
            }
            else
            {
                tempTotal += weights[i];
            }
        }
        return 0;
    }

    //点击是否 FairyGUI
    public static bool ClickISUI()
    {
        var isUI = false;
        // With touches present, the first touch's fingerId is checked; otherwise the mouse pointer
        // is. Needs EventSystem.current to exist in the scene.
        if (Input.touchCount > 0)
        {
            var fingerId = Input.GetTouch(0).fingerId;
            isUI = EventSystem.current.IsPointerOverGameObject(fingerId);
        }
        else
        {
            isUI = EventSystem.current.IsPointerOverGameObject();
        }
        return isUI;
    }

	//生成串减少重复几率
    public static String GenerateStringID()
    {
        long i = 1;
        // Multiplies (byte + 1) over the 16 bytes of a new GUID; the +1 keeps a zero byte from
        // zeroing the whole product. The current ticks are then subtracted and the result is
        // printed as hex.
        foreach (byte b in Guid.NewGuid().ToByteArray())
        {
            i *= (b + 1);
        }
        return string.Format("{0:x}", i - DateTime.Now.Ticks);
    }

   

    /// <summary>
    /// globalindex and globaltime are shared by getGlobalKey and only change inside it.
    /// </summary>
    static int globalindex = 0;
    static long globaltime = 0;
    /// <summary>
    /// Base segment duration in seconds, read by bezierMove.
    /// </summary>
    public static float timer = 0.1f;
    //服务器或客户端产生的全局ID
    public static string getGlobalKey(){
    	long curTime = System.DateTime.Now.Ticks;
    	// Two calls within the same DateTime tick share the tick value and get a growing suffix,
    	// e.g. "T_0" then "T_1". A new tick resets the suffix to 0.
    	if(globaltime == curTime){
    		globalindex++;
    	}else{
    		globalindex = 0;
    	}

    	globaltime = curTime;
    	return globaltime + "_" + globalindex;
    }


    /// <summary>
    /// Process-wide counter that is not persisted. The first call returns 1.
    /// </summary>
    static int _globalindex = 0;
    //产生全局唯一的id
    public static int getGlobalID(){
    	_globalindex++;
    	return _globalindex;
    }


    //建筑占地尺寸  type 0 道路 1 楼 2 工厂 3 公共建筑
    public static Vector2Int getBuildSize(int type,int subType){

        if(type == EBuildType.Road){
            return new Vector2Int(1,1);
        }else if(type == EBuildType.House){
            // buildmassif holds "width,height", e.g. "2,3" gives (2,3). A value without a comma
            // makes massif[1] throw. Any type not listed falls through to 1x1.
            var config = GBuildinghouseConfig.getG(subType);
            string[] massif = config.buildmassif.Split(',');
            return new Vector2Int(Convert.ToInt32(massif[0]),Convert.ToInt32(massif[1]));  
        }else if(type == EBuildType.Factory){
            var config = GFactoryConfig.getG(subType);
            string[] massif = config.buildmassif.Split(',');
            return new Vector2Int(Convert.ToInt32(massif[0]),Convert.ToInt32(massif[1]));
        }else if(type == EBuildType.CityServer){
            var config = GServicebuildingConfig.getG(subType);
            string[] massif = config.buildmassif.Split(',');
            return new Vector2Int(Convert.ToInt32(massif[0]),Convert.ToInt32(massif[1]));

        }
        return new Vector2Int(1,1);
    }



    //时间数值  转时间字符
    public static string getDateStringOfTime(int time){
        // Example: 125 gives minute 2 and second 5, formatted "02:05". Minutes of 100 or more
        // print in full.
        int minute = time / 60;
        int second = time % 60;
        return (minute < 10 ? "0" : "")+minute +":" + (second < 10 ? "0" : "")+second;
    }


    //时间数值  转中文时间字符
    public static string getDateChineseStringOfTime(int time){
        int minute = time / 60;
        int second = time % 60;

        // Example: 120 gives "2分" and 125 gives "2分5秒".
        if(second == 0){
            return minute+"分";
        }else{
            return minute + "分" + second+"秒";
        }
    }


    //资源url
    public static string getItemTextureUrl(int itemId){
        // Icons are looked up by name inside the Common UI package.
        return "ui://Common/"+GItemConfig.getG(itemId).icon;
    }

    //资源名
    public static string getItemName(int itemId){
        return GItemConfig.getG(itemId).name;
    }

    //资源的价格
    public static int getItemPrice(int itemId)
    {
        return GItemConfig.getG(itemId).diamondvalue;
    }
    //Ui座标转世界座标
    public static Vector2 getGObjectWorldPos(GObject obj)
    {
        Vector2 pos = obj.LocalToGlobal(Vector2.zero);
        // The global position is divided by the content scale factor, which turns it back into
        // unscaled GRoot units.
        return new Vector2(pos.x / UIContentScaler.scaleFactor, pos.y / UIContentScaler.scaleFactor);
    }

    //世界座标转FairyGui座标
    public static Vector2 worldToScene(Vector3 position)
    {
        var screenPoint = (Vector2)GameManager.game.mainCamera.WorldToViewportPoint(position);
        // Viewport y grows upward but FairyGUI y grows downward, so y is flipped. Example:
        // viewport (0.5, 0.25) on a 1000x800 GRoot gives (500, 600).
        var scenePoint = new Vector2(GRoot.inst.width * screenPoint.x, GRoot.inst.height - GRoot.inst.height * screenPoint.y);
        return scenePoint;
    }


    //生成一个道具
    public static ItemMaterialIcon createItemMaterialIcon(int itemId)
    {
        ItemMaterialIcon icon = (ItemMaterialIcon)(UIPackage.CreateObject("Common", "ItemMaterialIcon"));
        icon.loadIcon.asLoader.url = getItemTextureUrl(itemId);
        return icon;
    }


    //升级飞的方法
    public static void createUpgradeMove(Vector3 pos, Vector2 endPos, string iconUrl, int valueNum, int effecttype, Action callback = null)
    {
        Vector2 startPos = Utils.worldToScene(pos);
        GObject item = UIPackage.CreateObject("Common", "ItemUpIcon");
        ItemUpIcon upIcon = (ItemUpIcon)(item);
        GRoot.inst.AddChild(upIcon);

        // Gold trail is the default. effecttype 2 and bubble_exp choose the other trails.
        string effectPath = "sceneEffect/Jinbi Trail.prefab";
        if(effecttype == BubbleType.bubble_gold){
            effectPath = "sceneEffect/Jinbi Trail.prefab";
        }else if(effecttype == 2){
            effectPath = "sceneEffect/Zuanshi Trail.prefab";
        }else if(effecttype == BubbleType.bubble_exp){
            effectPath = "sceneEffect/Jingyan Trail.prefab";
        }

        UnityEngine.GameObject instance = LoadControl.getAsset(effectPath);
        // Parenting the effect to the icon's display object makes the trail follow the icon as it
        // moves.
        instance.transform.parent = item.displayObject.gameObject.transform;

        upIcon.position = startPos;
        upIcon.loadIcon.asLoader.url = iconUrl;
        upIcon.rewardNum.text = valueNum.ToString(); 

        var points = getBezierPoints(startPos, endPos);

        bezierMove(upIcon, points, 0,callback);
    }

    //曲线上飞的核心方法
    public static void bezierMove(GObject icon, List<Vector2> points, int index,Action callback)
    {
        // Segment duration rises then falls. With timer 0.1, index 0..6 get 0.1, 0.2, 0.3, 0.3,
        // 0.22, 0.14, then 0.06, which is raised to 0.1, the floor for later indexes.
        float loadTimer = timer;
        if (index < 3)
        {
            loadTimer = timer + 0.1f *(float)index;
        }
        else
        {
            loadTimer = timer + 0.2f;
            loadTimer -= ((index - 3) * 0.08f);
            if (loadTimer <= 0.1f)
            {
                loadTimer = 0.1f;
            }
        }
        // Each tween starts from the icon's current position. Its OnComplete starts the next
        // segment, so the chain runs one segment at a time with no loop.
        icon.TweenMove(points[index], loadTimer).OnComplete(()=>{
            // After the last point the icon is disposed before the callback runs, so callbacks
            // must not use the icon.
            if (index + 1 >= points.Count)
            {
                icon.Dispose();
                if (callback != null)
                {
                    callback();
                }
            }
            else
            {
                bezierMove(icon, points, index + 1,callback);
            }
        }).SetEase(EaseType.Linear);
    }


    //生成曲线动画需要的点
    public static List<Vector2> getBezierPoints(Vector2 startPos, Vector2 endPos)
    {
        // The 2D points are lifted into the XZ plane for BezierUtils. The control point sits
        // midway in x and 200 units past the start in y, which bends the curve. The z values are
        // read back as y.
        Vector3 b1 = new Vector3((startPos.x + endPos.x) / 2, 0,startPos.y + 200f);
        Vector3 p0 = new Vector3(startPos.x, 0,startPos.y);
        Vector3 p1 = new Vector3(endPos.x, 0,endPos.y);
        Vector3[] vec = BezierUtils.GetBeizerList(p0, b1, p1, 10);
        List<Vector2> positions = new List<Vector2>();

        for (int i = 0; i < vec.Length; i++)
        {
            Vector2 v1 = new Vector2(vec[i].x, vec[i].z);
            positions.Add(v1);
        }
        return positions;
    }


    //生成道具从界面飞
    public static void createMoveItem(GObject parent,int itemId, Action callback = null)
    {
        // Converts the UI object to unscaled global coordinates and passes them as the start of
        // the flight.
        createMoveItem(getGObjectWorldPos(parent),itemId,callback);
    }



    //生成道具从某点世界座标飞
    public static void createMoveItem(Vector3 pos, int itemId, Action callback = null)
	{
        

        GObject item = UIPackage.CreateObject("Common", "ItemMaterialIcon");
        ItemMaterialIcon icon = (ItemMaterialIcon)(item);
        icon.loadIcon.asLoader.url = getItemTextureUrl(itemId);
        GRoot.inst.AddChild(icon);

        string effectPath = "sceneEffect/Jinbi Trail.prefab";

        // Items other than gold and diamond fly to the store position.
        Vector2 endPos = GameManager.game.storePos;
        if (itemId == CurrencySystemUtils.CURRENCY_TYPE_GOLD)
        {
            endPos = GameManager.game.goldPos;
            effectPath = "sceneEffect/Jinbi Trail.prefab";
        }else if (itemId == CurrencySystemUtils.CURRENCY_TYPE_DIAMOND)
        {
            endPos = GameManager.game.diamondPos;
            effectPath = "sceneEffect/Zuanshi Trail.prefab";
        }else{
            effectPath = "sceneEffect/Jingyan Trail.prefab";
        }

        UnityEngine.GameObject instance = LoadControl.getAsset(effectPath);
        instance.transform.parent = item.displayObject.gameObject.transform;
  
		// pos is used as the GRoot position directly. Only its x and y feed the curve.
		icon.position = pos;

        var points = getBezierPoints(new Vector2(pos.x, pos.y), endPos);
        // The caller's callback runs first. Then, only when the target was the store, the store
        // icon shrinks to 0.8 over 0.25s and grows back.
        Action callback2 = delegate
        {
            if (callback != null)
            {
                callback();
            }
            if (endPos == GameManager.game.storePos)
            {
                GameManager.game.storeIcon.TweenScale(new Vector2(0.8f, 0.8f), 0.25f).OnComplete(delegate
                {
                    GameManager.game.storeIcon.TweenScale(new Vector2(1f, 1f), 0.25f);
                });
            }
        };

        bezierMove(icon, points, 0, callback2);
    }


    //获取服务器资源标志
    public static string getCityServerTypeTag(int serverType)
    {
        string[] list = new string[]{"waterTower","powerTower","rubbish","firFight","park" };
        // serverType is 1-based: 1 maps to "waterTower" and 5 to "park". 0 or anything above 5
        // throws IndexOutOfRangeException.
        return list[serverType-1];
    }


    public static UnityEngine.Vector3Int getScenePosition(UnityEngine.Vector2Int point)
    {
        // Grid y maps to negative scene z, e.g. map (3,4) becomes scene (3,0,-4). getMapPoint
        // below is the exact inverse.
        return new UnityEngine.Vector3Int(point.x,0,-point.y);
    }

    public static UnityEngine.Vector2Int getMapPoint(UnityEngine.Vector3Int scenePositon)
    {
        return new UnityEngine.Vector2Int(scenePositon.x, -scenePositon.z);
    }

    //道路自发光效果
    public static void lineAnimation(UnityEngine.LineRenderer linerc)
    {
        int start = 0;
        int end = 0;
        if (linerc != null)
        {
			// Start width ping-pongs from 0.1 to 0.15 and back, and the method calls itself again
			// after each full cycle. Once the LineRenderer is destroyed, Unity's overloaded null
			// check turns true and the running tween kills itself by its captured id.
			start =Tween.normal.create(0.1f, 0.15f, 1000, (float value) =>{
                if (linerc == null)
                {
					Tween.normal.kill(start);
                    return;
                }
                    linerc.startWidth = value;
            }, ()=>{
				end = Tween.normal.create(0.15f, 0.1f, 1000, (float value) =>{
                    if (linerc == null) {
						Tween.normal.kill(end);
                        return;
                    }
                        linerc.startWidth = value;
                }, ()=>{
                    lineAnimation(linerc);
                });
            });
        }
        else
        {
			Tween.normal.kill(start);
			Tween.normal.kill(end);
        }
    }

    //被占领方块动画
    public static void cubeAnimation(UnityEngine.Transform cube, float height)
    {
        int start = 0;
        if (cube != null)
        {
            var oldSize = cube.localScale.y;
			// Duration scales with the target height, e.g. height 0.5 gives 500. Only the y scale
			// changes; x and z keep their current values.
			start = Tween.normal.create(oldSize, height, (int)(height*1000), (float value) => {
                    if (cube == null)
                    {
						Tween.normal.kill(start);
                        return;
                    }
                    cube.localScale = new UnityEngine.Vector3(cube.localScale.x, value, cube.localScale.z);
            });
        }
        else
        {
			Tween.normal.kill(start);
        }
    }
    public static readonly System.Random randomGen = new System.Random();
    public static int getRandom(int min, int max)
    {
        // One shared System.Random is used for all calls. max is exclusive.
        return randomGen.Next(min, max);
    }

    public static bool checkInRange(UnityEngine.Vector2 rangeStart, UnityEngine.Vector2 rangeEnd, UnityEngine.Vector2 checkPoint)
    {
        // All comparisons are strict, so points on the range's border count as outside.
        if (checkPoint.x > rangeStart.x && checkPoint.x < rangeEnd.x && checkPoint.y > rangeStart.y && checkPoint.y < rangeEnd.y)
        {
            return true;
        }
        return false;
    }

    public static float getRotate(EDir dir)
    {
        // Each step of EDir is a quarter turn, e.g. a value of 2 gives 180.
        return (int)dir * 90;
    }

    //拍序建筑
    public static List<StructureModel> sortModelOfRoad(List<StructureModel> modelList, StructureAuraManager auraManager)
    {
        // Every model and the aura manager must have at least one front road, since element [0] is
        // read without a check.
        var frontroad = auraManager.auraManagerModel.getFrontRoad();
        // Sorts the given list in place and returns that same list. Each comparison runs two A*
        // road searches from the aura's first front road, so the cost grows with n log n searches.
        // List.Sort is unstable, so models with equal path lengths may end up in any order.
        modelList.Sort((StructureModel model1, StructureModel model2) => {
                
            List<StructureModel> frontroad1 = model1.getFrontRoad();
            List<StructureModel> frontroad2 = model2.getFrontRoad();
            Vector2Int pos = frontroad[0].getPos();
            Vector2Int pos1 = frontroad1[0].getPos();
            Vector2Int pos2 = frontroad2[0].getPos();

            int length1 = GameManager.AStarSearch_road(pos, pos1).Count;
            int length2 = GameManager.AStarSearch_road(pos, pos2).Count;

            return length1.CompareTo(length2);
        });
        return modelList;
    }

    //拍序 离建筑距离距离排位
    public static List<StructureModel> sortModelOfDistance(List<StructureModel> modelList, StructureAuraManager auraManager)
    {
        modelList.Sort((StructureModel model1, StructureModel model2) => {
            Vector2Int pos1 = model1.getPos();
            Vector2Int pos2 = model2.getPos();
            GameManager.AStarSearch_road(pos1, pos2);

            // Manhattan distance to the aura manager's position, e.g. aura (0,0) and model (2,3)
            // give 5. Only this value decides the order.
            int length1 = Math.Abs(model1.getPos().x - auraManager.auraManagerModel.getPos().x) + Math.Abs(model1.getPos().y - auraManager.auraManagerModel.getPos().y);
            int length2 = Math.Abs(model2.getPos().x - auraManager.auraManagerModel.getPos().x) + Math.Abs(model2.getPos().y - auraManager.auraManagerModel.getPos().y);
            return length1.CompareTo(length2);
        });
        return modelList;
    }

    public static List<string> getFileNames (string fileDir)//参数为欲查询文件的上一级目录
    {
        List<string> list = new List<string>();
        Action<string> callback = (string a) => { };
        // The lambda is declared before it is assigned so that it can call itself through the
        // captured variable. The walk is depth-first and collects full paths of files only.
        callback = (string dirs) => {
            foreach (System.IO.FileSystemInfo fsi in new System.IO.DirectoryInfo(dirs).GetFileSystemInfos())
            {
                if (fsi is System.IO.DirectoryInfo)//判断是否为文件夹
                {
                    callback(fsi.FullName);//递归调用
                }
                else
                {
                    System.Console.WriteLine(fsi.FullName);//输出文件的全名
                    list.Add(fsi.FullName);
                }
            }
        };
        callback(fileDir);
        return list;
    }

    public string[] parseExcelStringData(string excelStr){
        // Instance method, unlike the rest of the class, so it needs a Utils object. It splits on
        // ';' and keeps empty entries.
        return excelStr.Split(';');
    }
    //播放声音
    public static void playsound(string soundName)
    {
        MainC.audio.playSound(soundName);
    }

    //屏幕上方出现一只手
    public static Hand showHand(Vector2 spos,bool isup) {
        Hand hand = (Hand)(UIPackage.CreateObject("Common", "Hand"));
        GRoot.inst.AddChild(hand);
        // The hand is added to GRoot before its logic is initialised with the start position and
        // direction.
        hand.logic.init(spos, isup);
        return hand;
    }
    public static void showMask()
    {
        TopMaskPanelLogic.show();
    }

    public static void showGuideEffect(int size) {
        foreach(StructureModel model in GameManager.game.buildManager.getModelOfType(EBuildType.ROAD))
        {
            // Assumes each road model's first child carries a RoadHelper.
            model.transform.GetChild(0).GetComponent<RoadHelper>().showGuideEffect(size);
        }
        guideAnimation(40, 120);
    }

    static int guideAnimationIndex = 0;
    private static void guideAnimation(float start, float end) {
        List<StructureModel> allRoad = GameManager.game.buildManager.getModelOfType(EBuildType.ROAD);
        // Alpha ping-pongs between 40 and 120 out of 255 on the fixed colour. Each leg overwrites
        // guideAnimationIndex, so hideGuideEffect always kills the leg that is running. The road
        // list is taken once, so roads added later do not animate.
        guideAnimationIndex = Tween.normal.create(start, end, 500, (float value) => {
            foreach (StructureModel model in allRoad)
            {
                model.transform.GetChild(0).GetComponent<RoadHelper>().guideEffect.GetComponent<Renderer>().material.color = new Color(18f / 255f, 245f / 255f, 0f / 255f, value/255);
            }
        },()=> {
            guideAnimation(end, start);
        });
    }

    public static void hideGuideEffect() {
        foreach (StructureModel model in GameManager.game.buildManager.getModelOfType(EBuildType.ROAD))
        {
            model.transform.GetChild(0).GetComponent<RoadHelper>().hideGuideEffect();
        }
        Tween.normal.kill(guideAnimationIndex);
    }
}



/// <summary>
/// Moves a sphere along a LineRenderer's points for one service type. Rubbish balls travel from the
/// last point back to the first; the other types go first to last.
/// </summary>
class BallNode : UnityEngine.MonoBehaviour
{
    int selfServertype;
    public void instanceBall(int serverType, UnityEngine.LineRenderer parent)
    {
        selfServertype = serverType;
        UnityEngine.GameObject ball = LoadControl.getAsset("unit/line/sphere.prefab");
        ball.transform.localScale = new UnityEngine.Vector3(0.5f, 0.5f, 0.5f);
        UnityEngine.MeshRenderer meshRen1 = ball.transform.GetChild(0).GetComponent<UnityEngine.MeshRenderer>();
        // Water and power have their own materials; any other type gets the rubbish material.
        meshRen1.material = serverType == EServerType.WATER_TOWER ? Common.waterMat : serverType == EServerType.POWER_TOWER ? Common.powerMat : Common.rubbishMat;
        ball.transform.parent = transform;

        UnityEngine.Vector3 start = parent.GetPosition(serverType == EServerType.RUBBISH ? parent.positionCount-1 : 0);
        UnityEngine.Vector3 end = parent.GetPosition(serverType == EServerType.RUBBISH ? parent.positionCount-2 : 1);
        // Speed comes from constant config keys chosen by type. Water and power have their own
        // keys; any other type uses lspeed.
        int speed = serverType == EServerType.POWER_TOWER ? System.Convert.ToInt32(GConstantConfig.getG("espeed").value) : serverType == EServerType.WATER_TOWER ? System.Convert.ToInt32(GConstantConfig.getG("wspeed").value) : System.Convert.ToInt32(GConstantConfig.getG("lspeed").value);
        ballAnimation(ball, start, end, 1, parent, speed);
    }

    void ballAnimation(UnityEngine.GameObject ball, UnityEngine.Vector3 start, UnityEngine.Vector3 end, int curPosIndex, UnityEngine.LineRenderer parent, int speed)
    {
        UnityEngine.Vector3 endPos = end - start;
        // Duration is the horizontal (XZ) distance times speed, e.g. distance 3 at speed 200 gives
        // 600. Height differences do not add time.
        float time = UnityEngine.Mathf.Sqrt(endPos.x * endPos.x + endPos.z * endPos.z) * speed;
        int aniIndex = 0;
        aniIndex = Tween.vector3.create(start, end, (int)time, (UnityEngine.Vector3 value) => {
            if (ball)
                ball.transform.position = value;
            else
                Tween.vector3.kill(aniIndex);
        },()=> {
            if (ball)
            {
                // For rubbish the index is mirrored. With 4 points the ball goes 3→2, then to 1
                // and 0, and at index 4 the ball is destroyed.
                if (++curPosIndex < parent.positionCount)
                {
                    UnityEngine.Vector3 next = parent.GetPosition(selfServertype == EServerType.RUBBISH ? parent.positionCount - curPosIndex-1 : curPosIndex);   
                    ballAnimation(ball, end, next, curPosIndex, parent, speed);
                }
                else
                {
                    UnityEngine.Object.Destroy(ball);
                    Tween.vector3.kill(aniIndex);
                }
            }
            else
            {
                Tween.vector3.kill(aniIndex);
            }
        });
    }
}
