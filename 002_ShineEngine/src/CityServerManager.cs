/*
 * Manages city service buildings. Placing one shows its coverage range and updates a marker on
 * every house, depending on which service buffs reach that house. A fire service gets its aura
 * refreshed, and after a delay of 1 through TimeDriver it sends a car to a fire target if one is
 * found. People-cube services attach a child cube named "peopleCube" to each house. Cube heights
 * are then recomputed from the largest addnum among the buildings covering that house, so the
 * cubes must exist before setCubeHeightOfHouse finds anything to scale.
 */
using System;
using System.Collections.Generic;
using Config;
using ShineEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CityServerManager: StructureManager
{
	public override void Start()
	{
		base.Start();
		// init runs after base.Start, so its values for selfType and selfManager are the ones left
		// in place.
		init();
	}

	private void init()
	{
		selfType = (int)D.EBuildType.CityService;
		selfManager = this;
	}

	public override void instanceModel(int subType)
	{
		base.instanceModel(subType);

		// Only area-type 2 people-cube services spawn cubes, one on each house that is built when
		// this runs.
		if(GServicebuildingConfig.getG(subType).areatype == 2 && GServicebuildingConfig.getG(subType).servicetype == (int)D.EServerType.PeopleCube){
			addCubeToHouse();

		}
	}

	public override void addStructureModel(StructureModel model)
	{
		base.addStructureModel(model);
		if(GServicebuildingConfig.getG(model.data.subtype).servicetype == EnumServicesType.Fire){
			model.auras.refreshAura();
			// The fire target is looked up only when the timeout fires, and nothing is dispatched
			// if none exists then.
			TimeDriver.instance.setTimeOut(()=>{
				var target = model.getFireTarget();
				if(target != null){
					model.instanceCarToFire(target);
				}
			}, 1);
		}
	}
        
	public override void buildStructure(int subType, Vector2Int mapPos)
	{
		base.buildStructure(subType, mapPos);
		if(GServicebuildingConfig.getG(subType).areatype == 2){
				
			// Shows the range of the building that was just placed, taken from the build manager's
			// buildGoSM.
			setRadiationRange(buildManager.buildGoSM, true);
		}

	}
		

	public override void saveTempModel()
	{
		base.saveTempModel();

	}

	public void setRadiationRange(StructureModel model, bool IsActive, bool isDestroy = false)
	{
		// Area-type 1 services have no range display, so they return before touching the helper
		// child.
		if(GServicebuildingConfig.getG(model.data.subtype).areatype == 1) return;
		// Expects the model's first child to carry the ServerBuildHelper that draws the range and
		// supplies the covered cells.
		var model2 = model.transform.GetChild(0).GetComponent<ServerBuildHelper>();
		model2.setActive(IsActive);
		var holdPosList = model2.getListHoldPos(GServicebuildingConfig.getG(model.data.subtype), model);
		int dir = buildManager.getPlaceDir(model);
		model2.setMat((dir >= 0)?Common.greenMat:Common.greenMat);
		if(IsActive){
			// When destroying, an empty cell list is passed, so no house counts as covered by this
			// building.
			setHouseEffect(GServicebuildingConfig.getG(model.data.subtype).servicetype, isDestroy? new List<Vector2Int>(): holdPosList, model);
		}
	}

	/// <summary>
	/// Walks every house. For service type 4, a house turns green if it already has that buff, or
	/// if one of its held cells is in poslist on the same way index as model; otherwise it turns
	/// red. For people-cube, all cube heights are recomputed once for each house in the list.
	/// </summary>
	public void setHouseEffect(int servertype, List<Vector2Int> poslist, StructureModel model = null)
	{

		var list = buildManager.getModelOfType((int)D.EBuildType.House);
		foreach(StructureModel item in list){
			if(servertype == 4){
				bool IsInOneLine = false;
				var holdpos = GameManager.game.buildManager.getModelHoldPosition(item);
				foreach(Vector2Int v in holdpos){
					if(item.buffs.getBuff(servertype) != null){
						IsInOneLine = true;
					}
					else if(poslist.Contains(v)){
						// A covered cell on a different way index stops the scan without marking
						// the house, so it stays red unless an earlier cell found the buff.
						if(model.getWayIndex() != item.getWayIndex()){
							break;
						}
						IsInOneLine = true;
						break;
					}
				}
				Building.SetMatial(item.gameObject, IsInOneLine? Common.greenMat:Common.redMat);
			}
			else if(servertype == (int)D.EServerType.PeopleCube){
				setCubeHeightOfHouse();
			}
		}
	}
	public void addCubeToHouse()
	{
		var buildlist = buildManager.getModelOfType((int)D.EBuildType.House);
		foreach(StructureModel item in buildlist){
			GameObject temp = LoadControl.getAsset("sceneEffect/peopleCube.prefab");
			// Parented at the local origin and named so setCubeHeightOfHouse and
			// removeCubeFromHouse can find it by name.
			temp.transform.parent = item.transform;
			temp.name = "peopleCube";
			setObjectLayer(temp, 9);
			temp.transform.localPosition = new Vector3(0, 0, 0);
		}
		setCubeHeightOfHouse();
	}
	/// <summary>
	/// Only direct children get the layer; the object itself and deeper descendants keep theirs.
	/// </summary>
	public void setObjectLayer(GameObject obj, int layerIndex)
	{
		foreach (Transform item in obj.transform) {
			item.gameObject.layer = layerIndex;
		}
	}

	public void setCubeHeightOfHouse()
	{
		var buildlist = buildManager.getModelOfType((int)D.EBuildType.House);
		foreach (StructureModel item in buildlist) {
			foreach (Transform item1 in item.transform) {
				if(item1.name != "peopleCube") continue;
				// Houses without a people-cube buff keep a near-flat height of 0.01.
				float num = 0.01f;
				if(item.buffs.getBuff((int)D.EServerType.PeopleCube) != null){
					var dic = item.buffs.getBuff((int)D.EServerType.PeopleCube).auraProvideList;
					List<int> templist = new	List<int>();
					foreach (var item2 in dic)
					{
						var auramodel = dic[item2.Key];
						var num1 = GServicebuildingConfig.getG(auramodel.auraManager.auraManagerModel.data.subtype).addnum;
						templist.Add(num1);
					}
					templist.Sort((int x, int y) =>
					{
						return x.CompareTo(y);
					});
					// The list is sorted ascending, so the last entry is the largest addnum;
					// providers with addnum 20 and 60 give 60 / 20 = 3.0.
					num = templist[templist.Count - 1] / 20f;
				}
				Utils.cubeAnimation(item1, num);
			}
		}
	}
	public void removeCubeFromHouse()
	{
		var buildlist = buildManager.getModelOfType((int)D.EBuildType.House);
		foreach (StructureModel item in buildlist) {
			foreach (Transform item1 in item.transform) {
				if(item1.name == "peopleCube"){
					UnityEngine.Object.Destroy(item1.gameObject);
				}
			}
		}
	}


	public void getStartUpBubble()
	{
	}

}
