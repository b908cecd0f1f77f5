/// <summary>
/// Empty show data passed to the level-up reward view when it opens.
/// </summary>
[Hotfix]
public class UIUprewardData:IShowData
{
	
	public UIUprewardData()
	{
	}
}
