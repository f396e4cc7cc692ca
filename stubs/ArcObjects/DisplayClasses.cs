// Stand-in for ArcObjects (ESRI.ArcGIS.Display): colour, symbol and screen display classes.
using System;
using System.Drawing;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public class RgbColorClass : RgbColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        /// <summary>Red in the low byte, then green, then blue.</summary>
        public int RGB { get => Red | Green << 8 | Blue << 16; set { Red = value & 255; Green = value >> 8 & 255; Blue = value >> 16 & 255; } }
        internal static Color ToColor(IColor c) => c == null ? Color.Black : Color.FromArgb(c.RGB & 255, c.RGB >> 8 & 255, c.RGB >> 16 & 255);
    }

    public abstract class SymbolBase : ISymbol
    {
        public esriRasterOpCode ROP2 { get; set; } = esriRasterOpCode.esriROPCopyPen;
        public IColor Color { get; set; } = new RgbColorClass();
    }

    public class SimpleLineSymbolClass : SymbolBase, ISimpleLineSymbol
    {
        public double Width { get; set; } = 1;
        public esriSimpleLineStyle Style { get; set; }
    }

    public class SimpleFillSymbolClass : SymbolBase, ISimpleFillSymbol
    {
        public esriSimpleFillStyle Style { get; set; }
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
    }

    public class SimpleMarkerSymbolClass : SymbolBase, SimpleMarkerSymbol
    {
        public double Size { get; set; } = 8;
        public double Angle { get; set; }
        public esriSimpleMarkerStyle Style { get; set; }
        public bool Outline { get; set; }
        public IColor OutlineColor { get; set; } = new RgbColorClass();
        public double OutlineSize { get; set; } = 1;
    }

    /// <summary>
    /// The map's screen: a device of <see cref="DeviceSize"/> pixels showing <see cref="VisibleBounds"/>, drawing
    /// geometries with the current symbol onto <see cref="Graphics"/> (set by the window that shows the map).
    /// </summary>
    public class ScreenDisplayClass : IScreenDisplay, IDisplayTransformation
    {
        private ISymbol _symbol;
        public Graphics Graphics { get; set; }
        /// <summary>The map's system: points from ToMapPoint carry it.</summary>
        public ISpatialReference SpatialReference { get; set; }
        public Size DeviceSize { get; set; } = new Size(800, 600);
        public IEnvelope VisibleBounds { get; set; } = Envelope(0, 0, 800, 600);
        public int hDC => 0;
        public short ActiveCache { get; set; }
        public IDisplayTransformation DisplayTransformation => this;
        public event Action<IEnvelope> Invalidated;

        private static IEnvelope Envelope(double x0, double y0, double x1, double y1) { EnvelopeClass e = new EnvelopeClass(); e.PutCoords(x0, y0, x1, y1); return e; }

        /// <summary>Map units per pixel, the same on both axes (the visible bounds keep the device's aspect).</summary>
        private double Scale => Math.Max(VisibleBounds.Width / Math.Max(1, DeviceSize.Width), VisibleBounds.Height / Math.Max(1, DeviceSize.Height));
        private double CenterX => (VisibleBounds.XMin + VisibleBounds.XMax) / 2;
        private double CenterY => (VisibleBounds.YMin + VisibleBounds.YMax) / 2;

        public IPoint ToMapPoint(int X, int Y) =>
            new PointClass { X = CenterX + (X - DeviceSize.Width / 2.0) * Scale, Y = CenterY - (Y - DeviceSize.Height / 2.0) * Scale, SpatialReference = SpatialReference };

        public void FromMapPoint(IPoint mapPoint, out int X, out int Y)
        {
            X = (int)Math.Round((mapPoint.X - CenterX) / Scale + DeviceSize.Width / 2.0);
            Y = (int)Math.Round(DeviceSize.Height / 2.0 - (mapPoint.Y - CenterY) / Scale);
        }

        /// <summary>
        /// StartDrawing and FinishDrawing do nothing and hDC is always 0, whereas ArcObjects needs
        /// draw calls to come between StartDrawing and FinishDrawing on a device context. Here the
        /// draw methods paint straight onto Graphics whenever it is set and are skipped when it is
        /// null.
        /// </summary>
        public void StartDrawing(int hDC, short cacheID) { }
        public void FinishDrawing() { }
        public void SetSymbol(ISymbol sym) => _symbol = sym;
        /// <summary>
        /// The erase and cacheIndex arguments are ignored; the only effect is to raise Invalidated
        /// with rect.
        /// </summary>
        public void Invalidate(IEnvelope rect, bool erase, short cacheIndex) => Invalidated?.Invoke(rect);

        private PointF Pixel(IPoint p) { FromMapPoint(p, out int x, out int y); return new PointF(x, y); }
        /// <summary>
        /// Drawing uses only the symbol's colour, or black when the symbol is not a SymbolBase.
        /// ROP2, line, fill and marker styles, angle and outline are ignored, and polygons are
        /// always filled with an alpha of 96. ArcObjects honours all of these, so there an
        /// esriROPNotXOrPen symbol drawn twice erases itself, but here it does not.
        /// </summary>
        private Color SymbolColor => RgbColorClass.ToColor((_symbol as SymbolBase)?.Color);

        public void DrawPoint(IGeometry Point)
        {
            if (Graphics == null || !(Point is IPoint p) || p.IsEmpty) return;
            float size = (float)((_symbol as SimpleMarkerSymbolClass)?.Size ?? 8);
            PointF c = Pixel(p);
            using (Brush b = new SolidBrush(SymbolColor)) Graphics.FillEllipse(b, c.X - size / 2, c.Y - size / 2, size, size);
        }

        public void DrawPolyline(IGeometry polyline)
        {
            if (Graphics == null || !(polyline is PolycurveBase pc)) return;
            using (Pen pen = new Pen(SymbolColor, (float)((_symbol as ILineSymbol)?.Width ?? 1)))
                foreach (PathBase part in pc.Parts)
                    if (part.PointCount > 1) Graphics.DrawLines(pen, PixelsOf(part));
        }

        public void DrawPolygon(IGeometry polygon)
        {
            if (Graphics == null || !(polygon is PolycurveBase pc)) return;
            using (Brush b = new SolidBrush(Color.FromArgb(96, SymbolColor)))
            using (Pen pen = new Pen(SymbolColor))
                foreach (PathBase part in pc.Parts)
                    if (part.PointCount > 2) { PointF[] pts = PixelsOf(part); Graphics.FillPolygon(b, pts); Graphics.DrawPolygon(pen, pts); }
        }

        private PointF[] PixelsOf(PathBase part)
        {
            PointF[] pts = new PointF[part.PointCount];
            for (int i = 0; i < pts.Length; i++) pts[i] = Pixel(part.get_Point(i));
            return pts;
        }
    }
}
