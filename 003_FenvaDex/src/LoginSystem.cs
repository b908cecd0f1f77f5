/*
 * Handles the EnterGame event: it logs receipt, stores a logging lambda as the event's async
 * finish callback, and has TimeDriver run that callback after 1000 ms. The other lifecycle hooks
 * are empty.
 */
using System;
using ShineEngine;

public class LoginSystem : BaseSystem<SDLoginData>
{
	public override void onRegist()
	{

	}

	public override void onInitSystem()
	{

	}

	public override void onStartUpdate()
	{

	}

	public override void onUpdate(int dt)
	{

	}

	public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
	{
		eventBindMap[EnumSysEvent.EnterGame] = handleLogin;
	}


	public void handleLogin(BaseSystemEvt evt)
	{
		evt.asyncFinishCall = () =>
		{
			Ctrl.log("LoginSystem 收到进入游戏事件 一秒后完成");
		};
		Ctrl.log("LoginSystem 收到进入游戏事件");
		TimeDriver.instance.setTimeOut(() =>
		{
			evt.asyncFinishCall();
		}, 1000);
	}
}

public static class LoginSystemUtils
{
	public static void getListOne()
	{

	}
}
