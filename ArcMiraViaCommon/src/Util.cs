/*
 * Builds the MiraVia resource directory under the 32-bit Program Files folder and flattens an
 * ArcObjects polygon's vertices into an array of two-dimensional TBPoints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Geometry;
using MiraVia.Geometry;

namespace ArcMiraViaTools
{
    public static class Util
    {
        /// <summary>
        /// Returns the full path to the install resources directory for MiraVia
        /// </summary>
        public static string ResourcePath
        {
            get {
                return System.IO.Path.Combine(ProgramFilesx86(), @"MiraVia\Tools\Resource");
            }
        }

        private static string ProgramFilesx86()
        {
            // A 64-bit process (8-byte pointers), or a 32-bit process on 64-bit Windows where
            // PROCESSOR_ARCHITEW6432 is set, reads ProgramFiles(x86); only a 32-bit process on
            // 32-bit Windows falls through to ProgramFiles.
            if ((8 == IntPtr.Size)
                || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        #region GAG Methods
        public static TBPoint[] GetArcPolygonPoints(IPolygon poly)
        {
            List<MiraVia.Geometry.TBPoint> points = new List<MiraVia.Geometry.TBPoint>();

            IPointCollection pPoints = poly as IPointCollection;
            // Copies every vertex of all rings in collection order into one flat list, dropping Z,
            // so ring boundaries are not marked in the result.
            for (int i = 0; i < pPoints.PointCount; i++)
            {
                IPoint point = pPoints.get_Point(i);
                points.Add(new MiraVia.Geometry.TBPoint(point.X, point.Y));
            }
            return points.ToArray();
        }
        #endregion
    }
}
