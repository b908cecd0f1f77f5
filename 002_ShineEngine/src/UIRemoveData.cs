/*
 * Carries a building's name, price and confirm callback into a view.
 */
using System;

[Hotfix]
public class UIRemoveData:IShowData
{
	public string buildName;
	public float buildPrice;
    public Action confirmCallback;
    public UIRemoveData()
	{
	}
}
