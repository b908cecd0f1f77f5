/*
 * Manages roads on a grid map: it groups committed road tiles into connected networks, and it lets
 * the player draw a temporary road by dragging either end before confirming it. Each tile's
 * connections are stored as a subtype (by number and layout of open sides) plus a rotation dir.
 * dirToRoadDir decodes these into four open-side flags, and roadDirToSubType and roadDirToDir
 * encode them back. Touch handlers set moveState; setStartPos or setEndPos then pathfind to the
 * finger, trim any part that retraces the road, and push new cells through addTempRoadData, which
 * merges overlaps with existing structures and redraws a preview via setModel. On release a
 * confirm popup either commits the previews and calls initGroup, or cancels through
 * removeTempRoad. getPartRoad records neighbours that removeAfterSetNeight later closes off, so
 * they must be called in that order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FairyGUI;
using ShineEngine;
using System;

public class RoadManager : StructureManager
{
    
	/// <summary>
	/// Taken from the main camera in Start; setMoveState turns its gestures off while an end of the
	/// temporary road is being dragged, so dragging does not also pan the view.
	/// </summary>
	private CameraMovement cameraMovement;
	/// <summary>
	/// Confirm popup for the current temporary road; it is disposed before each new drag, on
	/// release and by removeTempRoad, so at most one is held here.
	/// </summary>
	ItemConfirm itemComfirm;
	EventAddSceneItemData itemComfirmLogic;

	/// <summary>
	/// Committed road models keyed by grid position, filled through addStructureModel; initGroup
	/// and findRoad work on copies, so grouping never empties this dictionary.
	/// </summary>
	public Dictionary<Vector2Int, StructureModel> roadModels = new Dictionary<Vector2Int, StructureModel>();
	
	/// <summary>
	/// 临时路段的数据
	/// </summary>
	public List<SDBuildData> tempRoadDatas = new List<SDBuildData>();
	
	/// <summary>
	/// 临时路段的模型
	/// </summary>
	public Dictionary<Vector2Int, StructureModel> tempRoadModels = new Dictionary<Vector2Int, StructureModel>();

	/// <summary>
	/// Created lazily by setFlag and destroyed only in the confirm and cancel callbacks of
	/// touchBuildEnd.
	/// </summary>
	GameObject startFlag;
	GameObject endFlag;

	/// <summary>
	/// Invoked at the end of every initGroup so listeners can read the rebuilt roadGroup.
	/// </summary>
	public Action refreshGroupFunc;

	/// <summary>
	/// Connected networks of committed roads, rebuilt wholesale by initGroup, so a group's index
	/// can change on every rebuild.
	/// </summary>
	private List<List<StructureModel>> roadGroup = new List<List<StructureModel>>();

	void Start ()
    {
		// Groups whatever roads are registered by the time the component starts.
		cameraMovement = GameManager.game.mainCamera.GetComponent<CameraMovement>();
		initGroup();
    }
	void Update ()
	{
	}
	public List<List<StructureModel>> initGroup()
	{
		// A copy is needed because arrangeGroup removes each visited entry; the result replaces
		// roadGroup and is also returned.
		Dictionary<Vector2Int, StructureModel> localRoads = new Dictionary<Vector2Int, StructureModel> (roadModels);
		List<List<StructureModel>> local = new List<List<StructureModel>> ();
		arrangeGroup (ref localRoads, ref local);
		roadGroup = local;
		if (refreshGroupFunc != null) {
			refreshGroupFunc ();
		}
		return local;
	}

	/// <summary>
	/// An index at or past the group count yields a new empty list; getRoadGroup below behaves the
	/// same way.
	/// </summary>
	public List<StructureModel> getGroupOfIndex( int index )
	{
		if (index >= roadGroup.Count) {
			return new List<StructureModel> ();
		}
		return roadGroup [index];
	}

	/// <summary>
	/// Peels off one connected network per call: it flood-fills from the first remaining entry,
	/// stores that group, then recurses on what is left, so recursion depth grows with the number
	/// of groups and stops once the dictionary is empty.
	/// </summary>
	void arrangeGroup(ref Dictionary<Vector2Int, StructureModel> roads , ref   List<List<StructureModel>> group )
	{
		if (roads.Count <= 0) {
			return;
		}
		List<StructureModel>  newlist = new List<StructureModel> ();
		KeyValuePair<Vector2Int, StructureModel>  road = roads.First ();
		Vector2Int key = road.Key;
		arrangeRoad (key, ref roads, ref newlist);
		group.Add (newlist);
		arrangeGroup (ref roads, ref  group );
	}

	/// <summary>
	/// Depth-first flood fill: adds the model at key, removes it from dic so it is never visited
	/// twice, then follows each open side of its data to the neighbouring cell. Only this tile's
	/// openings are consulted, so a neighbour is joined even if its own side facing back is closed.
	/// A missing key ends a branch, which covers both empty cells and tiles already taken.
	/// </summary>
	void arrangeRoad( Vector2Int key, ref Dictionary<Vector2Int, StructureModel>  dic, ref List<StructureModel> newlist )
	{
		if (!dic.ContainsKey (key)) {
			return;
		}
		StructureModel model = dic [key];
		newlist.Add (model);
		dic.Remove (key);
		bool[] dirs = getDataDirs (model.data);
		for (int i = 0; i < dirs.Length; i++) {
			if (dirs [i]) {
				Vector2Int newkey = key; 
				// Index i is cast to EDir; up lowers y and down raises it, matching toSideDir
				// where a larger y counts as down.
				switch ((EDir)i) {
				case EDir.left:
					newkey.x -= 1;
					break;

				case EDir.right:
					newkey.x += 1;
					break;

				case EDir.up:
					newkey.y -= 1;
					break;

				case EDir.down:
					newkey.y += 1;
					break;
				}
				arrangeRoad (newkey, ref dic, ref newlist);
			}
		}
	}

	/// <summary>
	/// 自动识别当前点位下所有联通的路
	/// </summary>
	/// <returns>The road.</returns>
	/// <param name="start">Start.</param>
	public List<StructureModel> findRoad( Vector2Int start )
	{
		List<StructureModel> newlist = new List<StructureModel> ();
		// A copy lets arrangeRoad consume entries without touching roadModels; a start cell with
		// no committed road returns an empty list.
		Dictionary<Vector2Int, StructureModel> localRoads = new Dictionary<Vector2Int, StructureModel> (roadModels);
		arrangeRoad (start, ref localRoads, ref newlist);
		return newlist;
	}

	public List<StructureModel> getRoadGroup(int index)
	{
		if (index < roadGroup.Count) {
			return roadGroup [index];	
		}
		return new List<StructureModel> ();
	}

	/// <summary>
	/// Linear scan over all groups; returns the index of the first group holding a model with this
	/// structurekey, or -1 when none does.
	/// </summary>
	public int getGroupIndexOfRoad( string key )
	{
		for (int i = 0; i < roadGroup.Count; i++) {
			List<StructureModel>  _group = roadGroup[i];
			for (int j = 0; j < _group.Count; j++) {
				if (key == _group[j].structurekey) {
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Keyed by getPos, so registering a second model at an occupied position makes Dictionary.Add
	/// throw. Groups are not rebuilt here; initGroup must be called for that.
	/// </summary>
	public override void addStructureModel(StructureModel model)
	{
		roadModels.Add(model.getPos(), model);
	}
	
	public override void removeStructureModel(StructureModel model)
	{
		// Removing a position that is not registered is a silent no-op.
		roadModels.Remove(model.getPos());
	}
	
	public StructureModel getDirModel(StructureModel curModel, EDir dir)
	{
		return null;
	}
	
	/// <summary>
	/// Starts a fresh one-cell temporary road. dir -1 decodes to no open sides, so setModel draws
	/// no preview unless a map structure already stands there and the merge gives the cell
	/// openings; the flags are placed either way.
	/// </summary>
	public void createTempRoad(Vector2Int pos)
	{
		removeTempRoad();
		
		SDBuildData data = new SDBuildData();
		data.x = pos.x;
		data.y = pos.y;
		data.dir = -1;
		addTempRoadData(data, true);
	}
	
	/// <summary>
	/// Undoes every preview: shows the map structure each one was covering, destroys it, clears
	/// both temporary collections and disposes the popup's logic. The flags are left in place.
	/// </summary>
	public void removeTempRoad()
	{
		foreach (KeyValuePair<Vector2Int, StructureModel> _kv in tempRoadModels)
		{
			StructureModel oldModel = GameManager.game.mapBlockManager.GetStructureAt(new Vector2Int(_kv.Value.data.x, _kv.Value.data.y));
			if (oldModel != null)
			{
				oldModel.gameObject.SetActive(true);
			}
			Destroy(_kv.Value.gameObject);
		}
		
		tempRoadModels.Clear();
		tempRoadDatas.Clear();

		// 保证缓存值被清理
		if (itemComfirm != null)
		{
			itemComfirm.logic.dispose();
			itemComfirm = null;
		}
	}
	
	public void setStartPos(Vector2Int newStartPos)
	{
		// Moves the head of the temporary road toward newStartPos; during guide step 2_2 the start
		// cannot move once a road exists.
		Vector2Int startPos = getStartPos();
		if (startPos == newStartPos)
		{
			return;
		}
		if(GuideSystemUtils.getCurGuideStep() == "2_2" && tempRoadDatas.Count > 0){
			return;
		}
		// A* route from the current head with the head itself dropped; an empty route means there
		// is no path.
		List<Vector2Int> path = GetPathBetween(startPos, newStartPos);
        if (path.Count <= 0)
        {
            return;
        }
		
        // Counts how many route cells retrace the road from its head by comparing path[i] with
        // tempRoadDatas[1 + i]. Example: road A(0,0) B(1,0) C(2,0) dragged from A to C gives path
        // (1,0),(2,0); both match, so A and B are removed from the head, nothing new is added, and
        // C remains alone.
        int mergePathNum = 0;
        for (int i = 0; i < path.Count; i++)
        {
            if (i + 1 >= tempRoadDatas.Count)
            {
                break;
            }
            SDBuildData data1 = tempRoadDatas[1 + i];
            if (getDataPos(data1) != path[i])
            {
                break;
            }
            mergePathNum++;
        }
        if (mergePathNum > 0)
        {
            for (int k = 0; k < mergePathNum; k++)
            {
                removeTempRoadData(true);
            }
            path.RemoveRange(0, mergePathNum);
        }

		// The remaining cells become road data linked along the route; datalist[0] is the cell
		// next to the current head.
		List<SDBuildData> datalist = _getRoadList(path);

		// Links the first new cell and the current head to each other. SDBuildData is a reference
		// type (mergeRoadData can return null for it), so openDataDir changes the entry stored in
		// tempRoadDatas; the head's preview is then redrawn from the merged data.
		if (tempRoadDatas.Count> 0 && datalist.Count > 0) {
			SDBuildData old = tempRoadDatas [0];
			SDBuildData _new = datalist [0];
			EDir fromold = toSideDir (getDataPos (_new), getDataPos (old));
			openDataDir (ref _new, fromold);
			openDataDir (ref old, getReverse (fromold));
			// 合并一下旧数据
			SDBuildData update = mergeRoadData (getDataPos (old));
			setModel (update);
		}
		// Each new cell is inserted at index 0, so the last route cell, newStartPos, ends up as
		// the head.
		for (int i = 0; i < datalist.Count; i++) {
			SDBuildData data = datalist [i];
			addTempRoadData (data, true);
		}
	}
	
	/// <summary>
	/// Mirror of setStartPos for the tail: retraced cells are removed from the end and new cells
	/// appended. During guide step 2_2 only targets whose y equals 37 are accepted.
	/// </summary>
	public void setEndPos(Vector2Int newEndPos)
	{
		if(GuideSystemUtils.getCurGuideStep() == "2_2" && newEndPos.y != 37){
			return;
		}
		Vector2Int endPos = getEndPos();
		if (endPos == newEndPos)
		{
			return;
		}

		List<Vector2Int> path = GetPathBetween(endPos, newEndPos);
		if (path.Count <= 0)
		{
			return;
		}
		// 路径与已有路段重合的部分先回退
		int mergePathNum = 0;
		for (int i = 0; i < path.Count; i++) {
			if (i + 1 >= tempRoadDatas.Count) {
				break;
			}
			// Compares path[i] with entries counting back from the one before the tail, index
			// Count - 2 - i.
			SDBuildData data = tempRoadDatas [tempRoadDatas.Count-1 - 1 - i];
			if (getDataPos (data) != path [i]) {
				break;
			}
			mergePathNum++;
		}
		if (mergePathNum > 0) {
			for (int k = 0; k < mergePathNum; k++) {
				removeTempRoadData (false);
			}
			path.RemoveRange (0, mergePathNum); 
		}

		List<SDBuildData> datalist = _getRoadList (path);
		if (tempRoadDatas.Count > 0 && datalist.Count > 0) {
			SDBuildData old = tempRoadDatas [tempRoadDatas.Count - 1];
			SDBuildData _new = datalist [0];
			EDir fromold = toSideDir (getDataPos(_new) ,getDataPos(old));
			openDataDir (ref _new, fromold);
			openDataDir (ref old, getReverse (fromold));
			// 合并一下旧数据
			SDBuildData update = mergeRoadData (getDataPos (old));
			setModel (update);
		}
		for (int i = 0; i < datalist.Count; i++) {
			SDBuildData data = datalist [i];
			addTempRoadData (data);
		}
	}
	/// <summary>
	/// Opposite side; any other value falls back to up.
	/// </summary>
	private EDir getReverse( EDir dir )
	{
		if (dir == EDir.up) {
			return EDir.down;
		}
		if (dir == EDir.down) {
			return EDir.up;
		}
		if (dir == EDir.left) {
			return EDir.right;
		}
		if (dir == EDir.right) {
			return EDir.left;
		}
		return EDir.up;
	}
	
	private Vector2Int getDataPos(SDBuildData data)
	{
		return new Vector2Int(data.x, data.y);
	}
	
	/// <summary>
	/// 得到数据的连接值 
	/// </summary>
	/// <returns>The data dirs.</returns>
	/// <param name="data">Data.</param>
	public bool[] getDataDirs( SDBuildData data )
	{
		// Only subtype and dir are read, and the result is a new array, so editing it changes
		// nothing until it is encoded back, as setDataDir does.
		return dirToRoadDir(data.subtype,data.dir);
	}
	
	//1开放 0封住
	private void openDataDir( ref SDBuildData data , EDir dir )
	{
		setDataDir (ref data, dir, true);
	}

	private void closeDataDir( ref SDBuildData data , EDir dir )
	{
		setDataDir (ref data, dir, false);
	}

	/// <summary>
	/// Decodes, flips one side, then re-encodes both subtype and dir, because a single opening
	/// change can alter the tile kind and its rotation together. Closing the last open side gives
	/// dir -1, which setModel treats as nothing to draw.
	/// </summary>
	private  void setDataDir(ref SDBuildData data ,EDir dir,bool isopen )
	{
		bool[] dirs = getDataDirs (data);
		if (isopen) {
			dirs [(int)dir] = true;
		} else {
			dirs [(int)dir] = false;
		}
		data.subtype = roadDirToSubType (dirs);
		data.dir = roadDirToDir (dirs);
	}

	/// <summary>
	/// ishead inserts at the front, as setStartPos needs; otherwise the entry is appended. The
	/// preview at that cell is rebuilt from every temporary entry there plus any map structure, so
	/// a route crossing itself or an existing road shows the union of openings.
	/// </summary>
	public void addTempRoadData(SDBuildData data, bool ishead = false)
	{
		// 为了路数据的调整
		if (ishead)
		{
			tempRoadDatas.Insert(0, data);
		}
		else
		{
			tempRoadDatas.Add(data);
		}
		// 检查是否有同坐标路段
		SDBuildData mergeData = mergeRoadData(getDataPos(data));
		setModel(mergeData);
		
		setFlag();
	}
	
	/// <summary>
	/// Drops the head or tail, closes the side of the new end that faced the dropped cell, and
	/// redraws that end. The second lookup expects an entry to remain after the removal. If other
	/// temporary entries still share the dropped cell, its preview is rebuilt from them; otherwise
	/// the preview is removed and any map structure there is shown again.
	/// </summary>
	public void removeTempRoadData( bool ishead = false )
	{
		if (tempRoadDatas.Count <= 0)
		{
			return;
		}
		int index = 0;
		if (!ishead) {
			index = tempRoadDatas.Count - 1;
		} 
		SDBuildData olddata = tempRoadDatas[index];
		tempRoadDatas.RemoveAt(index);
		index = 0;
		if (!ishead) {
			index = tempRoadDatas.Count - 1;
		} 
		SDBuildData lastdata = tempRoadDatas[index];
		EDir dir = toSideDir(getDataPos(lastdata), getDataPos(olddata));
		closeDataDir (ref lastdata, dir);
		// 之前路段
		setModel(lastdata);
		if (findRoads(getDataPos(olddata)).Count > 0) {
			SDBuildData mergeData = mergeRoadData(getDataPos(olddata));
			setModel(mergeData);
		}
		else
		{
			Vector2Int pos = getDataPos(olddata);
			removeModel(pos);
		}

		setFlag();
	}
	
	/// <summary>
	/// Replaces the preview at data's cell. A map structure there is hidden and its openings merged
	/// in, so the preview shows the joined tile; dir -1 leaves the cell without a preview. The new
	/// model is parented under this manager and its effect is switched on.
	/// </summary>
	public void setModel(SDBuildData data)
	{
		Vector2Int pos = getDataPos(data);
		removeModel(pos);
		if (data.dir != -1)
		{
			// 如果当前存在模型 则隐藏旧模型 合并数据 显示新路
			StructureModel oldModel = GameManager.game.mapBlockManager.GetStructureAt(new Vector2Int(data.x, data.y));
			if (oldModel != null) {
				oldModel.gameObject.SetActive (false);
				List<SDBuildData>  newlist = new List<SDBuildData> ();
				newlist.Add (data);
				newlist.Add (oldModel.data);

				// 如果有旧模型，则需要去单独合并数据
				data = mergeRoadData (newlist);
			}
			StructureModel model = StructureModel.createModel(data, false);
			model.transform.SetParent(transform);
			tempRoadModels[pos] = model;
			setTempRoadModelMaterial(model);
		}
	}

	/// <summary>
	/// Destroys the preview at key and shows again the map structure it was covering; cells without
	/// a preview are ignored.
	/// </summary>
	public void removeModel(Vector2Int key )
	{
		if (tempRoadModels.ContainsKey(key))
		{
			StructureModel tmpModel = tempRoadModels[key];
			if (tmpModel != null)
			{
				StructureModel oldModel = GameManager.game.mapBlockManager.GetStructureAt(new Vector2Int(key.x, key.y));
				if (oldModel != null)
				{
					oldModel.gameObject.SetActive(true);
				}
				Destroy(tmpModel.gameObject);
				tempRoadModels.Remove(key);
			}
		}
	}
	
	/// <summary>
	/// Every returned entry is a cell beyond the start, in walking order; an empty list means A*
	/// found no route.
	/// </summary>
	internal List<Vector2Int> GetPathBetween( Vector2Int tempStartPosition, Vector2Int targetPos )
	{
		List<Vector2Int> path = GameManager.AStarSearch(tempStartPosition, targetPos);
		if (path.Count > 0) {
			// 排除掉起始点 应为0为当前值
			path.RemoveAt (0);
		} 
		return path;
	}
	// 将道路的list转化为 sdbuliddata list;
	private List<SDBuildData> _getRoadList(List<Vector2Int> path)
	{
		List<SDBuildData> data_list = new List<SDBuildData>();
		for (int i = 0; i < path.Count; ++i)
		{
			//计算方向
			bool[] dir = new bool[4];
			if (i != 0)
			{
				dir[(int)toSideDir(path[i], path[i - 1])] = true; 
			}

			if (i != path.Count - 1)
			{
				dir[(int)toSideDir(path[i], path[i + 1])] = true;
			}

			//获取推数据
			SDBuildData data = _createRoadData(dir, new Vector2Int(path[i].x, path[i].y));
			//生成sdbuliddata
			data_list.Add(data);
		}
		return data_list;
	}

	/// <summary>
	/// Always type 0, with subtype and rotation encoded from the open flags.
	/// </summary>
	private SDBuildData _createRoadData(bool[] dir, Vector2Int pos)
	{
		return new SDBuildData
		{
			type = 0,
			subtype = roadDirToSubType(dir),
			dir = roadDirToDir(dir),
			x = pos.x,
			y = pos.y
		};
	}

	/// <summary>
	/// 获取道路类型
	/// </summary>
	/// <returns>The dir to sub type.</returns>
	/// <param name="roadDir">Road dir.</param>
	public int roadDirToSubType(bool[] roadDir)
	{
		int subType = 0;
		int num = 0;
		bool haveCon = false;
		for (int i = 0; i < roadDir.Length; i++)
		{
			if (roadDir[i])
			{
				num++;
				// Index 0 wraps round to the last index, so indexes 3 and 0 count as neighbours.
				if ((i==0?roadDir[roadDir.Length-1]:roadDir[i - 1]))
				{
					haveCon = true;
				}
			}
		}
		
		if (num == 1)
		{
			subType = 0;
		}
		else if (num == 3)
		{
			subType = 3;
		}
		else if (num == 4)
		{
			subType = 4;
		}
		else if (num == 2 && !haveCon)
		{
			subType = 1;
		}
		else if (num == 2 && haveCon)
		{
			subType = 2;
		}
		return subType;
	}

	/// <summary>
	/// Rotation that dirToRoadDir turns back into flags for the subtype from roadDirToSubType. One
	/// opening at index k gives (k + 2) mod 4; a straight gives 0 for indexes 0 and 2 and 1 for 1
	/// and 3; a corner gives the first index of its pair going round (0 and 1 give 0, 3 and 0 give
	/// 3); three openings give the closed index; four give 0; none give -1.
	/// </summary>
	public int roadDirToDir(bool[] roadDir)
	{
		int dir = -1;
		if (roadDir[1] && !roadDir[3] && !roadDir[0] && !roadDir[2])
		{
			dir = 3;
		}
		else if (!roadDir[1] && roadDir[3] && !roadDir[0] && !roadDir[2])
		{
			dir = 1;
		}
		else if (!roadDir[1] && !roadDir[3] && roadDir[0] && !roadDir[2])
		{
			dir = 2;
		}
		else if (!roadDir[1] && !roadDir[3] && !roadDir[0] && roadDir[2])
		{
			dir = 0;
		}
		else if (!roadDir[1] && !roadDir[3] && roadDir[0] && roadDir[2])
		{
			dir = 0;
		}
		else if (roadDir[1] && roadDir[3] && !roadDir[0] && !roadDir[2])
		{
			dir = 1;
		}
		else if (!roadDir[1] && roadDir[3] && !roadDir[0] && roadDir[2])
		{
			dir = 2;
		}
		else if (!roadDir[1] && roadDir[3] && roadDir[0] && !roadDir[2])
		{
			dir = 3;
		}
		else if (roadDir[1] && !roadDir[3] && !roadDir[0] && roadDir[2])
		{
			dir = 1;
		}
		else if (roadDir[1] && !roadDir[3] && roadDir[0] && !roadDir[2])
		{
			dir = 0;
		}
		else if (!roadDir[1] && roadDir[3] && roadDir[0] && roadDir[2])
		{
			dir = 1;
		}
		else if (roadDir[1] && !roadDir[3] && roadDir[0] && roadDir[2])
		{
			dir = 3;
		}
		else if (roadDir[1] && roadDir[3] && !roadDir[0] && roadDir[2])
		{
			dir = 0;
		}
		else if (roadDir[1] && roadDir[3] && roadDir[0] && !roadDir[2])
		{
			dir = 2;
		}
		else if (roadDir[1] && roadDir[3] && roadDir[0] && roadDir[2])
		{
			dir = 0;
		}
		return dir;
	}

	/// <summary>
	/// Decodes subtype and rotation into open flags. dir -1, an unknown subtype, or a rotation a
	/// subtype does not use (straights use only 0 and 1) all give four closed sides. Example:
	/// subtype 2 with dir 3 opens indexes 3 and 0.
	/// </summary>
	public static bool[] dirToRoadDir(int subType , int dir)
	{
		bool[] roadDir = new bool[4];
		if (dir == -1)
		{
			return roadDir;
		}
		if (subType == 0)
		{
			if (dir == 0)
			{
				roadDir[2] = true;
			}
			else if (dir == 1)
			{
				roadDir[3] = true;
			}
			else if (dir == 2)
			{
				roadDir[0] = true;
			}
			else if (dir == 3)
			{
				roadDir[1] = true;
			}
		}
		else if (subType == 1)
		{
			if (dir == 0)
			{
				roadDir[0] = true;
				roadDir[2] = true;
			}
			else if (dir == 1)
			{
				roadDir[3] = true;
				roadDir[1] = true;
			}
		}
		else if (subType == 2)
		{
			if (dir == 0)
			{
				roadDir[1] = true;
				roadDir[0] = true;
			}
			else if (dir == 1)
			{
				roadDir[1] = true;

				roadDir[2] = true;
			}
			else if (dir == 2)
			{
				roadDir[3] = true;
				roadDir[2] = true;
			}
			else if (dir == 3)
			{
				roadDir[3] = true;

				roadDir[0] = true;
			}
		}
		else if (subType == 3)
		{
			if (dir == 0)
			{
				roadDir[1] = true;
				roadDir[2] = true;
				roadDir[3] = true;
			}
			else if (dir == 1)
			{
				roadDir[0] = true;
				roadDir[2] = true;
				roadDir[3] = true;
			}
			else if (dir == 2)
			{
				roadDir[3] = true;
				roadDir[1] = true;
				roadDir[0] = true;
			}
			else if (dir == 3)
			{
				roadDir[2] = true; roadDir[0] = true;
				roadDir[1] = true;
			}
		}
		else if (subType == 4)
		{
			roadDir[0] = true;
			roadDir[2] = true;
			roadDir[1] = true;
			roadDir[3] = true;
		}
		return roadDir;
	}
	
	/// <summary>
	/// Side of curpos on which otherpos lies. x is checked first, so for diagonal cells only the
	/// horizontal side is reported; a larger y counts as down, and identical positions return up.
	/// </summary>
	public  EDir toSideDir( Vector2Int curpos, Vector2Int otherpos)
	{
		if (curpos.x > otherpos.x)
		{
			return EDir.left;
		}
		else if (curpos.x < otherpos.x)
		{
			return EDir.right;
		}
		else if (curpos.y < otherpos.y)
		{
			return EDir.down;
		}
		else if (curpos.y > otherpos.y)
		{
			return EDir.up;
		}
		return EDir.up;
	}
	
	/// <summary>
	/// All temporary entries at pos in head-to-tail order; more than one when the route passes the
	/// cell again.
	/// </summary>
	private List<SDBuildData> findRoads(Vector2Int pos)
	{
		List<SDBuildData> needMerge = new List<SDBuildData>();
		for (int i = 0; i < tempRoadDatas.Count; i++)
		{
			if (tempRoadDatas[i].x == pos.x && tempRoadDatas[i].y == pos.y)
			{
				needMerge.Add(tempRoadDatas[i]);
			}
		}
		return needMerge;
	}
	
	/// <summary>
	/// 合并在具体的坐标重合的路
	/// </summary>
	/// <returns>The road data.</returns>
	/// <param name="pos">Position.</param>
	public SDBuildData mergeRoadData(Vector2Int pos)
	{
		// Temporary entries at pos plus the map structure there, if any; returns null when neither
		// exists.
		List<SDBuildData> list = findRoads(pos);
		StructureModel oldModel = GameManager.game.mapBlockManager.GetStructureAt(pos);
		if (oldModel != null) {
			list.Add (oldModel.data);
		}
		return mergeRoadData(list);
	}

	/// <summary>
	/// 合并list所有的路 
	/// </summary>
	/// <returns>The road data.</returns>
	/// <param name="list">List.</param>
	public SDBuildData mergeRoadData( List<SDBuildData> list ){

		if (list.Count <= 0) {
			return null;
		}

		SDBuildData newData = new SDBuildData();
		newData.x = list[0].x;
		newData.y = list[0].y;
		newData.type = 0;
		bool[] bo = new bool[4];
		for (int i = 0; i < list.Count; i++) {
			int _subtype = list [i].subtype;
			int _dir = list [i].dir;
			bool[] dirs = dirToRoadDir (_subtype, _dir);
			for (int j = 0; j < dirs.Length; j++) {
				if(dirs[j])
					bo [j] = true;
			}
			if (bo [0] && bo [1] && bo [2] && bo [3]) {
				break;
			}
		} 
		newData.subtype = roadDirToSubType (bo);
		newData.dir =  roadDirToDir (bo);

		return newData;
	}

	/// <summary>
	/// Neighbours recorded by getPartRoad for removeAfterSetNeight; they keep their values between
	/// the two calls.
	/// </summary>
	StructureModel leftModel;
	StructureModel upModel;
	StructureModel rightModel;
	StructureModel downModel;

	/// <summary>
	/// Collects the committed road piece that a removal at mapPos would take and records, in the
	/// four neighbour fields, the tiles whose facing side must then be closed. Off-map cells, empty
	/// cells and non-road structures give an empty list; subtypes 3 and 4 also give an empty list
	/// with the fields cleared.
	/// </summary>
	public List<StructureModel> getPartRoad( Vector2Int mapPos)
	{
		List<StructureModel>  local = new List<StructureModel> ();
		if (GameManager.game.mapBlockManager.IsOutSide (mapPos)) {
			return local;
		}
		StructureModel model = GameManager.game.buildManager.getModel (mapPos);
		if (!model || model.data.type != EBuildType.Road) {
			return local;
		}
		// Cleared first so neighbours from an earlier call are not closed later.
		leftModel = rightModel = upModel = downModel = null;
		// A corner is taken alone, and only when at least two of its open sides lead to tiles of
		// subtype 2 or higher; the neighbours found stay recorded even when the corner is not
		// returned.
		if (model.data.subtype == 2) {
			bool[] dirs = getDataDirs (model.data);
			if (dirs [0]) {
				Vector2Int  offset = new Vector2Int (model.data.x - 1, model.data.y);
				StructureModel check = GameManager.game.mapBlockManager.GetStructureAt (offset);
				if (check && check.data.subtype >= 2) {
					leftModel = check;
				}
			}
			if (dirs [1]) {
				Vector2Int  offset = new Vector2Int (model.data.x, model.data.y-1);
				StructureModel check = GameManager.game.mapBlockManager.GetStructureAt (offset);
				if (check && check.data.subtype >= 2) {
					upModel = check;
				}
			}
			if (dirs [2]) {
				Vector2Int  offset = new Vector2Int (model.data.x + 1, model.data.y);
				StructureModel check = GameManager.game.mapBlockManager.GetStructureAt (offset);
				if (check && check.data.subtype >= 2) {
					rightModel = check;
				}
			}
			if (dirs [3]) {
				Vector2Int  offset = new Vector2Int (model.data.x, model.data.y + 1);
				StructureModel check = GameManager.game.mapBlockManager.GetStructureAt (offset);
				if (check && check.data.subtype >= 2) {
					downModel = check;
				}
			}

			StructureModel[] array = new StructureModel[] { leftModel,rightModel,upModel,downModel };
			int num = 0;
			for (int i = 0; i < array.Length; i++) {
			if (array [i] != null)
					num++;
			}
			if (num >= 2) {
				local.Add (model);
			}

			return local;
		}
		// A dead end or straight is taken with the straight run it belongs to: each open side is
		// walked cell by cell while the next tile opens only along that axis, and the first tile
		// opening across it is recorded as that side's neighbour.
		if (model.data.subtype == 0 || model.data.subtype == 1) {
			local.Add (model);
			bool[] dirs = getDataDirs(model.data);
			if (dirs [0]) {
				Vector2Int offset = new Vector2Int (mapPos.x - 1, mapPos.y);
				StructureModel check = GameManager.game.buildManager.getModel (offset);
				// Unity's object truth test ends the walk at a cell with no model, and such an end
				// records no neighbour.
				while (check) {
					bool[] dirs1 = getDataDirs (check.data);
					if ((dirs1 [0] || dirs1 [2]) && (!dirs1 [1] && !dirs1 [3])) {
						local.Add (check);
						offset = new Vector2Int (offset.x - 1, offset.y);
						check = GameManager.game.buildManager.getModel (offset);
						continue;
					} else {
						leftModel = check;
					}
					break;
				}
			}
			if (dirs [2]) {
				Vector2Int  offset = new Vector2Int (mapPos.x + 1, mapPos.y);
				StructureModel check = GameManager.game.buildManager.getModel (offset);
				while (check) {
					bool[] dirs1 = getDataDirs (check.data);
					if ((dirs1 [0] || dirs1 [2]) && (!dirs1 [1] && !dirs1 [3])) {
						local.Add (check);
						offset = new Vector2Int (offset.x + 1, offset.y);
						check = GameManager.game.buildManager.getModel (offset);
						continue;
					} else {
						rightModel = check;
					} 
					break;
				}
			}
			if (dirs [1]) {
				Vector2Int offset = new Vector2Int (mapPos.x, mapPos.y - 1);
				StructureModel check = GameManager.game.buildManager.getModel (offset);
				while (check) {
					bool[] dirs1 = getDataDirs (check.data);
					if ((!dirs1 [0] && !dirs1 [2]) && (dirs1 [1] || dirs1 [3])){
						local.Add (check);
						offset = new Vector2Int (offset.x,offset.y-1);
						check = GameManager.game.buildManager.getModel (offset);
						continue;
					} else {
						upModel = check;
					} 
					break;
				}
			}
			if (dirs [3]) {
				Vector2Int  offset = new Vector2Int (mapPos.x,mapPos.y+1);
				StructureModel check = GameManager.game.buildManager.getModel (offset);
				while (check) {
					bool[] dirs1 = getDataDirs (check.data);
					if ((!dirs1 [0] && !dirs1 [2]) && (dirs1 [1] || dirs1 [3])){
						local.Add (check);
						offset = new Vector2Int (offset.x,offset.y+1);
						check = GameManager.game.buildManager.getModel (offset);
						continue;
					}else {
						downModel = check;
					} 
					break;
				}
			}
		}
		return local;
	}

	/// <summary>
	/// Returns (-1, 0) when no temporary road exists; getEndPos below does the same.
	/// </summary>
	public Vector2Int getStartPos()
	{
		if (tempRoadDatas.Count <= 0)
		{
			return new Vector2Int(-1, 0);
		}
		SDBuildData startData = tempRoadDatas[0];
		return new Vector2Int(startData.x, startData.y);
	}
	
	public Vector2Int getEndPos()
	{
		if (tempRoadDatas.Count <= 0)
		{
			return new Vector2Int(-1, 0);
		}
		SDBuildData startData = tempRoadDatas[tempRoadDatas.Count - 1];
		return new Vector2Int(startData.x, startData.y);
	}
	
	/// <summary>
	/// True only with two or more entries, so a one-cell road is replaced by the next touch rather
	/// than dragged.
	/// </summary>
	private bool isTempRoad()
	{
		return tempRoadDatas.Count > 1;
	}

	//1:操作终点 0:操作起点 -1:非操作
	int moveState = -1;
	
	/// <summary>
	/// Camera gestures stay on only while no end is being dragged (state -1).
	/// </summary>
	private void setMoveState(int state)
	{
		moveState = state;
		if (moveState == -1) {
			cameraMovement.isGesture = true;
			return;
		}
		cameraMovement.isGesture = false;
	}
	
	#region 触摸事件
	
	/// <summary>
	/// Decides what a touch starts; off-map and locked cells are ignored. Without a multi-cell
	/// temporary road, a new one starts at the touch and its end is dragged, and guide step 2_2
	/// accepts only cell (1, 37). Otherwise touching the tail drags the end and touching the head
	/// drags the start, closing the popup; any other cell starts no drag. In guide step 2_3 the
	/// touch is ignored once the tail's x is 8 or more.
	/// </summary>
	public void touchBuildBegan(Vector2Int position)
	{
		if (GameManager.game.mapBlockManager.IsOutSide(position))
		{
			return;
		}
		if (!GameManager.game.mapBlockManager.placementGrid[position.x, position.y].isUnlock)
		{
			return;
		}
		if (!isTempRoad())
		{
			// 创建新路
			if(GuideSystemUtils.getCurGuideStep() == "2_2" && position != new Vector2Int(1, 37)){
				return;
			}
			createTempRoad(position);
			setMoveState(1);
		}
		else
		{
			if(GuideSystemUtils.getCurGuideStep() == "2_3" && tempRoadDatas.Count > 0 &&tempRoadDatas[tempRoadDatas.Count - 1].x >= 8){
				return;
			}
			// The tail is checked first, so when head and tail share a cell the end is the one
			// dragged.
			if (tempRoadDatas[tempRoadDatas.Count - 1].x == position.x && tempRoadDatas[tempRoadDatas.Count - 1].y == position.y)
			{
				setMoveState(1);

				// 移动的时候不要展示弹窗
				if (itemComfirm != null) {
					itemComfirm.Dispose ();
					itemComfirm = null;
				}
			}
			else if (tempRoadDatas[0].x == position.x && tempRoadDatas[0].y == position.y)
			{
				setMoveState(0);
				if (itemComfirm != null) {
					itemComfirm.Dispose ();
					itemComfirm = null;
				}
			}
			else
			{
				setMoveState(-1);
			}
		}
	}
	
	/// <summary>
	/// Hides the road panel once the road spans more than one cell, then forwards the cell to
	/// whichever end is being dragged; with no drag nothing moves.
	/// </summary>
	public void touchBuildMove(Vector2Int position)
	{
		if (tempRoadDatas.Count > 1) {
			UIRoadPanelLogic.roadPanel.displayObject.visible = false;
		}
		if (moveState == 0)
		{
			setStartPos(position);
		}
		else if (moveState == 1)
		{
			setEndPos(position);
		}
	}
	
	/// <summary>
	/// After a drag, opens a confirm popup at offset (0, 50) over the preview at the dragged end;
	/// if that end has no preview, such as a lone cell with no openings, no popup appears. The drag
	/// state is reset on every call.
	/// </summary>
	public void touchBuildEnd(Vector2Int position)
	{
		if (moveState != -1)
		{
			if (tempRoadDatas.Count > 0) {

				// 结束的时候清理旧弹窗
				if (itemComfirm != null) {
					itemComfirm.Dispose ();
					itemComfirm = null;
				}

				GameObject root = null;
				if (moveState == 0) {
					Vector2Int _key = getDataPos(tempRoadDatas [0]);
					if (tempRoadModels.ContainsKey (_key)) {
						root = tempRoadModels [_key].gameObject;
					}
				} else {
					Vector2Int _key = getDataPos(tempRoadDatas [tempRoadDatas.Count - 1]);
					if (tempRoadModels.ContainsKey (_key)) {
						root = tempRoadModels [_key].gameObject;
					}

				}

				if (root != null) {
					// On confirm, each preview is registered with the build manager in place of
					// any map structure at its cell and the groups are rebuilt; the temporary
					// road, popup and flags are then cleared and the panel shown. In guide step
					// 2_3 the guide also advances after a TimeDriver timeout.
					itemComfirmLogic = ItemConfirmLogic.create (root, new Vector2 (0, 50), (ItemLogic logic) => {
						// 完成了
						foreach (KeyValuePair<Vector2Int, StructureModel> _kv in tempRoadModels){
							StructureModel smodel = _kv.Value;
							StructureModel oldModel = GameManager.game.mapBlockManager.GetStructureAt(new Vector2Int(smodel.data.x, smodel.data.y));
							if (oldModel != null)
							{
								GameManager.game.buildManager.RemoveOneFromStructureDictionary(oldModel.structurekey);
							}
							GameManager.game.buildManager.AddOneToStructureDictionary(smodel);
						}
						initGroup ();

						UIRoadPanelLogic.roadPanel.displayObject.visible = true;
						removeTempRoad();
						if (startFlag){
							Destroy(startFlag);
						}
						if (endFlag)
						{
							Destroy(endFlag);
						}
                        Utils.playsound(GameSound.roadBuildEnd);

                        logic.model.Dispose();
						UIRoadPanelLogic.dispose (-1);

						if(GuideSystemUtils.getCurGuideStep() == "2_3"){
							GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.cityButton;
							GameManager.game.mapBlockManager.destroyGuidePoint();
							OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "2_3", "完成2_3引导" });
							OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "3_1", "点击服务建筑按钮" });
							TimeDriver.instance.setTimeOut(()=>{
								GuideSystemUtils.nextStep(null);
							}, 1);
						}
					
					}, (ItemLogic logic) => {
						// 取消了
						if(GuideSystemUtils.getCurGuideStep() == "2_3"){
							GuideSystemUtils.returnStep(null,"2_2");
						}
						removeTempRoad();

						if (startFlag){
							Destroy(startFlag);
						}
						if (endFlag)
						{
							Destroy(endFlag);
						}
						UIRoadPanelLogic.roadPanel.displayObject.visible = true;
						logic.model.Dispose();
					}, null);

					itemComfirm = (ItemConfirm)itemComfirmLogic.item;
					// In guide step 2_2 the popup's buttons work only when the release cell's x is
					// 8 or more; otherwise both are disabled and a tip says the road is too short.
					if(GuideSystemUtils.getCurGuideStep() == "2_2"){
						if(position.x >= 8){
							itemComfirm.rightBtn.enabled = true;
							itemComfirm.norightBtn.enabled = true;
							GameManager.game.guideSprite = itemComfirm.norightBtn;
							OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "2_2", "完成2_2引导" });
							OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "2_3", "点击公路对号按钮" });
							TimeDriver.instance.setTimeOut(()=>{
								GuideSystemUtils.nextStep(null);
							}, 1);
						}else{
							itemComfirm.rightBtn.enabled = false;
							itemComfirm.norightBtn.enabled = false;
							Utils.Tip("建造道路太短！");
						}
					}
				}

			}

		}
		setMoveState(-1);
	}
			
	public void touchUpLvBegan(Vector2Int position)
	{
	}
	public void touchUpLvMove(Vector2Int position)
	{
	}
	public void touchUpLvEnd(Vector2Int position)
	{
	}
		
	public void touchRemoveBegan(Vector2Int position)
	{
	}
	public void touchRemoveMove(Vector2Int position)
	{
	}
	public void touchRemoveEnd(Vector2Int position)
	{
	}
	
	#endregion


	/// <summary>
	/// New instance of the game's flag prefab, parented under this manager.
	/// </summary>
	GameObject addFlag(){
		GameObject flag = Instantiate(GameManager.game.flag);
		flag.transform.parent = transform;
		return flag;
	}
	/// <summary>
	/// Puts the start flag on the head cell and the end flag on the tail, creating each on first
	/// use. Grid y maps to negated world z, so cell (3, 5) sits at (3, 0, -5). At least one
	/// temporary entry must exist, as it does for both callers.
	/// </summary>
	void setFlag()
	{
		if (startFlag) {
			startFlag.SetActive (false);
		}
		if (endFlag) {
			endFlag.SetActive (false);
		}

		if (startFlag == null) {
			startFlag = addFlag ();
		} 
		startFlag.SetActive (true);
		if (startFlag) {
			startFlag.transform.position = new Vector3Int(tempRoadDatas[0].x,0,-tempRoadDatas[0].y);
		}

		if (endFlag == null) {
			endFlag = addFlag ();
		} 
		endFlag.SetActive (true);
		if (endFlag) {
			endFlag.transform.position = new Vector3Int(tempRoadDatas[tempRoadDatas.Count-1].x,0,-tempRoadDatas[tempRoadDatas.Count-1].y);
		}

	}
	
	
	void setTempRoadModelMaterial(StructureModel model)
	{
		// Expects the preview's first child to carry a RoadHelper, whose effect is switched on
		// here.
		model.transform.GetChild(0).GetComponent<RoadHelper>().setEffectActive(true);
	}

	/// <summary>
	/// For each neighbour recorded by getPartRoad, closes the side facing the removed piece,
	/// writing into the model's own data, then removes and re-adds that model in the build manager;
	/// the groups are rebuilt at the end.
	/// </summary>
	public void removeAfterSetNeight()
	{
		Ctrl.print ("left:", leftModel, "right:", rightModel, "upmodel:", upModel, "downmodel:", downModel);
		if (leftModel) {
			closeDataDir (ref leftModel.data,EDir.right);
			StructureModel _del = leftModel;
			GameManager.game.buildManager.RemoveOneFromStructureDictionary (leftModel.structurekey);
			GameManager.game.buildManager.AddOneToStructureDictionary (_del);
		}
		if (rightModel) {
			closeDataDir (ref rightModel.data,EDir.left);
			StructureModel _del = rightModel;
			GameManager.game.buildManager.RemoveOneFromStructureDictionary (rightModel.structurekey);
			GameManager.game.buildManager.AddOneToStructureDictionary (_del);
		}
		if (upModel) {
			closeDataDir (ref upModel.data,EDir.down);
			StructureModel _del = upModel;
			GameManager.game.buildManager.RemoveOneFromStructureDictionary (upModel.structurekey);
			GameManager.game.buildManager.AddOneToStructureDictionary (_del);
		}
		if (downModel) {
			closeDataDir (ref downModel.data,EDir.up);
			StructureModel _del = downModel;
			GameManager.game.buildManager.RemoveOneFromStructureDictionary (downModel.structurekey);
			GameManager.game.buildManager.AddOneToStructureDictionary (_del);
		}
		initGroup ();
	}
}
