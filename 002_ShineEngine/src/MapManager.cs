using UnityEngine;

/// <summary>
/// //地图代理类，存放地图数据的地方
/// </summary>
public class MapManager : MonoBehaviour
{
    /// <summary>
    /// Empty. The class holds no fields and does nothing at startup.
    /// </summary>
    private void Start()
    {
    }
}
