/*
 * Handles factory buildings: each added factory gets an item bubble, and helpers list the outputs
 * unlocked at the player's level and the placed factories of a given subtype.
 */
using System.Collections.Generic;
using Config;
using ShineEngine;
using UnityEngine;

public class FactroyManager : StructureManager
{
    public override void Start()
    {
        base.Start();
        init();
    }

    private void init()
    {
        selfType = (int)D.EBuildType.Factory;
        selfManager = this;
    }
    public override void addStructureModel(StructureModel model)
    {
        // Builds the bubble from the model's height and structurekey; base.addStructureModel is
        // not called.
        ItemFactoryBubbleLogic.create(model.gameObject, model.getHeight(), model.structurekey);
    }

    public override void removeStructureModel(StructureModel model)
    {
    }

    public void Update()
    {
    }

    public List<int> getUnlockItem()
    {
        List<int> list = new List<int>();
        foreach (GFactoryoutputConfig item in GFactoryoutputConfig.getGDic())
        {
            // The level check is inclusive: at user level 5, outputs with unlocklevel 5 or lower
            // are returned.
            if (item.unlocklevel <= UserSystemUtils.getUserLv())
            {
                list.Add(item.id);
            }
        }
        return list;
    }
    
    public List<StructureModel> getFactroyOfSubType(int subtype)
    {
        List<StructureModel> list = new List<StructureModel>();
        // Filters the build manager's factory list by exact subtype and returns an empty list when
        // none match.
        foreach(StructureModel item in buildManager.getModelOfType((int)D.EBuildType.Factory))
        {
            if(item.data.subtype == subtype){
                list.Add(item);
            }
        }
        return list;
    }
}
