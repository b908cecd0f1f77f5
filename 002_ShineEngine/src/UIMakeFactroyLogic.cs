/*
 * Opens a factory-making panel through GameC.fgui with a UIMakeFactroyData holding buildKey and
 * factoryId, and records the returned serial id. onShow fills six ItemMake slots and six
 * ItemFormula recipes, then sets the title from GFactoryConfig. The close button calls the static
 * dispose with no id, which removes every recorded view.
 */
using shine_framework.a_Ctrl.a_Module;
using shine_framework.a_Ctrl.b_Model;
using FairyGUI;
using a_Game.a_Ctrl;

public class UIMakeFactroyData : IShowData
{
    public string buildKey;
    public int factoryId;

}

public class UIMakeFactroyLogic : BaseLogic
{
    /// <summary>
    /// Static, so it is shared by every panel of this type; the serial id is stored as both key and
    /// value.
    /// </summary>
    private static ShineEngine.IntIntMap serialIDDict = new ShineEngine.IntIntMap();


    public string selfBuildKey;

    public UIMakeFactroyLogic() : base("UIMakeFactroy")
    {
        bindChilds();
    }

    public UIMakeFactroyLogic(string name = "") : base(name)
    {
        bindChilds();
    }

    /// <summary>
    /// 绑定子节点
    /// </summary>
    private void bindChilds()
    {

    }

    private UIMakeFactroy model
    {
        get { return ( UIMakeFactroy)_model; }
    }

    private UIMakeFactroyData showData
    {
        get { return (UIMakeFactroyData)_showData; }
    }


    public override void onShow()
    {
        selfBuildKey = showData.buildKey;
        onInit();
        listenHandler();
    }


    /// <summary>
    /// 当前界面初始化
    /// </summary>
    private void onInit()
    {
        // Always six slots, indexes 0 to 5, regardless of factory data.
        for(int i = 0; i < 6; i++)
        {
            ItemMake tempCom = (ItemMake)model.itemList.AddItemFromPool();
            tempCom.logic.onInit(i,showData.buildKey,model);
        }
        // 添加制造列表
        for(int j = 1; j <= 6; j++)
        {
            ItemFormula tempCom = (ItemFormula)model.makeItemList.AddItemFromPool();
            tempCom.logic.onInit(GFactoryoutputConfig.getG((showData.factoryId-1) * 100 + j),model,showData.buildKey);
        }
        // 设置标题文本
        model.factroyName.text = GFactoryConfig.getG(showData.factoryId).name;

    }

    /// <summary>
    /// 监听处理
    /// </summary>
    private void listenHandler()
    {
        // 关闭界面按钮点击
        model.closePanelBtn.onClick.Add(() =>
        {
            Utils.playsound(GameSound.closeButton);

            onclickclose();
        });
    }
    

    //关闭界面
    private void onclickclose()
    {
        dispose();
    }

    public override string getModelName()
    {
        return "UIMakeFactroy";
    }

    public override int getViewType()
    {
        return 3;
    }

    public override string getPackageName()
    {
        return "UIFactroy";
    }

    public static UIMakeFactroyData newData()
    {
        return new UIMakeFactroyData();
    }

    public override IShowData getData()
    {
        return newData();
    }

    /// <summary>
    /// 显示主方法
    /// </summary>
    /// <param name="showData"></param>
    /// <returns></returns>
    public static int show(UIMakeFactroyData showData = null)
    {
        if(showData == null)
        {
            showData = newData();
        }
        // addView creates the view for the new logic and returns the serial id that dispose later
        // passes to removeView.
        int serialID=GameC.fgui.addView(new UIMakeFactroyLogic(),showData);
        serialIDDict.put(serialID, serialID);
        return serialID;
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    /// <param name="serialID"></param>
    public static void dispose(int serialID = -1)
    {
        if (serialID == -1)
        {
            int[] keys=serialIDDict.getKeys();
            for(int i=0;i< keys.Length;i++)
            {
                GameC.fgui.removeView(keys[i],false);
            }
            return;
        }
        GameC.fgui.removeView(serialID,false);
    }
}
