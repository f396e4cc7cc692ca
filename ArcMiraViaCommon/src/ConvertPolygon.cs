using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Converts polygons between ArcObjects geometry and MiraVia geometry, in flat point-list
    /// form and in multi-ring form with exterior rings and holes.
    /// </summary>
    public static class ConvertPolygon
    {
        /// <summary>
        /// Flattens every vertex of every ring into one point list, keeping Z, so ring boundaries
        /// and holes are not kept in the result.
        /// </summary>
        public static MiraVia.Geometry.TBPolygon Arc2TBPolygon(IPolygon poly)
        {
            MiraVia.Geometry.TBPolygon ret = new MiraVia.Geometry.TBPolygon();

            IPointCollection pPoints = poly as IPointCollection;
            for (int i = 0; i < pPoints.PointCount; i++)
            {
                IPoint point = pPoints.get_Point(i);
                ret.Add(new MiraVia.Geometry.TBPoint(point.X, point.Y, point.Z));
            }
            return ret;
        }

        /// <summary>
        /// Builds a single-part polygon from the point list. Z is not copied, and no spatial
        /// reference is set.
        /// </summary>
        public static IPolygon TB2ArcPolygon(MiraVia.Geometry.TBPolygon tbpoly)
        {
            IPolygon poly = new PolygonClass();
            object Missing = System.Type.Missing;
            IPointCollection ptc = (IPointCollection)poly;

            IPoint p;
            foreach (MiraVia.Geometry.TBPoint tbp in tbpoly)
            {
                p = new PointClass();
                p.X = tbp.X;
                p.Y = tbp.Y;
                ptc.AddPoint(p, ref Missing, ref Missing);
            }
            // Simplify fixes ring orientation and closure so the polygon is topologically valid,
            // while keeping the start and end vertices.
            poly.SimplifyPreserveFromTo();
            return poly;
        }

        /// <summary>
        /// Converts a complex/multi-ring TBPolygon object into a multi-ring Esri polygon
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static IPolygon TB2ArcPolygon(MiraVia.Geometry.TBComplexPolygon poly)
        {
            // A polygon with no exterior ring has no area to build, so it is rejected before any
            // ArcObjects geometry is created.
            if (poly.ExteriorRings.Count == 0)
            {
                throw new Exception("Unable to convert polygon with no exterior rings.");
            }

            IPolygon oPolygon = new PolygonClass();
            object missing = System.Reflection.Missing.Value;

            ISpatialReferenceFactory2 spatialReferenceFactory = null;
            ISpatialReference iSpatialReference = null;

            spatialReferenceFactory = new SpatialReferenceEnvironmentClass();
            // The EPSG code must be a factory code that ArcObjects knows. An unknown code makes
            // this call fail.
            iSpatialReference = spatialReferenceFactory.CreateSpatialReference(poly.EPSG);
            oPolygon.SpatialReference = iSpatialReference;

            IPointCollection4 ptsColex = null;

            // Rings are added in order: each exterior ring is followed by its own holes, and then
            // the next exterior ring.
            for (int e = 0; e < poly.ExteriorRings.Count; e++)
            {
                ptsColex = new RingClass();
                for (int f = 0; f < poly.ExteriorRings[e].Points.Count; f++)
                {
                    IPoint ipOuterOriginal = new PointClass();
                    ipOuterOriginal.X = poly.ExteriorRings[e].Points[f].X;
                    ipOuterOriginal.Y = poly.ExteriorRings[e].Points[f].Y;

                    ptsColex.AddPoint(ipOuterOriginal, ref missing, ref missing);
                }

                (oPolygon as IGeometryCollection).AddGeometry(ptsColex as IGeometry, ref missing, ref missing);

                if (poly.ExteriorRings[e].InteriorRings != null) //are there interior rings?
                {
                    for (int r = 0; r < poly.ExteriorRings[e].InteriorRings.Count; r++)
                    {
                        MiraVia.Geometry.TBInteriorRing interiorRing = poly.ExteriorRings[e].InteriorRings[r];

                        ptsColex = new RingClass();
                        for (int j = 0; j < interiorRing.Points.Count; j++)
                        {
                            IPoint ipInnerOriginal = new PointClass();
                            ipInnerOriginal.X = interiorRing.Points[j].X;
                            ipInnerOriginal.Y = interiorRing.Points[j].Y;

                            ptsColex.AddPoint(ipInnerOriginal, ref missing, ref missing);
                        }

                        // ArcObjects treats a ring as a hole only if it winds opposite to the
                        // exterior. A hole that arrives in exterior orientation is reversed here
                        // so the later simplify keeps it as a hole instead of merging it as a
                        // second outer part.
                        IRing ring = ptsColex as IRing;
                        if (ring.IsExterior)
                        {
                            ring.ReverseOrientation();
                        }

                        (oPolygon as IGeometryCollection).AddGeometry(ptsColex as IGeometry, ref missing, ref missing);
                    }
                }
            }

            // Simplify closes rings and settles their orientation. It keeps the start and end
            // vertices so point order still matches the source.
            oPolygon.SimplifyPreserveFromTo();
            return oPolygon;
        }

        /// <summary>
        /// Convert a multi-ring ESRI polygon into a multi-ring TBPoly
        /// </summary>
        /// <param name="arcPolyOriginal"></param>
        /// <returns></returns>
        public static MiraVia.Geometry.TBComplexPolygon ToTBPolygon(this IPolygon arcPolyOriginal)
        {
            // The input is cloned so that reading ring bags through IPolygon4 never changes the
            // caller's geometry.
            IPolygon arcPoly = (IPolygon)((IClone)arcPolyOriginal).Clone();
            MiraVia.Geometry.TBComplexPolygon complexPoly = new MiraVia.Geometry.TBComplexPolygon();
            //add the SpatialReferenceFactoryCode to the TB polygon object; with none, the TB default stays
            if (arcPoly.SpatialReference != null)
                complexPoly.EPSG = arcPoly.SpatialReference.FactoryCode;

            //MiraVia is limited to simple polygons, that may
            //have multiple exterior rings and simple interior rings

            //MiraVia polygons can represent a "multi-polygon."

            //cast the poly to IPolygon4, which affords access to the poly's ExteriorRingBag
            IPolygon4 pPolygon4 = arcPoly as IPolygon4;

            //Create a System.Collections.Generic.List<MiraVia.Geometry.TBExteriorRing>
            //to house the equivalent rings in the TB object
            complexPoly.ExteriorRings = new System.Collections.Generic.List<MiraVia.Geometry.TBExteriorRing>();

            // One-based count of exterior rings added so far, so the current ring is at extRing -
            // 1.
            int extRing = 0;

            IGeometryBag exteriorRingBag = pPolygon4.ExteriorRingBag;
            IEnumGeometry enumGeom = exteriorRingBag as IEnumGeometry;
            enumGeom.Reset();

            IRing testRing = enumGeom.Next() as IRing;

            IPointCollection testPointCol = null;
            //enumerate through the exterior rings in the IPolygon4 exterior ring bag
            while (testRing != null)
            {
                //cast the ring to IPointCollection, for access to the ring's exterior points
                testPointCol = testRing as IPointCollection;
                //create a TBExteriorRing object to hold the exterior ring geometry of the original IPolygon poly
                complexPoly.ExteriorRings.Add(new MiraVia.Geometry.TBExteriorRing());
                extRing++;
                complexPoly.ExteriorRings[extRing - 1].Points = new System.Collections.Generic.List<MiraVia.Geometry.TBPoint>();
                //iterate through the points within the test ring
                //copy their X/Y values to TBPoint objects nested within the TBExteriorRing object
                for (int j = 0; j < testPointCol.PointCount; j++)
                {
                    MiraVia.Geometry.TBPoint newPoint = new MiraVia.Geometry.TBPoint();
                    newPoint.X = testPointCol.get_Point(j).X;
                    newPoint.Y = testPointCol.get_Point(j).Y;
                    complexPoly.ExteriorRings[extRing - 1].Points.Add(newPoint);
                }

                //get the interior ring geometry bag of the current exterior ring
                IGeometryBag interiorRingBag = pPolygon4.get_InteriorRingBag(testRing);
                //cast the interior ring geometry bag as IEnumGeometry, to do some enumeraion
                IEnumGeometry testInteriorRingBag = interiorRingBag as IEnumGeometry;

                //check to see if this exterior ring has interior ring(s)
                testInteriorRingBag.Reset();
                IRing interiorRing = testInteriorRingBag.Next() as IRing;
                // Counts holes for this exterior ring only, so it is reset for each exterior ring.
                int intRing = 0;

                //if it does, create a TBInteriorRing object (inside TbExteriorRing) and copy the IPointCol
                //to the TBInteriorRing within the currently iterated TBExteriorRing object
                while (interiorRing != null)
                {
                    testPointCol = interiorRing as IPointCollection;
                    MiraVia.Geometry.TBExteriorRing testExtRing = complexPoly.ExteriorRings[extRing - 1];
                    // InteriorRings stays null when an exterior ring has no holes. The reverse
                    // conversion checks for null before using it.
                    if (testExtRing.InteriorRings == null)
                    {
                        testExtRing.InteriorRings = new System.Collections.Generic.List<MiraVia.Geometry.TBInteriorRing>();
                    }
                    testExtRing.InteriorRings.Add(new MiraVia.Geometry.TBInteriorRing());
                    intRing++;
                    testExtRing.InteriorRings[intRing - 1].Points = new System.Collections.Generic.List<MiraVia.Geometry.TBPoint>();

                    //iterate through the points within the test ring
                    //copy their X/Y values to TBPoint objects nested within the TBInteriorRing object
                    for (int j = 0; j < testPointCol.PointCount; j++)
                    {
                        MiraVia.Geometry.TBPoint newPoint = new MiraVia.Geometry.TBPoint();
                        newPoint.X = testPointCol.get_Point(j).X;
                        newPoint.Y = testPointCol.get_Point(j).Y;
                        testExtRing.InteriorRings[intRing - 1].Points.Add(newPoint);
                    }

                    interiorRing = testInteriorRingBag.Next() as IRing;
                }

                testRing = enumGeom.Next() as IRing;
            }
            return complexPoly;
        }
    }
}
