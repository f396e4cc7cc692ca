// Stand-in for ArcObjects (ESRI.ArcGIS.Geometry): the geometry interfaces the MiraVia tools call.
// The classes behind them are in GeometryClasses.cs and hand the work on to NetTopologySuite.
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryNull = 0, esriGeometryPoint = 1, esriGeometryMultipoint = 2, esriGeometryPolyline = 3,
        esriGeometryPolygon = 4, esriGeometryEnvelope = 5, esriGeometryPath = 6, esriGeometryRing = 11, esriGeometryBag = 17
    }

    public enum esriGeometryDimension
    {
        esriGeometry0Dimension = 1, esriGeometry1Dimension = 2, esriGeometry2Dimension = 4
    }

    public interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; set; }
        IEnvelope Envelope { get; }
        bool IsEmpty { get; }
        void Project(ISpatialReference newReferenceSystem);
        void SnapToSpatialReference();
    }

    public interface IGeometry2 : IGeometry { }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double M { get; set; }
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        IPoint LowerLeft { get; set; }
        IPoint UpperLeft { get; set; }
        IPoint UpperRight { get; set; }
        IPoint LowerRight { get; set; }
        void Expand(double dx, double dy, bool asRatio);
        void Union(IEnvelope inEnvelope);
        void Offset(double X, double Y);
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0001")]
    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint inPoint, [In] ref object before, [In] ref object after);
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0002")]
    public interface IPointCollection4 : IPointCollection
    {
        new int PointCount { get; }
        new IPoint get_Point(int i);
        new void AddPoint(IPoint inPoint, [In] ref object before, [In] ref object after);
    }

    public interface ICurve : IGeometry
    {
        double Length { get; }
        void ReverseOrientation();
    }

    public interface IPolycurve : ICurve
    {
        void SimplifyPreserveFromTo();
        void Weed(double maxAllowableOffsetFactor);
    }

    public interface IPolyline : IPolycurve { }

    public interface IPolygon : IPolycurve
    {
        int ExteriorRingCount { get; }
        void Close();
    }

    public interface IPolygon4 : IPolygon
    {
        IGeometryBag ExteriorRingBag { get; }
        IGeometryBag get_InteriorRingBag(IRing exteriorRing);
    }

    public interface IRing : ICurve
    {
        bool IsExterior { get; }
        void Close();
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0003")]
    public interface IGeometryCollection
    {
        int GeometryCount { get; }
        IGeometry get_Geometry(int index);
        void AddGeometry(IGeometry inGeometry, [In] ref object before, [In] ref object after);
    }

    public interface IGeometryBag : IGeometry { }

    public interface IEnumGeometry
    {
        void Reset();
        IGeometry Next();
    }

    public interface IArea
    {
        double Area { get; }
    }

    public interface ITopologicalOperator
    {
        bool IsKnownSimple { get; }
        void Simplify();
        IGeometry Union(IGeometry other);
        IGeometry Difference(IGeometry other);
        IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension);
        void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom);
    }

    public interface ITopologicalOperator2 : ITopologicalOperator
    {
        new bool IsKnownSimple { get; set; }
    }
}
