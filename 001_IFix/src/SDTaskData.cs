/// <summary>
/// Save record for a task id, which starts at 1 rather than 0.
/// </summary>
public class SDTaskData : BaseSaveData
{
	public int taskId = 1;
}
