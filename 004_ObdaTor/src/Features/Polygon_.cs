/*
 * Thin subclass of LhPolygon whose three constructors forward their arguments, in the same order,
 * to the matching base constructors; it adds no fields or behaviour, so all drawing and styling
 * logic sits in the base type.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ObdaTor.Features
{
	public class Polygon_ : LhEarthLib.GIS.Features.Renderable.LhPolygon
    {
        public Polygon_() : base() { }

        public Polygon_(List<LhEarthLib.GIS.Behind.LhCoordinate> listCoord)
            : base(listCoord)
        {
        }

        public Polygon_(List<LhEarthLib.GIS.Behind.LhCoordinate> listCoord, int lineWidth, Color lineColor, int lineOpacity, int lineWidthHilight, Color lineColorHilight, int lineOpacityHilight, Color fillColor, int fillOpacity, Color fillColorHilight, int fillOpacityHilight) : base(listCoord, lineWidth, lineColor, lineOpacity, lineWidthHilight, lineColorHilight, lineOpacityHilight, fillColor, fillOpacity, fillColorHilight, fillOpacityHilight)
        { }
    }
}
