//地图搜索所用到的点类
public class MapPoint
{
    /// <summary>
    /// Plain coordinate holder; equality and hashing below use only x and y, so separate instances
    /// with the same coordinates act as one dictionary key.
    /// </summary>
    public MapPoint(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
    public int x { get; set; }
    public int y { get; set; }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (obj is MapPoint)
        {
            MapPoint point = obj as MapPoint;
            return this.x == point.x && this.y == point.y;
        }

        return false;

    }

    /// <summary>
    /// Folds x, then y, into the seed with the prime multiplier, so (1,2) and (2,1) hash
    /// differently; unchecked keeps the wrap-around even if overflow checking is enabled.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked // Overflow is fine, just wrap
        {
            int hash = 6949;
            int largePrime = 7907;
            hash = hash * largePrime + x.GetHashCode();
            hash = hash * largePrime + y.GetHashCode();
            return hash;
        }
    }
    public override string ToString()
    {
        return "P(" + x.ToString() + ", " + y.ToString() + ")";
    }
}
