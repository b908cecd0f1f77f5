/*
 * Swaps the materials of building models for placement feedback, and the first swap made through
 * SetRenderer or SetMatial records each renderer's original materials in a shared static cache.
 * RevertRenderer restores every cached renderer at once and empties the cache, so swaps and
 * reverts must be paired for originals to come back. Helpers convert between a direction index 0–3
 * and a yaw rotation in 90° steps. Common holds the shared materials, and FaceCamera turns an
 * object each frame to face the camera around the vertical axis only.
 */
using UnityEngine;
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 建筑模型
/// </summary>
class Building
{
    /// <summary>
    /// 缓存材质
    /// </summary>
    public static Dictionary<Renderer, Material[]> temporaryMaterials = new Dictionary<Renderer, Material[]>();

    /// <summary>
    /// 整个模型
    /// </summary>
    public static void SetRenderer(GameObject _obj)
    {
        Material setmat = Common.writeMat;
        foreach (Renderer render in _obj.GetComponentsInChildren<Renderer>(true))
        {
            if (!temporaryMaterials.ContainsKey(render))
            {
                temporaryMaterials.Add(render, render.materials);
            }

            // Every material slot gets the same material, so a renderer with three slots becomes
            // three references to writeMat.
            Material[] temp = new Material[render.materials.Length];
            for (int j = 0; j < render.materials.Length; j++)
            {
                temp[j] = setmat;
            }
            render.materials = temp;
        }
    }

    /// <summary>
    /// 设置材质
    /// </summary>
    public static void SetMatial(GameObject _obj,Material material)
    {
        foreach (Renderer render in _obj.GetComponentsInChildren<Renderer>(true))
        {
            if (!temporaryMaterials.ContainsKey(render))
            {
                temporaryMaterials.Add(render, render.materials);
            }

            // Same slot-filling as SetRenderer, but with the material passed in.
            Material[] temp = new Material[render.materials.Length];
            for (int j = 0; j < render.materials.Length; j++)
            {
                temp[j] = material;
            }
            render.materials = temp;
        }
    }

    /// <summary>
    /// True if any child renderer, inactive ones included, already has cached originals, i.e. the
    /// model is currently overridden.
    /// </summary>
    public static bool checkChildRenderIsSet(GameObject obj) {
        foreach (Renderer render in obj.GetComponentsInChildren<Renderer>(true)) {
            if (temporaryMaterials.ContainsKey(render)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 还原原始材质 建造模式
    /// </summary>
    public static void RevertRenderer()
    {
        // Renderers that were destroyed since caching are skipped; the cache is cleared afterwards
        // either way.
        foreach (Renderer render in temporaryMaterials.Keys)
        {
            if(render != null && render.gameObject != null && render.materials != null) {
                render.materials = temporaryMaterials[render];
            }
        }
        temporaryMaterials.Clear();
    }

    //方向的四元数
    public static Quaternion getEulerOfDir(int Dir) {
        // Dir 1 gives a 90° yaw, Dir 3 gives 270°.
        return Quaternion.Euler(0, Dir * 90, 0);
    }

    //获取方向
    public static int getDirOfEuler(Quaternion rotation) {
        // Unity's quaternion == tolerates small differences; any rotation other than the four yaws
        // falls through and returns 0.
        if (rotation == Quaternion.identity) {
            return 0;
        }
        else if (rotation == Quaternion.Euler(0, 90, 0)) {
            return 1;
        }
        else if (rotation == Quaternion.Euler(0, 180, 0)) {
            return 2;
        }
        else if (rotation == Quaternion.Euler(0, 270, 0)) {
            return 3;
        }
        return 0;
    }

    public static GameObject getRoadPrefab(int subId){
        return LoadControl.getAsset("unit/road/" + subId + ".prefab");   
    }

    /// <summary>
    /// 设置单模型材质
    /// </summary>
	public static void setModelRender(GameObject _obj, Material setmat)
	{
		// Unlike SetMatial, this does not record originals, so RevertRenderer cannot undo it.
		foreach (Renderer render in _obj.GetComponentsInChildren<Renderer>(true))
		{
			Material[] temp = new Material[render.materials.Length];
			for (int j = 0; j < render.materials.Length; j++)
			{
				temp[j] = setmat;
			}
			render.materials = temp;
		}
	}
}


public class Common {
	public static Material writeMat;
	public static Material halfWriteMat;
	public static Material redMat;
	public static Material greenMat;

    public static Material waterMat;
	public static Material powerMat;
	public static Material rubbishMat;
    public static Material waterMat1;
	public static Material powerMat1;
	public static Material rubbishMat1;
}


public class FaceCamera : MonoBehaviour {
	private GameObject _mainCamera;

	public void Awake() {
		_mainCamera = GameManager.game.mainCamera.gameObject;
	}
	// Update is called once per frame
	public void Update () {
		// Looks along the camera's forward with the camera's down as up, then keeps only the y and
		// w components so just the yaw is applied.
		Quaternion qua = Quaternion.LookRotation (_mainCamera.transform.TransformVector (Vector3.forward), _mainCamera.transform.TransformVector (Vector3.down));
		qua = new Quaternion (0, qua.y, 0, qua.w);
		this.gameObject.transform.rotation = qua;
	}
}
