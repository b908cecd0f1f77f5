/*
 * Prompt showing the given title and description, plus a duration taken from the houseuptime
 * constant. Closing or declining runs the callback, then disposes. Confirming instead raises a
 * refresh for modelKey, re-shows scene bubble models and disposes without running the callback.
 */
using FairyGUI;
using ShineEngine;

public partial class UIChangeLogic:BaseLogic
{  
    public override void onShow() 
    {
        model.title.text = showData.title;
        model.description.text = showData.descript;

        int time = System.Convert.ToInt32(GConstantConfig.getG("houseuptime").value);
        model.countdownTime.text = Utils.getDateChineseStringOfTime(time);

        listenHandler();
    }

    public void listenHandler() {
        model.btn_close.onClick.Add(() => {
            Utils.playsound(GameSound.closeButton);

            if (showData.callback != null) {
                 showData.callback();
            }
            dispose();
        });

        model.nothanksButton.onClick.Add(() => {
            Utils.playsound(GameSound.closeButton);

            if (showData.callback != null)
            {
                showData.callback();
            }
            dispose();
        });

        model.confirmButton.onClick.Add(() => {
            Utils.playsound(GameSound.commonButton);

            // The second argument is 0 when only the material changes and 1 otherwise.
            EventRefreshHouseUpDataData.refresh(showData.modelKey, showData.onlyChangeMat?0:1);


            SceneBubbleViewLogic.setModelVisiable(true);

            dispose();
        });
        
    }

    public override void onDispose()
    {
        Ctrl.log("[UIChange] model 销毁完成 ...");
    }

    UIChange model { get { return (UIChange)_model; } }
    UIChangeData showData { get { return (UIChangeData)_showData; } }

    
}
