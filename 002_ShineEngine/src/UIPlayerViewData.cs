using FairyGUI;
using ShineEngine;

/// <summary>
/// Empty show data; the view needs no parameters.
/// Carries no fields; show() creates one when none is passed.
/// </summary>
[Hotfix]
public class UIPlayerViewData : IShowData
{
	
	public UIPlayerViewData()
	{
	}
}
