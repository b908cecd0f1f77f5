/*
 * Manages houses on top of the shared structure logic. It queues upgrade bubbles and builds the
 * reward record for each queued house. A bubble is created through ItemHouseUpgradeLogic, and an
 * SDHouseItemData entry is stored in HouseSystemUtils under the house's structure key, with exp,
 * gold, items and the next upgrade id. The exp, gold and item formulas all grow with one
 * achievement counter that upgradeHouse raises, so later rewards use the new count. The number of
 * bubbles is capped by the user level, and reselectBubble moves a bubble to another eligible
 * house.
 */
using System;
using System.Collections.Generic;
using ShineUI;
using UnityEngine;
using ShineEngine;
using UnityEngine.SceneManagement;
using ShineGUIClips;
public class HouseManager:StructureManager 
{
	public override void Start()
	{
		base.Start();
		// init runs after base.Start, so the values it sets replace any left by the base start-up.
		init();
	}
	
	void init()
	{
		selfType = BuildType.BUILD_HOUSE;
		selfManager = this;
	}
    public override void addStructureModel(StructureModel model)
    {
        // A house whose key is already queued only gets its bubble shown again, and no second data
        // entry is added.
        if (HouseSystemUtils.getUpHouseDatas().ContainsKey(model.structurekey))
        {  
            ItemHouseUpgradeLogic.create(model);
            return;
        }
        // For lv <= 0, IsMaxLevel compares level 0 with max 1 and returns false, so in practice
        // this branch takes every ground house not yet queued.
        if (!IsMaxLevel(model) && model.data.lv<=0 ) 
        {
            ItemHouseUpgradeLogic.create(model);
            HouseSystemUtils.addUpLevelData(createHouseItemData(model.structurekey));
        }
       
    }
    public SDHouseItemData createHouseItemData(string modelKey) {
            // Each getter draws its own random values, so two calls for the same key can give
            // different records.
            return new SDHouseItemData() { key = modelKey, addexp = getUpgradeExp(modelKey), addgold = getUpgradeRewardGold(modelKey), items = getItemDic(modelKey),nextId=getUpgradeNextId(modelKey)  };
    
    }
    /// <summary>
    /// The result is the house item count plus a step that grows with the upgrade count. For
    /// example, houseitemnum 10, houseitemorder 5, count 12 and a draw of 1.5 give 10 + (12/5 = 2)
    /// * 1.5 = 13.
    /// </summary>
    public float getUpgradeValue(string modelKey) {
        int lucky = System.Convert.ToInt32(GConstantConfig.getG("houseitemnum").value);//数量

        // houselv / houseitemorder is integer division, so the bonus only rises once every
        // houseitemorder upgrades; an order of 0 throws.
        int houseitemorder= System.Convert.ToInt32(GConstantConfig.getG("houseitemorder").value);//幸运值过度，规则

        // The config value is read as "min,max", and the ratio is drawn between these two values
        // with two decimals.
        string[] houseupitemnum = GConstantConfig.getG("houseitemratio").value.ToString().Split(',');
        float random = (float)NextDouble(System.Convert.ToDouble(houseupitemnum[0]) , System.Convert.ToDouble(houseupitemnum[1]), 2);

        int houselv = getHouseUpgradeTimes(modelKey);//次数
        
        return lucky+ houselv/ houseitemorder * random;

    }
    public int getUpgradeRewardGold(string modelKey) {
        string[] houseupgoldnum = GConstantConfig.getG("houseupgoldnum").value.ToString().Split(',');
        int houseupgoldorder = System.Convert.ToInt32(GConstantConfig.getG("houseupgoldorder").value);
        int houseupgoldadd = System.Convert.ToInt32(GConstantConfig.getG("houseupgoldadd").value);

        // The base gold is drawn from the "min,max" pair, and the integer step bonus is then
        // added. The sum is truncated to int.
        float num = (float)NextDouble(System.Convert.ToDouble(houseupgoldnum[0]), System.Convert.ToDouble(houseupgoldnum[1]), 2);
        int houselv = getHouseUpgradeTimes(modelKey);//次数

        return (int)(num + houselv / houseupgoldorder * houseupgoldadd);


    }
    public int getUpgradePeople(string modelKey) {
        // data.lv works as a GBuildingupConfig id, because the level and type are read from the
        // config row it selects.
        StructureModel model = buildManager.getStructureModelOfKey(modelKey);
        int  upPeople = 0;
        if (model.data.lv <= 0)
        {
            // A ground house takes its addman from config row 1.
            upPeople = GBuildingupConfig.getG(1).addman;
        }
        else {
            int level = GBuildingupConfig.getG(model.data.lv).level;
            int type = GBuildingupConfig.getG(model.data.lv).type;
            // A built house takes addman from the first config at level + 1 of its type, so the
            // next level must exist in typeBuildupDict.
            upPeople = GBuildingupConfigEx.typeBuildupDict[type][(level + 1)][0].addman;        }

        return upPeople;
    }
    public int getUpgradeItemNum(string modelKey) {

        int lv = getHouseUpgradeTimes(modelKey);
        string randomrange;
        // The bands follow the shared upgrade count: up to 5, 6–10, 11–25, 26–50, then above 50.
        // Each band names a "min,max" constant.
        if (lv <= 5)
        {
             randomrange = GConstantConfig.getG("houseadd1").value.ToString();
        }
        else if (lv <= 10)
        {
             randomrange = GConstantConfig.getG("houseadd2").value.ToString();
        }
        else if (lv <= 25)
        {
            randomrange = GConstantConfig.getG("houseadd3").value.ToString();
        }
        else if (lv <= 50)
        {
             randomrange = GConstantConfig.getG("houseadd4").value.ToString();
        }
        else {
             randomrange = GConstantConfig.getG("houseadd5").value.ToString();
        }
        string[] houseupitemnum = randomrange.Split(',');
        // The draw is truncated, so a band "2,4" with a draw of 3.57 yields 3.
        return (int)NextDouble(Convert.ToDouble(houseupitemnum[0]), Convert.ToDouble(houseupitemnum[1]), 2);

    }
    public int getUpgradeExp(string modelKey) {
        int houseupexpnum = System.Convert.ToInt32(GConstantConfig.getG("houseexpnum").value);//基础
        int houseupexporder = System.Convert.ToInt32(GConstantConfig.getG("houseexporder").value);//过度
        int houseupexpadd = System.Convert.ToInt32(GConstantConfig.getG("houseexpadd").value);//增加

        int houselv = getHouseUpgradeTimes(modelKey);//次数

        // For example, a base of 100, order 5, add 20 and a count of 12 give 100 + 2 * 20 = 140.
        return houseupexpnum + houselv / houseupexporder * houseupexpadd;


    }


    public  double NextDouble(double minValue, double maxValue, int decimalPlace)
    {
        // The result is rounded to decimalPlace digits by going through a string and back.
        return Convert.ToDouble((Utils.randomGen.NextDouble() * (maxValue - minValue) + minValue).ToString("f" + decimalPlace.ToString()));
    }
    public int getGroundBuildNumber() {
        int n = 0;
        // This counts house models with lv <= 0, meaning ground houses that have not been
        // upgraded.
        List<StructureModel> olist = GameManager.game.buildManager.getModelOfType(BuildType.BUILD_HOUSE);
        foreach (var item in olist)
        {
            if (item.data.lv <= 0) {
                n++;
            }
        }
      
        return n;
    }

    public int getHouseUpgradeTimes(string modelKey)
    {
        // The value comes from one achievement counter, so every house key gets the same count.
        return AchievementSystemUtils.getValue(1);

    }
    public void setHouseUpgradeTimes(string modelKey)
    {
        int value = getHouseUpgradeTimes(modelKey);
        // The counter is written as one more than its current value. Reads after this call see the
        // new count.
        EventSetAchievementValueData.setValue(1, value+1);
    }

    public int  getUpgradeNextId(string modelKey)
    {
        StructureModel model = buildManager.getStructureModelOfKey(modelKey);
        int level = 0;
        int type = BuildType.BUILD_HOUSE;
        // A ground house starts from the base house type at level 0, so its next candidates come
        // from level 1.
        if (model.data.lv > 0)
        {
            level = GBuildingupConfig.getG(model.data.lv).level;
            type = GBuildingupConfig.getG(model.data.lv).type;
        }
        List<GBuildingupConfig> all = GBuildingupConfigEx.typeBuildupDict[type][level + 1];
        // When one level has several configs, one of them is chosen at random as the upgrade
        // target.
        int rdm = Utils.getRandom(0, all.Count);
        return all[rdm].id;
    }
    public void upgradeHouse(string modelKey, int upgradeId)
    {
        // The counter is raised before the upgrade, so rewards built afterwards use the new count.
        setHouseUpgradeTimes(modelKey);
        buildManager.upgradeBuild(modelKey, upgradeId);

    }
    /// <summary>
    /// 取得所有符合显示升级气泡的GM建筑及气泡上的GM住房
    /// </summary>
    /// <param name="modelKey"> 不包括该住房</param> 
    public List<StructureModel> getShowBubbleBuild(string modelKey)
    {
        List<StructureModel> re = new List<StructureModel>();

        List<StructureModel> structuremodellist = buildManager.getModelOfType(BuildType.BUILD_HOUSE);


        // When the bubble cap is reached, an empty list is returned.
        if (!IsMaxBubbleNumber())
        {
            foreach (StructureModel item in structuremodellist)
            {

                if (item.data.lv > 0)//GM建筑
                {
                    if (item.structurekey != modelKey)//不是升级住房
                    {
                        if (!HouseSystemUtils.getUpHouseDatas().ContainsKey(item.structurekey))//不在命令队列
                        {
                            if (!IsMaxLevel(item))
                            {
                                re.Add(item);
                            }
                        }
                    }
                }
            }

        }
        

        return re;
    }

    /// <summary>
    /// 是否已达到升级气泡上限
    /// </summary>
    public bool IsMaxBubbleNumber() {
        int lv = HouseSystemUtils.getGroundBuildNumber();//地表建筑lv为0
        // Queued entries for ground houses do not count toward the cap. For example, 5 queued and
        // 2 ground with uphousemax 3 gives 3 >= 3, so the cap is reached.
        int bubbles = HouseSystemUtils.getUpHouseDatas().Count - lv;
        int num = GLeveConfig.getG(UserSystemUtils.getUserLv()).uphousemax;
        return bubbles >= num;
    }
    public bool IsMaxLevel(StructureModel item) {
        int level = 0;
        int max = 1;
        if (item.data.lv > 0)//GM建筑
        {
            level = GBuildingupConfig.getG(item.data.lv).level;
            // Configs are grouped by type and then by level. The entry under key Count is taken as
            // the top level, which assumes levels are keyed from 1 upwards.
            Dictionary<int, List<GBuildingupConfig>> keys = GBuildingupConfigEx.typeBuildupDict[GBuildingupConfig.getG(item.data.lv).type];
            max = keys[keys.Count][0].level ;
        }

        return level >= max;

    }

    public bool randomShowUpgradeBubble(string modelKey)
    {
        
        List<StructureModel> olist = getShowBubbleBuild(modelKey);//待升级集合
        if (olist.Count > 0)
        {
            int rdm = Utils.getRandom(0, olist.Count);//随机一个住房
            StructureModel model = olist[rdm];

            createBubble(model);

        }

        return olist.Count > 0;
        
    }
     public void createBubble(StructureModel model)
    {
        ItemHouseUpgradeLogic.create(model);
        // The bubble is always created, but the data entry is added only once per key.
        if (!HouseSystemUtils.getUpHouseDatas().ContainsKey(model.structurekey))
        {
            HouseSystemUtils.addUpLevelData(new SDHouseItemData() { key = model.structurekey, addexp = getUpgradeExp(model.structurekey), addgold = getUpgradeRewardGold(model.structurekey), items = getItemDic(model.structurekey), nextId = getUpgradeNextId(model.structurekey) });
        }
    }

    public List<SDItemData> getItemDic(string modelKey)
    {

        HouseManager manger = GameManager.game.buildManager.houseManager;
        int upgradevalue = (int)manger.getUpgradeValue(modelKey);
        int itemnum = manger.getUpgradeItemNum(modelKey);
 
        ShineEngine.Ctrl.log("住房升级总价值:" + upgradevalue.ToString(), "住房升级item数量" + itemnum.ToString());
        List<int> itemvalue = new List<int>();
     
        // Half of the total value is spread as a per-item floor, and the other half is shared out
        // by random draws. An itemnum of 0 would throw here.
        int minvalue = upgradevalue / 2/ itemnum;
        if (minvalue < 1)
        {
            minvalue = 1;
        }
        int remainvalue = upgradevalue / 2;
        
        // The first items draw from what remains, and the last item also takes all that is left.
        // With a total of 20 and 3 items, the floor is 3 and the pool is 10. Draws of 4, 2 and 1
        // give 7, 5 and 3 + 1 + 3 = 7, for 19 in all.
        for (int i = 0; i < itemnum; i++)
        {
            int r= Utils.getRandom(0, remainvalue);
            remainvalue = remainvalue - r;
            // Each item's value is the shared floor plus its own draw.
            int v = minvalue + r;
            if(i==itemnum-1)
            {
                v = v+ remainvalue;
            }
            itemvalue.Add(v);
        }



        List<SDItemData> itemdatas = new List<SDItemData>();
        //取出item类型
        List<int> unlockitem = GameManager.game.buildManager.factroyManager.getUnlockItem();
        if (itemvalue.Count >= 1)
        {
            for (int i = 0; i < itemvalue.Count; i++)
            {
                int randomindex = Utils.getRandom(0, unlockitem.Count);
                int typeorderid = unlockitem[randomindex];
                // Removing the chosen type keeps item types distinct, so there must be at least
                // itemnum unlocked types.
                unlockitem.RemoveAt(randomindex);

                // The item count is the value divided by the unit value of that output, never less
                // than 1. For example, a value of 7 with a unit value of 3 gives 2.
                int num = itemvalue[i] / GFactoryoutputConfig.getG(typeorderid).value;
                if (num < 1)
                {
                    num = 1;
                }
                SDItemData item = new SDItemData();
                item.type = GFactoryoutputConfig.getG(typeorderid).itemid;
                item.num = num;
                itemdatas.Add(item);

                Ctrl.print("住房 取出来的item：", item.type, num);

            }

        }
        return itemdatas;
    }
    public void reselectBubble(string modelKey)
    {
        // The entry is removed first, so it drops out of the cap count, and this key is also left
        // out of the candidate list.
        HouseSystemUtils.removeUpLevelData(modelKey);
        
        // After the delay, another house gets the bubble. If none qualifies, the same house gets
        // it back, provided the cap and its level allow it.
        TimeDriver.instance.setTimeOut(() =>
        {
            bool re = GameManager.game.buildManager.houseManager.randomShowUpgradeBubble(modelKey);
            StructureModel model = buildManager.getStructureModelOfKey(modelKey);

            if (!re)
            {
                if(!GameManager.game.buildManager.houseManager.IsMaxBubbleNumber()
                    && !GameManager.game.buildManager.houseManager.IsMaxLevel(model))
                {
                    GameManager.game.buildManager.houseManager.createBubble(model);

                }
              
            }

        },1);

    }
}
