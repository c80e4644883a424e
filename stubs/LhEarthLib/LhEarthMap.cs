// Stand-in for the LhEarthLib 3D globe engine (a renderer that cannot be had): the globe control is
// a plain Control that keeps its layers and view in memory, raises EarthLoadEnd once its handle
// exists and ViewChanged after each fly-to, and draws only its background.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LhEarthLib.Events;
using LhEarthLib.GIS;
using LhEarthLib.GIS.Behind;
using LhEarthLib.GIS.Behind.Enums;

namespace LhEarthLib
{
    public class LhEarthMap : Control
    {
        private readonly object viewLock = new object();
        private LhSector extent = new LhSector(-90, -180, 90, 180);
        private double zoom = 20000000;
        private int flySpeed;
        private bool loadEndRaised;
        private string balloonHtml;
        private LhCoordinate balloonCoord;
        private string trackMode;

        public LhEarthMap() { BackColor = Color.FromArgb(0, 0, 40); }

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
            ViewChanged?.Invoke(this, new LhViewChangedEventArgs());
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
            ViewChanged?.Invoke(this, new LhViewChangedEventArgs());
        }

        public void ShowGlobeBrowserBalloon(string html, LhCoordinate coord) { balloonHtml = html; balloonCoord = coord; }
        public void ShowGlobeBrowserBalloon2(string html, LhCoordinate coord) { ShowGlobeBrowserBalloon(html, coord); }
        public void CloseGlobeBrowserBalloon() { balloonHtml = null; balloonCoord = null; }

        /// <summary>The user would now click the shape on the globe; the *TrackEnd event follows that input.</summary>
        public void TrackPoint() { trackMode = "point"; }
        public void TrackPolyline() { trackMode = "polyline"; }
        public void TrackPolygon() { trackMode = "polygon"; }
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
        }

        public void AddRenderableLayer(LhRenderableLayer layer) { AddLayer(layer); }
        public void AddIconLayer(LhIconLayer layer) { AddLayer(layer); }
        public void AddAnnotationLayer(LhAnnotationLayer layer) { AddLayer(layer); }

        public LhLayer GetLayerByName(string name) { lock (layers) return layers.Find(l => l.Name == name); }
        public LhLayer GetLayerById(string id) { lock (layers) return layers.Find(l => l.Id == id); }
        public bool HasLayer(string name) { return GetLayerByName(name) != null; }

        public void RemoveLayer(string name) { RemoveLayer(GetLayerByName(name)); }
        public void RemoveLayer(LhLayer layer) { lock (layers) layers.Remove(layer); }

        public void MoveLayerToTop(LhLayer layer)
        {
            lock (layers) if (layers.Remove(layer)) layers.Add(layer);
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
