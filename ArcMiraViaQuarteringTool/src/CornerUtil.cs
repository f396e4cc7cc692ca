using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ArcMiraViaTools
{
    /// <summary>
    /// The four corner posts of a section. A new instance holds four empty points.
    /// </summary>
    public class CornerInfo : ICloneable
    {
        public IPoint UpperLeft { get; set; }
        public IPoint UpperRight { get; set; }
        public IPoint LowerLeft { get; set; }
        public IPoint LowerRight { get; set; }

        public CornerInfo()
        {
            UpperLeft = new PointClass();
            UpperRight = new PointClass();
            LowerLeft = new PointClass();
            LowerRight = new PointClass();
        }

        /// <summary>
        /// Copies the points too, so projecting a corner of the copy leaves this one as it is.
        /// </summary>
        public object Clone()
        {
            CornerInfo ci = new CornerInfo();
            ci.UpperLeft = (IPoint)((IClone)UpperLeft).Clone();
            ci.UpperRight = (IPoint)((IClone)UpperRight).Clone();
            ci.LowerLeft = (IPoint)((IClone)LowerLeft).Clone();
            ci.LowerRight = (IPoint)((IClone)LowerRight).Clone();
            return ci;
        }
    }

    public static class CornerUtil
    {
        /// <summary>
        /// Each corner post is the polygon vertex nearest to the same corner of the polygon's
        /// envelope, in the polygon's spatial reference. A null CornerInfo gets a new one. Returns
        /// false for a missing or empty polygon.
        /// </summary>
        public static bool CalculateCorners(IPolygon poly, ref CornerInfo ci)
        {
            if (ci == null)
                ci = new CornerInfo();
            if (poly == null || poly.IsEmpty)
                return false;

            IEnvelope env = poly.Envelope;
            ci.UpperLeft = NearestVertex(poly, env.XMin, env.YMax);
            ci.UpperRight = NearestVertex(poly, env.XMax, env.YMax);
            ci.LowerLeft = NearestVertex(poly, env.XMin, env.YMin);
            ci.LowerRight = NearestVertex(poly, env.XMax, env.YMin);
            return true;
        }

        private static IPoint NearestVertex(IPolygon poly, double x, double y)
        {
            IPointCollection points = (IPointCollection)poly;
            IPoint best = null;
            double bestDist = double.MaxValue;
            for (int i = 0; i < points.PointCount; i++)
            {
                IPoint p = points.get_Point(i);
                double d = (p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = p;
                }
            }

            IPoint corner = new PointClass();
            corner.SpatialReference = poly.SpatialReference;
            corner.X = best.X;
            corner.Y = best.Y;
            return corner;
        }
    }
}
