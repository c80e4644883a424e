/*
 * Point placemark at a coordinate, tagged with a gpsid string and an int type in public, writable
 * fields.
 */
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Features.Renderable;

namespace LHModule1
{
    public class LocationDTO : LhPointPlacemark
    {
        public string Gpsid;

        public int Gpstype;

        public LocationDTO(LhCoordinate coord, string gpsid, int gpstype) : base(coord)
        {
            Gpsid = gpsid;
            Gpstype = gpstype;
        }
    }
}
