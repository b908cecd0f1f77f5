/*
 * Wiggles the red-point image of a cityButton in a repeating loop. onShow starts runAnimation,
 * which chains six rotation tweens and then schedules itself again through TimeDriver. onUpdate
 * does nothing, and onDispose only logs.
 */
using FairyGUI;
using ShineEngine;

public class cityButtonLogic : ItemLogic {
    
    public override void onShow() {
    	runAnimation();
    }
    
    public override void onUpdate(int dt) {
   	}
    
    public override void onDispose() {
    	Ctrl.log("[houseButton] model 销毁完成 ...");
    }

    /// <summary>
    /// Each tween starts from the previous tween's OnComplete. Rotation goes to 10, -10, 10, -10,
    /// 10 and then 0 degrees, at 0.1 seconds each, so about 0.6 seconds in all. setTimeOut with 500
    /// then restarts the whole chain.
    /// </summary>
    public void runAnimation(){
        model.redpoint.TweenRotate(10f, 0.1f).OnComplete(() => {
            model.redpoint.TweenRotate(-10f, 0.1f).OnComplete(() => {
                model.redpoint.TweenRotate(10f, 0.1f).OnComplete(() => {
                    model.redpoint.TweenRotate(-10f, 0.1f).OnComplete(() => {
                        model.redpoint.TweenRotate(10f, 0.1f).OnComplete(() => {
                            model.redpoint.TweenRotate(0f, 0.1f).OnComplete(() => {
                                TimeDriver.instance.setTimeOut(()=>{
                                    runAnimation();
                                },500);
                            });
                        });
                    });
                });
            });
        });
    }

    /// <summary>
    /// Casts the base _model to cityButton, which the cityButton constructor passes to bindModel.
    /// </summary>
    private cityButton model
    {
        get
        {
            return (cityButton)_model;
        }
    }
}
