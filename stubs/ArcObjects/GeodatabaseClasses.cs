// Stand-in for ArcObjects (ESRI.ArcGIS.Geodatabase): fields, feature classes held in memory (and saved by their
// workspace), features, cursors, query and spatial filters. Where clauses are evaluated by System.Data's
// DataTable.Select as the files write them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class GeometryDefClass : IGeometryDef, IGeometryDefEdit
    {
        public esriGeometryType GeometryType { get; set; } = esriGeometryType.esriGeometryPolygon;
        public ISpatialReference SpatialReference { get; set; }
        public esriGeometryType GeometryType_2 { set => GeometryType = value; }
        public ISpatialReference SpatialReference_2 { set => SpatialReference = value; }
    }

    public class FieldClass : Field, IClone
    {
        public string Name { get; set; }
        public esriFieldType Type { get; set; } = esriFieldType.esriFieldTypeString;
        public int Length { get; set; }
        public bool Editable { get; set; } = true;
        public bool IsNullable { get; set; } = true;
        public IGeometryDef GeometryDef { get; set; }
        public string Name_2 { set => Name = value; }
        public esriFieldType Type_2 { set { Type = value; if (value == esriFieldType.esriFieldTypeOID) Editable = IsNullable = false; } }
        public int Length_2 { set => Length = value; }
        public bool IsNullable_2 { set => IsNullable = value; }
        public IGeometryDef GeometryDef_2 { set => GeometryDef = value; }

        /// <summary>Whether the value can be stored in this field (type, length, nullability).</summary>
        public bool CheckValue(object value)
        {
            if (value == null || value is DBNull) return IsNullable;
            if (Type == esriFieldType.esriFieldTypeGeometry) return value is IGeometry;
            try
            {
                object v = Convert.ChangeType(value, FeatureClassImpl.ClrType(Type), System.Globalization.CultureInfo.InvariantCulture);
                return !(v is string s) || Length <= 0 || s.Length <= Length;
            }
            catch (Exception) { return false; }
        }

        public IClone Clone() => (IClone)MemberwiseClone();

        internal static FieldClass Of(string name, esriFieldType type, int length = 0) => new FieldClass { Name = name, Type_2 = type, Length = length };
    }

    public class FieldsClass : IFieldsEdit
    {
        internal readonly List<IField> List = new List<IField>();
        public int FieldCount => List.Count;
        public IField get_Field(int index) => List[index];
        public IndexedProperty<IField> Field => new IndexedProperty<IField>(i => List[i]);
        public int FindField(string name) => List.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        public void AddField(IField field) => List.Add(field);
    }

    public class QueryFilterClass : IQueryFilter
    {
        public string WhereClause { get; set; } = "";
    }

    public class SpatialFilterClass : QueryFilterClass, SpatialFilter
    {
        public IGeometry Geometry { get; set; }
        public esriSpatialRelEnum SpatialRel { get; set; } = esriSpatialRelEnum.esriSpatialRelIntersects;
    }

    /// <summary>A feature class: its rows are kept in memory and written back by its workspace on each change.</summary>
    public class FeatureClassImpl : IFeatureClass, IDataset, IGeoDataset
    {
        internal readonly List<FeatureImpl> Rows = new List<FeatureImpl>();
        internal int NextOid;
        internal WorkspaceBase OwnerWorkspace;
        internal FieldsClass FieldList;

        public string Name { get; internal set; }
        public IWorkspace Workspace => OwnerWorkspace;
        public IFields Fields => FieldList;
        public int FindField(string name) => FieldList.FindField(name);
        public string ShapeFieldName => ShapeField?.Name;
        private IField ShapeField => FieldList.List.FirstOrDefault(f => f.Type == esriFieldType.esriFieldTypeGeometry);
        public esriGeometryType ShapeType => ShapeField?.GeometryDef?.GeometryType ?? esriGeometryType.esriGeometryNull;
        public ISpatialReference SpatialReference => ShapeField?.GeometryDef?.SpatialReference;
        public esriFeatureType FeatureType => esriFeatureType.esriFTSimple;

        public IEnvelope Extent
        {
            get
            {
                EnvelopeClass env = new EnvelopeClass { SpatialReference = SpatialReference };
                foreach (FeatureImpl f in Rows) if (f.Shape != null && !f.Shape.IsEmpty) env.Union(f.Shape.Envelope);
                return env;
            }
        }

        public IFeature CreateFeature() => new FeatureImpl(this);

        /// <summary>
        /// The recycling argument is ignored, so each feature comes back as its own object, unlike
        /// ArcObjects, where a recycling cursor hands back one reused feature object whose values
        /// are overwritten on each NextFeature call. The matching rows are also fixed when Search
        /// is called, so rows stored or deleted afterwards do not show up in an open cursor.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool recycling) => new FeatureCursorImpl(Select(filter));

        public int FeatureCount(IQueryFilter filter) => Select(filter).Count;

        public void Delete()
        {
            OwnerWorkspace?.DeleteClass(this);
            Rows.Clear();
        }

        /// <summary>The rows matching the filter's where clause (through DataTable.Select) and spatial relation.</summary>
        internal List<FeatureImpl> Select(IQueryFilter filter)
        {
            IEnumerable<FeatureImpl> rows = Rows.ToList();
            if (filter != null && !string.IsNullOrWhiteSpace(filter.WhereClause))
            {
                DataTable table = new DataTable { CaseSensitive = false };
                List<int> attrs = new List<int>();
                for (int i = 0; i < FieldList.FieldCount; i++)
                {
                    IField f = FieldList.get_Field(i);
                    if (f.Type == esriFieldType.esriFieldTypeGeometry) continue;
                    table.Columns.Add(f.Name, ClrType(f.Type));
                    attrs.Add(i);
                }
                DataColumn index = table.Columns.Add("\u0001row", typeof(int));
                List<FeatureImpl> all = rows.ToList();
                for (int r = 0; r < all.Count; r++)
                {
                    DataRow row = table.NewRow();
                    for (int c = 0; c < attrs.Count; c++) row[c] = all[r].get_Value(attrs[c]) ?? DBNull.Value;
                    row[index] = r;
                    table.Rows.Add(row);
                }
                rows = table.Select(filter.WhereClause).Select(r => all[(int)r[index]]).ToList();
            }
            if (filter is ISpatialFilter sf && sf.Geometry != null)
            {
                IGeometry g = (IGeometry)((IClone)sf.Geometry).Clone();
                if (SpatialReference != null && g.SpatialReference != null) g.Project(SpatialReference);
                var shape = PolycurveBase.AsNts(g);
                rows = rows.Where(f => f.Shape != null && !f.Shape.IsEmpty && Relates(sf.SpatialRel, PolycurveBase.AsNts(f.Shape), shape)).ToList();
            }
            return rows.ToList();
        }

        private static bool Relates(esriSpatialRelEnum rel, NetTopologySuite.Geometries.Geometry feature, NetTopologySuite.Geometries.Geometry shape)
        {
            switch (rel)
            {
                case esriSpatialRelEnum.esriSpatialRelContains: return feature.Contains(shape);
                case esriSpatialRelEnum.esriSpatialRelWithin: return feature.Within(shape);
                // Only Contains and Within get their own test in this stub; every other relation,
                // such as touches, overlaps, crosses or envelope intersects, is evaluated as a
                // plain intersection, whereas ArcObjects tests each of these relations separately.
                default: return feature.Intersects(shape);
            }
        }

        internal static Type ClrType(esriFieldType t)
        {
            switch (t)
            {
                case esriFieldType.esriFieldTypeSmallInteger: return typeof(short);
                case esriFieldType.esriFieldTypeInteger:
                case esriFieldType.esriFieldTypeOID: return typeof(int);
                case esriFieldType.esriFieldTypeSingle: return typeof(float);
                case esriFieldType.esriFieldTypeDouble: return typeof(double);
                case esriFieldType.esriFieldTypeDate: return typeof(DateTime);
                default: return typeof(string);
            }
        }

        /// <summary>Called by Store(): the shape goes into the class's spatial reference, the row is kept and saved.</summary>
        internal void Store(FeatureImpl f)
        {
            if (f.Shape != null && SpatialReference != null)
            {
                if (f.Shape.SpatialReference != null) f.Shape.Project(SpatialReference);
                else f.Shape.SpatialReference = SpatialReference;
            }
            if (!Rows.Contains(f)) Rows.Add(f);
            OwnerWorkspace?.Save(this);
        }

        internal void Remove(FeatureImpl f)
        {
            Rows.Remove(f);
            OwnerWorkspace?.Save(this);
        }
    }

    public class FeatureImpl : IFeature
    {
        private readonly FeatureClassImpl _class;
        internal readonly object[] Values;

        internal FeatureImpl(FeatureClassImpl featureClass, int oid = -1)
        {
            _class = featureClass;
            Values = new object[featureClass.FieldList.FieldCount];
            OID = oid >= 0 ? oid : featureClass.NextOid++;
            int oidField = featureClass.FieldList.List.FindIndex(fl => fl.Type == esriFieldType.esriFieldTypeOID);
            if (oidField >= 0) Values[oidField] = OID;
        }

        public int OID { get; }
        public IFields Fields => _class.Fields;
        public IObjectClass Class => _class;
        private int ShapeIndex => _class.FieldList.List.FindIndex(f => f.Type == esriFieldType.esriFieldTypeGeometry);
        /// <summary>The feature's own geometry; setting it keeps a copy.</summary>
        public IGeometry Shape { get => ShapeIndex >= 0 ? (IGeometry)Values[ShapeIndex] : null; set => Values[ShapeIndex] = value == null ? null : ((IClone)value).Clone(); }
        internal static IGeometry ShapeCopy(IFeature f) => f.Shape == null ? null : (IGeometry)((IClone)f.Shape).Clone();
        public IEnvelope Extent => Shape?.Envelope;
        public object get_Value(int index) => Values[index] ?? DBNull.Value;

        /// <summary>Sets a value converted to the field's type (DBNull for null).</summary>
        public void set_Value(int index, object value)
        {
            IField f = _class.FieldList.get_Field(index);
            if (value == null || value is DBNull) { Values[index] = null; return; }
            if (f.Type == esriFieldType.esriFieldTypeGeometry) { Values[index] = value; return; }
            object v = Convert.ChangeType(value, FeatureClassImpl.ClrType(f.Type), System.Globalization.CultureInfo.InvariantCulture);
            if (v is string s && f.Length > 0 && s.Length > f.Length) v = s.Substring(0, f.Length);
            Values[index] = v;
        }

        public IndexedProperty<object> Value => new IndexedProperty<object>(get_Value, set_Value);
        public void Store() => _class.Store(this);
        public void Delete() => _class.Remove(this);
    }

    public class FeatureCursorImpl : IFeatureCursor, IEnumFeature
    {
        private readonly List<IFeature> _features;
        private int _next;
        internal FeatureCursorImpl(IEnumerable<IFeature> features) { _features = features.ToList(); }
        public IFeature NextFeature() => _next < _features.Count ? _features[_next++] : null;
        public IFeature Next() => NextFeature();
        public void Reset() => _next = 0;
    }

    /// <summary>The fields every feature class needs: an object id and a polygon shape.</summary>
    public class FeatureClassDescriptionClass : IObjectClassDescription, IFeatureClassDescription
    {
        public IFields RequiredFields
        {
            get
            {
                FieldsClass fields = new FieldsClass();
                fields.AddField(FieldClass.Of("OBJECTID", esriFieldType.esriFieldTypeOID));
                FieldClass shape = FieldClass.Of(ShapeFieldName, esriFieldType.esriFieldTypeGeometry);
                shape.GeometryDef = new GeometryDefClass();
                fields.AddField(shape);
                return fields;
            }
        }
        public UID InstanceCLSID => new UIDClass { Value = "esriGeoDatabase.Feature" };
        public UID ClassExtensionCLSID => null;
        public string ShapeFieldName => "Shape";
    }

    public class FieldErrorClass : IFieldError
    {
        public int FieldIndex { get; internal set; }
        public esriFieldNameErrorType FieldError { get; internal set; }
    }

    public class EnumFieldErrorClass : IEnumFieldError
    {
        internal readonly List<IFieldError> Errors = new List<IFieldError>();
        private int _next;
        public void Reset() => _next = 0;
        public IFieldError Next() => _next < Errors.Count ? Errors[_next++] : null;
    }

    /// <summary>
    /// Checks field names for the workspace: letters, digits and underscores only, unique, and for shapefiles
    /// at most 10 characters. Each fixed field is a copy under the fixed name.
    /// </summary>
    public class FieldCheckerClass : IFieldChecker
    {
        private IWorkspace _workspace;
        public IWorkspace ValidateWorkspace_2 { set => _workspace = value; }

        public void Validate(IFields fields, out IEnumFieldError error, out IFields fixedFields)
        {
            EnumFieldErrorClass errors = new EnumFieldErrorClass();
            FieldsClass result = new FieldsClass();
            int maxLength = _workspace is ShapefileWorkspace ? 10 : 64;
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < fields.FieldCount; i++)
            {
                IField f = fields.get_Field(i);
                string name = new string(f.Name.Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray());
                esriFieldNameErrorType err = name != f.Name ? esriFieldNameErrorType.esriInvalidCharacter : esriFieldNameErrorType.esriNoFieldError;
                if (name.Length > maxLength) { name = name.Substring(0, maxLength); err = esriFieldNameErrorType.esriInvalidFieldNameLength; }
                for (int n = 1; used.Contains(name); n++)
                {
                    string suffix = "_" + n;
                    name = name.Substring(0, Math.Min(name.Length, maxLength - suffix.Length)) + suffix;
                    err = esriFieldNameErrorType.esriDuplicatedFieldName;
                }
                used.Add(name);
                if (err != esriFieldNameErrorType.esriNoFieldError)
                {
                    errors.Errors.Add(new FieldErrorClass { FieldIndex = i, FieldError = err });
                    FieldClass copy = f is FieldClass fc ? (FieldClass)fc.Clone() : new FieldClass { Type = f.Type, Length = f.Length, GeometryDef = f.GeometryDef };
                    copy.Name = name;
                    f = copy;
                }
                result.AddField(f);
            }
            error = errors.Errors.Count > 0 ? errors : null;
            fixedFields = result;
        }
    }
}
