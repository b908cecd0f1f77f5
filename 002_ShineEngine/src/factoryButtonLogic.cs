/*
 * Repeatedly shakes a factoryButton's red-point image. onShow starts runAnimation, whose nested
 * OnComplete callbacks run six tweens one after another and then use TimeDriver.setTimeOut to call
 * runAnimation again. onUpdate is empty.
 */
using FairyGUI;
using ShineEngine;

public class factoryButtonLogic : ItemLogic {
    
    public override void onShow() {
    	runAnimation();
    }
    
    public override void onUpdate(int dt) {
   	}
    
    public override void onDispose() {
    	Ctrl.log("[houseButton] model 销毁完成 ...");
    }

    /// <summary>
    /// The rotations run 10, -10, 10, -10, 10 and then 0 degrees, each over 0.1 seconds, so the
    /// image ends upright before the 500 delay and the next cycle.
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
    /// Casts the base _model to factoryButton, matching the bindModel(this) call in factoryButton's
    /// constructor.
    /// </summary>
    private factoryButton model
    {
        get
        {
            return (factoryButton)_model;
        }
    }
}
