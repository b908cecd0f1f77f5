/*
 * Casts rays into the scene and turns the hit into coordinates. The three ground methods only hit
 * colliders on groundMask, and each returns either floored map cells or raw world-plane values.
 * RaycastAll hits any layer and returns the nearest object.
 */
using UnityEngine;

/// <summary>
/// 用于拾取地理坐标（在本游戏中世界坐标就是地理坐标，描述时无明显区别，所以会出现世界坐标称呼，其实都是地理坐标）
/// </summary>
public class ObjectDetector : MonoBehaviour
{
    /// <summary>
    /// Layer mask applied by RaycastGround, RaycastGroundObject and getMapGround; RaycastAll
    /// ignores it.
    /// </summary>
    public LayerMask groundMask;//地形层

    /// <summary>
    /// 把屏幕三维坐标的射线投射到地面后，获取当前地图坐标（取整后的地图点）
    /// </summary>
    /// <param name="ray"></param>
    /// <returns></returns>
    public Vector2Int RaycastGround(Ray ray, bool isNeedParent = false)
    {
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, groundMask)) //射线检测，屏幕射线转换为世界射线
        {
            if (isNeedParent) //判断是否需要父级
            {
                // Uses the local position of the hit object's parent, floored, with z negated for
                // map y; e.g. local (2.6, 0, -5) gives (2, 5).
                Vector3Int tempPos = Vector3Int.FloorToInt(hit.transform.transform.parent.localPosition); //转换为地图坐标
                return new Vector2Int(tempPos.x, -tempPos.z);
            }
            else
            {
                //点击要依据点击可选择的地形表面取平面坐标的地图点
                Vector3Int tempPos = Vector3Int.FloorToInt(new Vector3(hit.point.x, hit.point.y, -hit.point.z));
                return new Vector2Int(tempPos.x, tempPos.z);
            }
        }
        else
        {
            // A miss returns (0,0).
            return new Vector2Int();  //范围无效的地图坐标
        }
    }

    public Vector2? RaycastGroundObject(Ray ray)
    {
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, groundMask)) //射线检测，屏幕射线转换为世界射线
        {
            // Unfloored world x and z of the hit; a miss gives null instead.
            return new Vector2(hit.point.x, hit.point.z);
        }
        return null;
    }

    public Vector2Int? getMapGround(Vector2 pos)
    {
        RaycastHit hit;
        // Builds the ray from a screen position through the game's main camera, then converts the
        // hit the same way as RaycastGround's default branch.
        if (Physics.Raycast(GameManager.game.mainCamera.ScreenPointToRay(pos), out hit, Mathf.Infinity, groundMask)) //射线检测，屏幕射线转换为世界射线
        {
            //点击要依据点击可选择的地形表面取平面坐标的地图点
            Vector3Int tempPos = Vector3Int.FloorToInt(new Vector3(hit.point.x, hit.point.y, -hit.point.z));
            return new Vector2Int(tempPos.x, tempPos.z);
        }
        else
        {
            return null;  //范围无效的地图坐标
        }
    }

    public GameObject RaycastAll(Ray ray)
    {
        RaycastHit hit;
        // No layer mask and unlimited range, so the object of the closest collider on any layer is
        // returned.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity)) //射线检测，屏幕射线转换为世界射线
        {
            return hit.transform.gameObject;
        }
        else
        {
            return null;  //范围无效的地图坐标
        }
    }
}
