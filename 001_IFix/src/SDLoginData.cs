/// <summary>
/// Save record holding a single integer login time.
/// </summary>
public class SDLoginData : BaseSaveData
{
	public int loginTime;
}
