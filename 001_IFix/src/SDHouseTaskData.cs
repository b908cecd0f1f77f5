/// <summary>
/// Save record holding type, subtype, task id and a string key that starts empty.
/// </summary>
public class SDHouseTaskData : BaseSaveData
{
	public int type;
	public int subtype;
	public int taskId;
	public string key = "";
}
