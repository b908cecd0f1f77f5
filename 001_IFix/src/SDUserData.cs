/// <summary>
/// Save record for user score, play time, level, experience, happiness, registration and gift
/// counters. Strings have no initializer and so start null. Numbers and flags start at zero or
/// false, except diamondgiftNumber, which starts at -1. registerTime, happinessTime and
/// diamondgiftTimer are long.
/// </summary>
public class SDUserData : BaseSaveData
{
	public int dataVersion;
	public bool isTempName;
	public string fromUUID;
	public int maxScore;
	public int dayMaxScore;
	public int lastScore;
	public int curScore;
	public int totalPlayTime;
	public int lastRefreshTime;
	public bool isRegistered;
	public int dailyFreeGoldCount;
	public string uuid;
	public string saveUuid;
	public string deviceSerialID;
	public long registerTime;
	public string avatarUrl;
	public string downloadUrl;
	public string nickName;
	public bool isTempUid;
	public bool isTempData;
	public bool isNewUser;
	public string shareUrl;
	public int lv;
	public int exp;
	public int livePeople;
	public int curHappiness;
	public int targetHappiness;
	public long happinessTime;
	public long diamondgiftTimer;
	public int diamondgiftNumber = -1;
}
