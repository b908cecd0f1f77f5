/*
 * Drives one factory button in the build panel and the drag-to-place flow it starts, through
 * factroyManager. init loads the GFactoryConfig for the given index, shows how many factories of
 * that subtype exist against factorymax, and hooks touch events only for unlocked entries. An
 * upward drag of more than 80 pixels spawns or moves a temporary factory and creates a confirm
 * widget once; the widget's callbacks save or remove the factory. onUpdate and setMouseDown then
 * let the player drag the factory or pan the camera. checkCanBuild blocks placement when gold is
 * short or the count has reached factorymax.
 */
using FairyGUI;
using ShineEngine;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemFactroyLogic : ItemLogic
{
    /// <summary>
    /// 显示详情
    /// param0 数据
    /// return void
    /// </summary>
    public Action<InfoPanelData> showInfo;

    /// <summary>
    /// 显示ui
    /// param0 数据
    /// return void
    /// </summary>
    public Action setMentVisible;
    /// <summary>
    /// 隐藏建筑页面
    /// </summary>
    public Action hideFactroyPanel;
    public ItemTip tipitem;

    private GFactoryConfig factroyConfig;

    private CameraMovement cameraMovement;
    /// <summary>
    /// Factory config id, used to look up the config and to count and build factories of this
    /// subtype.
    /// </summary>
    public int selfIndex;//自己的index
    private Vector3 startTouchPos;
    private bool IsAlreadyShow;//是否已经创建过confirm对象
    private bool isMouseDown;
    private bool isDragModel;
    private Vector3? dragMapStartPos;

    private ItemFactroy model { get { return (ItemFactroy)this._model; } }

    private ItemConfirm confirmitem;//交互型对象
    /// <summary>
    /// 设置数据
    /// param0 数据
    /// return void
    /// </summary>
    public void init(int index)
    {
        selfIndex = index;
        // selfIndex is set before the lookup because refreshFactroyNumber counts by it.
        factroyConfig = GFactoryConfig.getG(index);

        model.factroyName.text = factroyConfig.name;
        refreshFactroyNumber();

        model.factroyIcon.asLoader.url = "ui://UIBuildButtonView/" + factroyConfig.icon;
        // Index 1 means unlocked (player level at or above unlocklevel) and 0 means locked;
        // listenHandler reads it, so it must be set first.
        model.lockHouse.selectedIndex = GPlayer.data.user.lv >= factroyConfig.unlocklevel ? 1 : 0;

        //注册点击
        model.onClick.Add(onClickHandler);

        cameraMovement = GameManager.game.mainCamera.GetComponent<CameraMovement>();

        listenHandler();

        areaGuangAni();
    }

    /// <summary>
    /// 领地光圈动画
    /// </summary>
    public void areaGuangAni()
    {
        // A 1 s pulse: scale 0.8 over 0.5 s, back to 1 over 0.5 s, then it calls itself again.
        model.areaGuang.TweenScale(new Vector2(0.8f, 0.8f), 0.5f).OnComplete(() =>
        {
            model.areaGuang.TweenScale(new Vector2(1, 1), 0.5f).OnComplete(areaGuangAni);
        });
    }

    public void onClickHandler()
    {
        Utils.playsound(GameSound.commonButton);
        InfoPanelData data = new InfoPanelData();
        data.infoName = factroyConfig.name;
        data.lockLevel = factroyConfig.unlocklevel;
        // The price is the flat gold value; unlike service buildings, it does not rise with the
        // build index.
        data.buildPrice = factroyConfig.gold;
        data.x = model.position.x;
        showInfo(data);
    }

    public void refreshFactroyNumber()
    {
        // Shows the existing count over the maximum, for example 2/5. Confirm and cancel both call
        // it again so the count stays current.
        model.factroyNumber.text = GameManager.game.buildManager.factroyManager.getFactroyOfSubType(selfIndex).Count + "/" + factroyConfig.factorymax;
    }

    /// <summary>
    /// 监听处理
    /// </summary>
    void listenHandler()
    {
        // Locked entries get no touch handlers and no global touch subscription.
        if (model.lockHouse.selectedIndex == 0)
        {
            Ctrl.print("未解锁");
            return;
        }
        STouchControl.touchOneFunc += setMouseDown;
        model.onTouchBegin.Add((EventContext context) =>
        {
            startTouchPos = Input.mousePosition;
            context.CaptureTouch();
        });

        // Shared by the move and end closures, so limit and gold tips appear only on the first
        // qualifying move of a drag.
        bool isShow = false;

        model.onTouchMove.Add(() =>
        {
            // Only a pointer more than 80 pixels above the touch start counts, e.g. a start at y
            // 200 and a current y of 281.
            if (Input.mousePosition.y - startTouchPos.y > 80)
            {
                bool isShowTip = false;

                if (!isShow)
                {
                    isShowTip = true;
                    isShow = true;
                }

                if (!checkCanBuild(isShowTip)) return;

                Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
                Vector2Int pos = GameManager.game.objectDetector.RaycastGround(ray);
                // Places or moves the temporary factory to the cell under the pointer on every
                // qualifying move.
                GameManager.game.buildManager.factroyManager.buildStructure(selfIndex, pos);

                if (!IsAlreadyShow)
                {
                    IsAlreadyShow = true;

                    //选到容器上面有变化
                    EventAddSceneItemData eventdata = ItemConfirmLogic.create(GameManager.game.buildManager.buildGoSM.gameObject, new Vector2(0, 50),
                        (logic) =>
                        {
                            // Accepting during guide step 4_3 reports the step change, points the
                            // guide at the close button, clears the first item's guide flag, hides
                            // the guide effect and advances the guide.
                            if (GuideSystemUtils.getCurGuideStep() == "4_3")
                            {
                                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "4_3", "完成4_3引导");

                                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "4_4", "关闭工厂界面");
                                GameManager.game.guideSprite = UIFactoryPanelLogic.factroyPanel.closePanelBtn;

                                ItemFactroy item0 = ((GComponent)UIFactoryPanelLogic.factroyPanel.factoryList).GetChildAt(0) as ItemFactroy;
                                item0.isguide.selectedIndex = 0;

                                Utils.hideGuideEffect();
                                GuideSystemUtils.nextStep(null);
                            }

                            Utils.playsound(GameSound.housePlace);
                            ItemConfirmLogic confirm = (ItemConfirmLogic)logic;
                            // Saves before refreshFactroyNumber, so the shown count includes the
                            // new factory.
                            GameManager.game.buildManager.factroyManager.saveTempModel();//保存编辑中的建筑
                            setMentVisible();//恢复ui
                            if (tipitem != null)
                            {
                                tipitem.Dispose();
                                tipitem = null;
                            }
                            refreshFactroyNumber();
                            IsAlreadyShow = false;
                            // Disposes this button logic, then the confirm widget.
                            this.dispose();
                            confirm.model.Dispose();
                        },
                        (logic) =>
                        {
                            // Cancelling during guide step 4_3 points the guide at the first list
                            // item and returns it to step 4_2.
                            if (GuideSystemUtils.getCurGuideStep() == "4_3")
                            {
                                GameManager.game.guideSprite = ((GComponent)UIFactoryPanelLogic.factroyPanel.factoryList).GetChildAt(0);
                                GuideSystemUtils.returnStep(null, "4_2");
                            }

                            ItemConfirmLogic confirm = (ItemConfirmLogic)logic;
                            // The temporary factory is removed before the count is refreshed, and
                            // after cleanup the build button panel is shown again.
                            GameManager.game.buildManager.factroyManager.removeTempModel();
                            setMentVisible();//恢复ui
                            refreshFactroyNumber();
                            IsAlreadyShow = false;

                            if (tipitem != null)
                            {
                                tipitem.Dispose();
                                tipitem = null;
                            }
                            UIBuildButtonViewLogic.showPanel();//用于自己删界面
                            confirm.model.Dispose();
                        });
                    hideFactroyPanel();

                    confirmitem = (ItemConfirm)eventdata.item;
                }

                //设置2套控制的位置
                if (confirmitem != null)
                {
                    ItemConfirm item = (ItemConfirm)confirmitem;
                    // Both confirm buttons are enabled only while getPlaceDir returns 0 or more.
                    item.rightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
                    item.norightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
                }


                // A qualifying move during guide step 4_2 advances the guide to step 4_3 and
                // points it at norightBtn.
                if (GuideSystemUtils.getCurGuideStep() == "4_2")
                {
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "4_2", "完成4_2引导");

                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "4_3", "点击原料厂对号按钮");
                    GameManager.game.guideSprite = confirmitem.norightBtn;
                    GuideSystemUtils.nextStep(null);
                }

            }
        });

        model.onTouchEnd.Add(() =>
        {
            isShow = false;
            // When the limit or gold check fails, the touch end stops here and no tip is
            // refreshed.
            if (!checkCanBuild(false)) return;

            startTouchPos = new Vector3(0, 0, 0);

            showTip();
        });

    }

    /// <summary>
    /// 检查能否建造
    /// </summary>
    /// <returns></returns>
    bool checkCanBuild(bool isShow)
    {
        int buildPrice = factroyConfig.gold;
        bool hasBycanBuild = CurrencySystemUtils.checkCurrency(CurrencySystemUtils.CURRENCY_TYPE_GOLD, buildPrice);

        // With factorymax 3 and three factories of this subtype already built, maxLimit is true
        // and placement is refused.
        bool maxLimit = GameManager.game.buildManager.factroyManager.getFactroyOfSubType(selfIndex).Count >= factroyConfig.factorymax;



        // The limit tip takes precedence over the gold tip; with isShow false, no tip is shown and
        // the combined result below decides.
        if (maxLimit && isShow)
        {
            Utils.Tip("目标建筑已达上限！");
            return false;
        }
        if (!hasBycanBuild && isShow)
        {
            Utils.Tip("金币不足");
            return false;
        }

        return !maxLimit && hasBycanBuild;
    }

    public override void onUpdate(int dt)
    {
        base.onUpdate(dt);

        // Nothing else runs until the global touch callback has reported a press.
        if (!isMouseDown)
        {
            return;
        }

        Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
        Vector2Int pos = GameManager.game.objectDetector.RaycastGround(ray);

        //更新模型位置
        StructureModel modelGo = GameManager.game.buildManager.buildGoSM;


        if (modelGo)
        {
            //设置2套控制的位置
            if (confirmitem != null)
            {
                ItemConfirm item = (ItemConfirm)confirmitem;
                item.rightBtn.enabled = GameManager.game.buildManager.getPlaceDir(modelGo) >= 0;
                item.norightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
                if (GuideSystemUtils.getCurGuideStep() == "4_3")
                {
                    TopGuildePanelLogic.selfModel.logic.curHand.displayObject.visible = item.norightBtn.enabled;
                    if (item.norightBtn.enabled) TopGuildePanelLogic.selfModel.logic.resetHand();
                }
            }

            // A press on any cell the factory holds latches model dragging: camera gestures are
            // turned off and the factory follows the pointer's cell each frame.
            if (GameManager.game.buildManager.getModelHoldPosition(modelGo).Contains(pos) || isDragModel)
            {
                cameraMovement.isGesture = false;
                isDragModel = true;

                GameManager.game.buildManager.factroyManager.buildStructure(selfIndex, pos);
                if (tipitem != null) tipitem.logic.hideModel();

                return;
            }

            //拖动地图
            if (!dragMapStartPos.HasValue)
            {
                // The first frame of a press away from the factory records its start; later frames
                // hand gestures to the camera.
                dragMapStartPos = Input.mousePosition;
                return;
            }

            cameraMovement.isGesture = true;
        }
    }

    void setMouseDown(bool isDown)
    {
        isMouseDown = isDown;
        isDragModel = false;

        // A release not over UI at exactly the recorded start counts as a tap and moves the
        // factory to the tapped cell; then the record is cleared and camera gestures are restored.
        if (!isDown && !Stage.isTouchOnUI)
        {
            Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
            Vector2Int pos = GameManager.game.objectDetector.RaycastGround(ray);

            //原来什么都没有移
            if (dragMapStartPos != null && Input.mousePosition == dragMapStartPos)
            {
                GameManager.game.buildManager.factroyManager.buildStructure(selfIndex, pos);
            }

            dragMapStartPos = null;
            cameraMovement.isGesture = true;
        }


        showTip();
    }

    public void showTip()
    {
        // There is no tip until the confirm widget exists.
        if (confirmitem == null)
        {
            return;
        }

        if (GameManager.game.buildManager.buildGoSM != null)
        {
            int placeDir = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM);

            string message = "";
            // The values -3, -2 and -1 each choose a rejection message; other negative values
            // leave it empty.
            if (placeDir == -3)
            {
                message = "[color=#e35f4d]地块未解锁，无法建筑！[/color]";
            }
            else if (placeDir == -2)
            {
                message = "[color=#e35f4d]与其他建筑重叠，无法建造！[/color]";
            }
            else if (placeDir == -1)
            {
                message = "[color=#e35f4d]必须沿着道路建造！[/color]";
            }

            // A valid spot hides any existing tip; otherwise the tip is reused or created once on
            // the temporary factory.
            if (placeDir >= 0)
            {
                if (tipitem != null && tipitem.logic != null) tipitem.logic.hideModel();
                return;
            }

            if (tipitem != null && tipitem.logic != null)
            {
                tipitem.logic.showModel(message);
                return;
            }

            EventAddSceneItemData eventdata = ItemTipLogic.create(GameManager.game.buildManager.buildGoSM, message);
            tipitem = (ItemTip)eventdata.item;
        }
    }
    public override void doDispose()
    {
        base.doDispose();
        // Removing the handler has no effect for locked entries, which never added it.
        STouchControl.touchOneFunc -= setMouseDown;
    }
}
