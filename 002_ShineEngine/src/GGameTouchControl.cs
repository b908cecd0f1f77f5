/*
 * Turns mouse presses into game events: a press not over FairyGUI UI raises OnMouseClick with a
 * ray from mainCamera through the cursor, and every release raises OnMouseUp.
 */
using UnityEngine;
using FairyGUI;
/// <summary>
/// 游戏触摸控制
/// </summary>
public class GGameTouchControl:TouchControl
{
	[SerializeField]
	public Camera mainCamera;

	private bool isMouseDown;

	public event System.Action<Ray> OnMouseClick;
	public event System.Action<Ray> OnMouseHold;
	public event System.Action OnMouseUp;
	public event System.Action OnEscape;
	protected override void onMouse(bool isDown)
	{
		isMouseDown=isDown;
		
		if(isDown)
		{
			//判断不进行
			if(!Stage.isTouchOnUI)
			{
				if (OnMouseClick!=null)
					OnMouseClick(mainCamera.ScreenPointToRay(Input.mousePosition));
			}
		}
		else
		{
			if (OnMouseUp!=null)
				OnMouseUp();
		}
	}

	protected override void onMouseWheel(float wheel)
	{
	}

	protected override void onTouch(Touch touch,bool isDown)
	{
	}

	protected override void onTouchOne(bool isDown)
	{
	}

	/// <summary>
	/// Sets all four events to null so no earlier subscriber is called afterwards.
	/// </summary>
	public void ClearEventsHandler()
	{
		OnMouseClick=null;
		OnMouseHold=null;
		OnEscape=null;
		OnMouseUp=null;
	}
}
