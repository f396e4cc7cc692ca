/*
 * Provides static helpers for degree:minute:second text, decimal degrees, spatial references and
 * joining polyline parts. The main path builds a custom projected coordinate system in feet,
 * centred on a geometry. The geometry or its envelope is cloned and projected to WGS84, and the
 * envelope's midpoints become the projection parameters. TransformCoordinatesToCCS and
 * TransformCoordinatesFromCCS project a polygon in place into that system and back to a given
 * reference. XYCall uses CreateCSEPSG and CreateCSWGS84 to place its coordinates. Several helpers
 * swallow exceptions and return null, while CreateCSWGS84 throws a descriptive exception when no
 * factory interface can be obtained.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ArcMiraViaTools
{
    public class Utility
    {
        /// <summary>
        /// Releases a GDI object handle, such as a bitmap handle, and returns true on success. The
        /// garbage collector does not free such handles, so a caller that obtains one must pass it
        /// here once.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Returns a copy made through IClone, or null when the argument is null or not cloneable.
        /// In that case the as-cast yields null, the Clone call throws, and the empty catch turns
        /// that into the null return. The methods below clone before calling Project so the
        /// caller's geometry keeps its coordinates.
        /// </summary>
        public static Object ArcClone(Object esriObject)
        {
            try
            {
                ESRI.ArcGIS.esriSystem.IClone cloneObject = esriObject as ESRI.ArcGIS.esriSystem.IClone;
                return cloneObject.Clone();
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null dataset, for one that is not an IGeoDataset, or when reading the
        /// reference throws; otherwise it returns the dataset's own spatial reference.
        /// </summary>
        public static ESRI.ArcGIS.Geometry.ISpatialReference GetSpatialReferenceFromDataset(IDataset dataset)
        {
            try
            {
                if (dataset is ESRI.ArcGIS.Geodatabase.IGeoDataset)
                {
                    ESRI.ArcGIS.Geodatabase.IGeoDataset gds = dataset as ESRI.ArcGIS.Geodatabase.IGeoDataset;
                    return gds.SpatialReference;
                }
                else
                    return null;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Determine if the string passed in is in a DMS format or not
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool isDMS(string str)
        {
            // Expects exactly three colon-separated numbers, parsed in the current culture, with
            // degrees from 0 to 360 and minutes and seconds from 0 to 60, all inclusive. So
            // "10:15:30" passes while "-10:15:30", "10:15" and "10:75:0" fail. Empty entries are
            // dropped, so "10::15:30" also counts as three items.
            string[] items = str.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (items.Length != 3)
                return false;

            double v;
            if (Double.TryParse(items[0], out v) == false)
                return false;
            if (v < 0 || v > 360) return false;

            double d;
            if (Double.TryParse(items[1], out d) == false)
                return false;
            if (d < 0 || d > 60) return false;
            if (Double.TryParse(items[2], out d) == false)
                return false;
            if (d < 0 || d > 60) return false;

            return true;
        }

        /// <summary>
        /// Splits decimal degrees into whole degrees, whole minutes and floored seconds. For
        /// example, 10.25 gives 10 degrees, 15 minutes (0.25 * 60) and 0 seconds; the sign stays on
        /// the degrees, so -106.5 gives -106 degrees, 30 minutes.
        /// </summary>
        public static void Decimal2DMS(double decimal_degrees, out int degrees,
        out int minutes, out double seconds)
        {
            degrees = 0;
            minutes = 0;
            seconds = 0;
            // Minutes and seconds are built from the absolute fractional part, so both stay
            // non-negative for negative input. Seconds are the leftover fraction of a minute times
            // 60, floored, so any fraction of a second is dropped.
            double part_minutes = Math.Abs(decimal_degrees - Math.Truncate(decimal_degrees)) * 60;
            double part_seconds = (part_minutes - Math.Floor(part_minutes)) * 60;
            degrees = (int)Math.Truncate(decimal_degrees);
            minutes = (int)Math.Floor(part_minutes);
            seconds = Math.Floor(part_seconds);
        }

        /// <summary>
        /// Applies the same checks as isDMS but returns 0 on any failure, which cannot be told
        /// apart from a valid "0:0:0"; callers needing that distinction should call isDMS first.
        /// </summary>
        public static double DMS2Decimal(string str)
        {
            string[] items = str.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (items.Length != 3)
                return 0;

            double v;
            if (Double.TryParse(items[0], out v) == false)
                return 0;
            if (v < 0 || v > 360) return 0;

            double d, d2;
            if (Double.TryParse(items[1], out d) == false)
                return 0;
            if (d < 0 || d > 60) return 0;
            if (Double.TryParse(items[2], out d2) == false)
                return 0;
            if (d2 < 0 || d2 > 60) return 0;

            // For "10:15:36" this is 10 + 15/60 + 36/3600 = 10 + 0.25 + 0.01 = 10.26 degrees.
            return v + (d / 60) + (d2 / 3600);
        }

        /// <summary>
        /// Create a WGS84 geographic spatial reference
        /// </summary>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.ISpatialReference CreateCSWGS84()
        {
            ESRI.ArcGIS.Geometry.ISpatialReference sr = null;
            // Tries ISpatialReferenceFactory3 first and falls back to ISpatialReferenceFactory2.
            // When the environment object lacks the interface, the as-cast yields null and the
            // call throws, which moves on to the next attempt.
            try
            {
                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory3 srFact3 = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory3;
                sr = srFact3.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);// create the coordinate system
            }
            catch (Exception)
            {
                try
                {
                    ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 srFact2 = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;
                    sr = srFact2.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);// create the coordinate system
                }
                catch
                {
                    string msg = "There appears to be an issue with your ArcGIS framework. A reference to the spatial reference environment class cannot be created.";
                    try
                    {
                        // Used only to put the runtime type of the environment object into the
                        // message; if even this fails, the generic message is thrown.
                        ESRI.ArcGIS.Geometry.ISpatialReferenceFactory sr_fac1 = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
                        string t = sr_fac1.GetType().ToString();
                        msg =
                            "There appears to be an issue with your ArcGIS framework. A reference to the spatial reference environment class cannot be created. The object returned is of type [" +
                            t + "] and does not support ISpatialReferenceFactory2 or ISpatialReferenceFactory3.";
                    }
                    catch (Exception)
                    {
                    }
                    throw new Exception(msg);
                }
            }
            return sr;
        }

        /// <summary>
        /// Create a spatial reference from an EPSG code
        /// </summary>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.ISpatialReference CreateCSEPSG(int epsg)
        {
            // Has no exception handling, so an unknown code or a missing factory interface
            // surfaces as an exception in the caller, as when XYCall places a point in its stored
            // EPSG system.
            ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 srFact2 = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;
            return srFact2.CreateSpatialReference(epsg);
        }

        /// <summary>
        /// Create a projected coordinate system from an EPSG code
        /// </summary>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem CreateCSFromEPSG(int epsg)
        {
            // Returns null rather than failing when the code names a geographic instead of a
            // projected system, because of the as-cast on the result.
            ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 srFact2 = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;
            ESRI.ArcGIS.Geometry.ISpatialReference sr = srFact2.CreateSpatialReference(epsg);

            return sr as ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem;
        }


        /// <summary>
        /// Creates a coordinate system that will work with the polygon geometry
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem CreateProjectedCoordinateSystem(ESRI.ArcGIS.Geometry.IPolygon poly)
        {
            // Cloned first because Project changes the geometry in place; projecting the clone to
            // WGS84 gives an envelope in degrees for the envelope overload.
            ESRI.ArcGIS.Geometry.IPolygon projPoly = ArcClone(poly) as ESRI.ArcGIS.Geometry.IPolygon;

            ESRI.ArcGIS.Geometry.ISpatialReference WGS84 = CreateCSWGS84();
            projPoly.Project(WGS84);
            return CreateProjectedCoordinateSystem(projPoly.Envelope);
        }

        /// <summary>
        /// Creates a coordinate system that will work with the polyline geometry
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem CreateProjectedCoordinateSystem(ESRI.ArcGIS.Geometry.IPointCollection poly)
        {
            // Anything that is not a polygon is cast to IPolyline. Input that is neither gives a
            // null clone, and the Project call then throws. Both branches clone, project to WGS84
            // and pass the projected envelope on.
            if (poly is ESRI.ArcGIS.Geometry.IPolygon)
            {
                ESRI.ArcGIS.Geometry.IPolygon polygon = poly as ESRI.ArcGIS.Geometry.IPolygon;
                ESRI.ArcGIS.Geometry.IPolygon projPolygon = ArcClone(poly) as ESRI.ArcGIS.Geometry.IPolygon;

                ESRI.ArcGIS.Geometry.ISpatialReference WGS84 = CreateCSWGS84();
                projPolygon.Project(WGS84);
                return CreateProjectedCoordinateSystem(projPolygon.Envelope);
            }
            else
            {
                ESRI.ArcGIS.Geometry.IPolyline polyline = poly as ESRI.ArcGIS.Geometry.IPolyline;
                ESRI.ArcGIS.Geometry.IPolyline projLine = ArcClone(poly) as ESRI.ArcGIS.Geometry.IPolyline;

                ESRI.ArcGIS.Geometry.ISpatialReference WGS84 = CreateCSWGS84();
                projLine.Project(WGS84);
                return CreateProjectedCoordinateSystem(projLine.Envelope);
            }
        }


        /// <summary>
        /// Takes the envelope of the geometry in WGS84 coordinates and creates the projection.
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem CreateProjectedCoordinateSystem(ESRI.ArcGIS.Geometry.IEnvelope envelopeWGS84)
        {
            // The envelope must already be in WGS84 degrees, since its midpoints are used directly
            // as parameter values. The result is a projected system in feet on the WGS84 datum,
            // using the projection from a fixed factory code.
            ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 srFact2 = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;

            ESRI.ArcGIS.Geometry.IProjectionGEN projection = srFact2.CreateProjection(43032) as ESRI.ArcGIS.Geometry.IProjectionGEN;
            ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem gcs = srFact2.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
            ESRI.ArcGIS.Geometry.ILinearUnit m_Unit = srFact2.CreateUnit((int)ESRI.ArcGIS.Geometry.esriSRUnitType.esriSRUnit_Foot) as ESRI.ArcGIS.Geometry.ILinearUnit;
            ESRI.ArcGIS.Geometry.IParameter[] m_Parameters = new ESRI.ArcGIS.Geometry.IParameter[2];

            m_Parameters[0] = srFact2.CreateParameter((int)ESRI.ArcGIS.Geometry.esriSRParameterType.esriSRParameter_CentralMeridian);
            // For an envelope spanning X -106 to -104 and Y 35 to 37, the central meridian is
            // -105, and the second parameter, created from a fixed factory code, gets 36.
            m_Parameters[0].Value = (envelopeWGS84.XMin + envelopeWGS84.XMax) / 2;
            m_Parameters[1] = srFact2.CreateParameter(100020);
            m_Parameters[1].Value = (envelopeWGS84.YMin + envelopeWGS84.YMax) / 2;

            ESRI.ArcGIS.Geometry.IProjectedCoordinateSystemEdit pcse = new ESRI.ArcGIS.Geometry.ProjectedCoordinateSystemClass();
            object Name = "MiraVia Custom System";
            object Alias = "TB_CCS";
            object Abbreviation = "TB_CCS";
            object Remarks = "Used internally by MiraVia tools";
            object Usage = "This coordinate system should not be used outside of the MiraVia tools";
            object gcs2 = (object)gcs;
            object m_Unit2 = (object)m_Unit;
            object projection2 = (object)projection;
            object m_Parameters2 = (object)m_Parameters;
            // Define takes every argument by ref as object, hence the boxed copies above.
            pcse.Define(ref Name, ref Alias, ref Abbreviation, ref Remarks, ref Usage, ref gcs2, ref m_Unit2, ref projection2, ref m_Parameters2);

            ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem pCS = (ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem)pcse;
            ESRI.ArcGIS.Geometry.ISpatialReference sr = pCS as ESRI.ArcGIS.Geometry.ISpatialReference;
            ESRI.ArcGIS.Geometry.ISpatialReferenceResolution sr_res = sr as ESRI.ArcGIS.Geometry.ISpatialReferenceResolution;
            // Derives the domain from the system's horizon and then sets a default resolution; if
            // either step throws, the system is returned without them.
            try
            {
                sr_res.ConstructFromHorizon();
                sr_res.SetDefaultXYResolution();
            }
            catch (Exception)
            {
            }
            ESRI.ArcGIS.Geometry.ISpatialReferenceTolerance sr_tol = sr as ESRI.ArcGIS.Geometry.ISpatialReferenceTolerance;
            // The tolerance is in the system's unit, feet, so geometry operations treat points
            // within 10 feet of each other as coincident.
            sr_tol.XYTolerance = 10.0;

            return pCS;
        }

        /// <summary>
        /// Projects the polygon itself into a custom system centred on its envelope, and returns
        /// true whenever no exception occurs. The polygon's spatial reference is replaced, so
        /// callers must save the original first to return with TransformCoordinatesFromCCS.
        /// </summary>
        public static bool TransformCoordinatesToCCS(ESRI.ArcGIS.Geometry.IPolygon polygon)
        {
            ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 sr2 = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;
            ESRI.ArcGIS.Geometry.ISpatialReference wgs84 = sr2.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);

            // The envelope is cloned before being projected to WGS84, and the projected copy
            // supplies the midpoints for the custom system.
            ESRI.ArcGIS.Geometry.IEnvelope env = (ESRI.ArcGIS.Geometry.IEnvelope)((ESRI.ArcGIS.esriSystem.IClone)polygon.Envelope).Clone();
            env.Project(wgs84);
            ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem pcs = CreateProjectedCoordinateSystem(env);
            ESRI.ArcGIS.Geometry.IGeometry2 geom = (ESRI.ArcGIS.Geometry.IGeometry2)polygon;
            geom.Project(pcs);
            return true;
        }

        /// <summary>
        /// Projects the polygon in place to dstSR and returns true; any exception from Project
        /// reaches the caller.
        /// </summary>
        public static bool TransformCoordinatesFromCCS(ESRI.ArcGIS.Geometry.IPolygon polygon, ESRI.ArcGIS.Geometry.ISpatialReference dstSR)
        {
            ESRI.ArcGIS.Geometry.IGeometry2 geom = (ESRI.ArcGIS.Geometry.IGeometry2)polygon;
            geom.Project(dstSR);
            return true;
        }

        /// <summary>
        /// Combines the shared endpoints of a polyine into a single polyline.
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public static ESRI.ArcGIS.Geometry.IPolyline MakeSinglePolyline(ESRI.ArcGIS.Geometry.IPolyline poly)
        {
            try
            {
                // Input that is not a multi-part collection, or that has fewer than two parts, is
                // returned as the same instance rather than a copy.
                if (!(poly is ESRI.ArcGIS.Geometry.IGeometryCollection))
                    return poly;
                ESRI.ArcGIS.Geometry.IGeometryCollection collection = poly as ESRI.ArcGIS.Geometry.IGeometryCollection;
                if (collection.GeometryCount < 2)
                    return poly;

                // Builds a chain starting from the first part. Each pass attaches one
                // remaining part to either the chain's start or its end.
                ESRI.ArcGIS.Geometry.IPolyline path = new ESRI.ArcGIS.Geometry.PolylineClass();
                // Parts that do not expose IPointCollection are left out and so never appear in
                // the result.
                List<ESRI.ArcGIS.Geometry.IPointCollection> list = new List<ESRI.ArcGIS.Geometry.IPointCollection>();
                for (int i = 0; i < collection.GeometryCount; ++i)
                {
                    ESRI.ArcGIS.Geometry.IGeometry geom = collection.get_Geometry(i);
                    ESRI.ArcGIS.Geometry.IPointCollection path1 = geom as ESRI.ArcGIS.Geometry.IPointCollection;
                    if (path1 != null)
                        list.Add(path1);
                }
                List<ESRI.ArcGIS.Geometry.IPointCollection> chain = new List<ESRI.ArcGIS.Geometry.IPointCollection>();
                object missing = Type.Missing;
                bool found = false;
                // Each pass attaches the first matching part in list order. Endpoints are compared
                // by exact coordinate equality with no tolerance, so nearly touching ends do not
                // join.
                while (list.Count > 0)
                {
                    if (chain.Count == 0)
                    {
                        chain.Add(list[0]);
                        list.RemoveAt(0);
                        continue;
                    }
                    ESRI.ArcGIS.Geometry.IPoint start = chain[0].get_Point(0);
                    ESRI.ArcGIS.Geometry.IPoint end = chain[chain.Count - 1].get_Point(chain[chain.Count - 1].PointCount - 1);
                    found = false;
                    for (int i = 0; i < list.Count; ++i)
                    {
                        ESRI.ArcGIS.Geometry.IPoint start2 = list[i].get_Point(0);
                        ESRI.ArcGIS.Geometry.IPoint end2 = list[i].get_Point(list[i].PointCount - 1);

                        if (start.X == end2.X && start.Y == end2.Y) // add at beginning
                        {
                            chain.Insert(0, list[i]);
                            list.RemoveAt(i);
                            found = true;
                            break;
                        }
                        if (end.X == start2.X && end.Y == start2.Y) // add at end
                        {
                            chain.Add(list[i]);
                            list.RemoveAt(i);
                            found = true;
                            break;
                        }
                    }
                    // A part that meets a chain end with its own matching end is copied in reverse
                    // point order into a new polyline, leaving the source part unchanged.
                    if (found == false) // try the reversed paths
                    {
                        for (int i = 0; i < list.Count; ++i)
                        {
                            ESRI.ArcGIS.Geometry.IPoint start2 = list[i].get_Point(0);
                            ESRI.ArcGIS.Geometry.IPoint end2 = list[i].get_Point(list[i].PointCount - 1);

                            if (start.X == start2.X && start.Y == start2.Y) // add at beginning
                            {
                                ESRI.ArcGIS.Geometry.IPointCollection rev_path = new ESRI.ArcGIS.Geometry.PolylineClass();
                                for (int j = list[i].PointCount - 1; j >= 0; --j)
                                    rev_path.AddPoint(list[i].get_Point(j), ref missing, ref missing);
                                chain.Insert(0, rev_path);
                                list.RemoveAt(i);
                                found = true;
                                break;
                            }
                            if (end.X == end2.X && end.Y == end2.Y) // add at end
                            {
                                ESRI.ArcGIS.Geometry.IPointCollection rev_path = new ESRI.ArcGIS.Geometry.PolylineClass();
                                for (int j = list[i].PointCount - 1; j >= 0; --j)
                                    rev_path.AddPoint(list[i].get_Point(j), ref missing, ref missing);

                                chain.Add(rev_path);
                                list.RemoveAt(i);
                                found = true;
                                break;
                            }
                        }
                    }

                    // When no remaining part touches either chain end, the loop stops and those
                    // parts are left out of the returned polyline.
                    if (found == false)
                        break;
                }

                path.SpatialReference = poly.SpatialReference;
                ESRI.ArcGIS.Geometry.IPointCollection pathPoints = path as ESRI.ArcGIS.Geometry.IPointCollection;
                // Example: parts A (0,0)-(1,0), B (2,0)-(1,0) and C (2,0)-(3,0). A starts the
                // chain, and B matches only reversed, at A's end. C's start then matches the new
                // end (2,0), giving the points (0,0), (1,0), (2,0), (3,0).
                foreach (ESRI.ArcGIS.Geometry.IPointCollection part in chain)
                {
                    for (int j = 0; j < part.PointCount; ++j)
                    {
                        // Skips the first point of every part after the first, since it equals the
                        // previous part's last point; the first part keeps all its points because
                        // the path is still empty.
                        if (j == 0 && pathPoints.PointCount > 0) // shared end point
                            continue;
                        pathPoints.AddPoint(part.get_Point(j), ref missing, ref missing);
                    }
                }
                return path;
            }
            catch (Exception)
            {
            }
            // Any exception while reading or building the parts yields null rather than the input.
            return null;
        }
    }
}
