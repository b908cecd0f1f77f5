/// <summary>
/// Save record holding type, subtype, bubble id and a string key that starts empty.
/// </summary>
public class SDHouseServeData : BaseSaveData
{
	public int type;
	public int subtype;
	public int bubbleId;
	public string key = "";
}
