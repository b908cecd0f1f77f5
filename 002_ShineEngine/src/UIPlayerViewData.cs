using FairyGUI;
using ShineEngine;

/// <summary>
/// Empty show data; the view needs no parameters.
/// </summary>
public class UIPlayerViewData : IShowData
{
}
