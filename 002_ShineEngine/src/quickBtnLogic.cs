/*
 * Item logic for the quickBtn model that writes a log line when shown and when disposed; updates
 * do nothing.
 */
using ShineEngine;

public class quickBtnLogic:ItemLogic
{
	private quickBtn model
    {
		get { return (quickBtn)_model;}
	}

	/** 显示 */
	public override void onShow()
	{
        Ctrl.log("[quickBtn] model 显示完成 ...");
	}
	
	/** 更新(包括tick和显示中) */
	public override void onUpdate(int dt)
	{
	}
	
	/** 析构 */
	public override void onDispose()
	{
        Ctrl.log("[quickBtn] model 销毁完成 ...");

	}
}
