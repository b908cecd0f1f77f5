using ShineEngine;

/// <summary>
/// UIStoreHouse界面(自动生成的界面数据类)
/// </summary>
public class UIStoreHouseData:IShowData
{


}
