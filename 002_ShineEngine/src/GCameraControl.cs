/*
 * Turns a camera into an orbit rig. createCamera adds this component to the camera and builds a
 * chain of empty objects: the move node, then yaw, then pitch, then distance, with the camera at
 * the end. Position moves the pivot, rotateY and rotateX turn around it, and distance pulls the
 * camera back along the pitch node's local -z, so the camera keeps facing the pivot. Every
 * property reads a node created in initGamera, so none can be used before createCamera.
 */
using UnityEngine;

public class GCameraControl : MonoBehaviour {
	private GameObject _moveNode;
	private GameObject _rotateNode_x;
	private GameObject _rotateNode_y;
	private GameObject _distanceNode;
	public Camera curCamera ;
	public static GCameraControl createCamera(Camera camera){
		GCameraControl cameraC=camera.gameObject.AddComponent<GCameraControl>();
		// initGamera reparents the camera under the new chain, so the component stays on the
		// camera object while its parent changes.
		cameraC.initGamera (camera);
		return cameraC;
	}


	//控制摄像机初始化节点
	void initGamera(Camera camera){
		//移动节点
		_moveNode=new GameObject("cameraPos");
		// The rig takes the camera's place under its old parent, so any transform above still
		// moves the whole rig.
		_moveNode.transform.parent=camera.transform.parent;
		//y方向旋转节点
		_rotateNode_y=new GameObject("cameraY");
		_rotateNode_y.transform.parent=_moveNode.transform;
		//x方向旋转节点
		_rotateNode_x=new GameObject("cameraX");
		_rotateNode_x.transform.parent=_rotateNode_y.transform;
		//缩放节点
		_distanceNode=new GameObject("cameraDistance");
		_distanceNode.transform.parent=_rotateNode_x.transform;

		//设置camera位置
		camera.transform.parent=_distanceNode.transform;
		camera.transform.position=Vector3.zero;
		camera.transform.localEulerAngles=Vector3.zero;

		curCamera = camera;
		// Starts the camera 20 units behind the pivot, with the distance node at local (0,0,-20).
		distance = 20f;
	}

	//相机位置x,y,z
	public float positionX{
		set{
			postion = new Vector3 (value, _moveNode.transform.localPosition.y, _moveNode.transform.localPosition.z);
		}
		get{
			return postion.x;
		}
	}
	public float positionY{
		set{
			postion = new Vector3 (_moveNode.transform.localPosition.x ,value, _moveNode.transform.localPosition.z);
		}
		get{
			return postion.y;
		}
	}
	public float positionZ{
		set{
			postion = new Vector3 (_moveNode.transform.localPosition.x ,_moveNode.transform.localPosition.y, value);
		}
		get{
			return postion.z;
		}
	}
	//相机位置
	public Vector3 postion{
		set{
			_moveNode.transform.localPosition=value;
		}
		get{
			return _moveNode.transform.localPosition;
		}
	}
	//相机拉近拉远
	public float distance{
		set{
			_distanceNode.transform.localPosition=new Vector3(0f,0f,-value);
		}
		get{
			// Returns the negated z, so after distance = 20 it reads 20 again.
			return -_distanceNode.transform.localPosition.z;
		}
	}
	//摄像机绕自身x轴旋转
	public float rotateX{
		set{
			_rotateNode_x.transform.localEulerAngles=new Vector3(value,0f,0f);
		}
		get{
			// Unity reports Euler angles in the range 0 to 360, so setting -10 reads back as 350;
			// rotateY behaves the same way.
			return _rotateNode_x.transform.localEulerAngles.x;
		}
	}
	//摄像机绕自身y轴旋转
	public float rotateY{
		set{
			_rotateNode_y.transform.localEulerAngles=new Vector3(0f,value,0f);
		}
		get{
			return _rotateNode_y.transform.localEulerAngles.y;
		}
	}
	public void Start () {
	
	}
	public void Awake(){
	
	}
	void Update () {
	
	}
}
