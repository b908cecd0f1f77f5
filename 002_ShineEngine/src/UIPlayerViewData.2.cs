/// <summary>
/// Carries no fields; show() creates one when none is passed.
/// </summary>
[Hotfix]
public class UIPlayerViewData:IShowData
{
	
	public UIPlayerViewData()
	{
	}
}
