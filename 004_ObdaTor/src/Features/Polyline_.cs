/*
 * Thin subclass of LhPolyline with three constructors that forward unchanged to the base: no
 * arguments, a coordinate list, or a coordinate list with line width, style, colour and opacity
 * for the normal and highlighted states.
 */
using System.Collections.Generic;
using System.Drawing;
using LhEarthLib.GIS.Behind.Enums;

namespace ObdaTor.Features
{
	public class Polyline_ : LhEarthLib.GIS.Features.Renderable.LhPolyline
    {
        public Polyline_() : base() { }

        public Polyline_(List<LhEarthLib.GIS.Behind.LhCoordinate> listCoord)
            : base(listCoord)
        {
        }

        public Polyline_(List<LhEarthLib.GIS.Behind.LhCoordinate> listCoord, int lineWidth, LhLineStyle lineStyle, Color lineColor, int lineOpacity, int lineWidthHilight, Color lineColorHilight, int lineOpacityHilight)
            : base(listCoord, lineWidth, lineStyle, lineColor, lineOpacity, lineWidthHilight, lineColorHilight, lineOpacityHilight)
        { }
    }
}
