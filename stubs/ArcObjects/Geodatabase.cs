// Stand-in for ArcObjects (ESRI.ArcGIS.Geodatabase): the geodatabase interfaces the MiraVia tools call.
// The classes behind them are in GeodatabaseClasses.cs and Workspaces.cs.
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0, esriFieldTypeInteger = 1, esriFieldTypeSingle = 2, esriFieldTypeDouble = 3,
        esriFieldTypeString = 4, esriFieldTypeDate = 5, esriFieldTypeOID = 6, esriFieldTypeGeometry = 7, esriFieldTypeBlob = 8,
        esriFieldTypeRaster = 9, esriFieldTypeGUID = 10, esriFieldTypeGlobalID = 11, esriFieldTypeXML = 12
    }

    public enum esriFeatureType { esriFTSimple = 1 }

    public enum esriSpatialRelEnum { esriSpatialRelUndefined = 0, esriSpatialRelIntersects = 1, esriSpatialRelContains = 7, esriSpatialRelWithin = 8 }

    public enum esriFieldNameErrorType { esriNoFieldError = 0, esriSQLReservedWord = 1, esriDuplicatedFieldName = 2, esriInvalidCharacter = 3, esriInvalidFieldNameLength = 4 }

    /// <summary>An indexed property such as <c>Fields.Field[i]</c> or <c>feature.Value[i]</c>.</summary>
    public sealed class IndexedProperty<T>
    {
        private readonly Func<int, T> _get;
        private readonly Action<int, T> _set;
        /// <summary>
        /// Assigning through an IndexedProperty built without a setter throws
        /// NullReferenceException at run time, whereas a read-only indexed property in ArcObjects
        /// cannot be assigned at all.
        /// </summary>
        public IndexedProperty(Func<int, T> get, Action<int, T> set = null) { _get = get; _set = set; }
        public T this[int index] { get => _get(index); set => _set(index, value); }
    }

    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; }
    }

    public interface IGeometryDefEdit : IGeometryDef
    {
        esriGeometryType GeometryType_2 { set; }
        ISpatialReference SpatialReference_2 { set; }
    }

    public interface IField
    {
        string Name { get; }
        esriFieldType Type { get; }
        int Length { get; }
        bool Editable { get; }
        bool IsNullable { get; }
        IGeometryDef GeometryDef { get; }
        bool CheckValue(object value);
    }

    public interface IFieldEdit : IField
    {
        string Name_2 { set; }
        esriFieldType Type_2 { set; }
        int Length_2 { set; }
        bool IsNullable_2 { set; }
        IGeometryDef GeometryDef_2 { set; }
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0200"), CoClass(typeof(FieldClass))]
    public interface Field : IFieldEdit { }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int index);
        IndexedProperty<IField> Field { get; }
        int FindField(string name);
    }

    public interface IFieldsEdit : IFields
    {
        void AddField(IField field);
    }

    public interface IQueryFilter
    {
        string WhereClause { get; set; }
    }

    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0201"), CoClass(typeof(SpatialFilterClass))]
    public interface SpatialFilter : ISpatialFilter { }

    public interface IObjectClass
    {
        IFields Fields { get; }
        int FindField(string name);
    }

    public interface IFeatureClass : IObjectClass
    {
        esriGeometryType ShapeType { get; }
        string ShapeFieldName { get; }
        esriFeatureType FeatureType { get; }
        IFeature CreateFeature();
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
        int FeatureCount(IQueryFilter filter);
    }

    public interface IFeature
    {
        IFields Fields { get; }
        IGeometry Shape { get; set; }
        IEnvelope Extent { get; }
        IObjectClass Class { get; }
        object get_Value(int index);
        void set_Value(int index, object value);
        IndexedProperty<object> Value { get; }
        void Store();
        void Delete();
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IEnumFeature
    {
        void Reset();
        IFeature Next();
    }

    public interface IDataset
    {
        string Name { get; }
        IWorkspace Workspace { get; }
        void Delete();
    }

    public interface IGeoDataset
    {
        ISpatialReference SpatialReference { get; }
        IEnvelope Extent { get; }
    }

    public interface IWorkspace
    {
        string PathName { get; }
    }

    public interface IFeatureWorkspace
    {
        IFeatureClass OpenFeatureClass(string name);
        IFeatureClass CreateFeatureClass(string name, IFields fields, UID CLSID, UID EXTCLSID, esriFeatureType featureType,
            string shapeFieldName, string configKeyword);
    }

    public interface IName
    {
        object Open();
    }

    public interface IWorkspaceName { }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
        IWorkspaceName Create(string parentDirectory, string name, object connectionProperties, int hWnd);
    }

    public interface IObjectClassDescription
    {
        IFields RequiredFields { get; }
        UID InstanceCLSID { get; }
        UID ClassExtensionCLSID { get; }
    }

    public interface IFeatureClassDescription
    {
        string ShapeFieldName { get; }
    }

    public interface IFieldError
    {
        int FieldIndex { get; }
        esriFieldNameErrorType FieldError { get; }
    }

    public interface IEnumFieldError
    {
        void Reset();
        IFieldError Next();
    }

    public interface IFieldChecker
    {
        IWorkspace ValidateWorkspace_2 { set; }
        void Validate(IFields fields, out IEnumFieldError error, out IFields fixedFields);
    }

    public interface IInvalidArea
    {
        ESRI.ArcGIS.Display.IScreenDisplay Display { get; set; }
        void Add(object geometry);
        void Invalidate(short cacheId);
    }
}
