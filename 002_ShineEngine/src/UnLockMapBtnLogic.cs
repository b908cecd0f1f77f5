/*
 * Logic paired with UnLockMapBtn that only logs when shown and disposed; the isvideo page is
 * switched by UILockMapBlockLogic.
 */
using UnityEngine;
using FairyGUI;
using ShineEngine;

public class UnLockMapBtnLogic : ItemLogic
{

	public override void onShow()
	{
		Ctrl.log("[UnLockMapBtn] model 显示完成 ...");
	}

    public override void onUpdate(int dt)
	{
	}

	public override void onDispose()
    {
		Ctrl.log("[UnLockMapBtn] model 销毁完成 ...");
	}

	//================ get|set ====================
	private new UnLockMapBtn model
    {
        get
        {
			return (UnLockMapBtn)_model;
		}
    }

}
