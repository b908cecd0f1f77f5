/// <summary>
/// Save record giving start and end x and y integer coordinates.
/// </summary>
public class SDMapLockData : BaseSaveData
{
	public int start_x;
	public int start_y;
	public int end_x;
	public int end_y;
}
