/*
 * Only logs each lifecycle stage of a view logic created with an empty name; it overrides no
 * model, package or view-type getters, and its paired data class carries no fields.
 */
using ShineEngine;

/// <summary>
/// UIFactroyPanel逻辑
/// </summary>
public class UIFactroyPanelLogic:BaseLogic
{
	/// <summary>
	/// Passes an empty name to BaseLogic, unlike the other panel logics, which pass their model
	/// name.
	/// </summary>
	public UIFactroyPanelLogic():base("")
	{
	}

	public override void onCreate()
	{
		Ctrl.log("[UIFactroyPanel] logic 构建完成 ...");
	}

	public override void onLoadStart()
	{
		Ctrl.log("[UIFactroyPanel] 开始加载 model ...");
	}

	public override void onLoadEnd()
	{
		Ctrl.log("[UIFactroyPanel] model 加载完成 ...");
	}

	public override void onShow()
	{
		Ctrl.log("[UIFactroyPanel] model 显示 ...");
	}

	public override void onEnterStart()
	{
		Ctrl.log("[UIFactroyPanel] model 开始入场动作 ...");
	}

	public override void onEnterEnd()
	{
		Ctrl.log("[UIFactroyPanel] model 完成入场动作 ...");
	}

	public override void onUpdate(int dt)
	{
	}

	public override void onExitStart()
	{
		Ctrl.log("[UIFactroyPanel] model 开始离场动作 ...");
	}

	public override void onExitEnd()
	{
		Ctrl.log("[UIFactroyPanel] model 完成离场动作 ...");
	}

	public override void onDispose()
	{
		Ctrl.log("[UIFactroyPanel] model 销毁完成 ...");
	}
}

public class UIFactroyPanelData:IShowData
{
}
