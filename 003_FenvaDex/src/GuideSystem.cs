/*
 * Tracks the tutorial step as a "major_minor" string held in a static field, seeded from saved
 * guide data when the system starts. Every step change goes through setGuideStep, which dispatches
 * setGuideStep. GuideSystem handles that event and writes the step into saveData when isSaveStep
 * allows it, which it does for every step.
 */
using System;
using ShineEngine;

/// <summary>
/// 指引系统(服务器数据)
/// </summary>
public class GuideSystem : BaseSystem<SDGuideData>
{
    public override void onRegist()
    {
    }

    public override void onInitSystem()
    {
        GuideSystemUtils.initGuideStep();
    }

    public override void onStartUpdate()
    {
    }

    public override void onUpdate(int dt)
    {
    }

    public override void onGetSysRegisters(SMap<int, Action<BaseSystemEvt>> eventBindMap)
    {
        eventBindMap[EnumSysEvent.setGuideStep] = eventSetGuideStep;
    }

    private void eventSetGuideStep(BaseSystemEvt obj)
    {
        EventSetGuideStepData evt = (EventSetGuideStepData)obj;
        if (GuideSystemUtils.isSaveStep(evt.step))
        {
            saveData.step = evt.step;
        }
    }
}

public static class GuideSystemUtils
{
    /// <summary>
    /// Holds this value only until initGuideStep replaces it with the saved step.
    /// </summary>
    public static string _curstep = "1_1";
    
    /** 获取当前指引步骤 */
    public static string getCurGuideStep()
    {
        return _curstep;
    }

    /** 设置指引步骤*/
    public static void setGuideStep(string step, Action overcall)
    {
        string preStep = getCurGuideStep();
        _curstep = step;
        //广播事件
        EventSetGuideStepData evt = EventSetGuideStepData.create();
        evt.preStep = preStep;
        evt.step = step;
        if (overcall != null)
        {
            // The callback runs after the step is updated and before the event is dispatched, so
            // listeners see any state it sets.
            overcall();
        }
        evt.dispatch();
    }
    
    /** 初始化指引步骤 */
    public static void initGuideStep()
    {
        _curstep = GPlayer.data.guide.step;
    }

    /** 进入下一步 */
    public static void nextStep(Action overcall = null)
    {
        // The next step comes from config, looked up by the current step's id.
        setGuideStep(GGuideStepConfig.getG(getCurGuideStep()).nextStep, overcall);
    }


    /** 返回上一步 */
    public static void returnStep(Action overcall = null, string step = "")
    {
        string curStep = getCurGuideStep();
        // A non-empty step argument overrides the configured return step.
        setGuideStep(step != "" ? step : GGuideStepConfig.getG(curStep).returnStep, overcall);
    }

    /** 当前步骤是否是指引结束 */
    public static bool isGuideEnd()
    {
        string[] steps = getCurGuideStep().Split('_');
        // Only the part before '_' counts: "8_1" ends the guide and "7_3" does not.
        if (Int32.Parse(steps[0]) > 7)
        {
            return true;
        }
        return false;
    }

    /** 步骤是否存储 */
    public static bool isSaveStep(string step)
    {
        return true;
    }
}
