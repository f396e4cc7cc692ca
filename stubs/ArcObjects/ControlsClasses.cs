// Stand-in for ArcObjects (ESRI.ArcGIS.Controls): "ESRI Snapping" snaps a point to the nearest vertex of the
// visible feature layers within its tolerance (in pixels).
using System;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Controls
{
    public class SnappingEnvironmentClass : ISnappingEnvironment, IPointSnapper
    {
        private readonly ApplicationClass _app;
        internal SnappingEnvironmentClass(ApplicationClass app) { _app = app; }
        public bool Enabled { get; set; } = true;
        public double Tolerance { get; set; } = 10;
        public IPointSnapper PointSnapper => this;

        /// <summary>
        /// Only vertices of visible feature layers are snap targets, and every feature is read on
        /// each call, whereas ArcObjects snapping also finds edges and other feature parts as its
        /// settings allow.
        /// </summary>
        public ISnappingResult Snap(IPoint point)
        {
            if (!Enabled || point == null) return null;
            MapClass map = _app.MxDocument.Map;
            IPoint a = map.Display.ToMapPoint(0, 0), b = map.Display.ToMapPoint((int)Tolerance, 0);
            double tolerance = Math.Abs(b.X - a.X), best = double.MaxValue;
            IPoint found = null;
            foreach (IFeatureLayer layer in map.Layers.OfType<IFeatureLayer>().Where(l => l.Visible && l.FeatureClass != null))
            {
                IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    IGeometry shape = FeatureImpl.ShapeCopy(f);
                    if (shape == null) continue;
                    if (map.SpatialReference != null && shape.SpatialReference != null) shape.Project(map.SpatialReference);
                    foreach (PointClass v in ((GeometryBase)shape).AllPoints)
                    {
                        double d = Math.Sqrt((v.X - point.X) * (v.X - point.X) + (v.Y - point.Y) * (v.Y - point.Y));
                        if (d <= tolerance && d < best) { best = d; found = (IPoint)v.Clone(); }
                    }
                }
            }
            return found == null ? null : new SnappingResultClass(found);
        }
    }

    public class SnappingResultClass : ISnappingResult
    {
        internal SnappingResultClass(IPoint location) { Location = location; }
        public IPoint Location { get; }
    }

    /// <summary>Keeps the last snap result; the window shows it.</summary>
    public class SnappingFeedbackClass : SnappingFeedback
    {
        public ISnappingResult Last { get; private set; }
        /// <summary>
        /// Initialize and Refresh do nothing, and Update only stores the result in Last, whereas
        /// the ArcObjects feedback draws the snap symbol and tips on the display.
        /// </summary>
        public void Initialize(object hook, ISnappingEnvironment snappingEnv, bool displaySnapTips) { }
        public void Update(ISnappingResult snapResult, int hdc) => Last = snapResult;
        public void Refresh(int hdc) { }
    }
}
