// Stand-in for ArcObjects (ESRI.ArcGIS.Geometry): spatial reference interfaces and factory codes the
// MiraVia tools use. The classes behind them are in SpatialReferenceClasses.cs.
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// Each enum here holds only the few members named, far fewer than the ArcObjects enums of the
    /// same names. The interfaces likewise carry only the members listed.
    /// </summary>
    public enum esriSRGeoCSType { esriSRGeoCS_WGS1984 = 4326 }
    public enum esriSRUnitType { esriSRUnit_Meter = 9001, esriSRUnit_Foot = 9002 }
    public enum esriSRParameterType { esriSRParameter_CentralMeridian = 100010, esriSRParameter_LatitudeOfOrigin = 100021 }

    public interface ISpatialReference
    {
        string Name { get; }
        int FactoryCode { get; }
    }

    public interface ISpatialReferenceResolution
    {
        void ConstructFromHorizon();
        void SetDefaultXYResolution();
    }

    public interface ISpatialReferenceTolerance
    {
        double XYTolerance { get; set; }
    }

    public interface IGeographicCoordinateSystem : ISpatialReference { }

    public interface IProjectedCoordinateSystem : ISpatialReference
    {
        IGeographicCoordinateSystem GeographicCoordinateSystem { get; }
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0010")]
    public interface IProjectedCoordinateSystemEdit
    {
        void Define(ref object Name, ref object Alias, ref object Abbreviation, ref object Remarks, ref object Usage,
            ref object GeographicCoordinateSystem, ref object ProjectedUnit, ref object Projection, ref object Parameters);
    }

    public interface ILinearUnit
    {
        string Name { get; }
        int FactoryCode { get; }
        double MetersPerUnit { get; }
    }

    public interface IProjection
    {
        string Name { get; }
        int FactoryCode { get; }
    }

    public interface IProjectionGEN : IProjection { }

    public interface IParameter
    {
        string Name { get; }
        int FactoryCode { get; }
        double Value { get; set; }
    }

    public interface ISpatialReferenceFactory
    {
        ISpatialReference CreateSpatialReference(int srID);
        IGeographicCoordinateSystem CreateGeographicCoordinateSystem(int gcsType);
        IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType);
        void CreateESRISpatialReference(string buffer, out ISpatialReference spatialReference, out int bytesRead);
    }

    public interface ISpatialReferenceFactory2 : ISpatialReferenceFactory
    {
        IProjection CreateProjection(int projectionType);
        ILinearUnit CreateUnit(int unitType);
        IParameter CreateParameter(int parameterType);
    }

    public interface ISpatialReferenceFactory3 : ISpatialReferenceFactory2 { }
}
