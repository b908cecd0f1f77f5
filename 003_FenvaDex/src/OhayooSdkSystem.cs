/*
 * Plugs SDK startup into the engine's system lifecycle: onInitSystem calls
 * OhayooSdkInitSystemUtils.initOhayooSdk, and every other hook is empty.
 */
using ShineEngine;

public class OhayooSdkSystem : BaseSystem<SDOhayooSdkData>
{
	public override void onRegist()
	{
		
	}

	public override void onInitSystem()
	{
		OhayooSdkInitSystemUtils.initOhayooSdk();
	}

	public override void onStartUpdate()
	{
		
	}

	public override void onUpdate(int dt)
	{
		
	}

	public override void onGetSysRegisters(SMap<int,System.Action<BaseSystemEvt>> eventBindMap)
	{
	}
}
