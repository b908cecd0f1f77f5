/*
 * Holds fixed-value config; onInit does nothing and cube height is hard-coded.
 */
using ShineEngine;

///<summary>
///固定数值配置扩展
///</summary>
public class GConstantConfigEx : IConfigEx
{
    public void onInit()
    {
    }

    public static int getCubeHeight()
    {
        return 5;
    }
}
