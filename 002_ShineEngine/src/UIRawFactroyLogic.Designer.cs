using System;
using ShineEngine;

public partial class UIRawFactroyLogic : BaseLogic
{
	private void bindChilds()
	{
	
	}

    private UIRawFactroy model
    {
		get { return (UIRawFactroy) _model;}
	}

    private UIRawFactroyData showData
    {
        get { return (UIRawFactroyData) _showData; }
    }


    /** 获取模块名 */
    public override String getModelName()
    {
        return "UIRawFactroy";
    }
    
    /** 界面类型 */
    public override int getViewType()
    {
        return 3;
    }
	
	public override String getPackageName()
	{
	    return "UIFactroy";
	}

    public static UIRawFactroyData newData()
    {
        return new UIRawFactroyData();
    }


    public override IShowData getData()
    {
        return newData();
    }

    private static IntIntMap serialIDDict = new IntIntMap();

    public static int show(UIRawFactroyData showData = null)
    {
        if (showData == null)
        {
            showData = newData();
        }
        var serialID = GameC.fgui.addView(new UIRawFactroyLogic(), showData);
        serialIDDict[serialID] = serialID;
        
        return serialID;
    }
    
    
    public static void dispose(int serialID = -1)
    {

        if (serialID == -1)
        {
            var keys = serialIDDict.getKeys();
            for (int i = 0; i < keys.Length; i++)
            {
                GameC.fgui.removeView(keys[i]);
            }
        }
        else
        {
            GameC.fgui.removeView(serialID);
        }

    }
    public UIRawFactroyLogic() : base("UIRawFactroy")
    {
        bindChilds();
    }
	
	 public UIRawFactroyLogic(string name = "") : base(name)
    {
        bindChilds();
    }


    
}
