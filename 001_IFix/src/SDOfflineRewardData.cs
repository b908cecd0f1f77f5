/*
 * Stores offline time, gold, crystal and given time; expReward and rewardDesc start null until
 * assigned.
 */
using System.Collections.Generic;
using UnityEngine;

public class SDOfflineRewardData : BaseSaveData
{
	public int offlineTime;
	public int gold;
	public int crystal;
	public List<SDExpRewardData> expReward;
	public long givenTime;
	public string rewardDesc;
}
