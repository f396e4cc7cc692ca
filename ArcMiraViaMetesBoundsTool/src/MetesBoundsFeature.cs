using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;

using ESRI.ArcGIS.esriSystem;

using MiraVia.Geometry;

using LorraVex;

namespace ArcMiraViaTools
{
    public class MetesBoundsFeature
    {
        private IPolygon _poly = null;
        private IPolyline _polyline = null;
        private IPoint _point = null;
        private IPolyline _commencingPolyline = null;
        private IPoint _ptStart = null;
        private IPoint _ptEnd = null;
        private IPoint _ptCommence = null;

        private MetesBoundsCallCollection _calls = null;
        private double _closureErrorM = double.NaN;
        private double _perimeterM = double.NaN;
        private double _perimeterLineM = double.NaN;
        private double _areaSqM = double.NaN;

        private IPoint _ptDefaultStart;

        private List<CallDetail> _details = new List<CallDetail>();

        private TBPointCollection _pointsFt = new TBPointCollection();

        /// <summary>
        /// Construtor.
        /// </summary>
        public MetesBoundsFeature()
        {
            _ptDefaultStart = new PointClass();
            ISpatialReference sr = Utility.CreateCSWGS84();
            _ptDefaultStart.X = -106.48;
            _ptDefaultStart.Y = 38.55;
            _ptDefaultStart.SpatialReference = sr;
        }

        /// <summary>
        /// Returns the IPolygon in its native spatial reference.
        /// </summary>
        public IPolygon Polygon
        {
            get { return _poly; }
        }

        /// <summary>
        /// In case the envelope of the polygon is too large (creates a UTM projection larger than the whole world)
        /// we will keep the source spatial reference and only give the ReferencEPSG
        /// </summary>
        public int ReferenceEPSG
        {
            get { return _referenceEPSG; }
            set { _referenceEPSG = value; }
        }
        private int _referenceEPSG = 0;

        /// <summary>
        /// Returns the IPolyline in its native spatial reference.
        /// </summary>
        public IPolyline Polyline
        {
            get { return _polyline; }
        }

        /// <summary>
        /// Returns the IPoint where the calls end: the start point in WGS84 for a single call, else
        /// the last boundary point in the calls' projected spatial reference.
        /// </summary>
        public IPoint Point
        {
            get { return _point; }
        }

        /// <summary>
        /// Returns the IPolyline of the commencing call in its native spatial reference.
        /// may be null
        /// </summary>
        public IPolyline CommencingPolyline
        {
            get { return _commencingPolyline; }
        }

        /// <summary>
        /// Returns a detail of each call.
        /// </summary>
        public List<CallDetail> CallDetails
        {
            get { return _details; }
        }

        /// <summary>
        /// Returns the IPolygon in feet.
        /// </summary>
        public IPolygon PolygonFt
        {
            get
            {
                return MakePolygonFt(_poly);
            }
        }

        /// <summary>
        /// Returns the IPolyline in feet.
        /// </summary>
        public IPolyline PolylineFt
        {
            get
            {
                return MakePolylineFt(_polyline);
            }
        }

        /// <summary>
        /// Returns the IPoint of the starting point in feet.
        /// </summary>
        public IPoint StartingPointFt
        {
            get
            {
                IPolygon poly = this.Polygon;
                if (poly == null)
                {
                    return null;
                }
                IPoint ipTmp = (IPoint)((IClone)_ptStart).Clone();

                IEnvelope extent = new EnvelopeClass();
                extent.XMin = poly.Envelope.XMin;
                extent.XMax = poly.Envelope.XMax;
                extent.YMin = poly.Envelope.YMin;
                extent.YMax = poly.Envelope.YMax;
                extent.SpatialReference = poly.SpatialReference;

                ISpatialReference csWGS84 = Utility.CreateCSWGS84();
                extent.Project(csWGS84);

                ISpatialReference prjCS = Utility.CreateProjectedCoordinateSystem(extent);
                ipTmp.Project(prjCS);

                return ipTmp;
            }
        }

        /// <summary>
        /// Returns the IPoint of the ending point in feet.
        /// </summary>
        public IPoint EndingPointFt
        {
            get
            {
                IPolygon poly = this.Polygon;
                if (poly == null)
                {
                    return null;
                }
                IPoint ipTmp = (IPoint)((IClone)_ptEnd).Clone();

                IEnvelope extent = new EnvelopeClass();
                extent.XMin = poly.Envelope.XMin;
                extent.XMax = poly.Envelope.XMax;
                extent.YMin = poly.Envelope.YMin;
                extent.YMax = poly.Envelope.YMax;
                extent.SpatialReference = poly.SpatialReference;

                ISpatialReference csWGS84 = Utility.CreateCSWGS84();
                extent.Project(csWGS84);

                ISpatialReference prjCS = Utility.CreateProjectedCoordinateSystem(extent);
                ipTmp.Project(prjCS);

                return ipTmp;
            }
        }

        /// <summary>
        /// Returns the IPoint of the starting point in its native spatial reference.
        /// </summary>
        public IPoint StartingPoint
        {
            get { return _ptStart; }
        }

        /// <summary>
        /// Returns the IPoint of the commencing point in its native spatial reference.
        /// May be null.
        /// </summary>
        public IPoint CommencingPoint
        {
            get { return _ptCommence; }
        }

        /// <summary>
        /// Returns the IPoint of the ending point in its native spatial reference.
        /// </summary>
        public IPoint EndingPoint
        {
            get { return _ptEnd; }
        }
        
        /// <summary>
        /// Returns the MetesBoundsCallCollection for this feature
        /// </summary>
        public MetesBoundsCallCollection Calls
        {
            get
            {
                return _calls;
            }
            set
            {
                _calls = value;
                GeneratePolygon();
            }
        }

        /// <summary>
        /// Returns the closure error in meters.
        /// </summary>
        public double ClosureErrorMeter
        {
            get { return _closureErrorM; }
        }

        /// <summary>
        /// Returns the perimeter in meters.
        /// </summary>
        public double PerimeterMeter
        {
            get { return _perimeterM; }
        }

        /// <summary>
        /// Returns the perimeter of the polyline in meters.
        /// </summary>
        public double PerimeterLineMeter
        {
            get { return _perimeterLineM; }
        }

        /// <summary>
        /// Returns the area in sq. meters.
        /// </summary>
        public double AreaSqMeter
        {
            get { return _areaSqM; }
        }
        
        /// <summary>
        /// Converts a polygon, presumed to be in WGS84, to a projection of itself in feet.
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public IPolygon MakePolygonFt(IPolygon poly)
        {
            IPolygon polyFt = null;
            if (poly == null)
            {
                return null;
            }
            polyFt = (IPolygon)((IClone)poly).Clone();

            IEnvelope extent = new EnvelopeClass();
            extent.XMin = poly.Envelope.XMin;
            extent.XMax = poly.Envelope.XMax;
            extent.YMin = poly.Envelope.YMin;
            extent.YMax = poly.Envelope.YMax;
            extent.SpatialReference = poly.SpatialReference;

            ISpatialReference csWGS84 = Utility.CreateCSWGS84();
            extent.Project(csWGS84);

            ISpatialReference prjCS = Utility.CreateProjectedCoordinateSystem(extent);
            polyFt.Project(prjCS);

            return polyFt;
        }

        /// <summary>
        /// Converts a polyline, presumed to be in WGS84, to a projection of itself in feet.
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public IPolyline MakePolylineFt(IPolyline poly)
        {
            IPolyline polyFt = null;
            if (poly == null)
            {
                return null;
            }
            polyFt = (IPolyline)((IClone)poly).Clone();

            IEnvelope extent = new EnvelopeClass();
            extent.XMin = poly.Envelope.XMin;
            extent.XMax = poly.Envelope.XMax;
            extent.YMin = poly.Envelope.YMin;
            extent.YMax = poly.Envelope.YMax;
            extent.SpatialReference = poly.SpatialReference;

            ISpatialReference csWGS84 = Utility.CreateCSWGS84();
            extent.Project(csWGS84);

            ISpatialReference prjCS = Utility.CreateProjectedCoordinateSystem(extent);
            polyFt.Project(prjCS);

            return polyFt;
        }
        public IPoint DefaultStart
        {
            get { return _ptDefaultStart; }
            set { _ptDefaultStart = value; }
        }

        private void GeneratePolygon()
        {
            _poly = null;
            _polyline = null;
            _point = null;
            _areaSqM = double.NaN;
            _perimeterM = double.NaN;
            _perimeterLineM = double.NaN;
            _closureErrorM = double.NaN;
            _ptStart = null;
            _ptEnd = null;
            _ptCommence = null;
            _commencingPolyline = null;
            _details.Clear();
            _pointsFt.Clear();

            MetesBoundsCallCollection calls = new MetesBoundsCallCollection();
            // Calls whose CallTypeName is "Error" are dropped from the copy used for geometry, but
            // _calls is left untouched so FindCallIndex still reports positions in the caller's
            // list.
            for (int i = 0; i < _calls.Count; i++)
            {
                if (_calls[i].CallTypeName == "Error") { continue; }
                calls.Add(_calls[i]);
            }

            ISpatialReference csWGS84 = Utility.CreateCSWGS84();

            // if there is no start coordinate, add it
            IPoint pt;
            XYCall callStart;
            // With no start call, DefaultStart is projected to WGS84 and inserted as an XY call at
            // index 0, so every later step can rely on calls.Start being present.
            if (calls.Start == null)
            {
                pt = (IPoint)Utility.ArcClone(DefaultStart);
                pt.Project(csWGS84);
                callStart = new XYCall();
                callStart.X = pt.X;
                callStart.Y = pt.Y;
                calls.Insert(0, callStart);
            }

            IEnvelope extent = new EnvelopeClass();
            // The start call's Lon/Lat are already in WGS84, whatever system its own code names.
            IPoint pt4326 = new PointClass();
            pt4326.X = calls.Start.Lon;
            pt4326.Y = calls.Start.Lat;
            pt4326.SpatialReference = csWGS84;
            // A box of one degree each way around the start point is enough for
            // CreateProjectedCoordinateSystem to choose a projection. For a start at -106.48,
            // 38.55 the box runs from -107.48 to -105.48 and from 37.55 to 39.55.
            extent.XMin = pt4326.X - 1;
            extent.XMax = pt4326.X + 1;
            extent.YMin = pt4326.Y - 1;
            extent.YMax = pt4326.Y + 1;
            extent.SpatialReference = csWGS84;

             IProjectedCoordinateSystem sr = null;
            // A nonzero ReferenceEPSG overrides the automatic choice. If building it throws or
            // returns null, the code falls back to the automatic projection, so sr is never null
            // after this block.
            try
            {
                if (ReferenceEPSG == 0)
                {
                    sr = Utility.CreateProjectedCoordinateSystem(extent);
                }
                else
                {
                    sr = Utility.CreateCSFromEPSG(ReferenceEPSG);
                }
            }
            catch
            {
            }
            if (sr == null)
            {
                sr = Utility.CreateProjectedCoordinateSystem(extent);
            }

            // if there is only one call, it is a single point - use the starting point
            if (calls.Count == 1)
            {
                _ptStart = (IPoint)Utility.ArcClone(pt4326);
                _ptEnd   = (IPoint)Utility.ArcClone(pt4326);
            }

            // if there are fewer than two calls then we have a point
            if (calls.Count < 2)
            {
                _point = new PointClass();
                _point.X = calls.Start.Lon;
                _point.Y = calls.Start.Lat;
                _point.SpatialReference = csWGS84;
                return;
            }

            TBPointCollection ptsUTM = new TBPointCollection();
            TBPointCollection ptsCommenceUTM = null;
            TBPoint last = null;
            double compassBearing = 0;
            bool bFirstCallTypeGood = true;
            // CallToPoints appends each call's points to ptsUTM in the units of sr. Each call
            // begins at the last point of the previous call, so the points are shared between
            // neighbouring calls.
            foreach (IMetesBoundsCall call in calls)
            {
                CallDetail detail = new CallDetail();
                detail.CallIndex = _calls.FindCallIndex(call);
                detail.Call = call;

                // starting at -1 since the call includes the last point in the set
                detail.StartPointIndex = ptsUTM.Count - 1;
                if (detail.StartPointIndex < 0) { detail.StartPointIndex = 0; }

                if (ptsUTM.Count > 0)
                {
                    last = ptsUTM[ptsUTM.Count - 1];
                }

                // Leading hidden calls are treated as commencing calls. At the first call that is
                // not hidden, the points gathered so far move into ptsCommenceUTM. The boundary
                // then restarts from a copy of their last point, so the two lines share that
                // point.
                if (bFirstCallTypeGood == true)
                {
                    if (call.Hidden == false)
                    {
                        // assume that commencing call - everything up to this point is commencing
                        if (ptsUTM.Count > 0)
                        {
                            // save shared point - replace upstream points
                            ptsCommenceUTM = ptsUTM;
                            ptsUTM = new TBPointCollection();

                            // reapding the first point
                            ptsUTM.Add(ptsCommenceUTM[ptsCommenceUTM.Count - 1].Clone());

                            // there is no call associated with this point - or is there?
                            detail.StartPointIndex = 0;
                        }
                        bFirstCallTypeGood = false;
                    }
                }

                // this call might not return enough points - such as when defining a curve
                if (call.CallToPoints(last, ref compassBearing, ref ptsUTM, sr) == false) { return; }

                detail.EndPointIndex = ptsUTM.Count - 1;
                // These detail points are in sr units. The Ft name assumes sr is in feet, and the
                // closure, area and perimeter conversions below assume the same.
                detail.StartPointFt = new System.Drawing.PointF((float) ptsUTM[detail.StartPointIndex].X, (float) ptsUTM[detail.StartPointIndex].Y);
                detail.EndPointFt = new System.Drawing.PointF((float)ptsUTM[detail.EndPointIndex].X, (float)ptsUTM[detail.EndPointIndex].Y);
                _details.Add(detail);
            }

            // create a geometry for the coordinates, DO NOT close it explicitly
            object missing = Type.Missing;
            _poly = new PolygonClass();
            _poly.SpatialReference = sr;
            _polyline = new PolylineClass();
            _polyline.SpatialReference = sr;
            _point = new PointClass();
            _point.SpatialReference = sr;
            
            // there are some that just overlap - need to add a commencing polyline
            if (ptsCommenceUTM != null)
            {
                _commencingPolyline = new PolylineClass();
                _commencingPolyline.SpatialReference = sr;
                IPointCollection ptsCommence = (IPointCollection)_commencingPolyline;
                foreach (TBPoint ipt in ptsCommenceUTM)
                {
                    IPoint p = new PointClass();
                    p.X = ipt.X;
                    p.Y = ipt.Y;
                    ptsCommence.AddPoint(p, ref missing, ref missing);
                }
                _ptCommence = (IPoint)Utility.ArcClone(ptsCommence.get_Point(0));
                _ptCommence.Project(csWGS84);

                // The commencing line and its point are returned in WGS84, like the other outputs.
                _commencingPolyline.Project(csWGS84);
            }

            // make the poly
            IPointCollection collPoints = (IPointCollection)_poly;
            IPointCollection polylinePoints = (IPointCollection)_polyline;
            foreach (TBPoint ipt in ptsUTM)
            {
                IPoint p = new PointClass();
                p.X = ipt.X;
                p.Y = ipt.Y;
                collPoints.AddPoint(p, ref missing, ref missing);
                polylinePoints.AddPoint(p, ref missing, ref missing);
                // _point simply ends up at the last boundary point, with sr units. It is not
                // projected to WGS84 the way the start and end points are.
                _point.X = ipt.X;
                _point.Y = ipt.Y;
            }
            _ptStart = (IPoint) Utility.ArcClone(collPoints.get_Point(0));
            _ptEnd = (IPoint)Utility.ArcClone(collPoints.get_Point(collPoints.PointCount - 1));
            _ptStart.Project(csWGS84);
            _ptEnd.Project(csWGS84);

            IPoint pt1 = collPoints.get_Point(0);
            IPoint pt2 = collPoints.get_Point(collPoints.PointCount - 1);
            double deltaX = Math.Abs(pt1.X - pt2.X);
            double deltaY = Math.Abs(pt1.Y - pt2.Y);
            // Closure error is the straight-line gap from the last point back to the first,
            // converted from feet to meters. A gap of 3 ft by 4 ft gives 5 ft, which is about
            // 1.524 m.
            _closureErrorM = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            _closureErrorM *= MiraViaCommon.LinearUnit.GetLinearUnitByName("Feet").ToMeter;
                
            // close the polygon if it isn't within 1 foot of starting point
            if (deltaX > 1 || deltaY > 1)
            {
                collPoints.AddPoint(pt1, ref missing, ref missing);
            }

            IArea area = (IArea)_poly;
            // Abs is applied because the ring's winding can make the reported area negative.
            _areaSqM = Math.Abs(area.Area);
            _areaSqM *= MiraViaCommon.AreaUnit.GetAreaUnitByName("Sq. Feet").ToSqMeter;

            // The perimeter includes the closing segment whenever one was added. The polyline
            // length below never includes it.
            _perimeterM = _poly.Length;    // poly includes the line closure
            _perimeterM *= MiraViaCommon.LinearUnit.GetLinearUnitByName("Feet").ToMeter;

            _perimeterLineM = _polyline.Length;    // polyline has to be manually closed, but has extra points where curves divide into tangents
            _perimeterLineM *= MiraViaCommon.LinearUnit.GetLinearUnitByName("Feet").ToMeter;

            // Only the polygon is projected back to WGS84. _polyline keeps sr, which is the
            // spatial reference MakePolylineFt starts from.
            _poly.Project(csWGS84);
        }

        /// <summary>
        /// Converts a polygon to a set of meets and bounds calls, starting at the first point, going forward and checking for curves.
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static MetesBoundsFeature FromPolygon(IPolygon poly)
        {
            return FromPolygon(poly, 0, true, true, 0);
        }

        /// <summary>
        /// Converts a polygon to a set of meets and bounds calls
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="nStartIndex"></param>
        /// <param name="bForward"></param>
        /// <param name="bCheckForCurves"></param>
        /// <param name="rotation">Degree rotation</param>
        /// <returns></returns>
        public static MetesBoundsFeature FromPolygon(IPolygon poly, int nStartIndex, bool bForward, bool bCheckForCurves, double rotation = 0)
        {
            List<int> list = null;
            return FromPolygon(poly, nStartIndex, bForward, bCheckForCurves, out list, rotation);
        }

        /// <summary>
        /// Converts a polyline to a set of meets and bounds calls
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="nStartIndex"></param>
        /// <param name="bForward"></param>
        /// <param name="bCheckForCurves"></param>
        /// <param name="rotation">Degree rotation</param>
        /// <returns></returns>
        public static MetesBoundsFeature FromPolyline(IPolyline poly, int nStartIndex, bool bForward, bool bCheckForCurves, double rotation = 0)
        {
            List<int> list = null;
            return FromPolyline(poly, nStartIndex, bForward, bCheckForCurves, out list, rotation);
        }

        /// <summary>
        /// Converts a polyline to a set of meets and bounds calls
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="nStartIndex"></param>
        /// <param name="bForward"></param>
        /// <param name="bCheckForCurves"></param>
        /// <param name="markers">Markers should point to the starting points of the call that are at the same index by reference to the Polygon points.</param>
        /// <param name="rotation">Degree rotation</param>
        /// <returns></returns>
        public static MetesBoundsFeature FromPolyline(IPolyline poly, int nStartIndex, bool bForward, bool bCheckForCurves, out List<int> markers, double rotation = 0)
        {
            // The input is reduced to a single polyline so its points form one sequence.
            poly = Utility.MakeSinglePolyline(poly);

            MetesBoundsFeature mbf = MetesBoundsFeature.FromPoly((IPointCollection)poly, nStartIndex, bForward, bCheckForCurves, out markers, rotation);

            // the last point/call should be eliminated since it closes the polyline
            if (mbf != null && mbf.Calls.Count > 1)
            {
                mbf.Calls.RemoveAt(mbf.Calls.Count - 1);
                mbf.GeneratePolygon();
            }
            return mbf;
        }

        /// <summary>
        /// Converts a polygon to a set of meets and bounds calls
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="nStartIndex"></param>
        /// <param name="bForward"></param>
        /// <param name="bCheckForCurves"></param>
        /// <param name="markers">Markers should point to the starting points of the call that are at the same index by reference to the Polygon points.</param>
        /// <param name="rotation">Degree rotation</param>
        /// <returns></returns>
        public static MetesBoundsFeature FromPolygon(IPolygon poly, int nStartIndex, bool bForward, bool bCheckForCurves, out List<int> markers, double rotation = 0)
        {
            ITopologicalOperator2 iSelf = poly as ITopologicalOperator2;
            // Simplify is called on the caller's polygon, so the polygon passed in is changed in
            // place.
            iSelf.Simplify();

            MetesBoundsFeature mbf = FromPoly((IPointCollection)poly, nStartIndex, bForward, bCheckForCurves, out markers, rotation);
            return mbf;
        }

        public static MetesBoundsFeature FromPoly(IPointCollection polyPoints, int nStartIndex, bool bForward, bool bCheckForCurves, out List<int> markers, double rotation = 0)
        {
            markers = new List<int>();

            List<IPoint> listPoints = new List<IPoint>();
            int n = polyPoints.PointCount;
            int nAdjusted = 0;
            for (int i=0; i<n; i++)
            {
                if (bForward)
                {
                    // Going forward wraps the index past the end. Going backward walks down from
                    // nStartIndex and wraps below zero. For example, with n = 5 and start 1,
                    // backward gives 1, 0, 4, 3, 2.
                    nAdjusted = (i + nStartIndex) % n;
                }
                else
                {
                    nAdjusted = nStartIndex - i;
                    if (nAdjusted < 0) { nAdjusted = n + nAdjusted; }
                }
                IPoint ipNew = (IPoint)((IClone)polyPoints.get_Point(nAdjusted)).Clone();
                listPoints.Add(ipNew);
            }
            // Returns null when there are fewer than two points, so callers of FromPoly must allow
            // for a null result.
            if (listPoints.Count < 2) { return null; }

            List<IPoint> listMeters = new List<IPoint>();
            ISpatialReference prjCS = Utility.CreateProjectedCoordinateSystem(polyPoints);
            ISpatialReference csWGS84 = Utility.CreateCSWGS84();
            for (int i = 0; i < n; i++)
            {
                IPoint ipMeters = (IPoint)Utility.ArcClone(listPoints[i]);
                ipMeters.Project(prjCS);
                listMeters.Add(ipMeters);
            }

            MetesBoundsCallCollection calls = new MetesBoundsCallCollection();
            XYCall call = new XYCall();
            // The first point becomes the XY start call in WGS84 (EPSG 4326). All later calls are
            // measured in the projected system instead.
            listPoints[0].Project(csWGS84);
            call.X = listPoints[0].X;
            call.Y = listPoints[0].Y;
            call.EPSG = 4326;
            calls.Add(call);

            TBPointCollection points = new TBPointCollection();
            for (int i = 0; i < n; i++)
            {
                TBPoint ptPoint = new TBPoint(listMeters[i].X, listMeters[i].Y);
                points.Add(ptPoint);
            }

            // rotate if necessary
            if (Math.Abs(rotation) > .01)
            {
                TBPoint ptStart = points[0];
                for (int i = 1; i < points.Count; i++)
                {
                    TBPoint ptEnd = points[i];
                    double dist = ptStart.Distance(ptEnd);
                    double brg = ptStart.Bearing(ptEnd);
                    brg += rotation;
                    points[i] = ptStart.NewPtPolar(dist, TBAngle.FromBearing(brg));
                }
            }

            // Simplify can remove points, so n is recounted here. After this, markers index into
            // the simplified points, not the original vertices.
            points.Simplify();                      // this has removed some points from the polygon
            n = points.Count;

            // for minimum curve look at a set of 13 candidate points (need five at least call first and five at last to test
            // if only 10 points are present then no curves
            if (n < 10) { bCheckForCurves = false; }

            for (int i = 0; i < n - 1; i++)
            {
                // if current candidate start point is low enough, test for more
                if (bCheckForCurves && (i + 3) < (n - 1))
                {
                    // if we are far enough out to check, then test for a circle
                    int nIndex = TBCircle.FindPointsOnCircle(points, i);

                    // A positive nIndex means the points starting at i lie on a circle. The loop
                    // then skips past the points the curve covers.
                    if (nIndex > 0)
                    {
                        // we have a curve
                        CurveCall curveCall = CurveCall.FromPoints(points, i, nIndex);
                        // If no curve call can be built, the points are taken as straight line
                        // calls below.
                        if (curveCall != null)
                        {
                            markers.Add(i);
                            calls.Add(curveCall);
                            i += nIndex - 2; // loop will increment for us
                            continue;
                        }
                    }
                }

                // otherwise, treat as a straight line call
                DirectionBearingCall bearCall = new DirectionBearingCall();
                TBPoint ptStart = points[i];
                TBPoint ptEnd = points[i + 1];
                bearCall.FromPoints(ptStart.X, ptStart.Y, ptEnd.X, ptEnd.Y);
                markers.Add(i);
                calls.Add(bearCall);
            }

            MetesBoundsFeature mbf = new MetesBoundsFeature();
            mbf.Calls = calls;
            // AutoClose appends a closing bearing call only when the gap is at least 1 m.
            mbf.AutoClose();

            return mbf;
        }

        /// <summary>
        /// Used for testing new methods. I'm sure this has been done already.
        /// ## 51 6.24 E 6.24 N +09-13-59.38W 727.16 T 670.74 +10-18-00.01W 679.07 T 25.69
        /// ## S 62.80 W 559.18 294.85 ## S 48.24 E 522.18
        /// ## 51 5.97 E 5.97 N +09-13-59.38W 854.63 T 639.07
        /// </summary>
        /// <param name="txtShorthand"></param>
        /// <returns></returns>
        public static MetesBoundsFeature FromShorthand(string txtShorthand)
        {
            // Any parse exception leads to null rather than a partial feature.
            try
            {
                string[] lines = txtShorthand.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                MetesBoundsCallCollection calls = new MetesBoundsCallCollection();
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i];
                    IMetesBoundsCall call = CallUtil.StringToCall(line);
                    calls.Add(call);
                }

                MetesBoundsFeature feat = new MetesBoundsFeature();
                feat.Calls = calls;
                return feat;
            }
            catch { }
            return null;
        }

        public static MetesBoundsFeature FromCalls(MetesBoundsCallCollection calls, int refEPSG)
        {
            return FromCalls(calls, null, refEPSG);
        }

        public static MetesBoundsFeature FromCalls(MetesBoundsCallCollection calls, IPoint ptStart, int refEPSG)
        {
            MetesBoundsFeature feat = new MetesBoundsFeature();
            // ReferenceEPSG has to be set before Calls, because the Calls setter builds the
            // geometry right away using it.
            feat.ReferenceEPSG = refEPSG;
            if (ptStart != null)
            {
                // The start point is cloned so that later changes by the caller do not move this
                // feature's start.
                feat.DefaultStart = (IPoint)Utility.ArcClone(ptStart);
            }
            feat.Calls = calls;
            return feat;
        }

        public bool AutoClose()
        {
            // A NaN closure (no geometry built) returns early too.
            if (!(this.ClosureErrorMeter >= 1)) { return false; }

            IPoint ptStart = this.StartingPointFt;
            IPoint ptEnd = this.EndingPointFt;

            DirectionBearingCall finalCall = new DirectionBearingCall();
            // The closing call is computed from the end point back to the start, using the
            // feet-projected coordinates.
            if (finalCall.FromPoints(ptEnd.X, ptEnd.Y, ptStart.X, ptStart.Y) == false) { return false; }

            _calls.Add(finalCall);
            // Assigning Calls again rebuilds the polygon, so that the new call is included.
            Calls = _calls;

            return true;
        }
    }
}
