/*
 * Samples a quadratic Bezier curve from a start, control and end point into points at evenly
 * spaced parameter values.
 */
using UnityEngine;

public class BezierUtils
{
    /// <summary>
    /// 获取分段线段组
    /// </summary>
    public static Vector3[] GetBeizerList(Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint, int segmentNum)
    {

        // There are segmentNum + 1 points; if segmentNum is 0 the loop is skipped and only the
        // start point is returned.
        Vector3[] path = new Vector3[segmentNum + 1];
        path[0] = startPoint;
        for (int i = 1; i <= segmentNum; i++)
        {
            float t = (float)i / (float)segmentNum;
            Vector3 pixel = CalculateCubicBezierPoint(t, startPoint, controlPoint, endPoint);
            path[i] =  pixel;
        }
        return path;
    }


    /// <summary>
    ///T值在0-1之间（0,1）
    ///P0 P2 为贝塞尔曲线起点终点，P1控制点。
    /// </summary>
    private static  Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        float tt = t*t;
        // At t = 0.5 this gives 0.25 p0 + 0.5 p1 + 0.25 p2.
        return u*u*p0 + 2 * u*t*p1 + tt*p2;
    }
}
