// Stand-in for the LhEarthLib 3D globe engine (a renderer that cannot be had): features are plain
// objects holding their geometry, style and key-value pairs; the map draws them flat. Between
// StartMove and StopMove (StartEdit and StopEdit for a line's or polygon's vertices) the map's left
// drags change the geometry; Stop…(false) puts back the geometry from the start.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Layers;

namespace LhEarthLib.GIS.Features
{
    public class LhFeature
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public string Id { get; set; }
        /// <summary>The layer the feature was last added to.</summary>
        public LhLayer Layer { get; internal set; }

        public void SetValue(string key, object value)
        {
            lock (values) values[key] = value;
        }

        public object GetValue(string key)
        {
            object v;
            lock (values) return values.TryGetValue(key, out v) ? v : null;
        }

        /// <summary>The map redraws the feature with its new properties.</summary>
        public void Update() { LhLayer.Changed(); }

        /// <summary>Set from StartMove until StopMove: a left drag on the map moves the whole feature.</summary>
        internal bool Moving { get; private set; }
        private LhCoordinate[] startCoords;

        public void StartMove() { Moving = true; KeepStart(); }
        public void StopMove(bool save) { Moving = false; Stop(save); }

        protected void KeepStart() { startCoords = Coords(); }

        /// <summary>Keeps the dragged geometry, or puts back the one from the start.</summary>
        protected void Stop(bool save)
        {
            if (!save && startCoords != null) SetCoords(startCoords);
            startCoords = null;
            LhLayer.Changed();
        }

        /// <summary>The feature's vertices (a point's one coordinate); none for other features.</summary>
        internal virtual LhCoordinate[] Coords() { return new LhCoordinate[0]; }
        internal virtual void SetCoords(LhCoordinate[] coords) { }

        /// <summary>Every vertex by the same offset; new coordinates, so those kept from the start stay as they were.</summary>
        internal void MoveBy(double lat, double lon)
        {
            SetCoords(Coords().Select(c => new LhCoordinate(c.Lat + lat, c.Lon + lon, c.Alt)).ToArray());
        }

        internal void MoveVertex(int index, double lat, double lon)
        {
            LhCoordinate[] coords = Coords();
            coords[index] = new LhCoordinate(lat, lon, coords[index].Alt);
            SetCoords(coords);
        }
    }
}

namespace LhEarthLib.GIS.Features.Renderable
{
    public class LhRenderableFeature : LhFeature { }

    public class LhPointPlacemark : LhRenderableFeature
    {
        public LhPointPlacemark() { }
        public LhPointPlacemark(LhCoordinate coord) { Coord = coord; }
        public LhPointPlacemark(LhCoordinate coord, string labelText, Font labelFont, Color labelColor, string imagePath)
            : this(coord, labelText, labelFont, labelColor, imagePath, 1.0) { }
        public LhPointPlacemark(LhCoordinate coord, string labelText, Font labelFont, Color labelColor, string imagePath, double imageScale)
        {
            Coord = coord; LabelText = labelText; LabelFont = labelFont; LabelColor = labelColor;
            ImagePath = imagePath; ImageScale = imageScale;
        }

        public LhCoordinate Coord { get; set; }
        public string LabelText { get; set; }
        public Font LabelFont { get; set; }
        public Color LabelColor { get; set; } = Color.White;
        public Point LabelOffset { get; set; }
        public string ImagePath { get; set; }
        public double ImageScale { get; set; } = 1.0;
        public Point ImageOffset { get; set; }

        internal override LhCoordinate[] Coords() { return Coord == null ? new LhCoordinate[0] : new[] { Coord }; }
        internal override void SetCoords(LhCoordinate[] coords) { if (coords.Length > 0) Coord = coords[0]; }
    }

    /// <summary>Common part of lines and polygons: vertices, line style, vertex editing.</summary>
    public class LhPoly : LhRenderableFeature
    {
        protected LhPoly(List<LhCoordinate> coords) { ListCoord = coords ?? new List<LhCoordinate>(); }

        public List<LhCoordinate> ListCoord { get; }
        public int LineWidth { get; set; } = 1;
        public Color LineColor { get; set; } = Color.White;
        public int LineOpacity { get; set; } = 255;
        public int LineWidthHilight { get; set; } = 1;
        public Color LineColorHilight { get; set; } = Color.White;
        public int LineOpacityHilight { get; set; } = 255;
        public LhLineStyle LineStyle { get; set; }
        /// <summary>Set from StartEdit until StopEdit: a left drag that starts near a vertex moves that vertex.</summary>
        internal bool Editing { get; private set; }

        public bool StartEdit() { Editing = true; KeepStart(); return true; }
        public void StopEdit(bool save) { Editing = false; Stop(save); }

        internal override LhCoordinate[] Coords() { return ListCoord.ToArray(); }
        internal override void SetCoords(LhCoordinate[] coords)
        {
            for (int i = 0; i < coords.Length && i < ListCoord.Count; i++) ListCoord[i] = coords[i];
        }

        protected void SetLine(int width, Color color, int opacity, int widthHilight, Color colorHilight, int opacityHilight)
        {
            LineWidth = width; LineColor = color; LineOpacity = opacity;
            LineWidthHilight = widthHilight; LineColorHilight = colorHilight; LineOpacityHilight = opacityHilight;
        }
    }

    public class LhPolyline : LhPoly
    {
        public LhPolyline() : base(null) { }
        public LhPolyline(List<LhCoordinate> listCoord) : base(listCoord) { }
        public LhPolyline(List<LhCoordinate> listCoord, int lineWidth, LhLineStyle lineStyle, Color lineColor, int lineOpacity, int lineWidthHilight, Color lineColorHilight, int lineOpacityHilight)
            : base(listCoord)
        {
            LineStyle = lineStyle;
            SetLine(lineWidth, lineColor, lineOpacity, lineWidthHilight, lineColorHilight, lineOpacityHilight);
        }

        public string LabelText { get; set; }
        public Font LabelFont { get; set; }
        public Color LabelColor { get; set; } = Color.White;
        public int OutLineWidth { get; set; }
        public Color OutLineColor { get; set; }
        public LhEndMarkline EndMarkline { get; set; }
    }

    public class LhPolylineOptimized : LhPolyline
    {
        public LhPolylineOptimized(List<LhCoordinate> listCoord) : base(listCoord) { }
        public bool FollowTerrain { get; set; }
    }

    public class LhPolygon : LhPoly
    {
        public LhPolygon() : base(null) { }
        public LhPolygon(List<LhCoordinate> listCoord) : base(listCoord) { }
        public LhPolygon(List<LhCoordinate> listCoord, int lineWidth, Color lineColor, int lineOpacity, int lineWidthHilight, Color lineColorHilight, int lineOpacityHilight, Color fillColor, int fillOpacity, Color fillColorHilight, int fillOpacityHilight)
            : base(listCoord)
        {
            SetLine(lineWidth, lineColor, lineOpacity, lineWidthHilight, lineColorHilight, lineOpacityHilight);
            FillColor = fillColor; FillOpacity = fillOpacity; FillColorHilight = fillColorHilight; FillOpacityHilight = fillOpacityHilight;
        }

        public Color FillColor { get; set; } = Color.White;
        public int FillOpacity { get; set; } = 255;
        public Color FillColorHilight { get; set; } = Color.White;
        public int FillOpacityHilight { get; set; } = 255;

        /// <summary>Average of the ring's vertices (a closing vertex equal to the first is skipped); null without vertices.</summary>
        public LhCoordinate GetCentroid()
        {
            List<LhCoordinate> c = ListCoord;
            int n = c.Count;
            if (n > 1 && c[0].Lat == c[n - 1].Lat && c[0].Lon == c[n - 1].Lon) n--;
            if (n == 0) return null;
            double lat = 0, lon = 0, alt = 0;
            for (int i = 0; i < n; i++) { lat += c[i].Lat; lon += c[i].Lon; alt += c[i].Alt; }
            return new LhCoordinate(lat / n, lon / n, alt / n);
        }
    }

    /// <summary>Several polygon boundaries drawn as one feature.</summary>
    public class LhMultiPolygon : LhRenderableFeature
    {
        public LhMultiPolygon() : this(null) { }
        public LhMultiPolygon(List<List<LhCoordinate>> boundarys) { this.boundarys = boundarys ?? new List<List<LhCoordinate>>(); }
        public LhMultiPolygon(List<List<LhCoordinate>> boundarys, int lineWidth, Color lineColor, int lineOpacity, int lineWidthHilight, Color lineColorHilight, int lineOpacityHilight, Color fillColor, int fillOpacity, Color fillColorHilight, int fillOpacityHilight)
            : this(boundarys)
        {
            LineWidth = lineWidth; LineColor = lineColor; LineOpacity = lineOpacity;
            LineWidthHilight = lineWidthHilight; LineColorHilight = lineColorHilight; LineOpacityHilight = lineOpacityHilight;
            FillColor = fillColor; FillOpacity = fillOpacity; FillColorHilight = fillColorHilight; FillOpacityHilight = fillOpacityHilight;
        }

        private readonly List<List<LhCoordinate>> boundarys;
        internal List<List<LhCoordinate>> Boundarys { get { return boundarys; } }
        public int LineWidth { get; set; } = 1;
        public Color LineColor { get; set; } = Color.White;
        public int LineOpacity { get; set; } = 255;
        public int LineWidthHilight { get; set; } = 1;
        public Color LineColorHilight { get; set; } = Color.White;
        public int LineOpacityHilight { get; set; } = 255;
        public Color FillColor { get; set; } = Color.White;
        public int FillOpacity { get; set; } = 255;
        public Color FillColorHilight { get; set; } = Color.White;
        public int FillOpacityHilight { get; set; } = 255;
    }

    /// <summary>Arrow-like marker drawn at the end of a polyline.</summary>
    public class LhEndMarkline
    {
        private readonly int width, length;
        private readonly Color color;

        public LhEndMarkline(int width, Color color, int length) { this.width = width; this.color = color; this.length = length; }
        public int OutLineWidth { get; set; }
        public Color OutLineColor { get; set; }
    }
}

namespace LhEarthLib.GIS.Features.Icon
{
    public class LhUserIcon : LhFeature
    {
        public LhUserIcon(LhCoordinate coord) { Coord = coord; }

        public LhCoordinate Coord { get; set; }
        public string IconPath { get; set; }
        public bool ShowToolTip { get; set; }
        public string ToolTipText { get; set; }
        public Color ToolTipColor { get; set; } = Color.White;
        public Font ToolTipFont { get; set; }

        internal override LhCoordinate[] Coords() { return Coord == null ? new LhCoordinate[0] : new[] { Coord }; }
        internal override void SetCoords(LhCoordinate[] coords) { if (coords.Length > 0) Coord = coords[0]; }
    }
}

namespace LhEarthLib.GIS.Features.Annotation
{
    public class LhGlobeAnnotation : LhFeature
    {
        public LhGlobeAnnotation(LhCoordinate coord) { Coord = coord; }

        public LhCoordinate Coord { get; }
        public string Text { get; set; }
        public Font TextFont { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public Color BackgroundColor { get; set; } = Color.White;
        public Color BorderColor { get; set; } = Color.Black;
        public LhFrameShape FrameShape { get; set; }
        public int Insets { get; set; }
        public int DrawOffsetX { get; set; }
        public int DrawOffsetY { get; set; }
        public bool AlwaysOnTop { get; set; }
        public bool ShowLeader { get; set; }
    }
}
