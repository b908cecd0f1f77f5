/*
 * Carries the task id, build key and bubble logic into UITaskViewLogic.
 */
using ShineEngine;


/// <summary>
/// UITaskView数据类(可自己添加字段)
/// </summary>
public class UITaskViewData: IShowData
{
    public ItemLogic uibubble;
    public string buildKey="";
    public int taskid;
    public UITaskViewData()
    {
    }
}
