// Stand-in for ArcObjects (ESRI.ArcGIS.Geometry): points, envelopes, rings, polylines, polygons and bags.
// Topology (simplify, union, difference, intersect, cut) is handed on to NetTopologySuite; ArcObjects'
// conventions are kept: exterior rings run clockwise and have positive area, holes run counter-clockwise.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class GeometryBase : IGeometry2, IClone
    {
        public virtual ISpatialReference SpatialReference { get; set; }
        public abstract esriGeometryType GeometryType { get; }
        public abstract bool IsEmpty { get; }
        public abstract IEnvelope Envelope { get; }
        internal abstract IEnumerable<PointClass> AllPoints { get; }
        public abstract IClone Clone();

        /// <summary>Reprojects every vertex in place; nothing happens when either system is unknown.</summary>
        public virtual void Project(ISpatialReference newReferenceSystem)
        {
            if (SpatialReference is SpatialReferenceBase from && newReferenceSystem is SpatialReferenceBase to && !from.IsSame(to))
            {
                foreach (PointClass p in AllPoints)
                {
                    SpatialReferenceBase.Transform(from, to, p.X, p.Y, out double x, out double y);
                    p.X = x; p.Y = y;
                }
                Changed();
            }
            SpatialReference = newReferenceSystem;
        }

        /// <summary>Rounds the vertices to the XY resolution of the spatial reference.</summary>
        public void SnapToSpatialReference()
        {
            if (!(SpatialReference is SpatialReferenceBase sr)) return;
            double resolution = sr.XYResolution;
            foreach (PointClass p in AllPoints) { p.X = Math.Round(p.X / resolution) * resolution; p.Y = Math.Round(p.Y / resolution) * resolution; }
        }
        internal virtual void Changed() { }

        internal static EnvelopeClass EnvelopeOf(IEnumerable<PointClass> pts, ISpatialReference sr)
        {
            EnvelopeClass env = new EnvelopeClass { SpatialReference = sr };
            bool first = true;
            foreach (PointClass p in pts)
            {
                if (first) { env.PutCoords(p.X, p.Y, p.X, p.Y); first = false; }
                else env.PutCoords(Math.Min(env.XMin, p.X), Math.Min(env.YMin, p.Y), Math.Max(env.XMax, p.X), Math.Max(env.YMax, p.Y));
            }
            return env;
        }
    }

    public class PointClass : GeometryBase, IPoint
    {
        public double X { get; set; } = double.NaN;
        public double Y { get; set; } = double.NaN;
        public double Z { get; set; } = double.NaN;
        public double M { get; set; } = double.NaN;
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPoint;
        public override bool IsEmpty => double.IsNaN(X) || double.IsNaN(Y);
        public override IEnvelope Envelope => EnvelopeOf(AllPoints, SpatialReference);
        internal override IEnumerable<PointClass> AllPoints { get { if (!IsEmpty) yield return this; } }
        public override IClone Clone() => new PointClass { X = X, Y = Y, Z = Z, M = M, SpatialReference = SpatialReference };
        internal static PointClass Copy(IPoint p) => new PointClass { X = p.X, Y = p.Y, Z = p.Z, M = p.M, SpatialReference = p.SpatialReference };
        internal Nts.Coordinate Coordinate => new Nts.Coordinate(X, Y);
    }

    public class EnvelopeClass : GeometryBase, IEnvelope
    {
        private bool _empty = true;
        private double _xmin, _ymin, _xmax, _ymax;
        public double XMin { get => _xmin; set { _xmin = value; _empty = false; } }
        public double YMin { get => _ymin; set { _ymin = value; _empty = false; } }
        public double XMax { get => _xmax; set { _xmax = value; _empty = false; } }
        public double YMax { get => _ymax; set { _ymax = value; _empty = false; } }
        public double Width { get => _empty ? 0 : _xmax - _xmin; set { _xmax = _xmin + value; } }
        public double Height { get => _empty ? 0 : _ymax - _ymin; set { _ymax = _ymin + value; } }
        public IPoint LowerLeft { get => Corner(_xmin, _ymin); set { XMin = value.X; YMin = value.Y; } }
        public IPoint UpperLeft { get => Corner(_xmin, _ymax); set { XMin = value.X; YMax = value.Y; } }
        public IPoint UpperRight { get => Corner(_xmax, _ymax); set { XMax = value.X; YMax = value.Y; } }
        public IPoint LowerRight { get => Corner(_xmax, _ymin); set { XMax = value.X; YMin = value.Y; } }
        private IPoint Corner(double x, double y) => new PointClass { X = x, Y = y, SpatialReference = SpatialReference };
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryEnvelope;
        public override bool IsEmpty => _empty;
        public override IEnvelope Envelope => (IEnvelope)Clone();
        internal override IEnumerable<PointClass> AllPoints => Enumerable.Empty<PointClass>();
        public override IClone Clone() { EnvelopeClass e = new EnvelopeClass { SpatialReference = SpatialReference }; if (!_empty) e.PutCoords(_xmin, _ymin, _xmax, _ymax); return e; }

        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            _xmin = Math.Min(XMin, XMax); _xmax = Math.Max(XMin, XMax);
            _ymin = Math.Min(YMin, YMax); _ymax = Math.Max(YMin, YMax);
            _empty = false;
        }

        public void Expand(double dx, double dy, bool asRatio)
        {
            if (_empty) return;
            double cx = (_xmin + _xmax) / 2, cy = (_ymin + _ymax) / 2;
            double hw = asRatio ? Width * dx / 2 : Width / 2 + dx, hh = asRatio ? Height * dy / 2 : Height / 2 + dy;
            PutCoords(cx - hw, cy - hh, cx + hw, cy + hh);
        }

        public void Union(IEnvelope inEnvelope)
        {
            if (inEnvelope == null || inEnvelope.IsEmpty) return;
            if (_empty) { PutCoords(inEnvelope.XMin, inEnvelope.YMin, inEnvelope.XMax, inEnvelope.YMax); return; }
            PutCoords(Math.Min(_xmin, inEnvelope.XMin), Math.Min(_ymin, inEnvelope.YMin), Math.Max(_xmax, inEnvelope.XMax), Math.Max(_ymax, inEnvelope.YMax));
        }

        public void Offset(double X, double Y) { if (!_empty) PutCoords(_xmin + X, _ymin + Y, _xmax + X, _ymax + Y); }

        /// <summary>Projects the outline (densified) and keeps its bounds.</summary>
        public override void Project(ISpatialReference newReferenceSystem)
        {
            if (!_empty && SpatialReference is SpatialReferenceBase from && newReferenceSystem is SpatialReferenceBase to && !from.IsSame(to))
            {
                List<PointClass> pts = new List<PointClass>();
                for (int i = 0; i <= 10; i++)
                {
                    double fx = _xmin + Width * i / 10, fy = _ymin + Height * i / 10;
                    pts.Add(new PointClass { X = fx, Y = _ymin }); pts.Add(new PointClass { X = fx, Y = _ymax });
                    pts.Add(new PointClass { X = _xmin, Y = fy }); pts.Add(new PointClass { X = _xmax, Y = fy });
                }
                foreach (PointClass p in pts)
                {
                    SpatialReferenceBase.Transform(from, to, p.X, p.Y, out double x, out double y);
                    p.X = x; p.Y = y;
                }
                EnvelopeClass e = EnvelopeOf(pts, newReferenceSystem);
                PutCoords(e.XMin, e.YMin, e.XMax, e.YMax);
            }
            SpatialReference = newReferenceSystem;
        }
    }

    /// <summary>One path or ring: an ordered list of vertices.</summary>
    public abstract class PathBase : GeometryBase, ICurve, IPointCollection4
    {
        internal List<PointClass> Points = new List<PointClass>();
        public override bool IsEmpty => Points.Count == 0;
        public override IEnvelope Envelope => EnvelopeOf(Points, SpatialReference);
        internal override IEnumerable<PointClass> AllPoints => Points;
        public int PointCount => Points.Count;
        /// <summary>A copy of the vertex, in the collection's spatial reference.</summary>
        public IPoint get_Point(int i) => PointOf(Points[i]);
        internal IPoint PointOf(PointClass p) { PointClass c = (PointClass)p.Clone(); c.SpatialReference = SpatialReference; return c; }
        /// <summary>
        /// The before and after arguments are ignored, so the copied point is always appended at
        /// the end, unlike ArcObjects, where those arguments give the position at which the point
        /// is inserted.
        /// </summary>
        public void AddPoint(IPoint inPoint, ref object before, ref object after) => Points.Add(PointClass.Copy(inPoint));
        public double Length { get { double l = 0; for (int i = 1; i < Points.Count; i++) l += Dist(Points[i - 1], Points[i]); return l; } }
        public bool IsClosed => Points.Count > 2 && Same(Points[0], Points[Points.Count - 1]);
        public void ReverseOrientation() => Points.Reverse();
        internal static double Dist(IPoint a, IPoint b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        internal static bool Same(IPoint a, IPoint b) => a.X == b.X && a.Y == b.Y;
        internal T CopyTo<T>(T path) where T : PathBase { path.SpatialReference = SpatialReference; path.Points = Points.Select(p => (PointClass)p.Clone()).ToList(); return path; }
        internal Nts.Coordinate[] Coordinates => Points.Select(p => p.Coordinate).ToArray();
    }

    public class PathClass : PathBase
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPath;
        public override IClone Clone() => CopyTo(new PathClass());
    }

    public class RingClass : PathBase, IRing
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryRing;
        public override IClone Clone() => CopyTo(new RingClass());
        public void Close() { if (Points.Count > 0 && !IsClosed) Points.Add((PointClass)Points[0].Clone()); }

        /// <summary>Shoelace area, positive for a clockwise ring (ArcObjects' exterior orientation).</summary>
        internal double SignedArea
        {
            get
            {
                double a = 0;
                for (int i = 0; i < Points.Count; i++)
                {
                    PointClass p = Points[i], q = Points[(i + 1) % Points.Count];
                    a += p.X * q.Y - q.X * p.Y;
                }
                return -a / 2;
            }
        }

        public bool IsExterior => SignedArea >= 0;
    }

    /// <summary>A set of points: a point collection whose parts are the points.</summary>
    public class MultipointClass : PathBase, IGeometryCollection
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryMultipoint;
        public override IClone Clone() => CopyTo(new MultipointClass());
        public int GeometryCount => Points.Count;
        public IGeometry get_Geometry(int index) => Points[index];
        /// <summary>
        /// As in AddPoint, before and after are ignored here and the point is always appended to
        /// the end.
        /// </summary>
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after) => Points.Add(PointClass.Copy((IPoint)inGeometry));
    }

    public class GeometryBagClass : GeometryBase, IGeometryBag, IGeometryCollection, IEnumGeometry
    {
        internal List<IGeometry> Items = new List<IGeometry>();
        private int _next;
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryBag;
        public override bool IsEmpty => Items.Count == 0;
        public override IEnvelope Envelope => EnvelopeOf(AllPoints, SpatialReference);
        internal override IEnumerable<PointClass> AllPoints => Items.OfType<GeometryBase>().SelectMany(g => g.AllPoints);
        public override IClone Clone() => new GeometryBagClass { SpatialReference = SpatialReference, Items = Items.Select(g => (IGeometry)((IClone)g).Clone()).ToList() };
        public int GeometryCount => Items.Count;
        public IGeometry get_Geometry(int index) => Items[index];
        /// <summary>
        /// The before and after arguments are ignored, so the geometry is always appended at the
        /// end. The geometry itself is added, not a copy.
        /// </summary>
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after) => Items.Add(inGeometry);
        public void Reset() => _next = 0;
        public IGeometry Next() => _next < Items.Count ? Items[_next++] : null;
    }
}
