// Stand-in for ArcObjects (ESRI.ArcGIS.Geodatabase): reading and writing a feature class as .shp/.dbf/.prj files
// through NetTopologySuite.IO.Esri.Shapefile.
using System;

namespace ESRI.ArcGIS.Geodatabase
{
    internal static class ShapefileIO
    {
        public static FeatureClassImpl Read(string shpPath) => throw new NotImplementedException();
        public static void Write(FeatureClassImpl fc, string shpPath) => throw new NotImplementedException();
    }
}
