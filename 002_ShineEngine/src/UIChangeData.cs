/*
 * Input for the house change prompt: texts, key, flag, callback.
 */
using FairyGUI;

public class UIChangeData:IShowData
{
    public string title;

    public string descript;

    public bool onlyChangeMat;

    public string modelKey;

    public System.Action callback;
}
