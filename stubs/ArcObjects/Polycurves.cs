// Stand-in for ArcObjects (ESRI.ArcGIS.Geometry): polylines and polygons made of parts (paths or rings),
// with the topological operators handed on to NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using NetTopologySuite.Operation.Polygonize;
using NetTopologySuite.Geometries.Utilities;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class PolycurveBase : GeometryBase, IPolycurve, IPointCollection4, IGeometryCollection, ITopologicalOperator2
    {
        internal static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();
        internal List<PathBase> Parts = new List<PathBase>();
        private ISpatialReference _sr;

        /// <summary>The parts share the geometry's spatial reference.</summary>
        public override ISpatialReference SpatialReference
        {
            get => _sr;
            set { _sr = value; foreach (PathBase p in Parts) p.SpatialReference = value; }
        }
        internal abstract PathBase NewPart();
        public override bool IsEmpty => Parts.All(p => p.IsEmpty);
        public override IEnvelope Envelope => EnvelopeOf(AllPoints, SpatialReference);
        internal override IEnumerable<PointClass> AllPoints => Parts.SelectMany(p => p.Points);
        internal T CopyTo<T>(T g) where T : PolycurveBase { g.SpatialReference = SpatialReference; g.Parts = Parts.Select(p => (PathBase)p.Clone()).ToList(); return g; }

        // IPointCollection: all vertices of all parts in order; AddPoint extends the last part.
        public int PointCount => Parts.Sum(p => p.Points.Count);
        public IPoint get_Point(int i)
        {
            foreach (PathBase p in Parts) { if (i < p.Points.Count) return p.PointOf(p.Points[i]); i -= p.Points.Count; }
            throw new ArgumentOutOfRangeException(nameof(i));
        }
        /// <summary>
        /// Both ref position arguments are ignored here: the point always goes to the end of the
        /// last part, and a new part is made first when there is none. In ArcObjects these
        /// arguments place the point before or after a given vertex index.
        /// </summary>
        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            if (Parts.Count == 0) Parts.Add(NewPart());
            Parts[Parts.Count - 1].Points.Add(PointClass.Copy(inPoint));
        }

        // IGeometryCollection: the parts.
        public int GeometryCount => Parts.Count;
        public IGeometry get_Geometry(int index) => Parts[index];
        /// <summary>
        /// The ref position arguments are ignored here as well, so the new part is always appended
        /// after the existing ones. In ArcObjects they place the geometry before or after a given
        /// part index.
        /// </summary>
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            PathBase part = NewPart();
            part.Points = ((PathBase)inGeometry).Points.Select(p => (PointClass)p.Clone()).ToList();
            Parts.Add(part);
        }

        public double Length => Parts.Sum(p => p.Length);
        public bool IsClosed => Parts.Count > 0 && Parts.All(p => p.IsClosed);
        public void ReverseOrientation() { Parts.Reverse(); Parts.ForEach(p => p.ReverseOrientation()); }

        /// <summary>Generalizes each part (Douglas-Peucker) within the given offset.</summary>
        public void Weed(double maxAllowableOffsetFactor)
        {
            foreach (PathBase p in Parts.Where(p => p.Points.Count > 2))
            {
                Nts.Coordinate[] cs = NetTopologySuite.Simplify.DouglasPeuckerLineSimplifier.Simplify(p.Coordinates, maxAllowableOffsetFactor);
                if (p is RingClass && cs.Length < 4) continue;
                p.Points = cs.Select(c => new PointClass { X = c.X, Y = c.Y, SpatialReference = SpatialReference }).ToList();
            }
        }

        public bool IsKnownSimple { get; set; }
        public abstract void Simplify();
        public virtual void SimplifyPreserveFromTo() => Simplify();

        internal abstract Nts.Geometry ToNts();
        internal abstract void FromNts(Nts.Geometry g);

        public IGeometry Union(IGeometry other) => Wrap(Overlay(other, (a, b) => a.Union(b)));
        public IGeometry Difference(IGeometry other) => Wrap(Overlay(other, (a, b) => a.Difference(b)));

        /// <summary>
        /// Overlays within the spatial reference's XY tolerance, as ArcObjects does: vertices and edges of the two
        /// operands closer than the tolerance are snapped together first, so no float-noise slivers are left.
        /// </summary>
        private Nts.Geometry Overlay(IGeometry other, Func<Nts.Geometry, Nts.Geometry, Nts.Geometry> op)
        {
            double tolerance = (SpatialReference as SpatialReferenceBase)?.XYTolerance ?? 0.001;
            Nts.Geometry[] snapped = NetTopologySuite.Operation.Overlay.Snap.GeometrySnapper.Snap(ToNts(), AsNts(other), tolerance);
            return op(snapped[0], snapped[1]);
        }

        public IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
        {
            Nts.Geometry r = Overlay(other, (a, b) => a.Intersection(b));
            switch (resultDimension)
            {
                case esriGeometryDimension.esriGeometry2Dimension: return FromNtsAs(new PolygonClass(), r);
                case esriGeometryDimension.esriGeometry1Dimension: return FromNtsAs(new PolylineClass(), r.Dimension == Nts.Dimension.Surface ? r.Boundary : r);
                default:
                    // The points where the boundaries (of polygons) and lines meet, as a multipoint.
                    Nts.Geometry a = ToNts(), b = AsNts(other);
                    Nts.Geometry meet = (a.Dimension == Nts.Dimension.Surface ? a.Boundary : a).Intersection(b.Dimension == Nts.Dimension.Surface ? b.Boundary : b);
                    MultipointClass points = new MultipointClass { SpatialReference = SpatialReference };
                    foreach (Nts.Geometry part in Flatten(meet))
                        foreach (Nts.Coordinate c in part is Nts.LineString ls ? new[] { ls.StartPoint.Coordinate, ls.EndPoint.Coordinate } : part.Coordinates)
                            if (!points.Points.Any(p => p.X == c.X && p.Y == c.Y)) points.Points.Add(new PointClass { X = c.X, Y = c.Y, SpatialReference = SpatialReference });
                    return points;
            }
        }

        public abstract void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom);

        private IGeometry Wrap(Nts.Geometry g) => FromNtsAs((PolycurveBase)Activator.CreateInstance(GetType()), g);
        internal IGeometry FromNtsAs(PolycurveBase target, Nts.Geometry g) { target.SpatialReference = SpatialReference; target.FromNts(g); return target; }

        internal static Nts.Geometry AsNts(IGeometry g)
        {
            switch (g)
            {
                case PolycurveBase pc: return pc.ToNts();
                case PointClass pt: return Factory.CreatePoint(pt.Coordinate);
                case MultipointClass mp: return Factory.CreateMultiPointFromCoords(mp.Coordinates);
                case EnvelopeClass e: return Factory.ToGeometry(new Nts.Envelope(e.XMin, e.XMax, e.YMin, e.YMax));
                case GeometryBagClass bag: return Factory.BuildGeometry(bag.Items.Select(AsNts));
                default: throw new ArgumentException("Unsupported geometry");
            }
        }

        internal static IEnumerable<Nts.Geometry> Flatten(Nts.Geometry g)
        {
            for (int i = 0; i < g.NumGeometries; i++)
            {
                Nts.Geometry part = g.GetGeometryN(i);
                if (part is Nts.GeometryCollection) foreach (Nts.Geometry p in Flatten(part)) yield return p;
                else yield return part;
            }
        }
    }

    public class PolylineClass : PolycurveBase, IPolyline
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolyline;
        internal override PathBase NewPart() => new PathClass { SpatialReference = SpatialReference };
        public override IClone Clone() => CopyTo(new PolylineClass());

        /// <summary>Drops repeated vertices and parts with no length.</summary>
        public override void Simplify()
        {
            foreach (PathBase p in Parts)
                p.Points = p.Points.Where((pt, i) => i == 0 || !PathBase.Same(pt, p.Points[i - 1])).ToList();
            Parts.RemoveAll(p => p.Points.Count < 2);
            IsKnownSimple = true;
        }

        internal override Nts.Geometry ToNts() =>
            Factory.CreateMultiLineString(Parts.Where(p => p.Points.Count > 1).Select(p => Factory.CreateLineString(p.Coordinates)).ToArray());

        internal override void FromNts(Nts.Geometry g)
        {
            Parts = Flatten(g).OfType<Nts.LineString>().Select(ls =>
            {
                PathBase part = NewPart();
                part.Points = ls.Coordinates.Select(c => new PointClass { X = c.X, Y = c.Y, SpatialReference = SpatialReference }).ToList();
                return part;
            }).ToList();
        }

        /// <summary>
        /// Polylines cannot be cut in this stub, since every call throws. ArcObjects Cut also
        /// splits a polyline where the cutter crosses it, giving its left and right pieces.
        /// </summary>
        public override void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom) => throw new NotSupportedException("Only polygons are cut here.");
    }

    public class PolygonClass : PolycurveBase, IPolygon4, IArea
    {
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryPolygon;
        internal override PathBase NewPart() => new RingClass { SpatialReference = SpatialReference };
        public override IClone Clone() => CopyTo(new PolygonClass());
        private IEnumerable<RingClass> Rings => Parts.Cast<RingClass>();

        public double Area => Rings.Sum(r => r.SignedArea);
        public int ExteriorRingCount => Rings.Count(r => r.IsExterior);
        public void Close() { foreach (RingClass r in Rings) r.Close(); }

        public IGeometryBag ExteriorRingBag
        {
            get
            {
                GeometryBagClass bag = new GeometryBagClass { SpatialReference = SpatialReference };
                bag.Items.AddRange(Rings.Where(r => r.IsExterior));
                return bag;
            }
        }

        /// <summary>The holes that follow the exterior ring (rings are kept as each exterior followed by its holes).</summary>
        public IGeometryBag get_InteriorRingBag(IRing exteriorRing)
        {
            GeometryBagClass bag = new GeometryBagClass { SpatialReference = SpatialReference };
            int i = Parts.IndexOf((PathBase)exteriorRing);
            for (int j = i + 1; i >= 0 && j < Parts.Count && !((RingClass)Parts[j]).IsExterior; j++) bag.Items.Add(Parts[j]);
            return bag;
        }

        /// <summary>
        /// Rings are exterior when clockwise; when none is clockwise, every ring is read as exterior (as a
        /// polygon built from points in either direction). Each hole goes to the smallest exterior holding it.
        /// </summary>
        internal override Nts.Geometry ToNts()
        {
            List<RingClass> rings = Rings.Where(r => r.Points.Count > 2).ToList();
            bool anyClockwise = rings.Any(r => r.SignedArea > 0);
            List<Nts.LinearRing> shells = new List<Nts.LinearRing>(), holes = new List<Nts.LinearRing>();
            foreach (RingClass r in rings)
            {
                List<Nts.Coordinate> cs = r.Coordinates.ToList();
                if (!cs[0].Equals2D(cs[cs.Count - 1])) cs.Add(cs[0].Copy());
                if (cs.Count < 4) continue;
                Nts.LinearRing lr = Factory.CreateLinearRing(cs.ToArray());
                if (!anyClockwise || r.SignedArea > 0) shells.Add(lr); else holes.Add(lr);
            }
            List<Nts.Polygon> polys = new List<Nts.Polygon>();
            Nts.Polygon[] shellPolys = shells.Select(s => Factory.CreatePolygon(s)).ToArray();
            List<Nts.LinearRing>[] holesOf = shells.Select(s => new List<Nts.LinearRing>()).ToArray();
            foreach (Nts.LinearRing h in holes)
            {
                int best = -1;
                for (int i = 0; i < shellPolys.Length; i++)
                    if (shellPolys[i].Covers(Factory.CreatePolygon(h).InteriorPoint) && (best < 0 || shellPolys[i].Area < shellPolys[best].Area)) best = i;
                if (best >= 0) holesOf[best].Add(h);
            }
            for (int i = 0; i < shells.Count; i++) polys.Add(Factory.CreatePolygon(shells[i], holesOf[i].ToArray()));
            return Factory.CreateMultiPolygon(polys.ToArray());
        }

        /// <summary>Writes each polygon as its clockwise exterior ring followed by its counter-clockwise holes.</summary>
        internal override void FromNts(Nts.Geometry g)
        {
            Parts = new List<PathBase>();
            foreach (Nts.Polygon p in Flatten(g).OfType<Nts.Polygon>().Where(p => !p.IsEmpty))
            {
                Parts.Add(RingOf(p.Shell, true));
                foreach (Nts.LinearRing h in p.Holes) Parts.Add(RingOf(h, false));
            }
        }

        private RingClass RingOf(Nts.LineString ls, bool exterior)
        {
            RingClass r = new RingClass { SpatialReference = SpatialReference };
            r.Points = ls.Coordinates.Select(c => new PointClass { X = c.X, Y = c.Y, SpatialReference = SpatialReference }).ToList();
            if (r.IsExterior != exterior) r.ReverseOrientation();
            return r;
        }

        /// <summary>Closes rings, fixes orientation and overlaps (through NTS's GeometryFixer).</summary>
        public override void Simplify()
        {
            Nts.Geometry g = ToNts();
            FromNts(g.IsValid ? g : GeometryFixer.Fix(g));
            IsKnownSimple = true;
        }

        /// <summary>Simplify, then start each ring again at the vertex where the source ring started when it is still there.</summary>
        public override void SimplifyPreserveFromTo()
        {
            List<PointClass> starts = Rings.Where(r => r.Points.Count > 0).Select(r => r.Points[0]).ToList();
            Simplify();
            foreach (RingClass r in Rings)
            {
                List<PointClass> open = r.Points.Take(r.Points.Count - 1).ToList();
                int at = open.FindIndex(p => starts.Any(s => PathBase.Same(s, p)));
                if (at <= 0) continue;
                r.Points = open.Skip(at).Concat(open.Take(at)).ToList();
                r.Points.Add((PointClass)r.Points[0].Clone());
            }
        }

        /// <summary>
        /// Splits the polygon along the cutter: the pieces are polygonized from the boundary and the cutter,
        /// and each piece goes left or right by the side of the cutter segment nearest its interior point.
        /// </summary>
        public override void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom)
        {
            Nts.Geometry poly = ToNts();
            Nts.Geometry line = ((PolylineClass)cutter).ToNts();
            Polygonizer pz = new Polygonizer();
            pz.Add(poly.Boundary.Union(line));
            List<Nts.Geometry> left = new List<Nts.Geometry>(), right = new List<Nts.Geometry>();
            Nts.Coordinate[] cut = line.Coordinates;
            foreach (Nts.Polygon piece in pz.GetPolygons().Cast<Nts.Polygon>())
            {
                Nts.Point ip = piece.InteriorPoint;
                if (!poly.Contains(ip)) continue;
                (SideOf(line, ip.Coordinate) > 0 ? left : right).Add(piece);
            }
            if (left.Count == 0 || right.Count == 0)
                throw new InvalidOperationException("The cutter does not split the polygon.");
            leftGeom = FromNtsAs(new PolygonClass(), NetTopologySuite.Operation.Union.UnaryUnionOp.Union(left));
            rightGeom = FromNtsAs(new PolygonClass(), NetTopologySuite.Operation.Union.UnaryUnionOp.Union(right));
        }

        private static double SideOf(Nts.Geometry line, Nts.Coordinate c)
        {
            double best = double.MaxValue, side = 0;
            foreach (Nts.LineString ls in Flatten(line).OfType<Nts.LineString>())
                for (int i = 1; i < ls.NumPoints; i++)
                {
                    Nts.Coordinate a = ls.GetCoordinateN(i - 1), b = ls.GetCoordinateN(i);
                    double d = new Nts.LineSegment(a, b).Distance(c);
                    if (d < best) { best = d; side = (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X); }
                }
            return side;
        }
    }
}
