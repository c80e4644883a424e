/*
 * Subclasses LhPointPlacemark only to expose its constructors under this type. Each one passes its
 * coordinate, label text, font, color, image path and scale straight to the base constructor,
 * adding no state or behavior.
 */
using LhEarthLib.GIS.Behind;
using System.Drawing;
using LhEarthLib.GIS.Features.Renderable;

namespace ObdaTor.Features
{
    public class PointPlacemark_ : LhPointPlacemark
    {
        public PointPlacemark_(){}

        public PointPlacemark_(LhCoordinate coord) : base(coord)
        {
        }

        public PointPlacemark_(LhCoordinate coord, string labelText, Font labelFont, Color labelColor, string imagePath) : base(coord, labelText, labelFont, labelColor, imagePath)
        {
        }

        public PointPlacemark_(LhCoordinate coord, string labelText, Font labelFont, Color labelColor, string imagePath, double imageScale) : base(coord, labelText, labelFont, labelColor, imagePath, imageScale)
        {
        }

    }
}
