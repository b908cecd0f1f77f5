/*
 * Finds a four-direction grid path with A*. AStarSearch checks both endpoints and stores the map
 * size in a static field that GetAllAdjacentCells reads for bounds. It then repeatedly expands the
 * open point with the lowest f, where f is the steps taken plus the Manhattan distance to the
 * target. GetAdjacentCells filters neighbours through the caller's pass callback, and each step
 * costs GetCostOfEnteringCell. When the target is taken from the open list, GeneratePath walks the
 * recorded predecessors back and the list is reversed to run start to end. MapZise carries width
 * and height with value equality.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//地图大小
public class MapZise
{
    public MapZise(int w, int h)
    {
        this.w = w;
        this.h = h;
    }
    public int w { get; set; }
    public int h { get; set; }

    /// <summary>
    /// Sizes are equal when both w and h match; null or any other type gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (obj is MapZise)
        {
            MapZise mapzise = obj as MapZise;
            return this.w == mapzise.w && this.h == mapzise.h;
        }

        return false;

    }

    public override int GetHashCode()
    {
        unchecked // Overflow is fine, just wrap
        {
            int hash = 6949;
            int largePrime = 7907;
            hash = hash * largePrime + w.GetHashCode();
            hash = hash * largePrime + h.GetHashCode();
            return hash;
        }
    }
    public override string ToString()
    {
        return "Z(" + w.ToString() + ", " + h.ToString() + ")";
    }
}

public class MapSearch
{
    /// <summary>
    /// Written by AStarSearch before the search loop and read by GetAllAdjacentCells for the upper
    /// bounds, so it always holds the size of the most recent search.
    /// </summary>
    private static MapZise _mapsize;
    //估价函数 f = g(已走路程代价) + h(预估值)
    //h = abs(x1-x2) + abs(y1-y2)  //曼乘距法 
    //目标点和起始点的水平垂直单位距离之和就是h预估值
    /// <param name="size">地图大小</param>
    /// <param name="startPosition">起始位置点</param>
    /// <param name="endPosition">目标位置点</param>
    /// <param name="pass">是否在中间过程中可以通过的点的检查</param>
    public static List<MapPoint> AStarSearch(MapZise size, MapPoint startPosition, MapPoint endPosition, Func<MapPoint, MapPoint, bool> pass)
    {
        //定义一个返回结果的点的数组
        List<MapPoint> path = new List<MapPoint>();

        //如果起点或者终点不在地图的范围内或者超出地图的大小则直接返回空集合
        if ((startPosition.x < 0) || (startPosition.x >= size.w) || (startPosition.y < 0) || (startPosition.y >= size.h))
        {
            // Every failure returns this same empty list, whether an endpoint is out of range, not
            // passable, or the target is unreachable.
            return path;
        }
        if ((endPosition.x < 0) || (endPosition.x >= size.w) || (endPosition.y < 0) || (endPosition.y >= size.h))
        {
            return path;
        }
        //如果起点或落脚点不是可以通过的点则直接返回空
        if (!pass(startPosition, null))
        {
            // For endpoint checks pass receives null as its second argument; for neighbours it
            // receives the point being expanded, so the callback must accept null there.
            return path;
        }
        if (!pass(endPosition, null))
        {
            return path;
        }
        // Must be set before the loop, because GetAllAdjacentCells reads the bounds from this
        // static field rather than from a parameter.
        _mapsize = size;  //传递地图的大小


        //开始搜集路径点
        //openlist是广度优先搜索的突破，表示从x开始搜索到next为不能行走的点
        //frontier是记录搜索到的轨迹
        List<MapPoint> openList = new List<MapPoint>(); //开放列表，用来记录搜索过程中所有可供访问的节点
        // frontierMap holds g, the cost from the start, while distanceMap holds f = g + h for each
        // discovered point; the start's f is stored as 0.
        Dictionary<MapPoint, float> frontierMap = new Dictionary<MapPoint, float>(); //搜索轨迹
                                                                                     //frontierMap 是用来检查 发现的节点

        Dictionary<MapPoint, float> distanceMap = new Dictionary<MapPoint, float>(); //存储起点距离
                                                                                     //路径记录，current => next
        Dictionary<MapPoint, MapPoint> parentMap = new Dictionary<MapPoint, MapPoint>();

        openList.Add(startPosition); //将第一个起点加入open钟
        distanceMap.Add(startPosition, 0);  //起点的估价距离为0                                   
        frontierMap.Add(startPosition, 0); //起点已走的距离为0
        // The start's null parent is what ends GeneratePath's backward walk.
        parentMap.Add(startPosition, null);


        //开始使用开放列表进行操作，不停的获取和遍历开放列表中的点，向目标点靠近
        while (openList.Count > 0)
        {
            //此时获取离目标点最近的一个点  坐标点  曼乘距法
            MapPoint closestPoint = GetClosestVertex(openList, distanceMap);
            //把离目标点最近的点从开发列表中移除，下次不会继续便利他，他也代表这目前的点
            openList.Remove(closestPoint);

            //如果目前的点就是终点则说明已经确定了路径，开始进行优化路线
            if (closestPoint.Equals(endPosition))
            {
                // Example on a 3x1 open map from (0,0) to (2,0): (1,0) gets g 1, f 2; expanding it
                // gives (2,0) g 2, f 2; taking (2,0) walks back (2,0),(1,0),(0,0), which is
                // reversed.
                path = GeneratePath(parentMap, closestPoint); //反向遍历找出最近路线
                path.Reverse(); //目前是终点到起点的路线，所以需要倒置
                return path;
            }

            //如果目前的节点不是终点的话就要继续落脚，看他的上下左右格子的类型，并选择靠近终点的
            //在进行网格乘网格遍历的时候，选择下一个网格点
            foreach (var pointObj in GetAdjacentCells(closestPoint, pass))
            {
                //closestPoint的地图规定移动所要消耗的距离
                float frontierDistance = frontierMap[closestPoint] + GetCostOfEnteringCell(pointObj);

                //如果点不存在或者前方格子的距离搜索距离小于已经记录过的搜索距离
                //那么都要把该点重新更新状态，同时把该点存储并继续添加开放列表中
                if (!frontierMap.ContainsKey(pointObj) || frontierDistance < frontierMap[pointObj])
                {
                    frontierMap[pointObj] = frontierDistance; //更新轨迹的距离
                    // Manhattan estimate, e.g. from (1,3) to (4,1) it is 3 + 2 = 5.
                    float distance = ManhattanDiscance(endPosition, pointObj);//哈夫曼 d = x1-x2的绝对值 + y1-y2的绝对值 得到目前点离终点的直线距离
                    float f = frontierDistance + distance;//总的距离

                    openList.Add(pointObj);//把点丢丢入openlist
                    distanceMap[pointObj] = f; //更新离终点的估值
                    parentMap[pointObj] = closestPoint; //添加前驱点记录
                }
            }
        }

        // Reached only when the open list empties before the target is taken, so the result is
        // empty.
        return path;
    }
    /// <summary>
    /// 移动时耗费的路径的计算方式，这里是一个格子的移动1，如果格子是
    /// 水路，公路或者山川，减少或增加相应的移动值就好了
    /// </summary>
    /// <param name="cell">格子</param>
    private static float GetCostOfEnteringCell(MapPoint cell)
    {
        // Constant cost, so every step adds exactly 1 to g.
        return 1;
    }
    /// <summary>
    /// 获取当前节点的四面有效块，同时进行可通行限制 x - y +
    /// </summary>
    /// <returns>周边节点</returns>
    private static List<MapPoint> GetAdjacentCells(MapPoint cellPoint, Func<MapPoint, MapPoint, bool> pass)
    {
        List<MapPoint> retval = GetAllAdjacentCells(cellPoint.x, cellPoint.y); //获取附近是个方向的区块
        // Iterates backwards so RemoveAt does not shift an unvisited element into the index just
        // checked.
        for (int i = retval.Count - 1; i >= 0; i--)
        {
            MapPoint point = retval[i];
            if (!pass(point, cellPoint))
            {
                retval.RemoveAt(i);
            }
        }
        return retval;
    }
    //获取当前节点附近的四个点，包括边界检测，这四个点是算法需要用到的四个移动方向
    private static List<MapPoint> GetAllAdjacentCells(int x, int y)
    {
        List<MapPoint> points = new List<MapPoint>();
        // Order is left, right, down, up in y; sides off the map are omitted, so the corner (0,0)
        // yields only (1,0) and (0,1).
        if (x > 0)
            points.Add(new MapPoint(x - 1, y));
        if (x < _mapsize.w - 1)
            points.Add(new MapPoint(x + 1, y));
        if (y > 0)
            points.Add(new MapPoint(x, y - 1));
        if (y < _mapsize.h - 1)
            points.Add(new MapPoint(x, y + 1));
        return points;
    }
    //获取最近一个节点
    private static MapPoint GetClosestVertex(List<MapPoint> list, Dictionary<MapPoint, float> distanceMap)
    {
        MapPoint candidate = list[0];  //边界
        foreach (MapPoint point in list)//在列表中的每一个点进行遍历
        {
            // Strict less-than keeps the earliest point in list order when several share the
            // lowest f.
            if (distanceMap[point] < distanceMap[candidate])//如果distance中的元素(点的key)的value小于candidate,则把它赋给candidate
                candidate = point;  //重新赋值一下candidate里面存储的就是和distance中的value最小的key
        }
        return candidate;
    }
    //哈夫曼 d = x1-x2的绝对值 + y1-y2的绝对值 得到目前点离终点的直线距离
    private static float ManhattanDiscance(MapPoint endPos, MapPoint point)
    {
        //返回值为两个参数之间差值的绝对值
        return Math.Abs(endPos.x - point.x) + Math.Abs(endPos.y - point.y);
    }
    //通过反转endstate到前驱点查找表，获得返回路径
    private static List<MapPoint> GeneratePath(Dictionary<MapPoint, MapPoint> parentMap, MapPoint endState)
    {
        List<MapPoint> path = new List<MapPoint>();
        MapPoint current = endState;
        // Stops after adding the start, whose parent is null; if endState is not in parentMap the
        // result is empty.
        while ((current != null) && (parentMap.ContainsKey(current)))
        {
            path.Add(current);
            current = parentMap[current];
        }
        return path;
    }

}
