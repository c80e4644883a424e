// Stand-in for the LhEarthLib 3D globe engine (a renderer that cannot be had): layers keep their
// features in memory; every access is locked because features are added from ThreadPool threads.
// Each change is counted, so that the map redraws.
using System.Collections.Generic;
using System.Threading;
using LhEarthLib.GIS.Features;
using LhEarthLib.GIS.Features.Annotation;

namespace LhEarthLib.GIS.Layers
{
    public abstract class LhLayer
    {
        private readonly List<LhFeature> features = new List<LhFeature>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private string id;
        private bool visible = true;
        /// <summary>Changes of any layer or feature so far; the map redraws when it has moved.</summary>
        internal static int changes;

        internal static void Changed() { Interlocked.Increment(ref changes); }

        protected LhLayer(string name) { Name = name; }

        public string Name { get; }
        /// <summary>Defaults to the layer's name.</summary>
        public string Id { get { return id ?? Name; } set { id = value; } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool PickEnabled { get; set; } = true;
        public double MinActiveAltitude { get; set; }
        public double MaxActiveAltitude { get; set; } = double.MaxValue;

        public void AddFeature(LhFeature feature)
        {
            if (feature == null) return;
            lock (features)
            {
                if (!features.Contains(feature)) features.Add(feature);
            }
            feature.Layer = this;
            Changed();
        }

        /// <summary>The globe would redraw the feature; here it only has to be on the layer.</summary>
        public void UpdateFeature(LhFeature feature) { AddFeature(feature); }

        /// <summary>The first feature whose Id equals id, or null.</summary>
        public LhFeature GetFeature(string id)
        {
            lock (features) return features.Find(f => f.Id == id);
        }

        public bool RemoveFeature(LhFeature feature)
        {
            Changed();
            lock (features) return features.Remove(feature);
        }

        public void RemoveAllFeatures()
        {
            lock (features) features.Clear();
            Changed();
        }

        public int GetFeaturesCount()
        {
            lock (features) return features.Count;
        }

        public void SetValue(string key, object value)
        {
            lock (values) values[key] = value;
        }

        internal List<LhFeature> Features() { return Snapshot(); }

        /// <summary>A copy, so callers may remove features while walking it.</summary>
        protected List<LhFeature> Snapshot()
        {
            lock (features) return new List<LhFeature>(features);
        }
    }

    public class LhRenderableLayer : LhLayer
    {
        public LhRenderableLayer(string name) : base(name) { }
        public List<LhFeature> GetFeaturesList() { return Snapshot(); }
    }

    public class LhIconLayer : LhLayer
    {
        public LhIconLayer(string name) : base(name) { }
    }

    public class LhAnnotationLayer : LhLayer
    {
        public LhAnnotationLayer(string name) : base(name) { }
        public void AddGlobeAnnotation(LhGlobeAnnotation annotation) { AddFeature(annotation); }
    }
}
