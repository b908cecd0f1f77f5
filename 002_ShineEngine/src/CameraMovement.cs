/*
 * Drives the map camera. Start restores the saved distance, pitch, yaw and position from
 * MapSystemUtils, plays a two-stage intro flight and then subscribes to GTouchManager gestures.
 * One-finger drags pan over the ground, two-finger moves change pitch, rotation gestures change
 * yaw and pinches change distance, and each change is written back to MapSystemUtils. Update eases
 * the camera back inside fixed X/Z bounds while no touch is held, and clears isGesture until the
 * guide ends.
 */
using ShineEngine;
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CameraMovement : MonoBehaviour {
    /// <summary>
    /// Gate checked by every gesture handler except touchBegan; within this class only Update
    /// changes it, and only to false.
    /// </summary>
    [HideInInspector]
    public bool isGesture = true;

    private GTouchManager touchMgr;
    private GCameraControl gameCamera;
    private bool istouch;
    /// <summary>
    /// Set only when the touch-begin ray hits a collider, so drags that start over empty space do
    /// not pan.
    /// </summary>
    private bool isMove;
    /// <summary>
    /// Ground hit point minus camera position. It is refreshed on each move, so each move pans only
    /// by the change since the last one.
    /// </summary>
    private Vector3 rawCameraOffset;

    /// <summary>
    /// Yaw captured when a rotate gesture starts; later rotate events are applied relative to it.
    /// </summary>
    float rewMapRotate;
    public void Start() {
        gameCamera = GCameraControl.createCamera(this.GetComponent<Camera>());
        gameCamera.distance = MapSystemUtils.getCameraDistance();
        gameCamera.rotateX = MapSystemUtils.getCameraRotate().x;
        gameCamera.rotateY = MapSystemUtils.getCameraRotate().y;
        gameCamera.postion = MapSystemUtils.getCameraPos();
        // Each point carries the camera's local z position in x, its pitch in y and its roll in z.
        // The intro starts 40 units back with 30 degrees of pitch and roll, and the second curve
        // ends at all zeros before the guide panel opens.
        Vector3[] startList = BezierUtils.GetBeizerList(new Vector3(-40, 30, 30), new Vector3(-5, 20, 10), new Vector3(0, 5, 0), 10);
        this.moveto1(startList, 3000, () => {
            Vector3[] beiji = BezierUtils.GetBeizerList(new Vector3(0, 5, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 0), 10);
            this.moveto1(beiji, 1000, () => {
                TopGuildePanelLogic.show(null);
            });
        });

        touchMgr = GTouchManager.touchMgr;
        touchMgr.addBeganListener(touchBegan);
        touchMgr.addMoveListener(touchMove);
        touchMgr.addEndListener(touchEnd);
        touchMgr.addClickListener(touchClick);
        touchMgr.addLongPressListener(touchLongPress);
        touchMgr.addTwoMoveListener(touchTwoMove);
        touchMgr.addRotateListener(touchRotate);
        touchMgr.addScaleListener(touchScale);
    }

    /// <summary>
    /// Tweens one segment per call and recurses on completion, then runs callback at the last
    /// point; a list of zero or one points calls it at once. Each segment gets time / list.Length
    /// ms, so 10 points and 3000 ms give 9 segments of 300 ms.
    /// </summary>
    private void moveto1(Vector3[] list, float time, Action callback, int index = 0) {
        if (index >= list.Length - 1) {
            callback();
            return;
        }
        float time1 = time / list.Length;
        Vector3 v = list[index];
        Vector3 v1 = list[index + 1];
        Tween.vector3.create(new Vector3(v.x, v.y, v.z), new Vector3(v1.x, v1.y, v1.z), (int)time1
            , value => {
                this.gameCamera.curCamera.transform.localPosition = new Vector3(0, 0, value.x);
                this.gameCamera.curCamera.transform.localEulerAngles = new Vector3(value.y, 0, value.z);
            }
            , () => {
                moveto1(list, time, callback, index + 1);
            }, 1);
    }

    /// <summary>
    /// Consumes the list from the front, using each entry's w as that segment's ms. The last entry
    /// tweens to the zero vector because v1 stays default.
    /// </summary>
    private void moveto(List<Vector4> list) {
        if (list.Count <= 0) {
            return;
        }
        Vector4 v = list[0];
        list.RemoveAt(0);
        Vector4 v1 = new Vector4();
        if (list.Count > 0) {
            v1 = list[0];
        }
        Tween.vector3.create(new Vector3(v.x, v.y, v.z), new Vector3(v1.x, v1.y, v1.z), (int)v.w
        , value => {
            this.gameCamera.curCamera.transform.localPosition = new Vector3(0, 0, value.x);
            this.gameCamera.curCamera.transform.localEulerAngles = new Vector3(value.y, 0, value.z);
        }
        , () => {
            moveto(list);
        }, 1);
    }

    void Update() {
        float speed = 1;
        // With no touch held, X is pulled into [2, 38] and Z into [-38, -2] by one unit per frame,
        // clamped at the edge. For example, X at -0.5 becomes 0.5, then 1.5, then 2.
        if (!istouch) {
            int dis = 2;
		    if (gameCamera.positionX < dis){
				gameCamera.positionX += speed;
				if (gameCamera.positionX >= dis){
                    gameCamera.positionX = dis;
                }
			} else if (gameCamera.positionX > 40 - dis){
				gameCamera.positionX -= speed;
		        if (gameCamera.positionX <= 40 - dis){
                    gameCamera.positionX = 40 - dis;
                }
			}
			
			if (gameCamera.positionZ > 0 - dis){
				gameCamera.positionZ -= speed;
		        if (gameCamera.positionZ <= 0 - dis){
                        gameCamera.positionZ = 0 - dis;
                    }
			} else if (gameCamera.positionZ < -40 + dis){
				gameCamera.positionZ += speed;
		        if (gameCamera.positionZ >= -40 + dis){
                        gameCamera.positionZ = -40 + dis;
                    }
			}
        }

        if (!GuideSystemUtils.isGuideEnd()) {
            isGesture = false;
        }
    }

    public void touchBegan(Vector2 position) {
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }

        // Set even when the ray misses, which still pauses the snap-back in Update.
        istouch = true;
        Vector3 pos = new Vector3(position.x, position.y, 0);
        RaycastHit hitInfo;
        if (Physics.Raycast(gameCamera.curCamera.ScreenPointToRay(pos), out hitInfo)) {
            this.isMove = true;
            Vector3 v = hitInfo.point;
            rawCameraOffset = v - gameCamera.postion;
        }
    }

    public void touchMove(GTouch touch) {
        if (!isGesture) {
            return;
        }
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }
        if (!this.isMove) {
            return;
        }
        // Camera (10,0,-10) with rawCameraOffset (2,0,2) and a new hit at (13,0,-8) gives v =
        // (1,0,0), so the camera moves to (9,0,-10). Y is flattened to 0.
        Vector3 pos = new Vector3(touch.position.x, touch.position.y, 0);
        RaycastHit hitInfo;
        if (Physics.Raycast(gameCamera.curCamera.ScreenPointToRay(pos), out hitInfo)) {
            Vector3 o = hitInfo.point;
            Vector3 o1 = gameCamera.postion;
            Vector3 v = o - this.rawCameraOffset - o1;
            v = o1 - v;
            v.y = 0;
            MapSystemUtils.setCameraPos(v);
            gameCamera.postion = v;
        }

        ///重新计算rawCameraOffset
        if (Physics.Raycast(gameCamera.curCamera.ScreenPointToRay(pos), out hitInfo)) {
            // Measured against the position just written. If this ray misses, the old offset
            // stays.
            Vector3 o = hitInfo.point;
            this.rawCameraOffset = o - gameCamera.postion;
        }
    }

    public void touchEnd(Vector2 position) {
        // Cleared before the isGesture and UI checks, so a release always ends a drag.
        istouch = false;
        this.isMove = false;
        if (!isGesture) {
            return;
        }
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }
    }

    public void touchClick(Vector2 position) {
        if (!isGesture) {
            return;
        }
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }
    }

    public void touchLongPress(Vector2 position) {
        if (!isGesture) {
            return;
        }
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }
    }
    public void touchTwoMove(float change) {
        if (!isGesture) {
            return;
        }
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }
        // rotateX 45 with change 200 gives 65, which is stored as 60.
        float m = gameCamera.rotateX + change * 0.1f;
        if (m < 30) {
            m = 30;
        }
        if (m > 60) {
            m = 60;
        }
        gameCamera.rotateX = m;
        MapSystemUtils.setCameraRotateX(m);
    }

    public void touchRotate(GRotate rotate) {
        if (!isGesture) {
            return;
        }
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }
        if (rotate.isAwake) {
            rewMapRotate = gameCamera.rotateY;
            return;
        }
        // Snapshot 90, rewRotate 10 and rotate 25 give a yaw of 105.
        gameCamera.rotateY = rotate.rotate + (rewMapRotate - rotate.rewRotate);
        MapSystemUtils.setCameraRotateY(gameCamera.rotateY);
    }

    public void touchScale(float scale) {
        if (!isGesture) {
            return;
        }
        if (Utils.ClickISUI() || Stage.isTouchOnUI) {
            return;
        }
        
        // Distance 30 with scale 600 gives 42, which is stored as 40.
        float m = gameCamera.distance + scale * 0.02f;
        if (m < 20) {
            m = 20;
        }
        if (m > 40) {
            m = 40;
        }
        gameCamera.distance = m;
        MapSystemUtils.setCameraDistance(m);
    }
}
