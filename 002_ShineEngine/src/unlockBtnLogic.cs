/*
 * Item logic for the unlockBtn model that writes a log line when shown and when disposed; updates
 * do nothing.
 */
using ShineEngine;

public class unlockBtnLogic:ItemLogic
{
	private unlockBtn model
    {
		get { return (unlockBtn)_model;}
	}

	/** 显示 */
	public override void onShow()
	{
        Ctrl.log("[unlockBtn] model 显示完成 ...");
	}
	
	/** 更新(包括tick和显示中) */
	public override void onUpdate(int dt)
	{
	}
	
	/** 析构 */
	public override void onDispose()
	{
        Ctrl.log("[unlockBtn] model 销毁完成 ...");

	}
}
