// Stand-in for ArcObjects (ESRI.ArcGIS.Geodatabase): reading and writing a feature class as .shp/.dbf/.prj files
// through NetTopologySuite.IO.Esri.Shapefile. A .gdb class also keeps its field list (names past the 10 characters
// a .dbf allows, exact types) in a <name>.fields file beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Features;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geodatabase
{
    internal static class ShapefileIO
    {
        public static FeatureClassImpl Read(string shpPath, bool keepSchema)
        {
            string prj = Path.ChangeExtension(shpPath, ".prj");
            ISpatialReference sr = File.Exists(prj) ? SpatialReferenceEnvironmentClass.FromWkt(File.ReadAllText(prj)) : null;
            FeatureClassImpl fc = new FeatureClassImpl { FieldList = new FieldsClass() };
            esriGeometryType shapeType = GeometryTypeOf(Shapefile.GetShapeType(shpPath));
            using (var reader = Shapefile.OpenRead(shpPath))
            {
                List<IField> fields = fc.FieldList.List;
                string schema = Path.ChangeExtension(shpPath, ".fields");
                if (keepSchema && File.Exists(schema))
                    foreach (string[] f in File.ReadAllLines(schema).Select(l => l.Split('\t')))
                        fields.Add(FieldClass.Of(f[0], (esriFieldType)Enum.Parse(typeof(esriFieldType), f[1]), int.Parse(f[2], CultureInfo.InvariantCulture)));
                else
                {
                    fields.Add(FieldClass.Of("FID", esriFieldType.esriFieldTypeOID));
                    fields.Add(FieldClass.Of("Shape", esriFieldType.esriFieldTypeGeometry));
                    foreach (DbfField f in reader.Fields) fields.Add(FieldClass.Of(f.Name, TypeOf(f), f.FieldType == DbfType.Character ? f.Length : 0));
                }
                IField shape = fields.First(f => f.Type == esriFieldType.esriFieldTypeGeometry);
                ((FieldClass)shape).GeometryDef = new GeometryDefClass { GeometryType = shapeType, SpatialReference = sr };
                List<IField> attrs = fields.Where(f => f.Type != esriFieldType.esriFieldTypeOID && f.Type != esriFieldType.esriFieldTypeGeometry).ToList();
                while (reader.Read(out bool deleted))
                {
                    if (deleted) continue;
                    FeatureImpl feature = new FeatureImpl(fc);
                    feature.Shape = FromNts(reader.Geometry, shape.GeometryDef.GeometryType, sr);
                    int i = 0;
                    foreach (DbfField f in reader.Fields)
                    {
                        if (i < attrs.Count && f.Value != null) feature.set_Value(fields.IndexOf(attrs[i]), f.Value);
                        i++;
                    }
                    fc.Rows.Add(feature);
                }
            }
            return fc;
        }

        public static void Write(FeatureClassImpl fc, string shpPath, bool keepSchema)
        {
            List<IField> attrs = fc.FieldList.List.Where(f => f.Type != esriFieldType.esriFieldTypeOID && f.Type != esriFieldType.esriFieldTypeGeometry).ToList();
            List<DbfField> dbf = new List<DbfField>();
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (IField f in attrs)
            {
                string name = f.Name.Length > 10 ? f.Name.Substring(0, 10) : f.Name;
                for (int n = 1; !names.Add(name); n++) name = name.Substring(0, Math.Min(name.Length, 8)) + "_" + n;
                dbf.Add(DbfFieldOf(name, f));
            }
            if (dbf.Count == 0) dbf.Add(new DbfNumericInt32Field("Id"));
            ShapefileWriterOptions options = new ShapefileWriterOptions(ShapeTypeOf(fc.ShapeType), dbf.ToArray());
            if (fc.SpatialReference is SpatialReferenceBase sr) options.Projection = sr.Wkt;
            using (ShapefileWriter writer = Shapefile.OpenWrite(shpPath, options))
            {
                foreach (FeatureImpl row in fc.Rows)
                {
                    writer.Geometry = row.Shape == null || row.Shape.IsEmpty ? null : PolycurveBase.AsNts(row.Shape);
                    for (int i = 0; i < attrs.Count; i++)
                    {
                        object v = row.get_Value(fc.FieldList.List.IndexOf(attrs[i]));
                        writer.Fields[dbf[i].Name].Value = v is DBNull ? null : v;
                    }
                    writer.Write();
                }
            }
            if (keepSchema)
                File.WriteAllLines(Path.ChangeExtension(shpPath, ".fields"),
                    fc.FieldList.List.Select(f => f.Name + "\t" + f.Type + "\t" + f.Length.ToString(CultureInfo.InvariantCulture)));
        }

        private static DbfField DbfFieldOf(string name, IField f)
        {
            switch (f.Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger:
                case esriFieldType.esriFieldTypeInteger: return new DbfNumericInt32Field(name);
                case esriFieldType.esriFieldTypeSingle:
                case esriFieldType.esriFieldTypeDouble: return new DbfNumericDoubleField(name);
                case esriFieldType.esriFieldTypeDate: return new DbfDateField(name);
                default: return new DbfCharacterField(name, f.Length > 0 && f.Length < 254 ? f.Length : 254);
            }
        }

        private static esriFieldType TypeOf(DbfField f)
        {
            switch (f.FieldType)
            {
                case DbfType.Numeric when f.NumericScale == 0 && f.Length <= 4: return esriFieldType.esriFieldTypeSmallInteger;
                case DbfType.Numeric when f.NumericScale == 0 && f.Length <= 9: return esriFieldType.esriFieldTypeInteger;
                case DbfType.Numeric:
                case DbfType.Float: return esriFieldType.esriFieldTypeDouble;
                case DbfType.Date: return esriFieldType.esriFieldTypeDate;
                default: return esriFieldType.esriFieldTypeString;
            }
        }

        private static ShapeType ShapeTypeOf(esriGeometryType t)
        {
            switch (t)
            {
                case esriGeometryType.esriGeometryPoint: return ShapeType.Point;
                case esriGeometryType.esriGeometryMultipoint: return ShapeType.MultiPoint;
                case esriGeometryType.esriGeometryPolyline: return ShapeType.PolyLine;
                default: return ShapeType.Polygon;
            }
        }

        private static esriGeometryType GeometryTypeOf(ShapeType t)
        {
            switch (t)
            {
                case ShapeType.Point: case ShapeType.PointM: case ShapeType.PointZM: return esriGeometryType.esriGeometryPoint;
                case ShapeType.MultiPoint: case ShapeType.MultiPointM: case ShapeType.MultiPointZM: return esriGeometryType.esriGeometryMultipoint;
                case ShapeType.PolyLine: case ShapeType.PolyLineM: case ShapeType.PolyLineZM: return esriGeometryType.esriGeometryPolyline;
                default: return esriGeometryType.esriGeometryPolygon;
            }
        }

        private static IGeometry FromNts(Nts.Geometry g, esriGeometryType type, ISpatialReference sr)
        {
            if (g == null || g.IsEmpty) return null;
            switch (type)
            {
                case esriGeometryType.esriGeometryPoint: return new PointClass { X = g.Coordinate.X, Y = g.Coordinate.Y, SpatialReference = sr };
                case esriGeometryType.esriGeometryPolyline: return new PolylineClass { SpatialReference = sr }.FromNtsAs(new PolylineClass(), g);
                case esriGeometryType.esriGeometryPolygon: return new PolygonClass { SpatialReference = sr }.FromNtsAs(new PolygonClass(), g);
                // Multipoint shapes are read as null in this stub, while ArcObjects returns them
                // as multipoints.
                default: return null;
            }
        }
    }
}
