/*
 * Defines the grid data model. Point is an X/Y pair with value equality, so it can serve as a
 * dictionary key. Cell holds one square's type, unlock flag, structure key and counters keyed 1 to
 * 5. Map owns a width-by-height array indexed as [x, y], filled with fresh Cells at construction.
 * GetAllAdjacentCellTypes reports the four neighbours of a position, using CellType.None where a
 * neighbour would lie off the map.
 */
using System.Collections.Generic;
using UnityEngine;


//路径寻找所用到的Point类
public class Point
{
    public int X { get; set; }
    public int Y { get; set; }

    public Point(int x, int y)
    {
        this.X = x;
        this.Y = y;
    }

    /// <summary>
    /// Equal when both X and Y match; null or a non-Point gives false, matching the hash below so
    /// equal points land in the same dictionary bucket.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (obj is Point)
        {
            Point point = obj as Point;
            return this.X == point.X && this.Y == point.Y;
        }

        return false;
    }

    /// <summary>
    /// Same scheme as MapPoint: seed times 7907 plus X, times 7907 plus Y, wrapping on overflow.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked // Overflow is fine, just wrap
        {
            int hash = 6949;
            int largePrime = 7907;
            hash = hash * largePrime + X.GetHashCode();
            hash = hash * largePrime + Y.GetHashCode();
            return hash;
        }
    }

    public override string ToString()
    {
        return "P(" + X.ToString() + ", " + Y.ToString() + ")";
    }
}
/// <summary>
/// 每个方格的地图数据，类型，是否解锁
/// </summary>
public class Cell
{
    /// <summary>
    /// Every new Cell starts locked, with type Empty and an empty structure key.
    /// </summary>
    public bool isUnlock;//cell所属区域是否解锁
    public CellType cellType; //cell所属区域的类型

    public string structureKey;

    /// <summary>
    /// Keys 1 to 5 are preset to 0 by the constructor, so reading any of them finds an entry
    /// without a prior Add.
    /// </summary>
    public Dictionary<int, int> serverAreaTypeCount = new Dictionary<int, int>();

    public Cell()
    {
        cellType = CellType.Empty;
        isUnlock = false;
        structureKey = "";
        for (int index = 1; index <= 5; index++)
        {
            serverAreaTypeCount.Add(index, 0);
        }
    }
}

// 地图数据 ，存储地图上所有的区域数据和每个区域的数据
public class Map
{
    private Cell[,] _grid;//地图数据，每个有几个cell构成，cell代表地图坐标系下的方格坐标数据
    private int _width;//地图宽度
    private int _height;//地图高度
    public int Width //地图宽度的属性
    {
        get { return _width; }
    }

    public int Height //地图高度的属性
    {
        get { return _height; }
    }

    //记录路网建筑的key
    private List<string> _roadList = new List<string>();
    //记录房屋建筑的key
    private List<string> _houseList = new List<string>();
    //记录工厂建筑的key
    private List<string> _factroyList = new List<string>();
    //记录城市中心建筑的key
    private List<string> _cityList = new List<string>();

    public Map(int width, int height)
    {
        this._width = width;
        this._height = height;
        // First dimension is width (x) and second is height (y); each slot gets its own Cell, so
        // cells never share state.
        _grid = new Cell[width, height];
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                _grid[i, j] = new Cell();
            }
        }
    }

    //索引器，提供cell的索引
    public Cell this[int i, int j]
    {
        get
        {
            // i is the x index and j the y index; values outside the grid throw
            // IndexOutOfRangeException from the array.
            return _grid[i, j];
        }
        set
        {
            _grid[i, j] = value;
        }
    }

    public static bool IsCellEmpty(CellType cellType)
    {
        return cellType == CellType.Empty;
    }

    //获取mapPos位置上下左右格子的地图类型
    // 应用：暂时用于放置时候的效果评价
    public CellType[] GetAllAdjacentCellTypes(Vector2Int mapPos)
    {
        // Slot order is 0 = x-1, 1 = y+1, 2 = x+1, 3 = y-1; e.g. at (0,0) on a 5x5 map slots 0 and
        // 3 stay None.
        var cellTypes = new CellType[] { CellType.None, CellType.None, CellType.None, CellType.None };

        if (mapPos.x > 0)
        {
            cellTypes[0] = _grid[mapPos.x - 1, mapPos.y].cellType;
        }
        if (mapPos.x < _width - 1)
        {
            cellTypes[2] = _grid[mapPos.x + 1, mapPos.y].cellType;
        }
        if (mapPos.y > 0)
        {
            cellTypes[3] = _grid[mapPos.x, mapPos.y - 1].cellType;
        }
        if (mapPos.y < _height - 1)
        {
            cellTypes[1] = _grid[mapPos.x, mapPos.y + 1].cellType;
        }

        return cellTypes;
    }
}
