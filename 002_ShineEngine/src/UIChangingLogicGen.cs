/*
 * Hooks the change-in-progress panel into the FairyGUI view manager. show builds a UIChangingLogic
 * with the given or an empty UIChangingData, adds it as a view and stores the serial ID. The
 * static dispose closes that single ID, or every stored ID when passed -1.
 */
using ShineEngine;

public partial class UIChangingLogic:BaseLogic
{
    static IntIntMap serialIDDict=new IntIntMap();

    /** 创建文件数据 */
    public static UIChangingData newData()
    {
     	return new UIChangingData();
    }

    public UIChangingLogic():base("UIChanging")
    {
        bindChilds();
    }

    public UIChangingLogic(string name="") : base(name)
    {
        bindChilds();
    }

    private void bindChilds()
    {
    }

    public override string getModelName()
    {
        return "UIChanging";
    }

    public override int getViewType()
    {
        return 3;
    }

     public override string getPackageName()
    {
        return "UIUpgrade";
    }

    public override IShowData getData()
    {
        return newData();
    }

    /** 显示文件界面 */   
    public static int show(UIChangingData showData=null)
    {
        if(showData==null)
        {
        	showData=newData();
        }
        // The parameterless constructor is chosen here, so the model name is UIChanging.
        int serialID=GameC.fgui.addView(new UIChangingLogic(),showData);
        serialIDDict[serialID]=serialID;
        return serialID;
    }

    /** 关闭面板 */
    public static void dispose(int serialID=-1)
    {
        if(serialID==-1)
        {
            int[] keys=serialIDDict.getKeys();
            for(int i=0;i<keys.Length;i++)
            {
                GameC.fgui.removeView(keys[i]);
            }
        }
        else
        {
            GameC.fgui.removeView(serialID);
        }
    }
}
