using ShineEngine;

/// <summary>
/// UIRoadPanel逻辑
/// </summary>
public class UIRoadPanelData:IShowData
{
}
