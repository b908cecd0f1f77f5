/*
 * Drives the build menu's buttons. Opening the menu registers map long-press and click handlers,
 * fills the service icon list, and wires the road, house and factory buttons to hide the menu and
 * open their placement panels. Other views reach the live menu through the static selfModel and
 * bring it back with showPanel after hidePanel. Every update runs refreshGuide, which shows
 * buttons by tutorial stage. About once per 1000 units of dt the update also recomputes the
 * red-dot badges, and the city badge check sets each service icon's state as well.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using ShineEngine;
using IFix;
using System;

[Hotfix]
public class UIBuildButtonViewLogic : BaseLogic
{
  private int longEventKey;
  private int clickEventKey;
  /// <summary>
  /// Accumulates dt between badge refreshes in onUpdate and is reset to 0 once it reaches 1000.
  /// </summary>
  private int timer = 0;
  public static UIBuildButtonView selfModel;
  /// <summary>
  /// Child logic registered by bindChilds in both constructors for the liveTypeList sub-view.
  /// </summary>
  private UICityTypeLogic liveTypeListLogic;
  /// <summary>
  /// Kept so doDispose can remove the same delegate that was added to Stage.inst.onTouchBegin.
  /// </summary>
  private EventCallback0 stageTouchCallback;

  public override void onShow()
  {
    model.guideButton.visible = false;
    // Static handle read by hidePanel, showPanel, getRoadBtn and UICityServerPanelLogic. It is
    // cleared in doDispose, so showPanel opens a new view after the menu has been disposed.
    selfModel = model;
    // These listener keys are released in doDispose. The onTouchBegin handler below is also
    // removed there.
    longEventKey = GTouchManager.touchMgr.addLongPressListener(GameManager.game.buildManager.longPress);
    clickEventKey = GTouchManager.touchMgr.addClickListener(GameManager.game.buildManager.clickBuild);
    // Fills typeList before the cityButton handler can run, since under step 3_1 that handler
    // picks child 1 as the guide target.
    initLiveIcon();
    GameManager.game.mapBlockManager.setMapGrid(false);
    // Each placement button follows one order: sound, open its panel, show the map grid, apply
    // setOtherTagMaterials with its building tag, then hide this menu through hidePanel.
    model.roadButton.onClick.Add(() =>
    {
      Utils.playsound(GameSound.commonButton);
      UIRoadPanelLogic.show();
      GameManager.game.mapBlockManager.setMapGrid(true);
      GameManager.game.buildManager.setOtherTagMaterials("Road");
      hidePanel();
    });
    model.houseButton.onClick.Add(() =>
    {
      Utils.playsound(GameSound.commonButton);
      UIHousePanelLogic.show();
      GameManager.game.mapBlockManager.setMapGrid(true);
      GameManager.game.buildManager.setOtherTagMaterials("House");
      hidePanel();
    });
    model.factroyButton.onClick.Add(() =>
    {
      Utils.playsound(GameSound.commonButton);
      UIFactoryPanelLogic.show();
      GameManager.game.mapBlockManager.setMapGrid(true);
      GameManager.game.buildManager.setOtherTagMaterials("Factory");
      hidePanel();
    });
    model.cityButton.onClick.Add(() =>
    {
      Utils.playsound(GameSound.commonButton);
      // showLiveIcon index 1 shows the service icon list and index 0 collapses it, so each click
      // flips between them.
      if (model.showLiveIcon.selectedIndex == 1)
      {
        model.showLiveIcon.selectedIndex = 0;
      }
      else
      {
        model.showLiveIcon.selectedIndex = 1;
      }
      // Moves the tutorial from 3_1 to 3_2 after logging the end and start events, and points the
      // guide at the second service icon.
      if (GuideSystemUtils.getCurGuideStep() == "3_1")
      {
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[2] { "3_1", "完成3_1引导" });
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[2] { "3_2", "点击电按钮" });
        GameManager.game.guideSprite = model.liveTypeList.typeList.GetChildAt(1);
        GameManager.game.guideSprite.position = new Vector3(127, 0, 0);
        GuideSystemUtils.nextStep(null);
      }
    });
    // Tapping the scene outside any UI collapses an open icon list. Touches on UI are ignored so
    // button clicks are not undone.
    stageTouchCallback = () =>
    {
      if (Stage.isTouchOnUI)
      {
        return;
      }
      if (model.showLiveIcon.selectedIndex == 1)
      {
        model.showLiveIcon.selectedIndex = 0;
      }
    };
    Stage.inst.onTouchBegin.Add(stageTouchCallback);
    // Each tutorial step that waits on one of these buttons makes it the guide target. Other steps
    // leave guideSprite unchanged.
    if (GuideSystemUtils.getCurGuideStep() == "2_1")
    {
      GameManager.game.guideSprite = model.roadButton;
    }
    if (GuideSystemUtils.getCurGuideStep() == "3_1")
    {
      GameManager.game.guideSprite = model.cityButton;
    }
    if (GuideSystemUtils.getCurGuideStep() == "4_1")
    {
      GameManager.game.guideSprite = model.factroyButton;
    }
    if (GuideSystemUtils.getCurGuideStep() == "6_1")
    {
      GameManager.game.guideSprite = model.houseButton;
    }
  }
  /// <summary>
  /// Reads the static handle, so it only works while a menu view is shown and not yet disposed.
  /// </summary>
  public static GObject getRoadBtn()
  {
    return selfModel.roadButton;
  }

  public void initLiveIcon()
  {
    // Reads configs by keys 1 through Count, so it expects IDs to run contiguously from 1. Each
    // pooled ItemLiveIcon gets one config.
    IntObjectMap<GServicetypeConfig> configList = GServicetypeConfig.getGDic();
    for (int i = 1; i <= configList.Count; i++)
    {
      ((ItemLiveIcon)model.liveTypeList.typeList.AddItemFromPool()).logic.onInit(configList[i]);
    }
  }

  public override void onUpdate(int dt)
  {
    base.onUpdate(dt);
    // Example: with dt of 16 per call, timer reaches 1008 on the 63rd call, the badges refresh,
    // and timer restarts at 0, dropping the 8 left over.
    timer += dt;
    if (timer >= 1000)
    {
      timer = 0;
      model.houseButton.showred.selectedIndex = getHouseRed() ? 1 : 0;
      model.factroyButton.showred.selectedIndex = getFactroyRed() ? 1 : 0;
      model.cityButton.showred.selectedIndex = getCityRed() ? 1 : 0;
    }
    // Runs on every call, not only on the 1000 tick, so a button appears as soon as the guide step
    // changes.
    refreshGuide();
  }

  public bool getHouseRed()
  {
    // True while the level's house cap exceeds the houses on the ground. For example, a cap of 5
    // with 3 built gives 2 > 0.
    return GLeveConfig.getG(UserSystemUtils.getUserLv()).neshousemax - GameManager.game.buildManager.houseManager.getGroundBuildNumber() > 0;
  }
  public bool getFactroyRed()
  {
    IntObjectMap<GFactoryConfig> dict = GFactoryConfig.getGDic();
    // Returns true as soon as one entry is under its factorymax and its unlocklevel is reached.
    // Returns false if none qualify or the dictionary is empty.
    for (int i = 0; i < dict.Count; i++)
    {
      GFactoryConfig factoryConfig = dict[i + 1];
      if (GameManager.game.buildManager.factroyManager.getFactroyOfSubType(i).Count < factoryConfig.factorymax && UserSystemUtils.getUserLv() >= factoryConfig.unlocklevel)
      {
        return true;
      }
    }
    return false;
  }

  public bool getCityRed()
  {
    // Besides returning the badge flag, sets each service icon's state: 2 when the service is not
    // open, 1 when some house lacks it, and 0 when every house is served.
    bool redactive = false;
    GServicetypeConfig.getGDic().forEach((index, config) =>
    {
      int type = config.ID;
      bool isServer = true;
      if (CityServerSystemUtils.isOpenServer(type))
      {
        // Stops at the first unserved house, because one is enough to mark the type and raise the
        // badge.
        foreach (KeyValuePair<string, SDBuildData> keyValue in MapSystemUtils.getBuilds())
        {
          SDBuildData buildData = keyValue.Value;
          if (buildData.type == EBuildType.House)
          {
            if (!CityServerSystemUtils.isServer(type, buildData))
            {
              getLive(type).logic.setState(1);
              isServer = false;
              redactive = true;
              break;
            }
          }
        }
        if (isServer)
        {
          getLive(type).logic.setState(0);
        }
      }
      else
      {
        getLive(config.ID).logic.setState(2);
      }
    });
    return redactive;
  }

  public ItemLiveIcon getLive(int servertype)
  {
    // Scans typeList linearly for a matching config ID and returns null when no icon carries that
    // type.
    for (int i = 0; i < model.liveTypeList.typeList.numChildren; i++)
    {
      ItemLiveIcon item = (ItemLiveIcon)model.liveTypeList.typeList.GetChildAt(i);
      if (item.logic.selfConfig.ID == servertype)
      {
        return item;
      }
    }
    return null;
  }
  public void onGetSysRegisters()
  {

  }
  public override void doDispose()
  {
    // Removes the exact delegate added in onShow. Nulling it keeps a second dispose from removing
    // it again.
    if (stageTouchCallback != null)
    {
      Stage.inst.onTouchBegin.Remove(stageTouchCallback);
      stageTouchCallback = null;
    }
    // Clears the static handle only if it still points at this view, so disposing an older view
    // cannot wipe a newer view's handle.
    if (selfModel != null && selfModel == model)
    {
      selfModel = null;
    }
    base.doDispose();
    GTouchManager.touchMgr.removeListener(longEventKey);
    GTouchManager.touchMgr.removeListener(clickEventKey);
  }

  public static void hidePanel()
  {
    // Collapses the icon list so it is closed when showPanel makes the menu visible again. This
    // needs a live view, because selfModel is dereferenced directly.
    selfModel.showLiveIcon.selectedIndex = 0;
    selfModel.displayObject.visible = false;
    GameManager.game.isBuildView = true;
  }

  public static void showPanel()
  {
    // Reuses the hidden view if it still exists. After doDispose has cleared the handle, a fresh
    // menu is opened instead.
    if (selfModel != null)
    {
      selfModel.displayObject.visible = true;
    }
    else
    {
      show();
    }
    GameManager.game.isBuildView = false;
  }

  public void refreshGuide()
  {
    if (model != null)
    {
      // Uses the number before the underscore as the tutorial stage. For example, "3_1" gives 3,
      // which shows road (3>1) and city (3>2) while factory (needs >3) and house (needs >5) stay
      // hidden.
      string[] guide = GuideSystemUtils.getCurGuideStep().Split('_');
      model.roadButton.visible = int.Parse(guide[0]) > 1;
      model.houseButton.visible = int.Parse(guide[0]) > 5;
      model.factroyButton.visible = int.Parse(guide[0]) > 3;
      model.cityButton.visible = int.Parse(guide[0]) > 2;
    }
  }
  private UIBuildButtonView model { get { return (UIBuildButtonView)_model; } }
  private UIBuildButtonViewData showData { get { return (UIBuildButtonViewData)_showData; } }

  public UIBuildButtonViewLogic() : base("UIBuildButtonView")
  {
    bindChilds();
  }
  public UIBuildButtonViewLogic(string name = "") : base(name)
  {
    bindChilds();
  }

  /// <summary>
  /// Registers the icon list child. newData stores that child's data under the matching
  /// liveTypeList key.
  /// </summary>
  private void bindChilds()
  {
    base.bindChild(liveTypeListLogic = new UICityTypeLogic(UIBuildButtonView.LIVETYPELIST));
  }
  public override string getModelName() { return "UIBuildButtonView"; }
  public override int getViewType() { return 3; }
  public override string getPackageName() { return "UIBuildButtonView"; }
  public static UIBuildButtonViewData newData()
  {
    UIBuildButtonViewData data = new UIBuildButtonViewData();
    data.liveTypeListData = new UICityTypeData();
    data.__childDataDict["liveTypeList"] = data.liveTypeListData;
    return data;
  }
  public override IShowData getData()
  {
    return newData();
  }

  private static IntIntMap serialIDDict = new IntIntMap();

  /// <summary>
  /// Every call adds a new view and records its serial ID, which dispose(-1) uses to remove all
  /// views opened this way.
  /// </summary>
  public static int show(UIBuildButtonViewData showData = null)
  {
    if (showData == null)
    {
      showData = UIBuildButtonViewLogic.newData();
    }

    int serialID = GameC.fgui.addView(new UIBuildButtonViewLogic(), showData);
    serialIDDict[serialID] = serialID;
    return serialID;
  }
  public static void dispose(int serialID = -1)
  {
    if (serialID == -1)
    {
      int[] keys = serialIDDict.getKeys();
      for (int i = 0; i < keys.Length; ++i)
      {
        GameC.fgui.removeView(keys[i], false);
      }
    }
    else
    {
      GameC.fgui.removeView(serialID, false);
    }
  }
}
