/*
 * Input for the upgrade panel: a model key and a callback.
 */
using FairyGUI;

public class UIUpgradeData:IShowData
{
    public System.Action callback;

    public string modelKey;
}
