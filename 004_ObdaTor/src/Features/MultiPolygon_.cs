/*
 * Subclasses LhMultiPolygon without adding anything: each constructor passes its arguments
 * unchanged to the matching base constructor, taking nothing, boundary lists alone, or boundaries
 * plus normal and highlight line and fill styling.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ObdaTor.Features
{
	public class MultiPolygon_ : LhEarthLib.GIS.Features.Renderable.LhMultiPolygon
    {
        public MultiPolygon_ () : base() { }

        public MultiPolygon_(List<List<LhEarthLib.GIS.Behind.LhCoordinate>> boundarys)
            : base(boundarys)
        { }

        public MultiPolygon_ (List<List<LhEarthLib.GIS.Behind.LhCoordinate>> boundarys, int lineWidth, Color lineColor, int lineOpacity, int lineWidthHilight, Color lineColorHilight, int lineOpacityHilight, Color fillColor, int fillOpacity, Color fillColorHilight, int fillOpacityHilight)
            : base(boundarys, lineWidth, lineColor, lineOpacity, lineWidthHilight, lineColorHilight, lineOpacityHilight, fillColor, fillOpacity, fillColorHilight, fillOpacityHilight)
        {
        }
    }
}
