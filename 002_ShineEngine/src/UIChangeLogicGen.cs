/*
 * Registers the change prompt with the FairyGUI view manager. show wraps a new UIChangeLogic with
 * the given or an empty UIChangeData, adds it as a view and keeps its serial ID. The static
 * dispose uses those IDs to close one view or, given -1, all of them.
 */
using ShineEngine;

public partial class UIChangeLogic:BaseLogic
{
    static IntIntMap serialIDDict=new IntIntMap();

    /** 创建文件数据 */
    public static UIChangeData newData()
    {
     	return new UIChangeData();
    }

    public UIChangeLogic():base("UIChange")
    {
        bindChilds();
    }

    public UIChangeLogic(string name="") : base(name)
    {
        bindChilds();
    }

    private void bindChilds()
    {
    }

    public override string getModelName()
    {
        return "UIChange";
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
    public static int show(UIChangeData showData=null)
    {
        if(showData==null)
        {
        	showData=newData();
        }
        int serialID=GameC.fgui.addView(new UIChangeLogic(),showData);
        // Key and value are both the ID; only the keys are read back.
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
