/*
 * Input for the running house change panel and its callback.
 */
using FairyGUI;

public class UIChangingData:IShowData
{
    public string titleString;

    public string modelKey;

    //0 购买 广告
    public int state = 0;

    public System.Action callback;
}
