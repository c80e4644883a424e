// Stand-in for the LhEarthLib 3D globe engine (a renderer that cannot be had): the globe control is
// a plain Control that keeps its layers and view in memory and raises EarthLoadEnd once its handle
// exists. It draws each visible layer's features flat in the view box (lon/lat mapped linearly to
// the client area: points, icons and annotations as a small mark with their label, lines and
// polygons as lines); the wheel zooms around the cursor and, like each fly-to, raises ViewChanged.
// Mouse input raises the feature events (left/right click within a few pixels, hover in/out), the
// map's right click, and ends a track (a click for a point; clicks then a double click for a line
// or polygon). A balloon is a small panel with the html's text and one button per input button
// or link with an onclick. While a feature is moving (StartMove) a left drag anywhere on the map
// moves it by the drag's offset; while a line or polygon is edited (StartEdit) a left drag that
// starts near one of its vertices moves that vertex. The map redraws as it goes, and such a drag
// is not also a click.
// No styles, textures, 3D or animation.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LhEarthLib.Events;
using LhEarthLib.GIS;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Annotation;
using LhEarthLib.GIS.Features.Icon;
using LhEarthLib.GIS.Features.Renderable;
using LhEarthLib.GIS.Layers;

namespace LhEarthLib
{
    public class LhEarthMap : Control
    {
        private readonly object viewLock = new object();
        private LhSector extent = new LhSector(-90, -180, 90, 180);
        private double zoom = 20000000;
        private int flySpeed;
        private bool loadEndRaised;
        private Panel balloon;
        private string balloonHtml;
        private LhCoordinate balloonCoord;
        private string trackMode;
        private readonly List<LhCoordinate> trackCoords = new List<LhCoordinate>();
        private LhFeature hovered;
        private LhFeature dragged;
        private int dragVertex;
        private LhCoordinate dragLast;
        private bool dragMoved;
        private readonly System.Windows.Forms.Timer redraw = new System.Windows.Forms.Timer { Interval = 300 };
        private int drawnChanges = -1;

        public LhEarthMap()
        {
            BackColor = Color.FromArgb(0, 0, 40);
            DoubleBuffered = true;
            // Features change from worker threads: redraw when a layer or feature has changed since
            redraw.Tick += (s, e) => { if (drawnChanges != LhLayer.changes) Invalidate(); };
            redraw.Start();
        }

        public LhLayerCollection Layers { get; } = new LhLayerCollection();

        public event EventHandler<LhEarthLoadEndEventArgs> EarthLoadEnd;
        public event EventHandler<LhViewChangedEventArgs> ViewChanged;
        public event EventHandler<LhFeatureMouseEventArgs> FeatureLeftClick, FeatureRightClick, FeatureMouseHoverIn, FeatureMouseHoverOut;
        public event EventHandler<LhMapMouseEventArgs> MapRightClick;
        public event EventHandler<LhBalloonButtonClickEventArgs> GlobeBalloonButtonClick;
        public event EventHandler<LhCoordsMapTrackEventArgs> PointTrackEnd, PolylineTrackEnd, PolygonTrackEnd;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (loadEndRaised) return;
            loadEndRaised = true;
            BeginInvoke((MethodInvoker)delegate { EarthLoadEnd?.Invoke(this, new LhEarthLoadEndEventArgs()); });
        }

        /// <summary>The visible box, as left by the last fly-to (the whole globe at first).</summary>
        public LhSector GetEarthViewExtent()
        {
            lock (viewLock) return new LhSector(extent.LeftBottomCoord.Lat, extent.LeftBottomCoord.Lon, extent.RightTopCoord.Lat, extent.RightTopCoord.Lon);
        }

        public LhEarthViewPoint GetEarthViewParameter()
        {
            lock (viewLock) return new LhEarthViewPoint(zoom);
        }

        public void SetFlySpeed(int speed) { flySpeed = speed; }

        /// <summary>Centres the view on coord; its altitude (if positive) becomes the eye altitude.</summary>
        public void FlyTo(LhCoordinate coord, LhLocationType type)
        {
            if (coord == null) return;
            lock (viewLock)
            {
                if (coord.Alt > 0) zoom = coord.Alt;
                // About 111 km per degree; the box seen from the eye is roughly as wide as it is high.
                double half = Math.Min(90, zoom / 111000 / 2);
                extent = new LhSector(Math.Max(-90, coord.Lat - half), Math.Max(-180, coord.Lon - half),
                    Math.Min(90, coord.Lat + half), Math.Min(180, coord.Lon + half));
            }
            OnViewChanged();
        }

        public void FlyToViewExtent(LhSector sector)
        {
            if (sector == null) return;
            lock (viewLock)
            {
                extent = sector;
                double span = Math.Max(sector.RightTopCoord.Lat - sector.LeftBottomCoord.Lat, sector.RightTopCoord.Lon - sector.LeftBottomCoord.Lon);
                zoom = Math.Max(100, span * 111000);
            }
            OnViewChanged();
        }

        private void OnViewChanged()
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)delegate { PlaceBalloon(); Invalidate(); });
            ViewChanged?.Invoke(this, new LhViewChangedEventArgs());
        }

        public void ShowGlobeBrowserBalloon(string html, LhCoordinate coord)
        {
            CloseGlobeBrowserBalloon();
            if (html == null || coord == null) return;
            balloon = new Panel { BackColor = Color.White, BorderStyle = BorderStyle.FixedSingle, AutoSize = true, Padding = new Padding(4) };
            FlowLayoutPanel flow = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Location = new Point(4, 4) };
            Button close = new Button { Text = "×", Size = new Size(24, 22) };
            close.Click += (s, e) => CloseGlobeBrowserBalloon();
            flow.Controls.Add(close);
            // Table rows and line breaks become lines of text; the tags are dropped.
            string text = Regex.Replace(html, "<head.*?</head>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<br\\s*/?>|</tr>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "</td>", " ", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            string[] lines = text.Split('\n').Select(l => Regex.Replace(l, "[ \t\r]+", " ").Trim()).Where(l => l.Length > 0).ToArray();
            flow.Controls.Add(new Label { Text = string.Join(Environment.NewLine, lines), AutoSize = true, MaximumSize = new Size(360, 0) });
            // Input buttons and links with an onclick (a balloon's media rows) become buttons.
            foreach (Match m in Regex.Matches(html, "<input\\b[^>]*>|<a\\b[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                bool link = m.Value.StartsWith("<a", StringComparison.OrdinalIgnoreCase);
                string id = Attribute(m.Value, "id"), parameter = Attribute(m.Value, "onclick");
                if (link ? parameter == null : !Regex.IsMatch(m.Value, "type\\s*=\\s*['\"]?button", RegexOptions.IgnoreCase)) continue;
                string caption = link ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]*>", "")) : Attribute(m.Value, "value");
                Button button = new Button { Text = caption, AutoSize = true };
                button.Click += (s, e) => GlobeBalloonButtonClick?.Invoke(this, new LhBalloonButtonClickEventArgs(id, parameter));
                flow.Controls.Add(button);
            }
            balloon.Controls.Add(flow);
            balloonHtml = html;
            balloonCoord = coord;
            Controls.Add(balloon);
            PlaceBalloon();
            balloon.BringToFront();
        }

        private static string Attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\b" + name + "\\s*=\\s*(?:'([^']*)'|\"([^\"]*)\"|([^\\s>]*))", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value) : null;
        }

        /// <summary>The balloon stands above its coordinate's point, kept inside the map.</summary>
        private void PlaceBalloon()
        {
            if (balloon == null) return;
            Point p = ToPoint(balloonCoord);
            balloon.Location = new Point(Math.Max(0, Math.Min(p.X - balloon.Width / 2, Width - balloon.Width)), Math.Max(0, p.Y - balloon.Height - 8));
        }

        public void ShowGlobeBrowserBalloon2(string html, LhCoordinate coord) { ShowGlobeBrowserBalloon(html, coord); }

        public void CloseGlobeBrowserBalloon()
        {
            if (balloon == null) return;
            Controls.Remove(balloon);
            balloon.Dispose();
            balloon = null;
            balloonHtml = null;
            balloonCoord = null;
        }

        /// <summary>The user now clicks the shape on the map; the *TrackEnd event follows that input.</summary>
        public void TrackPoint() { StartTrack("point"); }
        public void TrackPolyline() { StartTrack("polyline"); }
        public void TrackPolygon() { StartTrack("polygon"); }

        private void StartTrack(string mode)
        {
            trackMode = mode;
            trackCoords.Clear();
        }

        private Point ToPoint(LhCoordinate c)
        {
            LhSector v = GetEarthViewExtent();
            double w = v.RightTopCoord.Lon - v.LeftBottomCoord.Lon, h = v.RightTopCoord.Lat - v.LeftBottomCoord.Lat;
            return new Point((int)Math.Round((c.Lon - v.LeftBottomCoord.Lon) / w * ClientSize.Width),
                (int)Math.Round((v.RightTopCoord.Lat - c.Lat) / h * ClientSize.Height));
        }

        private LhCoordinate ToCoord(Point p)
        {
            LhSector v = GetEarthViewExtent();
            double w = v.RightTopCoord.Lon - v.LeftBottomCoord.Lon, h = v.RightTopCoord.Lat - v.LeftBottomCoord.Lat;
            return new LhCoordinate(v.RightTopCoord.Lat - (double)p.Y / Math.Max(1, ClientSize.Height) * h,
                v.LeftBottomCoord.Lon + (double)p.X / Math.Max(1, ClientSize.Width) * w);
        }

        private static LhCoordinate PointCoord(LhFeature f)
        {
            return f is LhPointPlacemark ? ((LhPointPlacemark)f).Coord : f is LhUserIcon ? ((LhUserIcon)f).Coord
                : f is LhGlobeAnnotation ? ((LhGlobeAnnotation)f).Coord : null;
        }

        private static string LabelOf(LhFeature f)
        {
            return f is LhPointPlacemark ? ((LhPointPlacemark)f).LabelText : f is LhUserIcon ? ((LhUserIcon)f).ToolTipText
                : f is LhGlobeAnnotation ? ((LhGlobeAnnotation)f).Text : f is LhPolyline ? ((LhPolyline)f).LabelText : null;
        }

        /// <summary>The rings of a line, polygon or multipolygon (a polygon's ring is closed).</summary>
        private static IEnumerable<List<LhCoordinate>> Rings(LhFeature f)
        {
            if (f is LhPolygon) return new[] { ((LhPoly)f).ListCoord.Concat(((LhPoly)f).ListCoord.Take(1)).ToList() };
            if (f is LhPoly) return new[] { ((LhPoly)f).ListCoord };
            if (f is LhMultiPolygon) return ((LhMultiPolygon)f).Boundarys.Select(b => b.Concat(b.Take(1)).ToList());
            return new List<LhCoordinate>[0];
        }

        private List<LhFeature> VisibleFeatures()
        {
            return Layers.ListLayer.Where(l => l.Visible).SelectMany(l => l.Features()).ToList();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only a paint of the whole map counts as drawn: a part uncovered by a closing dialog is not.
            if (e.ClipRectangle.Contains(ClientRectangle)) drawnChanges = LhLayer.changes;
            Graphics g = e.Graphics;
            foreach (LhFeature f in VisibleFeatures())
            {
                LhCoordinate c = PointCoord(f);
                string label = LabelOf(f);
                if (c != null)
                {
                    Point p = ToPoint(c);
                    g.FillEllipse(Brushes.Yellow, p.X - 4, p.Y - 4, 8, 8);
                    if (!string.IsNullOrEmpty(label)) g.DrawString(label, Font, Brushes.White, p.X + 6, p.Y - 6);
                    continue;
                }
                Color color = f is LhPoly ? ((LhPoly)f).LineColor : f is LhMultiPolygon ? ((LhMultiPolygon)f).LineColor : Color.White;
                using (Pen pen = new Pen(Color.FromArgb(255, color), Math.Max(1, f is LhPoly ? ((LhPoly)f).LineWidth : 1)))
                    foreach (List<LhCoordinate> ring in Rings(f))
                    {
                        Point[] points = ring.Where(x => x != null).Select(ToPoint).ToArray();
                        if (points.Length > 1) g.DrawLines(pen, points);
                        if (points.Length > 0 && !string.IsNullOrEmpty(label)) g.DrawString(label, Font, Brushes.White, points[0]);
                    }
            }
            if (trackCoords.Count > 0)
            {
                Point[] points = trackCoords.Select(ToPoint).ToArray();
                if (points.Length > 1) g.DrawLines(Pens.Red, points);
                foreach (Point p in points) g.FillRectangle(Brushes.Red, p.X - 2, p.Y - 2, 5, 5);
            }
        }

        /// <summary>The topmost feature within a few pixels of p (inside a polygon counts), or null.</summary>
        private LhFeature FeatureAt(Point p)
        {
            List<LhFeature> features = VisibleFeatures();
            for (int i = features.Count - 1; i >= 0; i--)
            {
                LhFeature f = features[i];
                LhCoordinate c = PointCoord(f);
                if (c != null)
                {
                    Point q = ToPoint(c);
                    if (Math.Abs(q.X - p.X) <= 6 && Math.Abs(q.Y - p.Y) <= 6) return f;
                    continue;
                }
                foreach (List<LhCoordinate> ring in Rings(f))
                {
                    Point[] r = ring.Where(x => x != null).Select(ToPoint).ToArray();
                    for (int j = 1; j < r.Length; j++)
                        if (Distance(p, r[j - 1], r[j]) <= 4) return f;
                    if (!(f is LhPolyline) && Inside(p, r)) return f;
                }
            }
            return null;
        }

        private static double Distance(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        private static bool Inside(Point p, Point[] ring)
        {
            bool inside = false;
            for (int i = 0, j = ring.Length - 1; i < ring.Length; j = i++)
                if ((ring[i].Y > p.Y) != (ring[j].Y > p.Y)
                    && p.X < (double)(ring[j].X - ring[i].X) * (p.Y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X) inside = !inside;
            return inside;
        }

        /// <summary>A click gives the map the focus, so that the wheel reaches it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            dragMoved = false;
            dragged = null;
            if (e.Button == MouseButtons.Left)
                foreach (LhFeature f in VisibleFeatures())
                {
                    dragVertex = !f.Moving && f is LhPoly && ((LhPoly)f).Editing ? VertexAt(f, e.Location) : -1;
                    if (f.Moving || dragVertex >= 0) { dragged = f; break; }
                }
            dragLast = ToCoord(e.Location);
            base.OnMouseDown(e);
        }

        /// <summary>The index of the feature's first vertex within a few pixels of p, or -1.</summary>
        private int VertexAt(LhFeature f, Point p)
        {
            LhCoordinate[] coords = f.Coords();
            for (int i = 0; i < coords.Length; i++)
            {
                Point q = ToPoint(coords[i]);
                if (Math.Abs(q.X - p.X) <= 6 && Math.Abs(q.Y - p.Y) <= 6) return i;
            }
            return -1;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragged = null;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each notch zooms by a fifth around the cursor's coordinate.
            double f = e.Delta > 0 ? 0.8 : 1.25;
            LhCoordinate c = ToCoord(e.Location);
            lock (viewLock)
            {
                LhSector v = extent;
                double minLat = c.Lat - (c.Lat - v.LeftBottomCoord.Lat) * f, maxLat = c.Lat + (v.RightTopCoord.Lat - c.Lat) * f;
                double minLon = c.Lon - (c.Lon - v.LeftBottomCoord.Lon) * f, maxLon = c.Lon + (v.RightTopCoord.Lon - c.Lon) * f;
                if (maxLat - minLat > 180 || maxLon - minLon > 360) { minLat = -90; maxLat = 90; minLon = -180; maxLon = 180; }
                extent = new LhSector(Math.Max(-90, minLat), Math.Max(-180, minLon), Math.Min(90, maxLat), Math.Min(180, maxLon));
                zoom = Math.Max(100, Math.Max(maxLat - minLat, maxLon - minLon) * 111000);
            }
            OnViewChanged();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (dragMoved) return;
            LhCoordinate c = ToCoord(e.Location);
            if (e.Button == MouseButtons.Left && trackMode != null)
            {
                trackCoords.Add(c);
                if (trackMode == "point") EndTrack(PointTrackEnd);
                else Invalidate();
                return;
            }
            LhFeature f = FeatureAt(e.Location);
            if (e.Button == MouseButtons.Left && f != null)
                FeatureLeftClick?.Invoke(this, new LhFeatureMouseEventArgs(f, c, e.Location));
            else if (e.Button == MouseButtons.Right && f != null)
                FeatureRightClick?.Invoke(this, new LhFeatureMouseEventArgs(f, c, e.Location));
            else if (e.Button == MouseButtons.Right)
                MapRightClick?.Invoke(this, new LhMapMouseEventArgs(c, e.Location));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button != MouseButtons.Left || trackCoords.Count == 0) return;
            if (trackMode == "polyline") EndTrack(PolylineTrackEnd);
            else if (trackMode == "polygon") EndTrack(PolygonTrackEnd);
        }

        private void EndTrack(EventHandler<LhCoordsMapTrackEventArgs> handler)
        {
            LhCoordinate[] coords = trackCoords.ToArray();
            trackMode = null;
            trackCoords.Clear();
            Invalidate();
            handler?.Invoke(this, new LhCoordsMapTrackEventArgs(coords));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged != null)
            {
                LhCoordinate at = ToCoord(e.Location);
                if (dragVertex < 0) dragged.MoveBy(at.Lat - dragLast.Lat, at.Lon - dragLast.Lon);
                else dragged.MoveVertex(dragVertex, at.Lat, at.Lon);
                dragLast = at;
                dragMoved = true;
                Invalidate();
                return;
            }
            LhFeature f = FeatureAt(e.Location);
            if (f == hovered) return;
            LhCoordinate c = ToCoord(e.Location);
            if (hovered != null) FeatureMouseHoverOut?.Invoke(this, new LhFeatureMouseEventArgs(hovered, c, e.Location));
            hovered = f;
            if (f != null) FeatureMouseHoverIn?.Invoke(this, new LhFeatureMouseEventArgs(f, c, e.Location));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) redraw.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace LhEarthLib.GIS
{
    using LhEarthLib.GIS.Layers;

    /// <summary>The map's layers, bottom first; locked because layers are looked up from worker threads.</summary>
    public class LhLayerCollection
    {
        private readonly List<LhLayer> layers = new List<LhLayer>();

        public List<LhLayer> ListLayer { get { lock (layers) return new List<LhLayer>(layers); } }

        public void AddLayer(LhLayer layer)
        {
            if (layer == null) return;
            lock (layers) if (!layers.Contains(layer)) layers.Add(layer);
            LhLayer.Changed();
        }

        public void AddRenderableLayer(LhRenderableLayer layer) { AddLayer(layer); }
        public void AddIconLayer(LhIconLayer layer) { AddLayer(layer); }
        public void AddAnnotationLayer(LhAnnotationLayer layer) { AddLayer(layer); }

        public LhLayer GetLayerByName(string name) { lock (layers) return layers.Find(l => l.Name == name); }
        public LhLayer GetLayerById(string id) { lock (layers) return layers.Find(l => l.Id == id); }
        public bool HasLayer(string name) { return GetLayerByName(name) != null; }

        public void RemoveLayer(string name) { RemoveLayer(GetLayerByName(name)); }
        public void RemoveLayer(LhLayer layer) { lock (layers) layers.Remove(layer); LhLayer.Changed(); }

        public void MoveLayerToTop(LhLayer layer)
        {
            lock (layers) if (layers.Remove(layer)) layers.Add(layer);
            LhLayer.Changed();
        }
    }
}

namespace LhEarthLib.Common.Enums
{
    public enum ErrorType { Error }
}

namespace LhEarthLib.Common.Globals
{
    using LhEarthLib.Common.Enums;

    public static class GlobalCommon
    {
        /// <summary>When true the engine's own message popups are suppressed.</summary>
        public static bool PopupInfoFormOff { get; set; }

        /// <summary>The engine would pop up a small message window; here the message goes to the trace log.</summary>
        public static void PopupInfoForm(string message, ErrorType type)
        {
            if (!PopupInfoFormOff) System.Diagnostics.Trace.WriteLine(type + ": " + message);
        }
    }
}

namespace LhEarthLib.Events
{
    using LhEarthLib.GIS.Features;

    public class LhEarthLoadEndEventArgs : EventArgs { }

    public class LhViewChangedEventArgs : EventArgs { }

    public class LhFeatureMouseEventArgs : EventArgs
    {
        public LhFeatureMouseEventArgs(LhFeature feature, LhCoordinate cursorCoord, Point cursorPoint)
        { Feature = feature; CursorCoord = cursorCoord; CursorPoint = cursorPoint; }
        public LhFeature Feature { get; }
        public LhCoordinate CursorCoord { get; }
        public Point CursorPoint { get; }
    }

    public class LhMapMouseEventArgs : EventArgs
    {
        public LhMapMouseEventArgs(LhCoordinate cursorCoord, Point cursorPoint) { CursorCoord = cursorCoord; CursorPoint = cursorPoint; }
        public LhCoordinate CursorCoord { get; }
        public Point CursorPoint { get; }
    }

    public class LhBalloonButtonClickEventArgs : EventArgs
    {
        public LhBalloonButtonClickEventArgs(string buttonId, string buttonParameter) { ButtonId = buttonId; ButtonParameter = buttonParameter; }
        public string ButtonId { get; }
        public string ButtonParameter { get; }
    }

    public class LhCoordsMapTrackEventArgs : EventArgs
    {
        public LhCoordsMapTrackEventArgs(LhCoordinate[] coordinates) { Coordinates = coordinates; }
        public LhCoordinate[] Coordinates { get; }
    }
}

// Namespaces the callers import but take nothing from; they must exist for those imports to resolve.
namespace LhEarthLib.Behind { internal static class NamespaceMarker { } }
namespace LhEarthLib.GIS.Events { internal static class NamespaceMarker { } }
namespace LhEarthLib.GIS.Symbols { internal static class NamespaceMarker { } }
