/*
 * Runs the rename dialog: onShow fills the input with the current name and hooks the confirm,
 * close and text-changed events. Each edit is copied into changeStr, which confirm checks before
 * saving the name and closing. Closing the view also advances the guide when it sits at one
 * particular step.
 */
using UnityEngine;
using ShineEngine;
using FairyGUI;
using shineFgui;

/// <summary>
/// UISetNameView 界面显示逻辑
/// </summary>
[Hotfix]
public class UISetNameViewLogic:BaseLogic
{
	private UISetNameView model {get{return (UISetNameView)_model;}}
	private UISetNameViewData showData {get{return (UISetNameViewData)_showData;}}

	private static IntIntMap serialIDDict = new IntIntMap();

	public string changeStr;

	public UISetNameViewLogic():base("UISetNameView")
	{
		bindChilds();
	}

	public UISetNameViewLogic(string name="") : base(name)
	{
		bindChilds();
	}

	private void bindChilds()
	{

	}

	public override void onShow()
	{
		model.inputname.text = UserSystemUtils.getUserName();
		model.okbtn.onClick.Add(()=>{
			Utils.playsound(GameSound.commonButton);
			onFocusOut();
			});
		model.close.onClick.Add(()=>{
			Utils.playsound(GameSound.closeButton);
			dispose();
			});
		model.inputname.onChanged.Add(()=>{
			// Only edits update changeStr, so confirming without any edit leaves it null and still
			// saves the text in the field.
			changeStr = model.inputname.text;
			});
	}

	public void onFocusOut()
	{
		// An edit that emptied the field shows a tip and keeps the dialog open.
		if (changeStr != "")
		{
			UserSystemUtils.setUserName(model.inputname.text);
			dispose();
		}
		else
		{
			Utils.Tip("不能设置空字符！");
		}
	}

	public override void onDispose()
	{
		base.onDispose();
		// Runs after base teardown; at that step the close logs an event, moves the guide to its
		// next step and sets isGesture on the main camera's CameraMovement.
		if(GuideSystemUtils.getCurGuideStep()=="7_4")
		{
			OhayooSdkSystemUtils.ohayooDot("ohayoo_game_guideEnd",new string[] { "7_4", "完成7_4引导" });
			GuideSystemUtils.nextStep();
			GameManager.game.mainCamera.GetComponent<CameraMovement>().isGesture=true;
		}
	}

	public override string getModelName()
	{
		return "UISetNameView";
	}

	public override int getViewType()
	{
		return 3;
	}

	public override string getPackageName()
	{
		return "UIPlayer";
	}

	public static UISetNameViewData newData()
	{
		return new UISetNameViewData();
	}

	public override IShowData getData()
	{
		return newData();
	}

	public static int show(UISetNameViewData showData=null)
	{
		if (showData == null)
			showData = newData();

		int serialID = GameC.fgui.addView(new UISetNameViewLogic(), showData);
		serialIDDict[serialID] = serialID;
		return serialID;
	}

	public static void dispose(int serialID=-1)
	{
		if (serialID == -1)
		{
			int[] keys = serialIDDict.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				GameC.fgui.removeView(keys[i], false);
			}
			return;
		}
		GameC.fgui.removeView(serialID, false);
	}
}
