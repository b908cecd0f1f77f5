/*
 * Turns Unity mouse input on the Windows player, or touch input on every other platform, into
 * gesture callbacks: press, move, release, click, long press, rotate, vertical two-finger drag and
 * scale. Callers register delegates through the add methods, which return keys from one shared
 * counter for later removal. Update runs the detectors each frame in a fixed order. They share
 * rawPosition, set at press and compared at release or timeout, and islongpress, which stops a
 * long-press release from also counting as a click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GTouchManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the instance that woke last, and stays null until some instance has awoken.
    /// </summary>
    public static GTouchManager touchMgr;
    /// <summary>
    /// Each gesture keeps its own map from listener key to callback. Dispatch enumerates the map,
    /// so a callback must not add or remove listeners of the type being dispatched, because
    /// changing a Dictionary during enumeration throws.
    /// </summary>
    private Dictionary<int, Action<Vector2>> touchBegans = new Dictionary<int, Action<Vector2>>();
    private Dictionary<int, Action<GTouch>> touchMoves = new Dictionary<int, Action<GTouch>>();
    private Dictionary<int, Action<Vector2>> touchStationarys = new Dictionary<int, Action<Vector2>>();
    private Dictionary<int, Action<Vector2>> touchEnds = new Dictionary<int, Action<Vector2>>();
    private Dictionary<int, Action<Vector2>> touchClicks = new Dictionary<int, Action<Vector2>>();
    private Dictionary<int, Action<Vector2>> touchLongPresss = new Dictionary<int, Action<Vector2>>();
    private Dictionary<int, Action<GRotate>> touchRotates = new Dictionary<int, Action<GRotate>>();
    private Dictionary<int, Action<float>> touchTwoMoves = new Dictionary<int, Action<float>>();
    private Dictionary<int, Action<float>> touchScales = new Dictionary<int, Action<float>>();

    /// <summary>
    /// Press position from the latest began event. Click and long press fire only if the release or
    /// timeout position equals it exactly.
    /// </summary>
    private Vector2 rawPosition = new Vector3(0f, 0f, 0f);
    private Vector2 curPosition = new Vector3(0f, 0f, 0f);


    /// <summary>
    /// Last mouse position, used as the base for left-drag deltas.
    /// </summary>
    private Vector3 oldMove_pc = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Seconds the current press has been held still, where -1 means no timing is running. The
    /// press fires once this reaches longpresstimeMax, which is one second.
    /// </summary>
    private float longpresstime = -1f;
    private float longpresstimeMax = 1f;
    private Vector3 oldRotate_pc = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Last mouse position, used as the base for right-drag deltas.
    /// </summary>
    private Vector3 oldTwoMove_pc = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Static and shared by all gesture types and instances, so every key is unique and the first
    /// key handed out is 1.
    /// </summary>
    private static int _index = 0;

    /// <summary>
    /// Returns the key that removeListener needs later.
    /// </summary>
    public int addBeganListener(Action<Vector2> func) {
        int index = _getIndex();
        touchBegans.Add(index, func);
        return index;
    }
    public int addMoveListener(Action<GTouch> func) {
        int index = _getIndex();
        touchMoves.Add(index, func);
        return index;
    }
    public int addEndListener(Action<Vector2> func) {
        int index = _getIndex();
        touchEnds.Add(index, func);
        return index;
    }

    //快速按下抬起, 不触发longpress
    public int addClickListener(Action<Vector2> func) {
        int index = _getIndex();
        touchClicks.Add(index, func);
        return index;
    }
    public int addLongPressListener(Action<Vector2> func) {
        int index = _getIndex();
        touchLongPresss.Add(index, func);
        return index;
    }

    public int addTwoMoveListener(Action<float> func) {
        int index = _getIndex();
        touchTwoMoves.Add(index, func);
        return index;
    }

    public int addRotateListener(Action<GRotate> func) {
        int index = _getIndex();
        touchRotates.Add(index, func);
        return index;
    }
    //pc端滚轮控制
    public int addScaleListener(Action<float> func) {
        int index = _getIndex();
        touchScales.Add(index, func);
        return index;
    }
    /// <summary>
    /// An unknown key does nothing, since Dictionary.Remove returns false rather than throwing.
    /// </summary>
    public void removeListener(ETouchType type, int key) {
        switch (type) {
            case ETouchType.touchBegan:
                touchBegans.Remove(key);
                break;
            case ETouchType.touchMove:
                touchMoves.Remove(key);
                break;
            case ETouchType.touchEnd:
                touchEnds.Remove(key);
                break;
            case ETouchType.touchClick:
                touchClicks.Remove(key);
                break;
            case ETouchType.touchLongPress:
                touchLongPresss.Remove(key);
                break;
            case ETouchType.touchRotate:
                touchRotates.Remove(key);
                break;
            case ETouchType.touchTwoMove:
                touchTwoMoves.Remove(key);
                break;
            case ETouchType.touchScale:
                touchScales.Remove(key);
                break;
        }
    }
    /// <summary>
    /// Keys are never shared between types, so trying every type removes the single listener that
    /// owns the key.
    /// </summary>
    public void removeListener(int key) {
        foreach (ETouchType enumValue in Enum.GetValues(typeof(ETouchType))) {
            removeListener(enumValue, key);
        }
    }

    private static int _getIndex() {
        _index++;
        return _index;
    }
    void Awake() {
		touchMgr = this;	
	}

	/// <summary>
	/// Order matters. Began runs first, so rawPosition and islongpress are reset before click and
	/// long press read them in the same frame. TwoMove runs before scale, so it still sees the
	/// touches scale stored on the previous frame.
	/// </summary>
	void Update() {
		checkTouchBegan ();
        checkTouchMove();
        checkTouchEnd();
		checkTouchClick ();
		checkTouchLongPress ();
		checkTouchRotate ();
        checkTouchTwoMove();
        checkTouchScale();
	}

	private void checkTouchBegan(){
		// Only the Windows standalone player takes the mouse path; the editor and all other
		// platforms read touches.
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
			checkTouchBegan_pc ();
			break;
		default:
			checkTouchBegan_mobile ();
			break;
		}
	}
	private void checkTouchBegan_pc(){
		if (Input.GetMouseButtonDown (0)) {
			// Clearing the flag lets this press become a click even if the previous one was a long
			// press.
			islongpress = false;
			Vector3 pos = Input.mousePosition;
			Vector2 cur_nanVector = new Vector2 (pos.x, pos.y);

			rawPosition = cur_nanVector;
			foreach (var value in touchBegans) {
				if (value.Value != null) {
					value.Value (cur_nanVector);
				}
			}
		}
	}
	private void checkTouchBegan_mobile(){
		// A press starts only when exactly one finger is down, so a second finger landing leaves
		// rawPosition alone.
		if (Input.touchCount == 1) {
			var touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				rawPosition = touch.position;
				islongpress = false;
				foreach (var value in touchBegans) {
					if (value.Value != null) {
						value.Value (touch.position);
					}
				}
			}
		}
	}


	private void checkTouchMove(){
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
			checkTouchMove_pc ();
			break;
		default:
			checkTouchMove_mobile ();
			break;
		}
	}
	private void checkTouchMove_pc(){
		if (Input.GetMouseButtonDown (0)) {
			oldMove_pc = Input.mousePosition;
		}
		// On release the stored base is shrunk to a unit vector, so it no longer equals the cursor
		// position.
		if (Input.GetMouseButtonUp (0)) {
			oldMove_pc.Normalize();
		}
		Vector3 cur_nan = Input.mousePosition;
		// If the cursor hasn't moved since the last report, there is nothing to send.
		if (oldMove_pc == cur_nan) {
			return;
		}

		if (Input.GetMouseButton (0)) {
			// The delta is measured from the previous report, e.g. (100,50) to (104,47) gives
			// (4,-3). oldMove_pc then advances so the next frame measures from here.
			Vector2 delta = new Vector2 (cur_nan.x - oldMove_pc.x, cur_nan.y - oldMove_pc.y);
			GTouch gTouch = new GTouch ();
			gTouch.deltaPosition = delta;
			gTouch.position = new Vector2 (cur_nan.x, cur_nan.y);
			oldMove_pc = cur_nan;
			curPosition = gTouch.position;
			foreach (var value in touchMoves) {
				if (value.Value != null) {
					value.Value (gTouch);
				}
			}
		}
	}

	/// <summary>
	/// Set once a second finger has stayed down past its first frame. Single-finger moves are then
	/// ignored until a new single touch begins, so lifting one finger of a pinch produces no drag.
	/// </summary>
	private bool isTwoToOne = false;

    private void checkTouchMove_mobile(){
		if (Input.touchCount == 2) {
			if (Input.GetTouch (1).phase != TouchPhase.Began) {
				isTwoToOne = true;
			}
		}
		if (Input.touchCount == 1) {
			var touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				isTwoToOne = false;
			}
			if (touch.phase == TouchPhase.Moved) {
				if (isTwoToOne == true) {
					return;
				}
				GTouch gTouch = new GTouch ();
				gTouch.deltaPosition = touch.deltaPosition;
				gTouch.position = touch.position;
				curPosition = touch.position;
				foreach (var value in touchMoves) {
					if (value.Value != null) {
						value.Value (gTouch);
					}
				}
			}
		}
	}

	private void checkTouchEnd(){
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
            checkTouchEnd_pc ();
			break;
		default:
            checkTouchEnd_mobile ();
			break;
		}
	}
	private void checkTouchEnd_pc(){
		if (Input.GetMouseButtonUp (0)) {
			Vector3 pos = Input.mousePosition;
			Vector2 cur_nanVector = new Vector2 (pos.x, pos.y);
			foreach (var value in touchEnds) {
				if (value.Value != null) {
					value.Value (cur_nanVector);
				}
			}
		}
	}
	private void checkTouchEnd_mobile(){
		// Reported only with exactly one finger down, so lifting a finger out of a two-finger
		// gesture sends no end.
		if (Input.touchCount == 1) {
			var touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Ended) {
				foreach (var value in touchEnds) {
					if (value.Value != null) {
						value.Value (touch.position);
					}
				}
			}
		}
	}

	private void checkTouchClick(){
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
			checkTouchClick_pc ();
			break;
		default:
			checkTouchClick_mobile ();
			break;
		}
	}
	private void checkTouchClick_pc(){
		if (Input.GetMouseButtonUp (0)) {
			// A release that ends a long press is not also a click.
			if (islongpress) {
				return;
			}
			Vector3 pos = Input.mousePosition;
			Vector2 cur_nanVector = new Vector2 (pos.x, pos.y);
			// Any movement between press and release, even a single pixel, prevents the click
			// because the positions must match exactly.
			if (cur_nanVector == rawPosition) {
				foreach (var value in touchClicks) {
					if (value.Value != null) {
						value.Value (cur_nanVector);
					}
				}
			}
		}
	}
	private void checkTouchClick_mobile(){
		if (Input.touchCount == 1) {
			var touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Ended) {
				if (islongpress) {
					return;
				}
				if (touch.position == rawPosition) {
					foreach (var value in touchClicks) {
						if (value.Value != null) {
							value.Value (touch.position);
						}
					}
				}
			}
		}
	}

	private void checkTouchLongPress(){
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
			checkTouchLongPress_pc ();
			break;
		default:
			checkTouchLongPress_mobile ();
			break;
		}
	}
	/// <summary>
	/// Any cursor movement while the button is held cancels the timer until the next press.
	/// </summary>
	private void checkTouchLongPress_pc(){
		if (Input.GetMouseButtonDown (0)) {
			longpresstime = 0;
			oldLongPressPos = Input.mousePosition;
		}
		if (Input.GetMouseButton (0)) {
			Vector3 pos = Input.mousePosition;
			if (oldLongPressPos != pos) {
				longpresstime = -1;
				return;
			}
			// The timer only counts from 0 up to the limit, then resets to -1, so the event fires
			// at most once per press. At 60 frames a second that is about 60 still frames.
			if (longpresstime >= 0 && longpresstime < longpresstimeMax) {
				float deltaTime = Time.deltaTime;
				longpresstime += deltaTime;
				if (longpresstime >= longpresstimeMax) {
					longpresstime = -1;
					Vector2 cur_nanVector = new Vector2 (pos.x, pos.y);
					if (cur_nanVector == rawPosition) {
						islongpress = true;
						foreach (var value in touchLongPresss) {
							if (value.Value != null) {
								value.Value (cur_nanVector);
							}
						}
					}
				}
			}
		}
	}
    bool islongpress = false;
    Vector3 oldLongPressPos;

    /// <summary>
    /// Began starts the timer and any Moved phase cancels it, while Stationary frames keep it
    /// counting.
    /// </summary>
    private void checkTouchLongPress_mobile(){
		if (Input.touchCount == 1) {
			var touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				longpresstime = 0;
			}
			if (touch.phase == TouchPhase.Moved) {
				longpresstime = -1;
			}
			if (longpresstime >= 0 && longpresstime < longpresstimeMax) {
				float deltaTime = Time.deltaTime;
				longpresstime += deltaTime;
				if (longpresstime >= longpresstimeMax) {
					longpresstime = -1;
					if (touch.position == rawPosition) {
						islongpress = true;
						foreach (var value in touchLongPresss) {
							if (value.Value != null) {
								value.Value (touch.position);
							}
						}
					}
				}
			}
		}
	}

	#region 旋转视野
	/// <summary>
	/// Angle of the vector from finger 1 to finger 2 at the previous rotate event, in degrees from
	/// 0 to 360.
	/// </summary>
	private float oldAngle;
	/// <summary>
	/// Angle at the moment the second finger landed, passed to listeners as rewRotate.
	/// </summary>
	private float rewAngle;

	private void checkTouchRotate(){
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
			// No mouse rotation here; on the Windows player, right-button drag in
			// checkRightButtonMove_pc sends rotate events instead.
			break;
		default:
			checkTouchRotate_mobile ();
			break;
		}
	}
    private void checkTouchRotate_mobile(){
		if (Input.touchCount == 2) {
			var touch_1 = Input.GetTouch (0);
			var touch_2 = Input.GetTouch(1);
			Vector2 result = Vector2.zero;

			Vector2 touch_1_oldVec;
			Vector2 touch_2_oldVec;
			Vector2 curVec;
			// The second finger landing starts the gesture, so listeners get isAwake true and a
			// change of zero.
			if (touch_2.phase == TouchPhase.Began) {
				Vector2 oldVec = touch_2.position - touch_1.position;
				touch_1_oldVec = new Vector2 (1, 0);
				curVec = touch_2.position - touch_1.position;
				touch_2_oldVec = curVec.normalized;
				// The unsigned angle from +x is signed by the cross product's z, then negatives
				// are moved into 0 to 360. For example, a vector pointing straight down gives 90,
				// sign -1, and -90 + 360 = 270.
				oldAngle = Vector2.Angle (touch_1_oldVec, touch_2_oldVec);
				oldAngle = oldAngle * Mathf.Sign(Vector3.Cross(touch_1_oldVec, touch_2_oldVec).z);
				if (Mathf.Sign(Vector3.Cross(touch_1_oldVec, touch_2_oldVec).z) < 0){
					oldAngle = oldAngle + 360f;	
				}
				rewAngle = oldAngle;
				GRotate gRotate = new GRotate ();
				gRotate.isAwake = true;
				gRotate.rewRotate = rewAngle;
				gRotate.rotate = rewAngle;
				gRotate.change = 0f;
				foreach (var value in touchRotates) {
					if (value.Value != null) {
						value.Value (gRotate);
					}
				}
				return;
			}
			if (touch_1.phase == TouchPhase.Moved || touch_2.phase == TouchPhase.Moved) {
				touch_1_oldVec = new Vector2 (1, 0);
				curVec = touch_2.position - touch_1.position;
				touch_2_oldVec = curVec.normalized;
				float rotate = Vector2.Angle (touch_1_oldVec, touch_2_oldVec);
				rotate = rotate * Mathf.Sign(Vector3.Cross(touch_1_oldVec, touch_2_oldVec).z);
				if (Mathf.Sign(Vector3.Cross(touch_1_oldVec, touch_2_oldVec).z) < 0){
					rotate = rotate + 360f;	
				}
				// Difference from the previous event's angle, e.g. 30 to 45 gives 15. oldAngle
				// then advances to the new angle.
				float change = rotate - oldAngle;
				oldAngle = rotate;
				GRotate gRotate = new GRotate ();
				gRotate.isAwake = false;
				gRotate.rewRotate = rewAngle;
				gRotate.rotate = rotate;
				gRotate.change = change;
				foreach (var value in touchRotates) {
					if (value.Value != null) {
						value.Value (gRotate);
					}
				}
			}
		}
	}

	/// <summary>
	/// Cursor position at the right-button press; rotate is reported as the x offset from it.
	/// </summary>
	public Vector3 rewTwoMove_pc=new Vector3();
	/// <summary>
	/// Right-button drag feeds two streams: horizontal motion goes to dic_x as a GRotate, and
	/// vertical motion goes to dic_y as a float. For example, pressed at x 100, previous x 120 and
	/// now 130 gives rotate 30 and change 10.
	/// </summary>
	private void checkRightButtonMove_pc(Dictionary<int, Action<GRotate>> dic_x, Dictionary<int, Action<float>> dic_y){
		if (Input.GetMouseButtonDown (1)) {
			rewTwoMove_pc = Input.mousePosition;
			oldTwoMove_pc = rewTwoMove_pc;
			GRotate gRotate = new GRotate ();
			gRotate.isAwake = true;
			gRotate.rewRotate = 0;
			gRotate.rotate = 0;
			gRotate.change = 0;
			foreach (var value in dic_x) {
				if (value.Value != null) {
					value.Value (gRotate);
				}
			}
		}
		if (Input.GetMouseButtonUp (1)) {
			oldTwoMove_pc.Normalize ();
		}
		Vector3 cur_nan = Input.mousePosition;
		if (oldTwoMove_pc == cur_nan) {
			return;
		}
		if (Input.GetMouseButton (1)) {
			Vector2 delta = new Vector2 (cur_nan.x - oldTwoMove_pc.x, cur_nan.y - oldTwoMove_pc.y);
			oldTwoMove_pc = cur_nan;

			// Each axis sends only when it moved, so a purely vertical drag sends no rotate event.
			if (delta.x != 0) {
				GRotate gRotate = new GRotate ();
				gRotate.isAwake = false;
				gRotate.rewRotate = 0;
				gRotate.rotate = cur_nan.x - rewTwoMove_pc.x;
				gRotate.change = delta.x;
				foreach (var value in dic_x) {
					if (value.Value != null) {
						value.Value (gRotate);
					}
				}
			}
			if (delta.y != 0) {//模拟twoMove
				foreach (var value in dic_y) {
					if (value.Value != null) {
						value.Value (delta.y);
					}
				}
			}
		}
	}
	#endregion
	#region 移动视野
	private void checkTouchTwoMove(){
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
			checkRightButtonMove_pc (touchRotates, touchTwoMoves);
			break;
		default:
			checkTouchTwoMove_mobile ();
			break;
		}
	}
	/// <summary>
	/// Reads oldTouch1 and oldTouch2, which the scale step stores later in Update, so here they
	/// still hold the previous frame's touches.
	/// </summary>
	private void checkTouchTwoMove_mobile(){
		if (Input.touchCount == 2) {
			var touch_1 = Input.GetTouch (0);
			var touch_2 = Input.GetTouch(1);
			if (touch_2.phase == TouchPhase.Began) {
				return;
			}
			if (touch_1.phase == TouchPhase.Moved || touch_2.phase == TouchPhase.Moved) {
				Vector2 change = new Vector2 ();
				Vector2 deltaOld = oldTouch1.position - touch_1.position;
				Vector2 deltaCur = oldTouch2.position - touch_2.position;
				// Sends only when both fingers moved the same vertical direction. Each delta is
				// old minus current, so upward motion is negative, e.g. -10 and -6 average to -8.
				if ((deltaOld.y > 0 && deltaCur.y > 0) || (deltaOld.y < 0 && deltaCur.y < 0)) {
					change.y = (deltaOld.y + deltaCur.y) * 0.5f;	
					foreach (var value in touchTwoMoves) {
						if (value.Value != null) {
							value.Value (change.y);
						}
					}
					return;
				}
			}
		}
	}
	#endregion
	#region 缩放视野
	/// <summary>
	/// Touches from the last frame a finger moved; set when the second finger lands and refreshed
	/// on every move.
	/// </summary>
	private Touch oldTouch1;
	private Touch oldTouch2;

	private void checkTouchScale(){
		switch (Application.platform) {
		case RuntimePlatform.WindowsPlayer:
			checkTouchScale_pc ();
			break;
		default:
			checkTouchScale_mobile ();
			break;
		}
	}
	private void checkTouchScale_pc(){
		// The wheel axis is scaled by 150, e.g. 0.1 becomes 15.
		float axis = Input.GetAxis ("Mouse ScrollWheel");
		if (axis != 0) {
			foreach (var value in touchScales) { 
				if (value.Value != null) {
					value.Value(axis*150);
				}
			}
		}
	}
    private void checkTouchScale_mobile(){
		if (Input.touchCount == 2) {
			var touch_1 = Input.GetTouch (0);
			var touch_2 = Input.GetTouch (1);
			// These snapshots become the base for the first pinch distance, so no scale is sent on
			// the landing frame.
			if (touch_2.phase == TouchPhase.Began) {
				//第二个手指刚触屏
				oldTouch1 = touch_1;
				oldTouch2 = touch_2;
				return;
			}
			if (touch_1.phase == TouchPhase.Moved || touch_2.phase == TouchPhase.Moved) {
				//两手指移动
				float oldDistance = Vector2.Distance (oldTouch1.position, oldTouch2.position);
				float curDistance = Vector2.Distance (touch_1.position, touch_2.position);
				oldTouch1 = touch_1;
				oldTouch2 = touch_2;

				// Positive when the fingers close and negative when they spread, e.g. a distance
				// going from 100 to 120 gives -20.
				float scaleArg = oldDistance - curDistance;
				foreach (var value in touchScales) {
					if (value.Value != null) {
						value.Value (scaleArg);
					}
				}
			}
			if (touch_1.phase == TouchPhase.Moved) {
				//第一个手指移动
				oldTouch1 = touch_1;
			}
			if (touch_2.phase == TouchPhase.Moved) {
				//第二个手指移动
				oldTouch2 = touch_2;
			}
		}
	}
	#endregion
}
/// <summary>
/// Data for a move event: position is the current point and deltaPosition the shift since the
/// previous report.
/// </summary>
public class GTouch{
	public Vector2 rawPosition;
	public Vector2 position;
	public Vector2 deltaPosition;
}
/// <summary>
/// Data for a rotate event: isAwake marks the gesture start, rewRotate the start angle, rotate the
/// current angle and change the step since the last event.
/// </summary>
public class GRotate{
	public bool isAwake;
	public float rewRotate;
	public float rotate;
	public float change;
}
