/*
 * Drives the startup loading screen. Once its own model has loaded, it opens the bubble view, then
 * the scene UI view, then the city scene, each from the previous one's callback, while onUpdate
 * fills the progress bar over about 2000 units of dt. The screen closes only when the bar is full
 * and the city scene has reported done. It then starts the background music and disposes every
 * open instance, and onDispose shows the user and build-button views.
 */
using FairyGUI;
using ShineEngine;

public class UILoadingLogic : BaseLogic
{
	/// <summary>
	/// Set by the city scene's completion callback and reset to false when the close is scheduled,
	/// so the timeout is queued only once.
	/// </summary>
	private bool sceneLoadend;
	private bool selfModelLoadend;
	public override void onCreate()
	{
		Ctrl.log("[UILoading] logic 构建完成 ...");
	}

	public override void onLoadStart()
	{
		Ctrl.log("[UILoading] 开始加载 model ...");
	}

	public override void onLoadEnd()
	{
        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_load_asset_start", "开始loading");
        // onUpdate does nothing until this flag is set, so the bar starts moving only after the
        // model and its loadingBar exist.
        selfModelLoadend = true;
		model.loadingBar.value = 0;
		SceneBubbleViewData bubbleData = SceneBubbleViewLogic.newData();
		bubbleData.callback = () =>
		{
			SceneUIViewData uiData = SceneUIViewLogic.newData();
			uiData.callback = () =>
			{
				GameC.scene.openScene(new CityScene((index) =>
				{
					sceneLoadend = true;
				}));
			};
			SceneUIViewLogic.show(uiData);
		};
		SceneBubbleViewLogic.show(bubbleData);
	}

	public override void onShow()
	{
		Ctrl.log("[UILoading] model 显示 ...");
	}

	public override void onEnterStart()
	{
		Ctrl.log("[UILoading] model 开始入场动作 ...");
	}

	public override void onEnterEnd()
	{
		Ctrl.log("[UILoading] model 完成入场动作 ...");
	}

	int alltimer = 2000;
	public override void onUpdate(int dt)
	{
		if (selfModelLoadend == true)
		{
			if (model.loadingBar.value < model.loadingBar.max)
			{
				// The step is max/2000 per unit of dt. With max 100 and dt 16 the bar gains 0.8
				// per call, so it fills in about 2000 dt units whatever the frame rate.
				model.loadingBar.value += model.loadingBar.max / (float)alltimer * dt;
				if (model.loadingBar.value >= model.loadingBar.max)
				{
					// Clamps any overshoot from the last step so that value never stays above max.
					model.loadingBar.value = model.loadingBar.max;
				}
			}
			else
			{
				if (sceneLoadend == true)
				{
					//继续不需要这个计时器
					sceneLoadend = false;
					// The close runs through a timer with a delay of 1 instead of inside onUpdate
					// itself.
					TimeDriver.instance.setTimeOut(() => {
						MainC.audio.playMusic("sound/BGM.mp3", true, true);
						dispose(-1);

                        OhayooSdkSystemUtils.ohayooDot("ohayoo_game_load_asset_end", "完成loading");
					}, 1);

				}
			}
		}
	}

	public override void onExitStart()
	{
		Ctrl.log("[UILoading] model 开始离场动作 ...");
	}

    public override void onExitEnd()
    {
		Ctrl.log("[UILoading] model 完成离场动作 ...");
	}

	public override void onDispose()
    {
        UIUserViewLogic.show();
        UIBuildButtonViewLogic.show();
    }

	//================ get|set ====================
	private new UILoading model
    {
        get
        {
			return (UILoading)_model;
		}
    }

	private new UILoadingData showData
    {
        get
        {
			return (UILoadingData)_showData;
		}
    }

	//================ static ====================

	//构造函数
	public UILoadingLogic() : base("UILoading")
    {
	    this.bindChilds();
	}

	public UILoadingLogic(string name="") : base(name)
    {
	    this.bindChilds();
    }

	//绑定引用
	private void bindChilds()
	{
	}	

	//viewName
	public override string getModelName()
	{
		return "UILoading";
	}

	//模块类型
	public override int getViewType()
	{
		return 3;
	}

	//resPackageName
	public override string getPackageName()
	{
		return "UILoading";
	}
	
	public static UILoadingData newData() { return new UILoadingData();}
        
	public override IShowData getData() { return newData();}


	//打开这个界面
	public static int show(UILoadingData showData=null)
	{
		if(showData==null)
		{
			showData=newData();
		}

		int serialID=GameC.fgui.addView(new UILoadingLogic(),showData);
		// The ID is stored as both key and value; dispose(-1) reads the keys to close every view
		// opened through show.
		serialIDDict[serialID]=serialID;
		return serialID;
	}

	//关闭这个界面
	public static void dispose(int serialID=-1)
	{
		// -1 closes every view recorded in serialIDDict; any other value closes only that one.
		if(serialID==-1)
		{
			int[] keys = serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
		}
		else
		{
			GameC.fgui.removeView(serialID, false);
		}
	}

	private static IntIntMap serialIDDict=new IntIntMap();
}
