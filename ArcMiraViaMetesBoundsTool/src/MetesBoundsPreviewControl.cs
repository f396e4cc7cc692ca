using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ArcMiraViaTools
{
    public partial class MetesBoundsPreviewControl : Control
    {
        #region Events

        /// <summary>
        /// Raised with the call index of the marker under the cursor, or -1 when no marker is hit
        /// or there is no feature.
        /// </summary>
        public event MouseLabelEvent MouseDownLabel;
        public event MouseLabelEvent MouseUpLabel;

        public delegate void MouseLabelEvent(int callIndex);

        public event DrawLabelEvent BeforeDrawLabel;

        /// <summary>
        /// Lets a handler skip a marker or swap its text, fill and outline. With 30 or more calls,
        /// a marker is drawn only if the handler sets a fill other than Brushes.White.
        /// </summary>
        public delegate void DrawLabelEvent(ref bool cancel, int callIndex, ref Brush textColor, ref Brush fillColor, ref Pen penColor);

        #endregion

        #region Fields

        /// <summary>
        /// Setting Feature rebuilds the point list using the current OutputMode, so OutputMode must
        /// be set before Feature for the matching geometry to be read.
        /// </summary>
        private MetesBoundsFeature _feature;
        private double _zoom;
        private List<PointF> _featurePoints;
        private RectangleF _featureRect;
        private PointF _ptEnd;
        private PointF _ptStart;
        private bool _labelMarkers;

        private List<MetesBoundsLabelDetail> _labels = new List<MetesBoundsLabelDetail>();
        private List<MetesBoundsLabelDetail> _labelsHidden = new List<MetesBoundsLabelDetail>();
        #endregion

        #region Constructor

        public MetesBoundsPreviewControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Clears the hit list, rereads the points and repaints at once. A null value leaves
        /// _featurePoints null, and painting then draws nothing.
        /// </summary>
        public MetesBoundsFeature Feature
        {
            get { return _feature; }
            set
            {
                _labels.Clear();
                _feature = value;
                GetFeaturePoints();
                this.Refresh();
            }
        }

        public MetesBoundsTool.OutputType OutputMode { get; set; }

        public bool LabelMarkers
        {
            get { return _labelMarkers; }
            set { _labelMarkers = value; }
        }

        #endregion

        #region Protected methods

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            // always clear labels because could rely on them for crappy details
            _labels.Clear(); 
            // Both hit lists are rebuilt on every paint, so mouse hits always match the last drawn
            // frame. After an early return they stay empty and clicks report -1.
            _labelsHidden.Clear();

            base.OnPaint(pe);

            if (_feature == null || _featurePoints == null || _featurePoints.Count < 2)
            {
                // don't do anything yet
                return;
            }

            // orient (0,0) in center of control
            g.ResetTransform();
            // Integer division, so on odd sizes the origin lands half a pixel left of and above
            // true center.
            g.TranslateTransform(Size.Width / 2, Size.Height / 2);

            // compute scale factor based on aspect ratio and size of rectangle
            float scale;
            float scaleX;
            float scaleY;

            // A zero-width or zero-height extent gives an infinite scale here; the smaller factor
            // keeps the whole extent visible. For example, a 200x100 control and a 1000x200 extent
            // give 0.2 and 0.5, so 0.2 is used, then 0.18 after the 0.9 margin.
            scaleX = Size.Width / _featureRect.Width;
            scaleY = Size.Height / _featureRect.Height;
            if (scaleX < scaleY)
            {
                // horizontal is the smaller scale factor
                scale = scaleX;
            }
            else
            {
                // vertical is smaller scale factor
                scale = scaleY;
            }

            // fudge factor for whitespace between edges of boundary and edges of output control
            scale *= 0.9f;

            // flip direction of Y axis so Y is positive up.
            g.ScaleTransform(scale, -scale);

            // paint the polygon
            var boundsColor = Color.FromArgb(255, 151, 84);
            var polylineColor = Color.FromArgb(9, 91, 167);
            using Brush brush = new SolidBrush(boundsColor);
            // Widths are divided by scale so lines keep a fixed pixel width after the world
            // transform.
            using Pen pen = new Pen(polylineColor, 2.0f / scale);
            if (OutputMode == MetesBoundsTool.OutputType.Polygon)
            {
                g.FillPolygon(brush, _featurePoints.ToArray());
                g.DrawPolygon(pen, _featurePoints.ToArray());

                using Pen ptPen = new Pen(Color.White, 4.0f / scale);
                // A wide white line is drawn first, then a red dotted line over it, to mark the
                // closing segment from start to end point.
                g.DrawLine(ptPen, _ptStart, _ptEnd);
                using Pen ptPenStart = new Pen(Color.Red, 2.0f / scale);
                ptPenStart.DashStyle = DashStyle.Dot;
                g.DrawLine(ptPenStart, _ptStart, _ptEnd);
            }
            else
            {
                g.DrawLines(pen, _featurePoints.ToArray());
            }

            // The world transform is saved so marker centers can be mapped to pixels. The circles
            // are then drawn with no transform, so text stays upright and unscaled.
            Matrix transform = g.Transform;
            g.ResetTransform();

            // Must stay equal to the threshold in QueryPtLabel. Below it, every marker is drawn
            // and hit-tested by its circle. At or above it, hits use the nearest start point.
            if (_feature.CallDetails.Count < 30)
            {
                using Font font = new Font("Courier", 6.0f);
                Point ptWindow = new Point();
                PointF[] ptMap = new PointF[1];

                for (int i = 0; i < _feature.CallDetails.Count; i++)
                {
                    var callDetail = _feature.CallDetails[i];
                    // StartPointIndex must be a valid index into _featurePoints, or this throws
                    // during paint.
                    ptMap[0] = _featurePoints[callDetail.StartPointIndex];
                    transform.TransformPoints(ptMap);

                    ptWindow.X = (int)ptMap[0].X;
                    ptWindow.Y = (int)ptMap[0].Y;

                    Brush textBrush = Brushes.Black;
                    Brush fillBrush = Brushes.White;
                    Pen outlinePen = Pens.Black;
                    bool cancel = false;
                    if (BeforeDrawLabel != null)
                    {
                        BeforeDrawLabel(ref cancel, callDetail.CallIndex, ref textBrush, ref fillBrush, ref outlinePen);
                    }
                    if (!cancel)
                    {
                        Rectangle rect = DrawCircleLabel(g, callDetail.CallIndex.ToString(), ptWindow, font, textBrush, fillBrush, outlinePen);
                        var labelDetail = new MetesBoundsLabelDetail();
                        labelDetail.CallIndex = callDetail.CallIndex;
                        labelDetail.LabelRectangle = rect;
                        _labels.Add(labelDetail);
                    }

                }
            }
            else
            {
                using Font font = new Font("Courier", 6.0f);
                Point ptWindow = new Point();
                PointF[] ptMap = new PointF[1];

                for (int i = 0; i < _feature.CallDetails.Count; i++)
                {
                    var callDetail = _feature.CallDetails[i];
                    ptMap[0] = _featurePoints[callDetail.StartPointIndex];
                    transform.TransformPoints(ptMap);

                    ptWindow.X = (int)ptMap[0].X;
                    ptWindow.Y = (int)ptMap[0].Y;
                    // Every start point is recorded as a 1x1 rectangle, whether drawn or not, so
                    // nearest-point hits work even for markers that are not shown.
                    MetesBoundsLabelDetail hide = new MetesBoundsLabelDetail();
                    hide.CallIndex = callDetail.CallIndex;
                    hide.LabelRectangle = new Rectangle(ptWindow.X, ptWindow.Y, 1, 1);
                    _labelsHidden.Add(hide);

                    Brush textBrush = Brushes.Black;
                    Brush fillBrush = Brushes.White;
                    Pen outlinePen = Pens.Black;
                    bool cancel = false;
                    if (BeforeDrawLabel != null)
                    {
                        BeforeDrawLabel(ref cancel, callDetail.CallIndex, ref textBrush, ref fillBrush, ref outlinePen);
                    }
                    if (fillBrush != Brushes.White && !cancel)
                    {
                        var rect = DrawCircleLabel(g, callDetail.CallIndex.ToString(), ptWindow, font, textBrush, fillBrush, outlinePen);
                        var labelDetail = new MetesBoundsLabelDetail();
                        labelDetail.CallIndex = callDetail.CallIndex;
                        labelDetail.LabelRectangle = rect;
                        _labels.Add(labelDetail);
                    }
                }
            }           
        }

        /// <summary>
        /// Returns the call index under pt, or -1. Below 30 calls, the search goes newest-first, so
        /// the circle drawn last, which is on top, wins when circles overlap.
        /// </summary>
        private int QueryPtLabel(Point pt)
        {
            if (_feature == null)
            {
                return -1;
            }

            if (_feature.CallDetails == null)
            {
                return -1;
            }

            if (_feature.CallDetails.Count < 30)
            {
                // if location was clicked on a drawn label, return click item
                for (int i = _labels.Count - 1; i >= 0; i--)
                {
                    var detail = _labels[i];
                    if (detail.LabelRectangle.Contains(pt))
                    {
                        return detail.CallIndex;
                    }
                }
            }
            else
            {
                // Only points closer than 10 pixels count; among those, the nearest wins. The
                // starting value of 100 never limits the result.
                var min = 100.0;
                var index = -1;
                for (int i = 0; i < _labelsHidden.Count; i++)
                {
                    var detail = _labelsHidden[i];
                    var X = detail.LabelRectangle.X;
                    var Y = detail.LabelRectangle.Y;
                    var dist = Math.Sqrt((X - pt.X) * (X - pt.X) + (Y - pt.Y) * (Y - pt.Y));
                    if (dist < 10 && dist < min)
                    {
                        min = dist;
                        index = detail.CallIndex;
                    }
                }
                return index;
            }
            return -1;
        }
        #region DPI Helpers

        private enum DeviceCap
        {
            /// <summary>
            /// Device driver version
            /// </summary>
            DRIVERVERSION = 0,
            /// <summary>
            /// Device classification
            /// </summary>
            TECHNOLOGY = 2,
            /// <summary>
            /// Horizontal size in millimeters
            /// </summary>
            HORZSIZE = 4,
            /// <summary>
            /// Vertical size in millimeters
            /// </summary>
            VERTSIZE = 6,
            /// <summary>
            /// Horizontal width in pixels
            /// </summary>
            HORZRES = 8,
            /// <summary>
            /// Vertical height in pixels
            /// </summary>
            VERTRES = 10,
            /// <summary>
            /// Number of bits per pixel
            /// </summary>
            BITSPIXEL = 12,
            /// <summary>
            /// Number of planes
            /// </summary>
            PLANES = 14,
            /// <summary>
            /// Number of brushes the device has
            /// </summary>
            NUMBRUSHES = 16,
            /// <summary>
            /// Number of pens the device has
            /// </summary>
            NUMPENS = 18,
            /// <summary>
            /// Number of markers the device has
            /// </summary>
            NUMMARKERS = 20,
            /// <summary>
            /// Number of fonts the device has
            /// </summary>
            NUMFONTS = 22,
            /// <summary>
            /// Number of colors the device supports
            /// </summary>
            NUMCOLORS = 24,
            /// <summary>
            /// Size required for device descriptor
            /// </summary>
            PDEVICESIZE = 26,
            /// <summary>
            /// Curve capabilities
            /// </summary>
            CURVECAPS = 28,
            /// <summary>
            /// Line capabilities
            /// </summary>
            LINECAPS = 30,
            /// <summary>
            /// Polygonal capabilities
            /// </summary>
            POLYGONALCAPS = 32,
            /// <summary>
            /// Text capabilities
            /// </summary>
            TEXTCAPS = 34,
            /// <summary>
            /// Clipping capabilities
            /// </summary>
            CLIPCAPS = 36,
            /// <summary>
            /// Bitblt capabilities
            /// </summary>
            RASTERCAPS = 38,
            /// <summary>
            /// Length of the X leg
            /// </summary>
            ASPECTX = 40,
            /// <summary>
            /// Length of the Y leg
            /// </summary>
            ASPECTY = 42,
            /// <summary>
            /// Length of the hypotenuse
            /// </summary>
            ASPECTXY = 44,
            /// <summary>
            /// Shading and Blending caps
            /// </summary>
            SHADEBLENDCAPS = 45,

            /// <summary>
            /// Logical pixels/inch in X
            /// </summary>
            LOGPIXELSX = 88,
            /// <summary>
            /// Logical pixels/inch in Y
            /// </summary>
            LOGPIXELSY = 90,

            /// <summary>
            /// Number of entries in physical palette
            /// </summary>
            SIZEPALETTE = 104,
            /// <summary>
            /// Number of reserved entries in palette
            /// </summary>
            NUMRESERVED = 106,
            /// <summary>
            /// Actual color resolution
            /// </summary>
            COLORRES = 108,

           // Printing related DeviceCaps. These replace the appropriate Escapes

            /// <summary>
            /// Physical Width in device units
            /// </summary>
            PHYSICALWIDTH = 110,
            /// <summary>
            /// Physical Height in device units
            /// </summary>
            PHYSICALHEIGHT = 111,
            /// <summary>
            /// Physical Printable Area x margin
            /// </summary>
            PHYSICALOFFSETX = 112,
            /// <summary>
            /// Physical Printable Area y margin
            /// </summary>
            PHYSICALOFFSETY = 113,
            /// <summary>
            /// Scaling factor x
            /// </summary>
            SCALINGFACTORX = 114,
            /// <summary>
            /// Scaling factor y
            /// </summary>
            SCALINGFACTORY = 115,

            /// <summary>
            /// Current vertical refresh rate of the display device (for displays only) in Hz
            /// </summary>
            VREFRESH = 116,
            /// <summary>
            /// Vertical height of entire desktop in pixels
            /// </summary>
            DESKTOPVERTRES = 117,
            /// <summary>
            /// Horizontal width of entire desktop in pixels
            /// </summary>
            DESKTOPHORZRES = 118,
            /// <summary>
            /// Preferred blt alignment
            /// </summary>
            BLTALIGNMENT = 119
        }

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Gives the same circle size that DrawCircleLabel would draw, without drawing it.
        /// </summary>
        private Size MeasureCircleLabel(Graphics g, string str, Font font)
        {
            PointF pt = new PointF(0, 0);
            var textbounds = g.MeasureString(str, font);
            Rectangle rect = MiraViaCommon.GDIUtil.MeasureDisplayStringWidthExact(g, str, font);
            rect.Offset((int)pt.X, (int)pt.Y);
            SizeF offset = new SizeF();
            offset.Width = (float)(rect.X - pt.X);
            offset.Height = (float)(rect.Y - pt.Y);

            rect.X = (int)pt.X - (rect.Width / 2);
            rect.Y = (int)pt.Y - (rect.Height / 2);
            PointF ptString = new PointF(rect.X - offset.Width, rect.Y - offset.Height);

            // The circle diameter is twice the larger side of the measured text. For example, a
            // 7x9 text box gives an 18-pixel circle centered on pt.
            int diameter = Math.Max(rect.Width, rect.Height);
            diameter = diameter * 2;
            int digradius = diameter / 2;
            
            Rectangle ellipseRect = new Rectangle((int)pt.X - digradius, (int)pt.Y - digradius, diameter, diameter);

            return new Size(ellipseRect.Width, ellipseRect.Height);
        }

        private Rectangle DrawCircleLabel(Graphics g, string str, Point pt, Font font, Brush fontColor, Brush fillColor, Pen lineColor)
        {
            var textbounds = g.MeasureString(str, font);
            Rectangle rect = MiraViaCommon.GDIUtil.MeasureDisplayStringWidthExact(g, str, font);
            // The measured rectangle's offset from its origin is kept so the string can be shifted
            // by the same amount. This places the text's inked box, not its layout box, at the
            // circle center.
            rect.Offset(pt.X, pt.Y);
            SizeF offset = new SizeF();
            offset.Width = (float)(rect.X - pt.X);
            offset.Height = (float)(rect.Y - pt.Y);

            rect.X = pt.X - (rect.Width / 2);
            rect.Y = pt.Y - (rect.Height / 2);
            PointF ptString = new PointF(rect.X - offset.Width, rect.Y - offset.Height);

            int diameter = Math.Max(rect.Width, rect.Height);
            diameter = diameter * 2;
            int digradius = diameter / 2;

            Rectangle ellipseRect = new Rectangle(pt.X - digradius, pt.Y - digradius, diameter, diameter);

            g.FillEllipse(fillColor, ellipseRect);
            g.DrawEllipse(lineColor, ellipseRect);
            g.DrawString(str, font, fontColor, ptString);

            // The circle bounds are returned so they can be used as the click area for this
            // marker.
            return ellipseRect;
        }

        /// <summary>
        /// Copies vertices, envelope, and start and end points into float lists for GDI+. Any
        /// exception leaves _featurePoints null, so nothing is drawn or hit-tested.
        /// </summary>
        private void GetFeaturePoints()
        {
            _featurePoints = null;

            try
            {
                IPointCollection ptCollection = null;
                IEnvelope env = null;

                // The polygon or polyline geometry is chosen from OutputMode as it stands at the
                // time of the call, not at paint time.
                if (OutputMode == MetesBoundsTool.OutputType.Polygon)
                {
                    var polygon = _feature.PolygonFt;
                    if (polygon == null)
                    {
                        // not initialized yet
                        return;
                    }

                    // grab the local copy of the features
                    _featurePoints = new List<PointF>();
                    ptCollection = (IPointCollection)polygon;
                    env = polygon.Envelope;
                }
                else
                {
                    var polyline = _feature.PolylineFt;
                    if (polyline == null)
                    {
                        // not initialized yet
                        return;
                    }

                    // grab the local copy of the features
                    _featurePoints = new List<PointF>();
                    ptCollection = (IPointCollection)polyline;
                    env = polyline.Envelope;
                }


                // Polygon rings from ArcObjects repeat the first vertex at the end, so the point
                // list closes on itself.
                for (int i = 0; i < ptCollection.PointCount; i++)
                {
                    IPoint pt = ptCollection.get_Point(i);
                    _featurePoints.Add(new PointF((float)pt.X, (float)pt.Y));
                }

                _featureRect = new RectangleF((float)env.XMin, (float)env.YMin,
                                             (float)(env.XMax - env.XMin),
                                             (float)(env.YMax - env.YMin));

                var pte = _feature.EndingPointFt;
                _ptEnd.X = (float)pte.X;
                _ptEnd.Y = (float)pte.Y;

                var pts = _feature.StartingPointFt;
                _ptStart.X = (float)pts.X;
                _ptStart.Y = (float)pts.Y;
            }
            catch { _featurePoints = null; }
        }

        private void FireMouseUpLabel(int call)
        {
            if (MouseUpLabel != null)
            {
                MouseUpLabel(call);
            }
        }

        private void FireMouseDownLabel(int call)
        {
            if (MouseDownLabel != null)
            {
                MouseDownLabel(call);
            }
        }

        private void MetesBoundsPreviewControl_MouseDown(object sender, MouseEventArgs e)
        {
            var index = QueryPtLabel(e.Location);
            FireMouseDownLabel(index);

        }

        private void MetesBoundsPreviewControl_MouseUp(object sender, MouseEventArgs e)
        {
            var index = QueryPtLabel(e.Location);
            FireMouseUpLabel(index);
        }

        #endregion
    }
}
