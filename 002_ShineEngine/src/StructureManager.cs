/*
 * Base component for one kind of structure, driving the temporary model shown while placing. It
 * creates the model with StructureModel.createModel and stores it in BuildManager.buildGoSM. As
 * the target cell changes it clamps, positions and re-materials the model. Finally it either
 * discards the model or passes it to the build manager's structure dictionary, then destroys its
 * GameObject. The members are virtual so subclasses can replace any step; addStructureModel and
 * removeStructureModel do nothing here.
 */
using UnityEngine;

//建筑管理类
public class StructureManager : MonoBehaviour
{
    //本类的建筑池，存放用于实例化的建筑对象
    public GameObject[] structruePool;
    //指定的本类实例
    public StructureManager selfManager;
    //建筑模型出于建造状态时的类型，在Inspector中设置
    public int selfType;

    //建造管理的代理属性
    public BuildManager buildManager { get { return GameManager.game.buildManager; } }

    public virtual void Start()
    {

    }

    /// <summary>
    /// 实例化临时模型，用于建造
    /// </summary>
    /// <param name="subType">指定的子类型</param>
    public virtual void instanceModel(int subType)
    {
        // Fixed id with this manager's Inspector type and the requested subtype; the second
        // argument to createModel is false for this temporary model.
        SDBuildData bData = new SDBuildData();
        bData.id = "buildGoSM";
        bData.type = selfType;
        bData.subtype = subType;
        buildManager.buildGoSM = StructureModel.createModel(bData, false);
    }

    /// <summary>
    /// 用于放置时修正临时模型的参数
    /// </summary>
    /// <param name="subType">指定的子类型</param>
    /// <param name="mapPos">需要放置的地图位置</param>
    public virtual void buildStructure(int subType, Vector2Int mapPos)
    {
        if (buildManager.buildGoSM == null)
        {
            //判断是否为第一次调用
            instanceModel(subType);
        }
        else
        {
            //修正坐标使得模型不超出地图
            if (mapPos.x <= 0) { mapPos.x = 0; }
            if (mapPos.y <= 0) { mapPos.y = 0; }
            // Clamps so the model's far edge stays on the map, e.g. map width 50 and model width 3
            // give lastWidth 47, so x 49 becomes 47.
            int lastWidth = GameManager.game.mapBlockManager.width - buildManager.buildGoSM.getSize().x;
            int lastLength = GameManager.game.mapBlockManager.height - buildManager.buildGoSM.getSize().y;
            if (mapPos.x >= lastWidth) { mapPos.x = lastWidth; }
            if (mapPos.y >= lastLength) { mapPos.y = lastLength; }
            //设置临时模型的位置
            buildManager.buildGoSM.setPos(mapPos);
            //获取可以放置的方向
            int dir = buildManager.getPlaceDir(buildManager.buildGoSM);
            //设置材质
            buildManager.buildGoSM.fixMaterial(true, dir >= 0, false);
            //设置方向
            buildManager.buildGoSM.setDir(dir);
        }
    }
    /// <summary>
    /// 新增一个建筑模型，专用于建造和转换模块中被调用
    /// </summary>
    /// <param name="model">被添加的结构模型对象</param>
    public virtual void addStructureModel(StructureModel model)
    {

    }

    /// <summary>
    /// 删除一个建筑模型，专用于建造和转换模块中被调用
    /// </summary>
    /// <param name="model">被删除的结构模型对象</param>
    public virtual void removeStructureModel(StructureModel model)
    {

    }

    /// <summary>
    /// 删除当前的临时模型
    /// </summary>
    public virtual void removeTempModel()
    {
        // Requires a current temporary model; with buildGoSM null this throws before anything is
        // cleared.
        Destroy(buildManager.buildGoSM.gameObject);
        buildManager.buildGoSM = null;
    }

    /// <summary>
    /// 保存当前的临时模型
    /// </summary>
    public virtual void saveTempModel()
    {
        //将临时模型加入建筑字典
        buildManager.AddOneToStructureDictionary(buildManager.buildGoSM);
        // Only the GameObject is destroyed after the model is added to the dictionary, and
        // clearing buildGoSM lets the next buildStructure call create a fresh model.
        Destroy(buildManager.buildGoSM.gameObject);
        buildManager.buildGoSM = null;
    }
}
