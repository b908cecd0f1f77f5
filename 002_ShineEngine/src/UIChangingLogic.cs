/*
 * Panel for a house change in progress. It shows the remaining time and the diamond price to
 * finish for modelKey, and onUpdate refreshes both about once a second. Finishing is offered
 * either with diamonds or by watching a reward video. Each path reselects the house bubble and
 * disposes. onDispose runs the callback whenever the panel is disposed.
 */
using FairyGUI;
using ShineEngine;

public partial class UIChangingLogic:BaseLogic
{
    private int second;

    public override void onShow()
    {
        model.title.text = showData.titleString;

        long countdown = HouseSystemUtils.getCountdown(showData.modelKey);

        // The countdown is divided by 1000 before formatting, so 90000 becomes 90.
        model.countDownTime.text = Utils.getDateChineseStringOfTime((int)(countdown/1000));

        model.buyButton.costText.text = HouseSystemUtils.getFinishDiamond(showData.modelKey).ToString();

        listenHandler();
    }

    public override void onUpdate(int dt)
    {
        base.onUpdate(dt);

        second += dt;

        // second accumulates dt. Once past 1000, both texts refresh and it resets to 0, dropping
        // the overshoot. With 16 ms frames the refresh therefore lands at 1008.
        if (second > 1000)
        {
            long countdown = HouseSystemUtils.getCountdown(showData.modelKey);
            model.countDownTime.text = Utils.getDateChineseStringOfTime( System.Convert.ToInt32(countdown / 1000));

            model.buyButton.costText.text = HouseSystemUtils.getFinishDiamond(showData.modelKey).ToString();

            second = 0;
        }
    }

    public void listenHandler() {
        model.closeButton.onClick.Add(base.dispose);
        model.buyButton.onClick.Add(buyHandler);
        model.lookVedioButton.onClick.Add(lookVedioHandler);
    }

    void lookVedioHandler(EventContext context)
    {
        OhayooSdkSystemUtils.showRewardVideoAd("更换升级住房加速","加速", OhatooAdScene.Adv202, () => {
            GameManager.game.buildManager.houseManager.reselectBubble(showData.modelKey);
            dispose();
        });
    }

    void buyHandler(EventContext context)
    {
        int cost = HouseSystemUtils.getFinishDiamond(showData.modelKey);
        if (CurrencySystemUtils.checkCurrency(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, cost))
        {
            // The cost read at click time is deducted only when the completion callback runs.
            EventEndRefreshHouseUpDataData.completed(showData.modelKey, showData.state, () => {
                EventAddCurrencyData.addCurrency(CurrencySystemUtils.CURRENCY_TYPE_DIAMOND, -cost);
                GameManager.game.buildManager.houseManager.reselectBubble(showData.modelKey);
                dispose();
            });
        }
        else
        {
            GameManager.game.showGift("钻石不足：升级材料不足");
        }
    }

    public override void onDispose()
    {
        if (showData.callback != null)
        {
            showData.callback();
        }
    }

   UIChanging model { get { return (UIChanging)_model; } }
   UIChangingData showData { get { return (UIChangingData)_showData; } }

    
}
