/*
 * Logic for the settings panel that toggles music and sound effects. onShow wires the close button
 * and syncs both toggles from MainC.audio through refreshSelectedIndex. It then wires each toggle
 * so a click flips its IsOpen controller and writes the new state back to the audio switch.
 * Controller index 0 means on and 1 means off. show and the static dispose follow the same
 * serial-ID pattern as the other panels.
 */
using FairyGUI;
using ShineEngine;


/// <summary>
/// 设置音乐和音效开关界面逻辑
/// </summary>
public class UISettingLogic:BaseLogic
{
	private static IntIntMap serialIDDict=new IntIntMap();


	public override void onShow()
	{
		
		model.closeBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.closeButton);
            dispose();
		});
		//控制器
        refreshSelectedIndex();
		
		model.musicBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.commonButton);
            // Flips between 0 and 1, and the switch is then read from the new index, so going from
            // 0 to 1 turns music off.
            model.musicBtn.IsOpen.selectedIndex=model.musicBtn.IsOpen.selectedIndex==0?1:0;
            MainC.audio.musicSwitch=model.musicBtn.IsOpen.selectedIndex==0;
		});
		model.effectBtn.onClick.Add(()=>{
            Utils.playsound(GameSound.commonButton);
            model.effectBtn.IsOpen.selectedIndex=model.effectBtn.IsOpen.selectedIndex==0?1:0;
            MainC.audio.soundSwitch=model.effectBtn.IsOpen.selectedIndex==0;
		});
	}

	public void refreshSelectedIndex(){
	    // Maps each switch onto its controller: true gives index 0, false gives 1.
	    model.musicBtn.IsOpen.selectedIndex=MainC.audio.musicSwitch?0:1;
        model.effectBtn.IsOpen.selectedIndex=MainC.audio.soundSwitch?0:1;
	}

	private UISetting model {get{return ((UISetting) _model);}}

	private UISettingData showData {get{return ((UISettingData)_showData);}}

	public UISettingLogic() : base("UISetting")
	{
		bindChilds();
	}

	public UISettingLogic(string name="") : base(name)
	{
		bindChilds();
	}

	//获取信Models
	private void bindChilds()
	{
		
	}

	/// 获取Model名
	public override string getModelName()
	{
		return "UISetting";
	}

	public override int getViewType()
	{
		return ViewType.Center;
	}

	public override string getPackageName()
	{
		return "UISetting";
	}

	//--optimized-func--//

	public static UISettingData newData()
	{
		return new UISettingData();
	}

	/// <summary>
	/// 获取showData
	/// </summary>
	public override IShowData getData()
	{
		return newData();
	}

	//---interface--//

	/// 显示
	public static int show(UISettingData showData=null)
	{
		if(showData==null)
			showData=newData();

		var serialID= GameC.fgui.addView(new UISettingLogic(),showData);

		serialIDDict[serialID]=serialID;

		return serialID;
	}

	/// 销毁
	public static void dispose(int serialID=-1)
	{
		// -1 means every serial ID stored by show; entries are never removed from the map.
		if(serialID==-1)
		{
			int[] keys=serialIDDict.getKeys();

			for(int i=0, len=keys.Length; i<len ; ++i)
			{
				GameC.fgui.removeView(keys[i], false);
			}

		}else
		{
			GameC.fgui.removeView(serialID, false);
		}
	}
}
