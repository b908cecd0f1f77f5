using ShineEngine;

/// <summary>
/// UISetting界面(自动生成的界面数据类)
/// </summary>
public class UISettingData:IShowData
{


}
