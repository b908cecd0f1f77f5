using ShineEngine;

public partial class MapSystem
{
	/// <summary>
	/// Stores the unlocked rectangle (end exclusive, as handleInitMap reads it) in the current map.
	/// </summary>
	public void handleUnlockMapTiled(BaseSystemEvt evt)
	{
		var unlockevt = (EventUnLockMapTiledData)evt;
		SDMapLockData data = new SDMapLockData();
		data.start_x = unlockevt.startPos.x;
		data.start_y = unlockevt.startPos.y;
		data.end_x = unlockevt.endPos.x;
		data.end_y = unlockevt.endPos.y;
		MapSystemUtils.getMapTileLocks().Add(data);
	}
}
