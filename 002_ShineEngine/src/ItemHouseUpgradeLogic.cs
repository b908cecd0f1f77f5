/*
 * Drives the upgrade bubble over a house, whose button controller index decides what a click
 * opens: index 0 opens the upgrade panel, and higher indices open the changing panel with state
 * index minus 1. create spawns the bubble, records it on the structure as a House bubble with
 * subtype 0, and removes that record when the bubble is removed. initItem sets the index from the
 * stored house upgrade data (type + 1), or 0 when there is none. System events then refresh or
 * dispose it. The lower half builds an SDHouseItemData for the server: gold, exp, item count and
 * total item value each come from config ranges and grow in steps with the upgrade count, which is
 * read from achievement value 1.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using ShineEngine;
using System.Linq;
using UnityEngine;
public class ItemHouseUpgradeLogic : ItemLogic
{

    private string itemBuildKey = "";
    public static EventAddSceneBubbleData create(StructureModel model)
    {
        Vector2 follow_offset = new Vector2(0, 0F);

        // The bubble follows the structure's game object at its reported height, with no extra
        // offset.
        var _event = EventAddSceneBubbleData.addBubble("ItemHouseUpgrade", model.gameObject, model.getHeight(), follow_offset);
        _event.dispatch(() =>
        {
            ((ItemHouseUpgrade)_event.item).logic.initItem(model.structurekey);
            var itemBase = SceneBubbleViewLogic.getBubble(_event.id);
            // Records the bubble on the structure under EnumBubbleType.House with subtype 0. The
            // remove listener clears the same type/subtype record from BubbleSystemUtils, keeping
            // both in step.
            model.addBubble((int)EnumBubbleType.House, 0, itemBase);
            itemBase.registerRemoveListener((itme) =>
            {
                BubbleSystemUtils.removeBubble(model.structurekey, (int)EnumBubbleType.House, 0);
            });
        });

        return _event;
    }
    public void initItem(string buildKey)
    {
        this.itemBuildKey = buildKey;
        model.upgradeButton.onClick.Add(onClickItem);
        if (HouseSystemUtils.getUpHouseDatas().ContainsKey(buildKey))
        {
            // Controller index is the stored type plus 1, so index 0 is reserved for the plain
            // upgrade state.
            setItemState(HouseSystemUtils.getUpHouseData(buildKey).type + 1);
        }
        else
        {
            setItemState(0);
        }
    }
    private void onClickItem()
    {
        Utils.playsound(GameSound.commonButton);
        // Scene bubble models are hidden while either panel is open. Both panels get a callback
        // that shows them again on close.
        SceneBubbleViewLogic.setModelVisiable(false);
        if (model.upgradeButton.change.selectedIndex == 0)//升级
        {
            {
                UIUpgradeData data = UIUpgradeLogic.newData();
                data.modelKey = itemBuildKey;
                data.callback = () =>
               {
                   SceneBubbleViewLogic.setModelVisiable(true);
               };
                UIUpgradeLogic.show(data);
            }
        }
        else
        {
            UIChangingData data = UIChangingLogic.newData();
            data.titleString = model.upgradeButton.change.selectedIndex == 1 ? "正在更换新的升级材料" : "正在更换新的住宅建筑";
            data.modelKey = itemBuildKey;
            // Maps the controller index back to the changing state. For example, index 1 gives
            // state 0 and the materials title, while index 2 gives state 1 and the house title.
            data.state = model.upgradeButton.change.selectedIndex - 1;
            data.callback = () =>
            {
                SceneBubbleViewLogic.setModelVisiable(true);
            };
            UIChangingLogic.show(data);
        }
    }
    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        //住宅升级
        eventBindMap[EnumSysEvent.LevelupBuild] = handleLevelupBuild;
        //建筑移动
        eventBindMap[EnumSysEvent.MoveBuild] = handleMoveBuild;
        eventBindMap[EnumSysEvent.refreshHouseUpData] = handleRefreshHouseUp;
        eventBindMap[EnumSysEvent.endRefreshHouseUpData] = handleEndRefreshHouseUp;
        eventBindMap[EnumSysEvent.RemoveBuild] = handleRemoveHouse;
        eventBindMap[EnumSysEvent.removeHouseUpData] = handleRemoveHouseup;
    }

    private void handleRemoveHouseup(BaseSystemEvt obj)
    {
        var e = (EventRemoveHouseUpDataData)obj;
        if (e.houseKey == itemBuildKey)
        {
            model.Dispose();
        }
    }

    private void handleRefreshHouseUp(BaseSystemEvt obj)
    {
        var e = (EventRefreshHouseUpDataData)obj;
        // A refresh for this house moves the button to index type + 1.
        if(e.key==itemBuildKey)
        {
            setItemState(e.type + 1);
        }
    }

    public void setItemState(int state)
    {
        model.upgradeButton.change.selectedIndex = state;
    }

    private void handleEndRefreshHouseUp(BaseSystemEvt evt)
    {
        var e = (EventEndRefreshHouseUpDataData)evt;
        if (e.key == itemBuildKey)
        {
            // At index 1, a new upgrade data entry is generated and the button returns to 0. In
            // any other state, the house manager reselects the bubble instead.
            if(model.upgradeButton.change.selectedIndex == 1)
            {
                var oldHouseUpData= HouseSystemUtils.getUpHouseData(e.key);
                // The old data's nextId is copied into the new data, which addUpLevelData puts in
                // its place (removing it would dispose this arrow).
                //根据住宅类型随机生成
                var data= GameManager.game.buildManager.houseManager.createHouseItemData(e.key);
                data.nextId = oldHouseUpData.nextId;
                model.upgradeButton.change.selectedIndex = 0;
                HouseSystemUtils.addUpLevelData(data);
            }else
            {
                GameManager.game.buildManager.houseManager.reselectBubble(itemBuildKey);
            }
        }
    }

    private void handleRemoveHouse(BaseSystemEvt evt)
    {
        var e = (EventRemoveBuildData)evt;
        if (e.key==itemBuildKey)
        {       
                model.Dispose();        
        }
    }

    private void handleLevelupBuild(BaseSystemEvt evt)
    {
        var e = (EventLevelupBuildData)evt;
        if (e.key == itemBuildKey)
        {
                           // The bubble is disposed before reselectBubble is asked for this key.
                           model.Dispose();         
           
            GameManager.game.buildManager.houseManager.reselectBubble(itemBuildKey);
        }
    }

    private void handleMoveBuild(BaseSystemEvt evt)
    {
    }

    private ItemHouseUpgrade model { get => (ItemHouseUpgrade)_model; }



    //------------------------------------------------
    /// <summary>
    /// 创建服务器保存的数据结构
    /// </summary>
    /// <param name="modelKey"></param>
    /// <returns></returns>
    public SDHouseItemData createHouseItemData(string modelKey)
    {
        // Gold, exp, item list and next part id are each computed fresh, and most of them use
        // random draws, so two calls for the same key usually differ.
        SDHouseItemData data = new SDHouseItemData
        {
            key = modelKey,
            addexp = this.getUpgradeExp(modelKey),
            addgold = this.getUpgradeRewardGold(modelKey),
            items = getItemDic(modelKey),
            nextId = this.getUpgradeNextId(modelKey)
        };
        return data;
    }

    //获取升级价值
    public float getUpgradeValue(string modelKey)
    {
        int value = Convert.ToInt32(GConstantConfig.getG("houseitemnum").value);
        int val = Convert.ToInt32(GConstantConfig.getG("houseitemorder").value);
        string[] Arry = GConstantConfig.getG("houseitemratio").value.ToString().Split(';');
        // houseitemratio holds "min;max". The multiplier is a random value in that range rounded
        // to two decimals.
        float num = (float)this.NextDouble(Convert.ToDouble(Arry[0]), Convert.ToDouble(Arry[1]), 2);
        int nowNum = this.getHouseUpgradeTimes(modelKey);
        // Integer division counts completed steps. For example, with base 10, step 5, 12 upgrades
        // and multiplier 1.5, this gives 10 + (12/5 = 2) × 1.5 = 13.
        float upgradeValue = value + ((nowNum / val) * num);
        return upgradeValue;
    }
    //升级奖励金币数额
    public int getUpgradeRewardGold(string modelKey)
    {
        string[] arry = GConstantConfig.getG("houseupgoldnum").value.ToString().Split(';');

        int val = Convert.ToInt32(GConstantConfig.getG("houseupgoldorder").value);//阶数
        int valAdd = Convert.ToInt32(GConstantConfig.getG("houseupgoldadd").value);//每阶加的值

        float levelNum = (float)this.NextDouble(Convert.ToDouble(arry[0]), Convert.ToDouble(arry[1]), 2);//基础价值随机数
        int nowNum = this.getHouseUpgradeTimes(modelKey);
        //获得升级价值
        return (int)(levelNum + (nowNum / val) * valAdd);
    }
    //升级奖励物品数额
    public int getUpgradeItemNum(string modelKey)
    {

        //基础物品数额

        int nowNum = this.getHouseUpgradeTimes(modelKey);

        string arry;
        // Chooses a "min;max" config range by upgrade count tier: up to 5, 10, 25 and 50, then
        // everything above. The random result is truncated to an int.
        if (nowNum <= 5)
        {
            arry = GConstantConfig.getG("houseadd1").value.ToString();
        }
        else if (nowNum <= 10)
        {
            arry = GConstantConfig.getG("houseadd2").value.ToString();
        }
        else if (nowNum <= 25)
        {
            arry = GConstantConfig.getG("houseadd3").value.ToString();
        }
        else if (nowNum <= 50)
        {
            arry = GConstantConfig.getG("houseadd4").value.ToString();
        }
        else
        {
            arry = GConstantConfig.getG("houseadd5").value.ToString();
        }
        string[] itemArry = arry.Split(';');
        int upgradeItemValue = (int)(this.NextDouble(Convert.ToDouble(itemArry[0]), Convert.ToDouble(itemArry[1]), 2));
        return upgradeItemValue;
    }
    ///升级奖励exp数额
    public int getUpgradeExp(string modelKey)
    {
        //基础物品数额
        int baseValue = Convert.ToInt32(GConstantConfig.getG("houseexpnum").value);

        //物品阶数
        int val = Convert.ToInt32(GConstantConfig.getG("houseexporder").value);
        //每阶加的值
        int valAdd = Convert.ToInt32(GConstantConfig.getG("houseexpadd").value);

        int nowNum = this.getHouseUpgradeTimes(modelKey);
        // No random part here. For example, with base 50, step 4, add 10 and 9 upgrades, this
        // gives 50 + 2 × 10 = 70.
        int upgradeItemValue = baseValue + ((nowNum / val) * valAdd);
        return upgradeItemValue;
    }
    //获取指定范围内的随机小数
    public double NextDouble(double minValue, double maxValue, int decimalPlace)
    {
        // Draws a uniform value between minValue and maxValue, then rounds it by formatting with
        // "f" + decimalPlace and parsing back. For example, a draw of 0.4567 with min 1, max 3 and
        // 2 places gives 1.9134, which becomes 1.91.
        return Convert.ToDouble((Utils.randomGen.NextDouble() * (maxValue - minValue) + minValue).ToString("f" + decimalPlace.ToString()));
    }
    //获得该住宅的升级次数
    public int getHouseUpgradeTimes(string modelKey)
    {
        // Reads achievement value 1. The modelKey argument takes no part in the lookup.
        return AchievementSystemUtils.getValue(1);
    }

    //设置该建筑的升级次数
    public void setHouseUpgradeTimes(string modelKey)
    {
        var nowNum = this.getHouseUpgradeTimes(modelKey);
        EventSetAchievementValueData.setValue(1, nowNum + 1);
    }
    /// <summary>
    /// 获取该 住宅下次升级部件种类
    /// </summary>
    /// <param name="modelKey"></param>
    /// <returns></returns>
    public int getUpgradeNextId(string modelKey)
    {
        //下一个类型(1为房檐，2为房顶，3为窗口，4为墙壁，5为烟囱，百叶窗。百叶窗固定排除 只剩  4个)
        int nowType = 0;  //这是当前等级
        int nowBuildType = 1; //这是当前升级类型   
        // With both type variables fixed, the candidate list is always typeBuildupDict[1][1]. The
        // result is the id of an entry at a random index in it.
        List<GBuildingupConfig> listRandomType = GBuildingupConfigEx.typeBuildupDict[nowBuildType][nowType + 1];
        int randItem = Utils.getRandom(0, listRandomType.Count);
        return listRandomType[randItem].id;
    }
    public List<SDItemData> getItemDic(string modelKey)
    {
        HouseManager bg = GameManager.game.buildManager.houseManager;
        int upgradeValue = (int)bg.getUpgradeValue(modelKey);
        int rewardItemNum = bg.getUpgradeItemNum(modelKey);

        List<int> arryNum = new List<int>();
        // Splits the upgrade value across the reward items: each takes a random share clamped to
        // at least 1, and the share is subtracted from what remains. Once the remainder drops
        // below 1, every later item gets 1.
        for (int i = 0; i < rewardItemNum; i++)
        {
            if (upgradeValue < 1)
            {//如果升级价值一下子没了，那么每个物品就给1吧
                arryNum.Add(1);
            }
            else
            {
                int randNum = Utils.getRandom(0, upgradeValue - 1);
                if (randNum < 1)
                {
                    randNum = 1;
                }
                arryNum.Add(randNum);
                upgradeValue = upgradeValue - randNum;
            }
        }

        List<SDItemData> datas = new List<SDItemData>();
        List<int> unlockItems = GameManager.game.buildManager.factroyManager.getUnlockItem();
        for (int i = 0; i < arryNum.Count; i++)
        {
            //从list中取出一个id
            int index = Utils.getRandom(0, unlockItems.Count);
            int id = unlockItems[index];
            // Removing each drawn id means no item id repeats within one reward list.
            unlockItems.RemoveAt(index);
            Ctrl.print("取出来的item：", id, arryNum[i]);
            SDItemData data = new SDItemData();
            data.type = id;
            data.num = arryNum[i];
            datas.Add(data);
        }

        return datas;
    }
}
