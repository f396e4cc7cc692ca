// Stand-in for ArcObjects (ESRI.ArcGIS.Display): colours, simple symbols, and the screen display that draws
// map geometries into a System.Drawing surface through its map/pixel transformation.
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public enum esriRasterOpCode { esriROPCopyPen = 13, esriROPNotXOrPen = 10 }
    public enum esriScreenCache { esriAllScreenCaches = -2, esriNoScreenCache = -1 }
    public enum esriSimpleMarkerStyle { esriSMSCircle = 0, esriSMSSquare = 1, esriSMSCross = 2, esriSMSX = 3, esriSMSDiamond = 4 }
    public enum esriSimpleFillStyle { esriSFSSolid = 0, esriSFSNull = 1, esriSFSHollow = 1, esriSFSDiagonalCross = 7 }
    public enum esriSimpleLineStyle { esriSLSSolid = 0, esriSLSDash = 1, esriSLSDot = 2 }

    public interface IColor
    {
        int RGB { get; set; }
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0300"), CoClass(typeof(RgbColorClass))]
    public interface RgbColor : IRgbColor { }

    public interface ISymbol
    {
        esriRasterOpCode ROP2 { get; set; }
    }

    public interface ILineSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
        esriSimpleLineStyle Style { get; set; }
    }

    public interface ISimpleFillSymbol : ISymbol
    {
        IColor Color { get; set; }
        esriSimpleFillStyle Style { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public interface ISimpleMarkerSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
        double Angle { get; set; }
        esriSimpleMarkerStyle Style { get; set; }
        bool Outline { get; set; }
        IColor OutlineColor { get; set; }
        double OutlineSize { get; set; }
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0301"), CoClass(typeof(SimpleMarkerSymbolClass))]
    public interface SimpleMarkerSymbol : ISimpleMarkerSymbol, ISymbol { }

    public interface IDisplayTransformation
    {
        IEnvelope VisibleBounds { get; set; }
        IPoint ToMapPoint(int X, int Y);
        void FromMapPoint(IPoint mapPoint, out int X, out int Y);
    }

    public interface IDisplay
    {
        int hDC { get; }
        IDisplayTransformation DisplayTransformation { get; }
        void StartDrawing(int hDC, short cacheID);
        void FinishDrawing();
        void SetSymbol(ISymbol sym);
        void DrawPoint(IGeometry Point);
        void DrawPolyline(IGeometry polyline);
        void DrawPolygon(IGeometry polygon);
    }

    public interface IScreenDisplay : IDisplay
    {
        short ActiveCache { get; set; }
        void Invalidate(IEnvelope rect, bool erase, short cacheIndex);
    }
}
