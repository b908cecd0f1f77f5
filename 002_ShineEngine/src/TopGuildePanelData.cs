/// <summary>
/// TopGuildePanel界面数据
/// 创建时间：08/02/2021 15:33:04
/// </summary>
public class TopGuildePanelData : IShowData
{

}
