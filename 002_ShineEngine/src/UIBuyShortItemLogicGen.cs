/*
 * Ties the purchase panel to the FairyGUI view manager. show opens a new instance under model
 * UIBuyShortItem in package UIUpgrade, using empty data when none is given, and records the
 * returned serial ID. The static dispose closes one ID or, with the default -1, every ID recorded
 * in serialIDDict.
 */
using ShineEngine;

public partial class UIBuyShortItemLogic:BaseLogic
{
    static IntIntMap serialIDDict=new IntIntMap();

    /** 创建文件数据 */
    public static UIBuyShortItemData newData()
    {
     	return new UIBuyShortItemData();
    }

    /// <summary>
    /// This is the constructor show uses, since new UIBuyShortItemLogic() prefers the overload
    /// without optional parameters.
    /// </summary>
    public UIBuyShortItemLogic():base("UIBuyShortItem")
    {
        bindChilds();
    }

    public UIBuyShortItemLogic(string name="") : base(name)
    {
        bindChilds();
    }

    private void bindChilds()
    {
    }

    public override string getModelName()
    {
        return "UIBuyShortItem";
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
    public static int show(UIBuyShortItemData showData=null)
    {
        if(showData==null)
        {
        	showData=newData();
        }
        int serialID=GameC.fgui.addView(new UIBuyShortItemLogic(),showData);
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
