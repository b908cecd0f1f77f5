/*
 * Drives one workshop slot of the factory panel, identified by buildKey and index. onInit reads
 * the slot data and state from FactorySystemUtils. Each later change goes through an event call
 * (unlock, manufacture, delivery or speed-up) whose callback re-reads the state controller. The
 * state index sets the behaviour: 2 marks the slot free for ItemFormulaLogic, 3 makes onUpdate
 * refresh the countdown and progress about once a second, and 4 makes onUpdate call showGuang. The
 * itemCompleted system event, registered in onGetSysRegisters, refreshes the slot when its key and
 * index match, and getSelfRange supplies the global rectangle used for drag drops.
 */
using UnityEngine;
using System;
using FairyGUI;
using System.Collections.Generic;
using ShineEngine;

   public class ItemMakeLogic : ItemLogic
{
    #region var
    // 当前物品所在位置索引
    private int selfIndex;
    // 当前物品工厂key
    private string selfbuildKey;
    //父类model
    private UIMakeFactroy selfParent = null;
    // 当前物品工厂数据
    private SDFactoryItemData selfConfig = null;
    // 暂存要取得物品的配置id
    int temptype = 0;
    // 记录每次更新的时间
    int second = 0;
    #endregion

    #region 初始化
    public void onInit( int index,string buildKey,UIMakeFactroy parent)
    {
        selfIndex = index;
        selfbuildKey = buildKey;
        selfParent = parent;
        selfConfig = FactorySystemUtils.getItemData(buildKey, selfIndex);
        listenButtonHandler();
        // Any state above 2 restores the icon and progress from the saved item type.
        model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
        if (model.state.selectedIndex > 2)
        {
            model.itemIcon.loadIcon.asLoader.url = Utils.getItemTextureUrl(GFactoryoutputConfig.getG(selfConfig.type).itemid);
            setProgress(true);
        }
    }
    #endregion

    #region 获得不同状态按钮
    private void listenButtonHandler()
    {
        model.unlockButton.onClick.Add(unlockItem);
        // The button always receives with isCost false.
        model.receiveButton.onClick.Add(()=> {
            receiveItem(false);
        });
        model.quickButton.onClick.Add(qucikReveive);
    }

    /// <summary>
    /// 加速生产
    /// </summary>
    private void qucikReveive()
    {
        // Only failures are handled here; error 3 opens the gift offer instead of a tip, and
        // nonzero codes other than 1 to 3 do nothing.
        EventItemSpeedupCompletedData.completed(selfbuildKey, selfIndex, delegate (int errorCode) {
            if (errorCode != 0)
            {
                if (errorCode == 1)
                {
                    Utils.playsound(GameSound.commonButton);
                    Utils.Tip("工厂不存在");
                }
                else if (errorCode == 2)
                {
                    Utils.playsound(GameSound.commonButton);
                    Utils.Tip("车间不存在");
                }
                else if (errorCode == 3)
                {
                    Utils.playsound(GameSound.commonButton);
                    GameManager.game.showGift("钻石不足：加速生产");
                }
            }
        });

       
    }
    #endregion

    #region 解锁车间
    /// <summary>
    /// 解锁物品
    /// </summary>
    private void unlockItem()
    {
        Action callback = () => {
            EventUnLockFactoryWorkshopData.unLock(selfbuildKey, delegate (int error) {
                Utils.playsound(GameSound.commonButton);
                if (error == 0)
                {
                    model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
                    // On success the next slot in itemList also re-reads its state, but only when
                    // selfIndex is below 5.
                    if (selfIndex < 5)
                    {
                        ItemMake next = getItemMake(selfIndex + 1);
                        next.state.selectedIndex = FactorySystemUtils.getWorkShopState(next.logic.selfbuildKey, next.logic.selfIndex);
                    }
                    Utils.Tip("解锁成功");
                }
                else if (error == 1)
                {
                    Utils.Tip("当前工厂不存在！");
                }
                else if (error == 2)
                {
                    Utils.Tip("当前生产位置不能开启！");
                }
                else if (error == 3)
                {
                    GameManager.game.showGift("钻石不足：工厂槽位解锁");
                }
            });
        };

        // Controller index 0 on showVideo gates the unlock behind a reward video, so callback runs
        // only from the ad completion delegate; otherwise it runs at once.
        if (model.unlockButton.showVideo.selectedIndex == 0)
        {
            OhayooSdkSystemUtils.showRewardVideoAd("生产槽位解锁", "解锁", OhatooAdScene.Factory_Make_UnLock_WithoutVip, () =>
            {
                callback();
            });
        }
        else
        {
            callback();
        }
    }

    /// <summary>
    /// 领取
    /// </summary>
    private void receiveItem(bool isCost)
    {
        Utils.playsound(GameSound.factroyReceive);

        model.itemIcon.logic.hideGuang();
        // The type is copied before delivery so that createMoveItem, which runs in the callback,
        // flies the icon of the delivered item.
        temptype = selfConfig.type;
        EventDeliveryData.delivery(selfbuildKey, selfIndex, isCost, delegate (int errorCode) {
            if (errorCode == 0)
            {
                createMoveItem();
                model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
            }
            else if (errorCode == 1)
            {
                Utils.Tip("工厂不存在");
            }
            else if (errorCode == 2)
            {
                Utils.Tip("车间不存在");
            }
            else if (errorCode == 3)
            {
                // Error 3 opens the store tips view instead of a text tip.
                UIStoreTipsLogic.show();
            }
        });
    }

    private void createMoveItem()
    {
        Utils.createMoveItem(model.itemIcon, GFactoryoutputConfig.getG(temptype).itemid);
    }
    #endregion

    #region 制造物品
    private ItemMake getItemMake(int index)
    {
        // Relies on itemList child order matching the slot index.
        return selfParent.itemList.GetChildAt(index) as ItemMake;
    }

    /// <summary>
    /// 改变当前制造的物品
    /// </summary>
    /// <param name="outConfigId">配置ID</param>
    public void createItem(int outConfigId)
    {
        GFactoryoutputConfig.getG(outConfigId);
        // makeItem receives the output id and the error code, and the slot updates only on code 0.
        EventManufactureData.manufacture(selfbuildKey, selfIndex, outConfigId, makeItem);
    }

    //制造成功后设置当前item的变化
    private void makeItem(int outConfigId, int errorCode)
    {
        if (errorCode == 0)
        {
            model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
            model.makeProgress.asProgress.value = 0;
            model.timeText.text = Utils.getDateStringOfTime(GFactoryoutputConfig.getG(outConfigId).time);
            model.itemIcon.loadIcon.asLoader.url = Utils.getItemTextureUrl(GFactoryoutputConfig.getG(outConfigId).itemid);
            model.quickButton.quickCost.text = FactorySystemUtils.getFinishDiamond(selfbuildKey, selfIndex).ToString();
            model.itemIcon.logic.hideGuang();
            // selfConfig is re-read so that setProgress and handleItemCompleted use the new output
            // type.
            selfConfig = FactorySystemUtils.getItemData(selfbuildKey, selfIndex);
            
        }
    }
    #endregion

    #region 更新时间
    /// <summary>
    /// 更新时间
    /// </summary>
    /// <param name="delay"></param>
    public override void onUpdate(int delay)
    {
        if (model.state.selectedIndex == 3)
        {
            // delay accumulates until it passes 1000, then the countdown text and the progress
            // tween refresh and the counter resets; e.g. with a delay of 16 per frame the 63rd
            // frame triggers it.
            second += delay;
            if (second > 1000)
            {
                FactorySystemUtils.getCountdown(selfbuildKey, selfIndex);
                setProgress(false);
                second = 0;
            }
            model.itemIcon.logic.hideGuang();
        }
        if (model.state.selectedIndex == 4)
        {
            model.itemIcon.logic.showGuang();
        }
    }

    /// <summary>
    /// 设置时间和进度
    /// </summary>
    private void setProgress(bool isinit)
    {
        long time = FactorySystemUtils.getCountdown(selfbuildKey, selfIndex);
        model.timeText.text = Utils.getDateStringOfTime(Convert.ToInt32(time / 1000));
        model.quickButton.quickCost.text = FactorySystemUtils.getFinishDiamond(selfbuildKey, selfIndex).ToString();
        float makeTime = GFactoryoutputConfig.getG(selfConfig.type).time;
        if (isinit)
        {
            // Progress is the elapsed percentage. time is the remaining countdown, and makeTime
            // uses the same unit as time / 1000, since both go to getDateStringOfTime. E.g. 30000
            // left of 120 gives 100 - 25 = 75. Init sets the value directly, and updates tween it
            // over 1.
            model.makeProgress.asProgress.value = 100 - (int)((int)(time / 1000) / makeTime * 100);
        }
        else
        {
            model.makeProgress.asProgress.TweenValue(100 - (int)((int)(time / 1000) / makeTime * 100),1);
        }
    }
    #endregion

    #region 拖拽放置有关方法
    public List<Vector2> getSelfRange()
    {
        // LocalToGlobal of the origin gives the model's corner in global coordinates, and adding
        // size gives the opposite corner, in the [min, max] order that checkInObject compares
        // against.
        Vector2 leftB = model.LocalToGlobal(Vector2.zero);
        Vector2 size = model.size;
        Vector2 rightT = new Vector2(leftB.x + size.x,leftB.y+size.y);
        List<Vector2> vector2s = new List<Vector2>();
        vector2s.Add(leftB);
        vector2s.Add(rightT);
        return vector2s;
    }
    #endregion

    #region 判断是否可以用
    public bool isCanUse()
    {
        // Only state 2 counts as free for production.
        return model.state.selectedIndex == 2;
    }
    #endregion


    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {

        // Assigning by key replaces any handler already set for this event in the map.
        eventBindMap[EnumSysEvent.itemCompleted] = handleItemCompleted;
    }

    public void handleItemCompleted(BaseSystemEvt evt)
    {
        EventItemCompletedData data = (EventItemCompletedData)evt;
        // Every slot registers this handler, so each one ignores events whose key or workshop
        // index differ from its own.
        if (data.key == selfbuildKey && data.workshop == selfIndex)
        {
            model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
            model.itemIcon.loadIcon.asLoader.url = Utils.getItemTextureUrl(GFactoryoutputConfig.getG(selfConfig.type).itemid);
        }
    }
    private ItemMake model { get { return (ItemMake)_model; } }
}
