using ShineEngine;

/// <summary>
/// UIStoreTips界面(自动生成的界面数据类)
/// </summary>
public class UIStoreTipsData:IShowData
{


}
