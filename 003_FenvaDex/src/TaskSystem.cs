/*
 * Game system whose saved data is SDTaskData, holding the current task id. It recomputes task
 * progress through TaskSystemUtils._initcurnum at system init, at update start, when the task
 * changes, and when a building is created, removed or levelled up. The progress count itself lives
 * in TaskSystemUtils, not in this class.
 */
using ShineEngine;

/// <summary>
/// 任务系统
/// </summary>
public class TaskSystem : BaseSystem<SDTaskData>
{
	public override void onRegist()
	{

	}

	public override void onInitSystem()
	{
	    TaskSystemUtils._initcurnum();
    }


	public override void onStartUpdate()
	{
	    TaskSystemUtils._initcurnum();
    }


	public override void onUpdate(int dt)
	{
		
	}

	public override void onGetSysRegisters(SMap<int, System.Action<BaseSystemEvt>> eventBindMap)
	{
		// Uses += so these handlers are added to whatever the map already holds for each event
		// key, not swapped in for it.
		eventBindMap[EnumSysEvent.setTask] += handleSetTask;
		eventBindMap[EnumSysEvent.CreateBuild] += handleCreateBuild;
		eventBindMap[EnumSysEvent.RemoveBuild] += handleRemoveBuild;
		eventBindMap[EnumSysEvent.LevelupBuild] += handleLevelupBuild;
	}

	public void handleSetTask(BaseSystemEvt evt)
	{
		var myEvt = (EventSetTaskData)evt;
		   // The new task id is written first and the count is rebuilt afterwards, so the recount
		   // runs after the change.
		   saveData.taskId = myEvt.taskid;
	    TaskSystemUtils._initcurnum();
    }
	
    public void handleCreateBuild(BaseSystemEvt evt)
	{

	    // Building counts feed task progress, so every create, remove or level-up triggers a full
	    // recount rather than an incremental change.
	    TaskSystemUtils._initcurnum();
    }

    public void handleRemoveBuild(BaseSystemEvt evt)
    {

        TaskSystemUtils._initcurnum();
    }

    public void handleLevelupBuild(BaseSystemEvt evt)
    {

        TaskSystemUtils._initcurnum();
    }
}
