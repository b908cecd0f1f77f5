/// <summary>
/// Save record holding type, num, stacking and a globalid string that starts empty.
/// </summary>
public class SDItemData : BaseSaveData
{
	public int type;
	public int num;
	public int stacking;
	public string globalid = "";
}
