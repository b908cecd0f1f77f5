/*
 * Shows the panel for one city service type. onShow fills a list with that type's buildings, plays
 * the type's background music, draws the matching map overlay and opens a statistics view. Each
 * list item receives three callbacks from this logic: one for the info popup and two for showing
 * or hiding the panel body. The close button undoes the overlays, restores the main music,
 * disposes the view and brings the build menu back through UIBuildButtonViewLogic.showPanel.
 * doDispose clears the lines, renderers, touch hook and statistics view.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using ShineEngine;
using IFix;
using System;

[Hotfix]
public class UICityServerPanelData : IShowData
{
  /// <summary>
  /// Also indexes playViewBg's clip list, so the value must lie in 1 to 5.
  /// </summary>
  public int serviceType; // 城市设施类型  1.WATER 2.ELECTRICITY 3.GARBAGE  4.FIRE  5.GRREEN

  public UICityServerPanelData()
  {
  }
}

[Hotfix]
public class UICityServerPanelLogic : BaseLogic
{
  private GList list; //列表
  private CityServerManager cityServerManager; //城市设施管理器
  public static UICityServerPanel cityPanel;

  public override void onShow()
  {
    cityPanel = model;
    playViewBg();
    cityServerManager = GameManager.game.buildManager.cityServerManager;
    // showInfo index 1 hides the info popup and index 0 shows it, so the popup starts hidden.
    model.showInfo.selectedIndex = 1;
    list = model.cityServerList.asList;
    // Lists the buildings for the requested type. Each one becomes an ItemCityServer created from
    // the UIBuildButtonView package.
    List<GServicebuildingConfig> typeCityServer = GServicebuildingConfigEx.typeCityServer[showData.serviceType];
    for (int i = typeCityServer.Count, j = 0; j < i; j++)
    {
      ItemCityServer item = (ItemCityServer)FairyGUI.UIPackage.CreateObject("UIBuildButtonView", "ItemCityServer");
      item.isguide.selectedIndex = 0;
      item.logic.init(typeCityServer[j]);
      // Items report back through these delegates, so popup and panel visibility are controlled
      // here rather than in the item.
      item.logic.showInfo = showInfoPanel;
      item.logic.setMentVisible = setMentVisible;
      item.logic.hideCityServerPanel = hidePanel;
      list.AddChild(item);
    }
    // Tutorial step 3_2 moves to 3_3 here: the first item is marked and targeted, and a guide
    // point is placed on the map.
    if (GuideSystemUtils.getCurGuideStep() == "3_2")
    {
      OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[2] { "3_2", "完成3_2引导" });
      OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[2] { "3_3", "将发电厂拖拽到有效区域" });
      GameManager.game.guideSprite = list.GetChildAt(0);
      GameManager.game.mapBlockManager.instanceGuidePointOf3_3();
      ((ItemCityServer)list.GetChildAt(0)).isguide.selectedIndex = 1;
      GuideSystemUtils.nextStep(null);
    }
    // Chooses the overlay by type: supply lines for water, electricity and recycling, coverage
    // ranges for fire buildings, and house cubes for convenience. The close handler removes the
    // fire and convenience overlays.
    if (showData.serviceType == EnumServicesType.Water || showData.serviceType == EnumServicesType.Electricity || showData.serviceType == EnumServicesType.Recycling)
    {
      GameManager.game.buildManager.refreshLine(showData.serviceType);
    }
    else if (showData.serviceType == EnumServicesType.Fire)
    {
      foreach (StructureModel model in GameManager.game.buildManager.getModelOfType(EBuildType.CityServer))
      {
        model.auras.refreshAura();
        if (GServicebuildingConfig.getG(model.data.subtype).servicetype == showData.serviceType)
        {
          GameManager.game.buildManager.cityServerManager.setRadiationRange(model, true, false);
        }
      }
    }
    else if (showData.serviceType == EnumServicesType.Convenience)
    {
      GameManager.game.buildManager.cityServerManager.addCubeToHouse();
    }
    model.closePanelBtn.onClick.Add(() =>
    {
      // Closing during 3_3 steps the tutorial back and retargets the city button. Closing at 3_5
      // advances to 4_1 on the factory button.
      if (GuideSystemUtils.getCurGuideStep() == "3_3")
      {
        GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.cityButton;
        Utils.hideGuideEffect();
        GuideSystemUtils.returnStep();
      }
      if (GuideSystemUtils.getCurGuideStep() == "3_5")
      {
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd", new string[2] { "3_5", "完成3_5引导" });
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideStart", new string[2] { "4_1", "点击工厂按钮" });
        GameManager.game.guideSprite = UIBuildButtonViewLogic.selfModel.factroyButton;
        Utils.hideGuideEffect();
        GuideSystemUtils.nextStep(null);
      }
      MainC.audio.playMusic(GameSound.BGM, true, true);
      Utils.playsound(GameSound.closeButton);
      // Removes every panel opened through show, which runs doDispose before the remaining cleanup
      // below.
      dispose();
      if (showData.serviceType == EnumServicesType.Fire)
      {
        foreach (StructureModel model in GameManager.game.buildManager.getModelOfType(EBuildType.CityServer))
        {
          if (GServicebuildingConfig.getG(model.data.subtype).servicetype == showData.serviceType)
          {
            GameManager.game.buildManager.cityServerManager.setRadiationRange(model, false, false);
          }
        }
      }
      if (showData.serviceType == EnumServicesType.Convenience)
      {
        GameManager.game.buildManager.cityServerManager.removeCubeFromHouse();
      }
      SceneBubbleViewLogic.setModelVisiable(true); 
      GameManager.game.mapBlockManager.setMapGrid(false);
      UIBuildButtonViewLogic.showPanel();
    });
    // Scene bubbles stay hidden while the panel is open. Both the close handler and doDispose turn
    // them back on.
    SceneBubbleViewLogic.setModelVisiable(false);
    // Any one-finger scene touch hides the info popup. doDispose unsubscribes this handler.
    STouchControl.touchOneFunc += hideInfoPanel;
    //显示统计面板
    UIServerInfoViewLogic.show(new UIServerInfoViewData() { serverType = showData.serviceType });
  }

  public void playViewBg()
  {
    List<string> clipNames = new List<string>();
    clipNames.Add(GameSound.waterViewBg);
    clipNames.Add(GameSound.powerViewBg);
    clipNames.Add(GameSound.rubbishViewBg);
    clipNames.Add(GameSound.fireViewBg);
    clipNames.Add(GameSound.parkViewBg);
    // serviceType 1 plays waterViewBg and 5 plays parkViewBg, so the list order must match the
    // type numbering.
    MainC.audio.playMusic(clipNames[showData.serviceType - 1],true, true);
  }

  /// <summary>
  /// 显示信息面板
  /// </summary>
  public void showInfoPanel(InfoPanelData infoData)
  {
    model.showInfo.selectedIndex = 0;
    model.infoName.text = infoData.infoName;
    // Adds the list container's x to the item's x so the popup follows scrolling, then caps the
    // result at 550. For example, 700 + 0 gives 550 and 500 + -100 gives 400.
    float x = infoData.x + list.container.x;
    if (x > 550)
    {
      x = 550;
    }
    model.infoPanel.position = new UnityEngine.Vector2(x, model.infoPanel.position.y);
    model.lockLevel.text = "解锁条件：" + infoData.lockLevel.ToString() + "级";
    model.buildPrice.text = infoData.buildPrice.ToString();
  }

  /// <summary>
  /// 隐藏信息面板
  /// </summary>
  public void hideInfoPanel(bool isdown)
  {
    model.showInfo.selectedIndex = 1;
  }

  private void setMentVisible()
  {
    model.cityServerPanel.visible = true;
  }

  private void hidePanel()
  {
    model.cityServerPanel.visible = false;
  }
  /// <summary>
  /// Runs whether the panel closes through its button or through an outside dispose call, so the
  /// general cleanup lives here.
  /// </summary>
  public override void doDispose()
  {
    STouchControl.touchOneFunc -= hideInfoPanel;
    UIServerInfoViewLogic.dispose();
    base.doDispose();
    cityPanel = null;
    Building.RevertRenderer();
    GameManager.game.buildManager.removeLine();
    SceneBubbleViewLogic.setModelVisiable(true);
    // Re-enables gestures on the main camera's CameraMovement.
    GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture = true;
  }

  private UICityServerPanel model { get { return (UICityServerPanel)_model; } }
  private UICityServerPanelData showData { get { return (UICityServerPanelData)_showData; } }

  public UICityServerPanelLogic() : base("UICityServerPanel")
  {
    bindChilds();
  }
  public UICityServerPanelLogic(string name = "") : base(name)
  {
    bindChilds();
  }

  private void bindChilds()
  {

  }
  public override string getModelName() { return "UICityServerPanel"; }
  public override int getViewType() { return 3; }
  /// <summary>
  /// The panel's assets come from the build menu's package.
  /// </summary>
  public override string getPackageName() { return "UIBuildButtonView"; }
  public static UICityServerPanelData newData()
  {
    UICityServerPanelData data = new UICityServerPanelData();
    return data;
  }
  public override IShowData getData()
  {
    return newData();
  }

  private static IntIntMap serialIDDict = new IntIntMap();

  /// <summary>
  /// Records each serial ID so dispose(-1) can remove every panel opened this way.
  /// </summary>
  public static int show(UICityServerPanelData showData = null)
  {
    if (showData == null)
    {
      showData = UICityServerPanelLogic.newData();
    }

    int serialID = GameC.fgui.addView(new UICityServerPanelLogic(), showData);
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
