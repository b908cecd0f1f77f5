/// <summary>
/// TopMaskPanel界面数据
/// 创建时间：08/02/2021 16:01:46
/// </summary>
public class TopMaskPanelData : IShowData
{

}
