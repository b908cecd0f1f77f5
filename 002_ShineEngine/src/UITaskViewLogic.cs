/*
 * Drives a task dialog. On show it looks up the task's config by showData.taskid, fills the
 * description and gold text, and adds one ItemTask row per target entry, then wires the buttons.
 * Exit only closes the dialog. Refusing disposes the bubble's model, drops the building's task
 * data and closes. Accepting is wired only when the bag holds every target item. Static show and
 * dispose open these views and remove them by serial ID.
 */
using System;
using FairyGUI;
using ShineEngine;

/// <summary>
/// 界面
/// </summary>
public class UITaskViewLogic : BaseLogic
{
    public override void onCreate()
    {
        ShineEngine.Ctrl.log("[UITaskView] logic 构建完成 ...");
    }

    public override void onLoadStart()
    {
        ShineEngine.Ctrl.log("[UITaskView] 开始加载 model ...");
    }

    public override void onLoadEnd()
    {
        ShineEngine.Ctrl.log("[UITaskView] model 加载完成 ...");
    }

    public override void onShow()
    {
        ShineEngine.Ctrl.log("[UITaskView] model 显示 ...");

        GTaskbubbleConfig config = GTaskbubbleConfig.getG(showData.taskid);
        model.tex_describe.text = config.describe;
        // The first ";"-separated reward entry is read as "id,amount"; with only one field the index throws.
        model.tex_gold.text = config.reward.Split(';')[0].Split(',')[1] ?? "";

        // Target is a ";"-separated list of "id,count" pairs: "1001,3;1002,5" adds two rows, and
        // entries with fewer than two fields, such as an empty trailing one, are skipped.
        foreach (var x in config.target.Split(';'))
        {
            var s = x.Split(',');
            if (s.Length >= 2)
            {
                var item = (ItemTask)model.list_item.AddItemFromPool();
                // Convert.ToInt32 throws FormatException if either field is not an integer.
                item.logic.onInit(Convert.ToInt32(s[0]), Convert.ToInt32(s[1]));
            }
        }

        listenHandler();
    }

    public void listenHandler()
    {
        GTaskbubbleConfig config = GTaskbubbleConfig.getG(showData.taskid);

        model.btn_exit.onClick.Add(() =>
        {
            Utils.playsound(GameSound.closeButton);
            dispose();
        });

        model.btn_no.onClick.Add(() =>
        {
            showData.uibubble.model.Dispose();
            Utils.playsound(GameSound.commonButton);
            HouseSystemUtils.removeTaskData(showData.buildKey);
            dispose();
        });
        // The check runs once when the view is shown, so btn_yes keeps the state set here for as
        // long as the view stays open.
        var itmes = BagSystemUtils.getItemList(config.target);
        if (BagSystemUtils.checkItems(itmes))
        {
            model.btn_yes.displayObject.grayed = false;
            model.btn_yes.onClick.Add(() =>
            {
                // Order inside the handler: dispose the bubble, swap the target items for the
                // reward, fly one icon per reward entry from the gold text, then clear the
                // building's task data and close.
                showData.uibubble.model.Dispose();

                BagSystemUtils.removeItems(itmes);
                BagSystemUtils.addItems(config.reward);
                foreach (var x in config.reward.Split(';'))
                {
                    var s = x.Split(',');
                    if (s.Length >= 2)
                    {
                        Utils.createMoveItem(model.tex_gold, Convert.ToInt32(s[0]));
                    }
                }

                Utils.playsound(GameSound.commonButton);

                HouseSystemUtils.removeTaskData(showData.buildKey);
                dispose();
            });
        }
        else
        {
            // When items are missing the button is only grayed, and this method adds no click
            // handler to it.
            model.btn_yes.displayObject.grayed = true;
        }

    }



    public override void onEnterStart()
    {
        ShineEngine.Ctrl.log("[UITaskView] model 开始入场动作 ...");
    }

    public override void onEnterEnd()
    {
        ShineEngine.Ctrl.log("[UITaskView] model 完成入场动作 ...");
    }

    public override void onUpdate(int dt)
    {
    }

    public override void onExitStart()
    {
        ShineEngine.Ctrl.log("[UITaskView] model 开始离场动作 ...");
    }

    public override void onExitEnd()
    {
        ShineEngine.Ctrl.log("[UITaskView] model 完成离场动作 ...");
    }

    public override void onDispose()
    {
        ShineEngine.Ctrl.log("[UITaskView] model 销毁完成 ...");
    }

    private UITaskView model
    {
        get
        {
            return (UITaskView)_model;
        }
    }

    private UITaskViewData showData
    {
        get
        {
            return (UITaskViewData)_showData;
        }
    }

    /// <summary>
    /// A plain new UITaskViewLogic() resolves to this parameterless overload, which names the logic
    /// "UITaskView".
    /// </summary>
    public UITaskViewLogic() : base("UITaskView")
    {
        bindChilds();
    }

    public UITaskViewLogic(string name = "") : base(name)
    {
        bindChilds();
    }

    private void bindChilds()
    {

    }

    public override string getModelName()
    {
        return "UITaskView";
    }

    public override int getViewType()
    {
        return 3;
    }

    public override string getPackageName()
    {
        return "UITaskView";
    }

    public static UITaskViewData newData()
    {
        return new UITaskViewData();
    }

    public override IShowData getData()
    {
        return newData();
    }

    /// <summary>
    /// A null argument is replaced by a fresh UITaskViewData whose taskid is 0; the returned serial
    /// ID is stored as both key and value so dispose(-1) can find it.
    /// </summary>
    public static int show(UITaskViewData showData = null)
    {
        if (showData == null)
        {
            showData = newData();
        }

        int serialID = GameC.fgui.addView(new UITaskViewLogic(), showData);
        serialIDDict[serialID] = serialID;
        return serialID;
    }


    /// <summary>
    /// With the default -1 every serial ID recorded by show is removed; any other value removes
    /// only that view.
    /// </summary>
    public static void dispose(int serialID = -1)
    {
        if (serialID == -1)
        {
            int[] keys = serialIDDict.getKeys();
            for (int i = 0; i < keys.Length; ++i)
            {
                GameC.fgui.removeView(keys[i]);
            }
        }
        else
        {
            GameC.fgui.removeView(serialID);
        }
    }

    /// <summary>
    /// Static, so it is shared by every instance of this view.
    /// </summary>
    private static IntIntMap serialIDDict = new IntIntMap();
}
