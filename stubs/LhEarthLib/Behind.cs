// Stand-in for the LhEarthLib 3D globe engine (a renderer that cannot be had): plain geographic
// values (coordinate, sector, view point) and the enums the callers pass to it.
namespace LhEarthLib.GIS.Behind
{
    public class LhCoordinate
    {
        public LhCoordinate(double lat, double lon) : this(lat, lon, 0) { }
        public LhCoordinate(double lat, double lon, double alt) { Lat = lat; Lon = lon; Alt = alt; }
        public double Lat { get; set; }
        public double Lon { get; set; }
        public double Alt { get; set; }
    }

    /// <summary>A lat/lon box: (minLat, minLon) is the left-bottom corner, (maxLat, maxLon) the right-top.</summary>
    public class LhSector
    {
        public LhSector(double minLat, double minLon, double maxLat, double maxLon)
        {
            LeftBottomCoord = new LhCoordinate(minLat, minLon);
            RightTopCoord = new LhCoordinate(maxLat, maxLon);
        }
        public LhCoordinate LeftBottomCoord { get; }
        public LhCoordinate RightTopCoord { get; }
    }

    public class LhEarthViewPoint
    {
        internal LhEarthViewPoint(double zoom) { Zoom = zoom; }
        /// <summary>Eye altitude in metres.</summary>
        public double Zoom { get; }
    }
}

namespace LhEarthLib.GIS.Behind.Enums
{
    public enum LhLocationType { ABSOLUTE, Eye, FlyByRange, LhLocationTypPoint, mvKeepEarthTargetPoint }

    public enum LhLineStyle
    {
        Solid, Dash, DashDot, Line, HilightPaint, HilightUp, HilightDown, HilightOrlop, HilightBound,
        SOLID = Solid, DASH = Dash, DASHDOT = DashDot
    }

    public enum LhFrameShape { None, Cloud }
}
