/*
 * Drives one service-building button in the build panel and the drag-to-place flow it starts. init
 * fills the button from a GServicebuildingConfig, and listenHandler hooks touch events only for
 * unlocked entries. Dragging more than 80 pixels upward off the button spawns or moves a temporary
 * structure through cityServerManager, creates a confirm widget once and hides the panel. While
 * the global touch callback reports a press, onUpdate either drags that structure or lets the
 * camera pan, and showTip explains why a spot is rejected. The confirm callbacks then save or
 * remove the temporary structure and restore the UI.
 */
using FairyGUI;
using ShineEngine;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The confirm and tip widgets this logic creates are shared by the touch closures, onUpdate,
/// setMouseDown and showTip.
/// </summary>
public class ItemCityServerLogic : ItemLogic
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
    public Action hideCityServerPanel;
    private GServicebuildingConfig cityServerConfig;//数据
    public ItemTip tipitem;

    private CameraMovement cameraMovement;
    /// <summary>
    /// Config id, used both as the key for the build-index price step and as the id passed to
    /// buildStructure.
    /// </summary>
    private int selfIndex;//自己的index
    private Vector3 startTouchPos;
    /// <summary>
    /// Keeps repeated touch-move events within one drag from creating more than one confirm widget;
    /// both confirm callbacks clear it.
    /// </summary>
    private bool IsAlreadyShow;//是否已经创建过confirm对象
    private bool isMouseDown;
    /// <summary>
    /// Latched true once a press starts on the structure's cells, so the rest of that press keeps
    /// dragging the model even after the pointer leaves them; every press change resets it.
    /// </summary>
    private bool isDragModel;
    /// <summary>
    /// Screen position where a press away from the structure began; null means none is recorded
    /// yet. setMouseDown compares it with the release position to tell a tap from a pan.
    /// </summary>
    private Vector3? dragMapStartPos;

    private ItemCityServer model { get { return (ItemCityServer)this._model; } }

    private ItemConfirm confirmitem;//交互型对象
    /// <summary>
    /// 设置数据
    /// param0 数据
    /// return void
    /// </summary>
    public void init(GServicebuildingConfig config)
    {
        selfIndex = config.id;
        cityServerConfig = config;

        model.cityServerName.text = cityServerConfig.name;
        model.cityServerIcon.asLoader.url = "ui://UIBuildButtonView/" + cityServerConfig.icon;
        // Index 1 means unlocked (player level at or above unlocklevel) and 0 means locked;
        // listenHandler reads it, so it must be set first.
        model.lockHouse.selectedIndex = GPlayer.data.user.lv >= cityServerConfig.unlocklevel ? 1 : 0;

        cameraMovement = GameManager.game.mainCamera.GetComponent<CameraMovement>();


        //注册点击
        model.onClick.Add(onClickHandler);

        listenHandler();


        //点击发电站创建范围
        if (cityServerConfig.servicetype == 4)//发电厂
        {
            // For this service type, turns on the radiation range of every existing structure of
            // the same type; when there are none, setHouseEffect is called for the Power type with
            // an empty cell list.
            List<StructureModel> buildList = GameManager.game.buildManager.getModelOfType(EBuildType.CityServer);
            List<StructureModel> powerList = new List<StructureModel>();

            foreach (StructureModel sm in buildList)
            {
                var smConfig = GServicebuildingConfig.getG(sm.data.subtype);
                if (smConfig.servicetype == cityServerConfig.servicetype)
                {
                    powerList.Add(sm);
                    GameManager.game.buildManager.cityServerManager.setRadiationRange(sm, true, false);
                }
            }

            if (powerList.Count <= 0)
            {
                GameManager.game.buildManager.cityServerManager.setHouseEffect((int)CityServerType.Power, new List<Vector2Int>());
            }
        }

        areaGuangAni();
    }


    /// <summary>
    /// 领地光圈动画
    /// </summary>
    public void areaGuangAni()
    {
        // Shrinks to 0.8 over 0.5 s, grows back to 1 over 0.5 s, then calls itself from the
        // completion callback, giving a 1 s pulse that repeats with no exit of its own.
        model.areaGuang.TweenScale(new Vector2(0.8f, 0.8f), 0.5f).OnComplete(() =>
        {
            model.areaGuang.TweenScale(new Vector2(1, 1), 0.5f).OnComplete(areaGuangAni);
        });
    }

    public void onClickHandler()
    {
        Utils.playsound(GameSound.commonButton);
        InfoPanelData data = new InfoPanelData();
        data.infoName = cityServerConfig.name;
        data.lockLevel = cityServerConfig.unlocklevel;
        // The price grows with the build index: gold 100, goldadd 50 and index 2 give 100 + 2 * 50
        // = 200. checkCanBuild uses the same formula.
        data.buildPrice = cityServerConfig.gold + MapSystemUtils.getBuildIndex(EBuildType.CityServer, selfIndex) * cityServerConfig.goldadd;
        data.x = model.position.x;
        showInfo(data);
    }

    /// <summary>
    /// 监听处理
    /// </summary>
    void listenHandler()
    {
        // Locked entries get no touch handlers and no global touch subscription, so clicking them
        // only shows info.
        if (model.lockHouse.selectedIndex == 0)
        {
            Ctrl.print("未解锁");
            return;
        }
        STouchControl.touchOneFunc += setMouseDown;
        model.onTouchBegin.Add((EventContext context) =>
        {
            startTouchPos = Input.mousePosition;
            // Capturing keeps move and end events coming to this button after the pointer leaves
            // it.
            context.CaptureTouch();
        });

        // Shared by the move and end closures, so the gold tip appears only on the first
        // qualifying move of a drag; onTouchEnd resets it.
        bool isShow = false;

        model.onTouchMove.Add(() =>
        {
            // Only a pointer more than 80 pixels above the touch start counts: a start at y 300
            // and a current y of 390 qualifies, while smaller or downward moves are ignored.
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

                // Places or moves the temporary structure to the cell under the pointer on every
                // qualifying move.
                GameManager.game.buildManager.cityServerManager.buildStructure(selfIndex, pos);

                // The confirm widget is attached 50 units above the temporary structure's
                // GameObject; the first callback accepts the placement and the second cancels it.
                if (!IsAlreadyShow)
                {
                    IsAlreadyShow = true;

                    //选到容器上面有变化
                    EventAddSceneItemData eventdata = ItemConfirmLogic.create(GameManager.game.buildManager.buildGoSM.gameObject, new Vector2(0, 50),
                        (logic) =>
                        {
                            // Accepting during guide step 3_4 reports the step's end and the next
                            // step's start, points the guide at the panel's close button, clears
                            // the guide flag on the first list item and advances the guide.
                            if (GuideSystemUtils.getCurGuideStep() == "3_4")
                            {
                                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "3_4", "完成3_4引导");

                                OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "3_5", "关闭发电厂界面");
                                GameManager.game.guideSprite = UICityServerPanelLogic.cityPanel.closePanelBtn;

                                ItemCityServer item0 = ((GComponent)UICityServerPanelLogic.cityPanel.cityServerList).GetChildAt(0) as ItemCityServer;
                                item0.isguide.selectedIndex = 0;

                                GuideSystemUtils.nextStep(null);
                            }

                            Utils.playsound(GameSound.housePlace);
                            ItemConfirmLogic confirm = (ItemConfirmLogic)logic;
                            // Commits the temporary structure before the UI is restored and the
                            // tip is disposed.
                            GameManager.game.buildManager.cityServerManager.saveTempModel();//保存编辑中的建筑
                            setMentVisible();//恢复ui
                            if (tipitem != null)
                            {
                                tipitem.Dispose();
                                tipitem = null;
                            }

                            // After placement, water, gas and electricity types redraw their
                            // network lines for this service type.
                            if (cityServerConfig.servicetype == (int)CityServerType.Water ||
                            cityServerConfig.servicetype == (int)CityServerType.Gas ||
                            cityServerConfig.servicetype == (int)CityServerType.Electricity)
                            {
                                GameManager.game.buildManager.refreshLine(cityServerConfig.servicetype);
                            }

                            // Turns on the range of every structure of this type, which now
                            // includes the one just saved.
                            if (cityServerConfig.servicetype == (int)CityServerType.Power)
                            {
                                foreach (StructureModel sm in GameManager.game.buildManager.getModelOfType(EBuildType.CityServer))
                                {
                                    var config = GServicebuildingConfig.getG(sm.data.subtype);
                                    if (config.servicetype == cityServerConfig.servicetype)
                                    {
                                        GameManager.game.buildManager.cityServerManager.setRadiationRange(sm, true, false);
                                    }
                                }
                            }

                            if (cityServerConfig.servicetype == (int)CityServerType.Park)
                            {
                                GameManager.game.buildManager.cityServerManager.addCubeToHouse();
                            }

                            IsAlreadyShow = false;
                            // Disposes this button logic, then the confirm widget.
                            this.dispose();
                            confirm.model.Dispose();
                        },
                        (logic) =>
                        {
                            // Cancelling during guide step 3_4 points the guide back at the first
                            // list item, recreates the 3_3 guide point and returns the guide to
                            // step 3_3.
                            if (GuideSystemUtils.getCurGuideStep() == "3_4")
                            {
                                GameManager.game.guideSprite = ((GComponent)UICityServerPanelLogic.cityPanel.cityServerList).GetChildAt(0);
                                GameManager.game.mapBlockManager.instanceGuidePointOf3_3();
                                GuideSystemUtils.returnStep(null, "3_3");
                            }

                            ItemConfirmLogic confirm = (ItemConfirmLogic)logic;
                            setMentVisible();//恢复ui

                            if (tipitem != null)
                            {
                                tipitem.Dispose();
                                tipitem = null;
                            }

                            if (cityServerConfig.servicetype == (int)CityServerType.Power)
                            {
                                StructureModel power = GameManager.game.buildManager.buildGoSM;
                                var config = GServicebuildingConfig.getG(power.data.subtype);
                                if (config.servicetype == cityServerConfig.servicetype)
                                {
                                    // Runs on the temporary structure while it still exists,
                                    // because removeTempModel is called last.
                                    GameManager.game.buildManager.cityServerManager.setRadiationRange(power, true, true);
                                }
                            }


                            IsAlreadyShow = false;
                            confirm.model.Dispose();
                            GameManager.game.buildManager.cityServerManager.removeTempModel();
                        });
                    hideCityServerPanel();

                    confirmitem = (ItemConfirm)eventdata.item;

                }

                //设置2套控制的位置
                if (confirmitem != null)
                {
                    ItemConfirm item = (ItemConfirm)confirmitem;
                    // Both confirm buttons are enabled only while getPlaceDir returns 0 or more;
                    // negative values mark a rejected spot.
                    item.rightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
                    item.norightBtn.enabled = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM) >= 0;
                }


                // A qualifying move during guide step 3_3 moves the guide to step 3_4 and points
                // it at the confirm widget's norightBtn.
                if (GuideSystemUtils.getCurGuideStep() == "3_3")
                {
                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", "3_3", "完成3_3引导");

                    OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", "3_4", "点击发电厂对号按钮");
                    GameManager.game.guideSprite = confirmitem.norightBtn;
                    GuideSystemUtils.nextStep(null);
                }

            }
        });

        model.onTouchEnd.Add(() =>
        {
            isShow = false;
            // When gold is short, the touch end stops here and startTouchPos is left as it was.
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
        // The result is returned whether or not the tip is shown; isShow only controls the tip.
        int buildPrice = cityServerConfig.gold + MapSystemUtils.getBuildIndex(EBuildType.CityServer, selfIndex) * cityServerConfig.goldadd;
        bool hasBycanBuild = CurrencySystemUtils.checkCurrency(CurrencySystemUtils.CURRENCY_TYPE_GOLD, buildPrice);
        if (!hasBycanBuild && isShow) Utils.Tip("金币不足");

        return hasBycanBuild;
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

                //引导手指显示
                if (GuideSystemUtils.getCurGuideStep() == "3_4")
                {
                    // During guide step 3_4 the guide hand is visible only while the spot is
                    // valid, and resetHand runs on each such frame.
                    TopGuildePanelLogic.selfModel.logic.curHand.displayObject.visible = item.norightBtn.enabled;
                    if (item.norightBtn.enabled) TopGuildePanelLogic.selfModel.logic.resetHand();
                }
            }

            // A press on any cell the structure holds switches to model dragging: camera gestures
            // are turned off, the structure follows the pointer's cell each frame, and the tip is
            // hidden.
            if (GameManager.game.buildManager.getModelHoldPosition(modelGo).Contains(pos) || isDragModel)
            {
                cameraMovement.isGesture = false;

                isDragModel = true;
                GameManager.game.buildManager.cityServerManager.buildStructure(selfIndex, pos);
                if (tipitem != null) tipitem.logic.hideModel();

                return;
            }

            //拖动地图
            if (!dragMapStartPos.HasValue)
            {
                // The first frame of a press away from the structure records its start and
                // returns; later frames hand gestures to the camera.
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
        // structure to the tapped cell; the record is then cleared and camera gestures are
        // re-enabled.
        if (!isDown && !Stage.isTouchOnUI)
        {
            Ray ray = GameManager.game.mainCamera.ScreenPointToRay(Input.mousePosition);
            Vector2Int pos = GameManager.game.objectDetector.RaycastGround(ray);

            //原来什么都没有移
            if (dragMapStartPos != null && Input.mousePosition == dragMapStartPos)
            {
                GameManager.game.buildManager.cityServerManager.buildStructure(selfIndex, pos);
            }

            dragMapStartPos = null;
            cameraMovement.isGesture = true;
        }




        // Runs on both press and release, refreshing the tip for the current spot.
        showTip();
    }

    public void showTip()
    {
        // There is no tip until a placement has started and the confirm widget exists.
        if (confirmitem == null)
        {
            return;
        }

        if (GameManager.game.buildManager.buildGoSM != null)
        {
            int placeDir = GameManager.game.buildManager.getPlaceDir(GameManager.game.buildManager.buildGoSM);
            string message = "";
            // The values -3, -2 and -1 each pick a rejection message; any other negative value
            // leaves the message empty.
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

            // A valid spot hides any existing tip rather than disposing it.
            if (placeDir >= 0)
            {
                if (tipitem != null && tipitem.logic != null) tipitem.logic.hideModel();
                return;
            }

            // An existing tip is reused with the new message; only the first rejection creates
            // one, attached to the temporary structure.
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
        // Removing the handler has no effect when listenHandler never added it, as for locked
        // entries.
        STouchControl.touchOneFunc -= setMouseDown;
    }
}
