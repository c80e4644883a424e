/*
 * Annotation on the globe at a coordinate that also carries a gpsid and a tm string. Only the
 * coordinate goes to the base constructor.
 */
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Features.Annotation;

namespace LHModule1
{
    public class HistoryTrackAnnotationDTO : LhGlobeAnnotation
    {
        /// <summary>
        /// Neither string is checked, so null or empty values are stored as given.
        /// </summary>
        public HistoryTrackAnnotationDTO(LhCoordinate coord, string gpsid, string tm)
            : base(coord)
        {
            this.Gpsid = gpsid;
            this.Tm = tm;
        }

        public string Gpsid
        {
            get;
            set;
        }

        public string Tm
        {
            get;
            set;
        }

    }
}
