/*
 * Drives one workshop slot of the raw-material factory panel, from unlocking through producing to
 * collecting the output. onInit reads the slot's config and state from FactorySystemUtils, wires
 * the unlock, receive and speed-up buttons, and fills in the icon and progress bar when the state
 * index is above 2. Production starts in createItem, which asks EventManufactureData to
 * manufacture and refreshes the slot in makeItem. onUpdate then ticks the countdown about once per
 * second while in state 3, and shows the finished glow in state 4. The callbacks re-read the state
 * through getWorkShopState rather than setting it directly, and several of these paths advance
 * guide steps 5_3 and 5_4.
 */
using UnityEngine;
using FairyGUI;
using System;
using System.Collections.Generic;
using ShineEngine;
using shine_framework.a_Ctrl.b_Model;
using a_Game.a_Ctrl;
using a_Game.FactorySystem;

public class ItemMaterialLogic : ItemLogic
{
    /// <summary>
    /// Position of this slot among the children of the parent's itemList; getItemMaterial(selfIndex
    /// + 1) depends on that order matching.
    /// </summary>
    private int selfIndex;
    private string selfbuildKey;
    private UIRawFactroy selfParent;
    /// <summary>
    /// Reloaded in makeItem; its type selects the output config that supplies the icon and the full
    /// production time.
    /// </summary>
    private SDFactoryItemData selfConfig;

    /// <summary>
    /// Copy of selfConfig.type taken before delivery, so the flying icon still shows the item that
    /// was just collected.
    /// </summary>
    private int temptype;

    public void onInit(int index,string buildKey,UIRawFactroy parent)
    {
        selfIndex = index;
        selfbuildKey = buildKey;
        selfParent = parent;
        selfConfig = FactorySystemUtils.getItemData(buildKey, selfIndex);
        listenButtonHandler();
        // The controller index mirrors the workshop state; onUpdate treats 3 as producing and 4 as
        // finished, and isCanUse treats 2 as free.
        model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex); // ItemState

        //处于工厂生产状态
        if (GuideSystemUtils.getCurGuideStep() == "5_3")
        {
            OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "5_2", "完成5_2引导" });
            // On guide step 5_3 the guide points at the speed-up button, unless the slot is
            // already finished (4); then it points at receive and the guide moves on to 5_4.
            GameManager.game.guideSprite = (model.state.selectedIndex != 4 ) ? (GObject)model.quickButton : model.receiveButton; 
            if(model.state.selectedIndex == 4)
            {
                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "5_4", "点击收取按钮" });   
                GuideSystemUtils.nextStep(null);
            }
        }
        //已经生产完成
        if(GuideSystemUtils.getCurGuideStep() == "5_4")
        {
            GameManager.game.guideSprite = model.receiveButton;
        }

        // Only states 3 and 4 have an output to show, so the icon is loaded and the bar is set
        // directly (isinit true) without a tween.
        if (model.state.selectedIndex > 2)
        {
            model.itemIcon.loadIcon.asLoader.url = Utils.getItemTextureUrl(GFactoryoutputConfig.getG(selfConfig.type).itemid);
            setProgress(true); // 开启进度条
        }

        // The first entry picks the unlock mode: "2" shows the cost from the second entry with
        // showVideo 1, and "4" sets showVideo 0, which makes unlockItem play a reward video first.
        // Any other value leaves the controller as it is.
        string[] unlockDiamond = FactorySystemUtils.getUnlockDiamond(selfbuildKey, selfIndex);
        if (unlockDiamond[0] == "2")
        {
            model.unlockButton.unlockText.text = unlockDiamond[1];
            model.unlockButton.showVideo.selectedIndex = 1;
        }
        else if (unlockDiamond[0] == "4")
        {
            model.unlockButton.showVideo.selectedIndex = 0;
        }
    }
    private ItemMaterial model
    {
        get { return (ItemMaterial)_model; }
    }


    /// <summary>
    /// 按钮处理 
    /// </summary>
    private void listenButtonHandler()
    {
        // 解锁处理
        model.unlockButton.onClick.Add(() =>
        {
            Utils.playsound(GameSound.commonButton);
            unlockItem();
        });

        // 领取处理
        model.receiveButton.onClick.Add(() =>
        {
            Utils.playsound(GameSound.factroyReceive);

            receiveItem(false);
        });
        // 快速领取
        model.quickButton.onClick.Add(qucikReveive);
    }

    // 快速领取
    private void qucikReveive()
    {
        // Error codes: 0 success, 1 factory not found, 2 workshop not found, 3 opens the gift
        // offer. On success only sound and guide are handled here; the slot state changes through
        // the itemCompleted event.
        EventItemSpeedupCompletedData.completed(selfbuildKey, selfIndex, (errorCode) =>
        {
            if (errorCode == 0)
            {
                // 播放声音
                Utils.playsound(GameSound.factroyReceive);
                if (GuideSystemUtils.getCurGuideStep() == "5_3")
                {
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "5_3", "完成5_3引导" });
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "5_4", "点击收取按钮" });
                    GameManager.game.guideSprite = model.receiveButton;
                    GuideSystemUtils.nextStep(null);
                }
            }
            else if (errorCode == 1)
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
        });
    }

    /// <summary>
    /// 解锁道具 
    /// </summary>
    private void unlockItem()
    {
        // The unlock request is wrapped in a delegate so that both the video path and the direct
        // path run the same code.
        Action callback = delegate () {
            EventUnLockFactoryWorkshopData.unLock(selfbuildKey, (error) =>
            {
                
                if (error == 0)
                {
                    // 解锁成功 设置状态
                    model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
                    // Unlocking may also change the next slot's state, so its controller is
                    // re-read from its own logic's key and index; this happens for indexes 0 to 4
                    // only.
                    if (selfIndex < 5)
                    {
                        var temp = getItemMaterial(selfIndex + 1);
                        temp.state.selectedIndex = FactorySystemUtils.getWorkShopState(temp.logic.selfbuildKey, temp.logic.selfIndex);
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
        // showVideo 0 runs the unlock only from the reward-video completion callback; otherwise it
        // runs at once.
        if (model.unlockButton.showVideo.selectedIndex == 0)
        {
            OhayooSdkSystemUtils.showRewardVideoAd("生产槽位解锁", "解锁", OhatooAdScene.production, () =>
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
    /// 领取道具 
    /// </summary>
    private void receiveItem(bool isCost)
    {
        // The glow is hidden before the request, whatever the result.
        model.itemIcon.logic.hideGuang();
        temptype = selfConfig.type;
        // isCost is passed through unchanged; the receive button always sends false. Error 3 opens
        // the store tips instead of a text tip.
        EventDeliveryData.delivery(selfbuildKey, selfIndex, isCost, (errorCode) =>
        {
            if (errorCode == 0)
            {
                //播放动画
                model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
                createMoveItem();
                if (GuideSystemUtils.getCurGuideStep() == "5_4")
                {
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[] { "5_4", "完成5_4引导" });
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[] { "5_5", "关闭原料厂生产界面" });
                    GameManager.game.guideSprite = selfParent.closePanelBtn;
                    GuideSystemUtils.nextStep(null);
                }
                
            }
            else if (errorCode ==1)
            {
                Utils.Tip("工厂不存在");
            }
            else if (errorCode == 2)
            {
                Utils.Tip("车间不存在");
            }
            else if(errorCode == 3)
            {
                UIStoreTipsLogic.show();

            }
        });
    }

    /// <summary>
    /// Flies an icon out of this slot for the output saved in temptype.
    /// </summary>
    private void createMoveItem()
    {
        Utils.createMoveItem(model.itemIcon,GFactoryoutputConfig.getG(temptype).itemid, null);
    }


    /// <summary>
    /// 取工作台用
    /// </summary>
    ItemMaterial getItemMaterial(int index)
    {
        return ((ItemMaterial)selfParent.itemList.GetChildAt(index));
    }

    //********************* 增加制造 ******************* 
    /// <summary>
    /// 创建一个制造的道具
    /// </summary>
    /// <param name="outConfigId"></param>
    public void createItem(int outConfigId)
    {
        var config = GFactoryoutputConfig.getG(outConfigId);
        ShineEngine.Ctrl.print("制造原料：", selfIndex);
        EventManufactureData.manufacture(selfbuildKey, selfIndex, outConfigId, makeItem);
    }

    /// <summary>
    /// On success the bar restarts at 0, the countdown shows the full config time, and the speed-up
    /// cost is refreshed. selfConfig is reloaded so setProgress uses the new output's time. Nonzero
    /// codes are ignored without a message.
    /// </summary>
    private void makeItem(int outConfigId, int errorCode)
    {
        if(errorCode == 0)
        {
            model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
            model.makeProgress.asProgress.value = 0;
            model.timeText.text = Utils.getDateStringOfTime(GFactoryoutputConfig.getG(outConfigId).time);
            model.itemIcon.loadIcon.asLoader.url = Utils.getItemTextureUrl(GFactoryoutputConfig.getG(outConfigId).itemid);
            model.quickButton.quickCost.text = FactorySystemUtils.getFinishDiamond(selfbuildKey, selfIndex).ToString();
            selfConfig = FactorySystemUtils.getItemData(selfbuildKey, selfIndex);
        }
    }

    /// <summary>
    /// Accumulates the delay values; once above 1000 the countdown refreshes and this resets to 0.
    /// For example, 16 per frame refreshes on the 63rd frame (1008), and the extra 8 is dropped.
    /// </summary>
    private int second = 0;
    public override void onUpdate(int delay)
    {
        //制造中
        if (model.state.selectedIndex == 3)
        {
            second += delay;//秒倒时和进度条
            if (second > 1000)
            {
                setProgress(false);
                second = 0;
            }
            //隐藏框框
            model.itemIcon.logic.hideGuang();
        }

        //生产完成
        if(model.state.selectedIndex == 4)
        {
           
            model.makeProgress.asProgress.value = 100;
            //显示框框
            model.itemIcon.logic.showGuang();
            //处于工厂生产状态
            if (GuideSystemUtils.getCurGuideStep() == "5_3")
            {
                GameManager.game.guideSprite = model.receiveButton;
                GuideSystemUtils.nextStep(null); 
            }
        }
    }

    /// <summary>
    /// 进度条和倒计时
    /// </summary>
    /// <param name="isinit"></param>
    private void setProgress(bool isinit)
    {
        
        var lastTime = FactorySystemUtils.getCountdown(selfbuildKey, selfIndex);
        model.timeText.text = Utils.getDateStringOfTime(Convert.ToInt32(lastTime / 1000));
        model.quickButton.quickCost.text = FactorySystemUtils.getFinishDiamond(selfbuildKey, selfIndex).ToString();
        float maxTime = GFactoryoutputConfig.getG(selfConfig.type).time;
        if (isinit)
        {
            model.makeProgress.asProgress.value = 100 - (int)((int)(lastTime / 1000) / maxTime * 100);
        }
        else
        {
            model.makeProgress.asProgress.TweenValue(100 - (int)((int)(lastTime / 1000) / maxTime * 100), 1);
        }
    }

    //************ 拖拽部分 ********************
    /// <summary>
    /// 获取自己的范围 
    /// </summary>
    public List<Vector2> getSelfRange()
    {
        Vector2 targetPoint = model.LocalToGlobal(Vector2.zero); // 目的向量
        Vector2 selfSize = model.size;
        Vector2 targetPointEnd = new Vector2(targetPoint.x + selfSize.x, targetPoint.y + selfSize.y);

        List<Vector2> rangeList = new List<Vector2>();
        rangeList.Add(targetPoint);
        rangeList.Add(targetPointEnd);
        return rangeList;
    }

    //是否能拖动
    public bool isCanUse()
    {
        return model.state.selectedIndex == 2;
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        eventBindMap[EnumC.EnumSysEvent.itemCompleted] = handleItemCompleted;//生产完成
    }

    /// <summary>
    /// 生产完成
    /// </summary>
    /// <param name="evt"></param>
    public void handleItemCompleted(BaseSystemEvt evt)
    {
        ShineEngine.Ctrl.log("生产完成");
        EventItemCompletedData showData = (EventItemCompletedData)evt;
        if (showData.key == selfbuildKey && showData.workshop == selfIndex)
        {
            model.state.selectedIndex = FactorySystemUtils.getWorkShopState(selfbuildKey, selfIndex);
            model.itemIcon.loadIcon.asLoader.url = Utils.getItemTextureUrl(GFactoryoutputConfig.getG(selfConfig.type).itemid);

        }
    }

    
}
