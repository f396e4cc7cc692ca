/*
 * Builds map features from a metes-and-bounds call list inside an edit session, holding the list
 * in _calls. The commands (set starting position, add a call to the mouse point, convert a
 * selected polygon, auto close, clear) each change _calls, raise CallsChanged and call
 * DrawPreview. DrawPreview only invalidates the foreground, and the AfterDraw handler rebuilds a
 * MetesBoundsFeature from the calls on each foreground repaint to draw the preview. OutputMode
 * follows the shape type of the current edit layer and decides what is previewed and saved.
 * SaveFeature builds that geometry, projects it to the layer, writes attributes and stores the
 * feature in one edit operation.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.ADF;
using CATIDs = ESRI.ArcGIS.ADF.CATIDs;
using System.Runtime.InteropServices.ComTypes;
using System.Collections.Specialized;
using MiraViaCommon;

namespace ArcMiraViaTools
{
    [ProgId("MiraViaArc.MetesBoundsTool"), ClassInterface(ClassInterfaceType.None), Guid("07811592-F640-4163-B4D6-70404DCD8BD8")]
    public partial class MetesBoundsTool : IEditTool, ITool, ICommand
    {
        /// <summary>
        /// Serves as the license module key, the key for posting usage, the tool's Name, and the
        /// value OnStartEditing compares with the current tool's name.
        /// </summary>
        private const string _moduleId = "MetesBoundsTool";
        /// <summary>
        /// Sets _activated to true first and then clears it for an expired license or an inactive
        /// module. The two checks are independent, so both can log. Usage is posted whatever the
        /// outcome. Any exception here escapes to the constructor, whose outer catch then skips the
        /// rest of its setup.
        /// </summary>
        void VerifyLicense()
        {
            _activated = true;

            LorraVex.LicenseManager lic = new LorraVex.LicenseManager();

            bool isExpired = lic.IsExpired();
            if (isExpired)
            {
                _activated = false;
                Log.AddEntry("MetesBoundsTool - License is expired!");
            }

            if (!lic.IsModuleActivate(_moduleId))
            {
                _activated = false;
                Log.AddEntry("MetesBoundsTool - Module is not activated!");
            }

            string str = lic.GetEnvironment("TYPE").ToUpper();
            Log.AddEntry("MetesBoundsTool - License Type = " + str + " User = " + lic.GetUser());

            lic.PostUsage(_moduleId);
        }

        #region Private Members
        /// <summary>
        /// The current call list, read by every command and rebuilt into geometry on each
        /// foreground draw. Clear empties it in place, while the Calls setter,
        /// ConvertFeatureToMetesBounds and AutoClose replace it with another collection.
        /// </summary>
        MetesBoundsCallCollection _calls = new MetesBoundsCallCollection();
        /// <summary>
        /// Field name to text value pairs that SaveFeature writes into the new feature. Names the
        /// layer lacks are skipped.
        /// </summary>
        NameValueCollection _attrValues = new NameValueCollection();

        private MetesBoundsToolForm _form;
        /// <summary>
        /// Read only when editing stops. If it is true and the license is floating, the module is
        /// checked in and the flag is cleared.
        /// </summary>
        private bool _checkedout;
        private IApplication _app;
        private System.Drawing.Bitmap m_bitmap;
        /// <summary>
        /// GDI handle made from m_bitmap. The Bitmap property returns it as an int, and the
        /// finalizer releases it.
        /// </summary>
        private IntPtr m_hBitmap;
        private System.Windows.Forms.Cursor m_cursor;
        private IntPtr m_hCursor;
        /// <summary>
        /// The snapping fields are filled by InitSnapping. m_activePoint holds the last mouse
        /// position in map units after snapping, and it takes the place of the raw mouse position
        /// whenever m_snappingFeedback exists.
        /// </summary>
        private ISnappingEnvironment m_snappingEnv;
        private IPointSnapper m_snapper;
        private ISnappingFeedback m_snappingFeedback;
        private IPoint m_activePoint;
        /// <summary>
        /// Set by VerifyLicense: true only when the license is not expired and the module is
        /// activated.
        /// </summary>
        private bool _activated;
        #endregion

        #region Constructor and Destructor
        public MetesBoundsTool()
        {
            try
            {
                VerifyLicense();
                try
                {
                    // A stored value is parsed with bool.Parse, so "False" gives false. A missing
                    // value, or text such as "abc" that makes Parse throw, resets the setting to
                    // true and writes true back to the configuration.
                    if (Configuration.GetValue("MBT_SaveNotify") != null)
                    {

                        Object o = Configuration.GetValue("MBT_SaveNotify");
                        NotifySave = bool.Parse(o.ToString());
                    }
                    else
                    {
                        Configuration.SetValue("MBT_SaveNotify", true);
                        NotifySave = true;
                    }
                }
                catch
                {
                    NotifySave = true;
                    Configuration.SetValue("MBT_SaveNotify", true);
                }
                m_bitmap = Resource.MetesBoundsTool;
                // The color of pixel (1,1) becomes transparent everywhere in the icon, not only at
                // that pixel.
                m_bitmap.MakeTransparent(m_bitmap.GetPixel(1, 1));
                m_hBitmap = m_bitmap.GetHbitmap();
                m_cursor = Cursors.Arrow;
                m_hCursor = m_cursor.Handle;
                // Starts in polygon mode. An EPSG of 0 makes AddCallToHere build a projected
                // system around the traverse end instead of using a fixed code.
                OutputMode = OutputType.Polygon;
                CallCoordinatesEPSG = 0;

                try
                {
                    // The cursor is read from embedded resource bytes. If this fails, the message
                    // is shown and _curSelectFeature stays null.
                    _curSelectFeature = new System.Windows.Forms.Cursor(new MemoryStream(Resource.SelectFeature));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Releases the GDI handles when the object is collected. Exceptions are caught because a
        /// finalizer must not throw.
        /// </summary>
        ~MetesBoundsTool()
        {
            try
            {
                // A zero handle means no handle was ever created, so there is nothing to delete.
                if (m_hBitmap.ToInt32() != 0)
                {
                    Utility.DeleteObject(m_hBitmap);
                }
                m_bitmap.Dispose();

                if (m_hCursor.ToInt32() != 0)
                {
                    Utility.DeleteObject(m_hCursor);
                }
                _curSelectFeature.Dispose();
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region Public Properties
        public OutputType OutputMode { get; set; }

        /// <summary>
        /// The setter replaces the whole collection. SaveFeature reads whichever collection is
        /// current when it runs, and a null collection skips attribute writing.
        /// </summary>
        public NameValueCollection AttributeValues
        {
            get { return _attrValues; }
            set { _attrValues = value; }
        }

        public IApplication Application
        {
            get { return _app; }
        }
        public IEditor Editor
        {
            get { return _editor; }
        }
        #endregion

        #region FireEvents
        /// <summary>
        /// Raised with null event data after every change to the call list.
        /// </summary>
        public event EventHandler CallsChanged;
        void FireOnCallsChanged()
        {
            if (CallsChanged != null)
            {
                CallsChanged(this, null);
            }
        }


        /// <summary>
        /// Raised only by Clear, after CallsChanged.
        /// </summary>
        public event EventHandler ToolCleared;

        void FireOnToolCleared()
        {
            if (ToolCleared != null)
            {
                ToolCleared(this, null);
            }
        }

        /// <summary>
        /// Raised at the end of the current-layer handler, after OutputMode has been updated, and
        /// only when the new layer is a feature layer.
        /// </summary>
        public event EventHandler SourceLayerChanged;
        #endregion

        /// <summary>
        /// Empties the existing collection rather than replacing it, raises both events, then
        /// requests a redraw so the old preview disappears.
        /// </summary>
        public void Clear()
        {
            _calls.Clear();
            FireOnCallsChanged();
            FireOnToolCleared();
            DrawPreview();
        }

        #region Public Properties
        public MetesBoundsCallCollection Calls
        {
            get { return _calls; }
            set
            {
                _calls = value;

                // If no starting point has been defined but the
                // call collection has begun, add a default starting
                // xy point.

                if (_calls != null && _calls.Count > 0 && _calls.Start == null)
                {
                    // The default start is a fixed point in EPSG 4326, so X -106 and Y 38 are
                    // degrees. For example, three bearing calls with no start become four calls,
                    // with this XY call at index 0. SetStartingPosition later overwrites it
                    // because it is an XY call at index 0.
                    XYCall startCall = new XYCall();
                    startCall.X = -106;
                    startCall.Y = 38;
                    startCall.EPSG = 4326;

                    _calls.Insert(0, startCall);
                }
                DrawPreview();
                FireOnCallsChanged();

            }
        }

        ToolMode _mode = ToolMode.SelectFeature;
        public ToolMode Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                }            
            }
        }
        #endregion

        #region Draw Tool Preview
        /// <summary>
        /// Draws nothing itself. It invalidates the foreground phase so that m_viewEvents_AfterDraw
        /// repaints the preview from the current calls. It always returns true.
        /// </summary>
        public bool DrawPreview()
        {
            IActiveView av = _editor.Map as IActiveView;
            if (av != null)
            {
                av.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
            }

            return true;
        }

        #endregion
        //initial tool conditions
        int _lastMouseX = 0;
        /// <summary>
        /// Last mouse position in screen pixels, updated on every move. AddCallToHere and
        /// SetStartingPosition convert it to map coordinates when snapping feedback is absent.
        /// </summary>
        int _lastMouseY = 0;

        #region IEditTool Members

        public object EventSource
        {
            get { return null; }
        }

        private System.Windows.Forms.Cursor _curSelectFeature;

        /// <summary>
        /// ICommand-style int handle of the select-feature cursor loaded in the constructor.
        /// </summary>
        public int Cursor
        {
            get { return _curSelectFeature.Handle.ToInt32(); }
        }
        #endregion

        #region ITool Members
        /// <summary>
        /// Builds a new shortcut menu on every right click, adds the same command with subtype 2
        /// and then subtype 1, and pops it up. Returning true reports the click as handled. Any
        /// failure is shown as a message, and true is still returned.
        /// </summary>
        public bool OnContextMenu(int x, int y)
        {
            try
            {
                ICommandBar commandMenu = _app.Document.CommandBars.Create("tbMBToolbar", esriCmdBarType.esriCmdBarTypeShortcutMenu);

                UID ID = new UID();
                object Before = null;

                ID.Value = "{ED44DD18-B136-4626-90D9-86704EAD1841}";
                ID.SubType = 2;
                commandMenu.Add(ID, ref Before);

                ID.Value = "{ED44DD18-B136-4626-90D9-86704EAD1841}";
                ID.SubType = 1;
                commandMenu.Add(ID, ref Before);

                // Popup the menu
                commandMenu.Popup(0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        public void OnDblClick()
        {
        }

        public void OnKeyDown(int keyCode, int shift)
        {

        }

        public void OnKeyUp(int keyCode, int shift)
        {
        }

        public void OnMouseDown(int button, int shift, int x, int y)
        {
            IPoint point = _editor.Display.DisplayTransformation.ToMapPoint(x, y);
        }

        /// <summary>
        /// Stores the raw pixel position first, then converts it to a map point and snaps it. A
        /// snap result replaces m_activePoint with the snapped location. If snapping was never set
        /// up, Snap throws, the exception is caught, and m_activePoint keeps the unsnapped point.
        /// </summary>
        public void OnMouseMove(int button, int shift, int x, int y)
        {
            _lastMouseX = x;
            _lastMouseY = y;

            try
            {
                m_activePoint = _editor.Display.DisplayTransformation.ToMapPoint(x, y);

                ISnappingResult snapResult = m_snapper.Snap(m_activePoint);
                m_snappingFeedback.Update(snapResult, 0);
                if (snapResult != null)
                {
                    m_activePoint = snapResult.Location;
                }
            }
            catch (Exception)
            {
            }
        }

        public void OnMouseUp(int button, int shift, int x, int y)
        {
        }

        /// <summary>
        /// Redraws the snapping feedback onto the given device context when the display repaints.
        /// </summary>
        public void Refresh(int hdc)
        {
            if (m_snappingFeedback != null)
                m_snappingFeedback.Refresh(hdc);
        }

        /// <summary>
        /// The GDI handle is narrowed to an int as the command interface expects. A failed
        /// conversion returns 0.
        /// </summary>
        public int Bitmap
        {
            get
            {
                try
                {
                    return m_hBitmap.ToInt32();
                }
                catch
                {
                    return 0;
                }
            }
        }

        public string Caption
        {
            get { return "Metes & Bounds Tool"; }
        }

        public string Category
        {
            get { return "MiraVia"; }
        }

        public bool Checked
        {
            get { return false; }
        }

        /// <summary>
        /// The tool is enabled in every edit state except not editing.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (_editor.EditState == esriEditState.esriStateNotEditing)
                {
                    return false;
                }
                return true;
            }
        }

        public int HelpContextID
        {
            get { return 0; }
        }

        public string HelpFile
        {
            get { return null; }
        }

        public string Message
        {
            get { return "Create polygon features based on a metes and bounds legal description"; }
        }

        /// <summary>
        /// OnStartEditing compares the current tool's name with this value to decide whether to
        /// show the form.
        /// </summary>
        public string Name
        {
            get { return _moduleId; }
        }

        /// <summary>
        /// Clears first, so the call list ends up empty whenever the conversion stops early.
        /// Conversion needs exactly one selected feature whose shape is a polygon with one exterior
        /// ring. The calls from FromPolygon replace _calls directly, bypassing the Calls setter, so
        /// no default start is inserted.
        /// </summary>
        public void ConvertFeatureToMetesBounds()
        {
            Clear();
            IEnumFeature feats = _editor.EditSelection;
            if (_editor.SelectionCount != 1)
            {
                return;
            }
            feats.Reset();
            IFeature feat = feats.Next();

            IPolygon poly = null;

            try
            {
                poly = feat.Shape as IPolygon;
                if (poly.ExteriorRingCount != 1)
                {
                    System.Windows.Forms.MessageBox.Show("Selected polygon has more than one exterior ring. Please decompose it before converting to metes & bounds");
                    return;
                }
            }
            catch
            {
                return;
            }
            if (poly == null)
            {
                return;
            }
            MetesBoundsFeature csf = MetesBoundsFeature.FromPolygon(poly);
            if (csf == null)
            {
                System.Windows.Forms.MessageBox.Show("Unable to convert feature to metes & bounds");
                return;
            }
            _calls = csf.Calls;
            DrawPreview();
            FireOnCallsChanged();
        }

        /// <summary>
        /// Needs at least three valid calls. It builds the feature in the CallCoordinatesEPSG
        /// system, enlarges the polygon's envelope, makes that the view extent and refreshes the
        /// whole view. It returns false when there are too few calls or no feature is built.
        /// </summary>
        public bool ZoomTo()
        {
            if (_calls.ValidCalls < 3)
            {
                return false;
            }
            IActiveView av = _editor.Map as IActiveView;

            MetesBoundsFeature feat = MetesBoundsFeature.FromCalls(_calls, CallCoordinatesEPSG);

            if (feat == null)
            {
                return false;
            }

            IEnvelope extent = feat.Polygon.Envelope;

            // With asRatio true, each side is scaled by 1.1 about the center, so an extent 100 m
            // wide becomes 110 m wide.
            extent.Expand(1.1, 1.1, true);

            av.Extent = extent;
            av.Refresh();
            return true;
        }

        /// <summary>
        /// Needs at least three valid calls. It builds a feature over the current calls to measure
        /// the closure error, and when the feature closes itself, its call list becomes _calls.
        /// </summary>
        public bool AutoClose()
        {
            if (_calls.ValidCalls < 3)
            {
                return false;
            }
            MetesBoundsFeature feat = new MetesBoundsFeature();
            feat.Calls = _calls;
            // A closure error below one meter, or none (NaN), is left as is, and false is
            // returned without changing the calls.
            if (!(feat.ClosureErrorMeter >= 1.0))
            {
                //The closure error is too small to close
                return false;
            }
            feat.AutoClose();
            _calls = feat.Calls;
            DrawPreview();
            FireOnCallsChanged();
            return true;

        }
        /// <summary>
        /// Appends a direction-and-distance call from the current end of the traverse to the mouse
        /// or snapped point. Both points are first taken to WGS84 and then projected into one
        /// planar system, so FromPoints measures in planar units. It does nothing when the list is
        /// empty.
        /// </summary>
        public void AddCallToHere()
        {
            if (_calls.Count == 0)
            {
                return;
            }

            IPoint mapPt = _editor.Display.DisplayTransformation.ToMapPoint(_lastMouseX, _lastMouseY);
            if (m_snappingFeedback != null)
            {
                // Whenever snapping feedback exists, the last snapped or converted move point is
                // used even if it differs from the stored pixel position.
                mapPt = m_activePoint;
            }

            ISpatialReferenceFactory2 spatialRefFactory = new SpatialReferenceEnvironmentClass();
            ISpatialReference WGS84 = spatialRefFactory.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
            // The target point goes to WGS84 first, so it and the traverse end can both be
            // projected into the same system below.
            mapPt.Project(WGS84);

            IPoint point = null;
            MetesBoundsFeature feat;
            try
            {
                feat = MetesBoundsFeature.FromCalls(_calls, CallCoordinatesEPSG);
                // EndingPoint can be null when the calls only reach a commencing line. In that
                // case the last vertex of the commencing polyline serves as the end. Any failure
                // building the feature shows a message and adds no call.
                point = feat.EndingPoint;
                if (point == null && feat.CommencingPolyline != null)
                {
                    //There is no ending point so try for one from the commencing polyline
                    IPointCollection col = feat.CommencingPolyline as IPointCollection;
                    point = Utility.ArcClone(col.get_Point(col.PointCount - 1)) as IPoint;
                }
            }
            catch
            {
                MessageBox.Show("Unable to determine the ending point for the legal description");
                return;
            }

            // The envelope is labelled WGS84, so the offsets of plus or minus 1 are read as
            // degrees. An end at X -106, Y 38 gives X from -107 to -105 and Y from 37 to 39. This
            // envelope is used to pick a projected system.
            IEnvelope sizeEnv = new EnvelopeClass();
            sizeEnv.XMin = point.X - 1.0;
            sizeEnv.XMax = point.X + 1.0;
            sizeEnv.YMin = point.Y - 1.0;
            sizeEnv.YMax = point.Y + 1.0;
            sizeEnv.SpatialReference = WGS84;
            IProjectedCoordinateSystem csTemp = null;
            try
            {
                // EPSG 0 builds a projected system fitted to the envelope. Any other value uses
                // that EPSG code.
                if (this.CallCoordinatesEPSG == 0)
                {
                    csTemp = Utility.CreateProjectedCoordinateSystem(sizeEnv);
                }
                else
                {
                    csTemp = Utility.CreateCSFromEPSG(this.CallCoordinatesEPSG);
                }
            }
            catch { }
            // A failed or null creation from the EPSG code falls back to the system fitted to the
            // envelope, so csTemp is set before projecting.
            if(csTemp==null)
                csTemp = Utility.CreateProjectedCoordinateSystem(sizeEnv);

            mapPt.Project((ISpatialReference)csTemp);
            point.Project((ISpatialReference)csTemp);

            // FromPoints takes the start coordinates then the end coordinates in the projected
            // system to derive the call.
            DirectionBearingCall newCall = new DirectionBearingCall();
            newCall.FromPoints(point.X, point.Y, mapPt.X, mapPt.Y);
            _calls.Add(newCall);
            FireOnCallsChanged();
            DrawPreview();
        }

        /// <summary>
        /// Puts an XY start call in EPSG 4326 at the mouse or snapped point. An empty list gets it
        /// as its only call. An XY call at index 0 is overwritten, and otherwise the new call is
        /// inserted before the existing first call. The Hidden flag of the old first call carries
        /// over to the new one.
        /// </summary>
        public void SetStartingPosition()
        {
            IPoint mapPt = _editor.Display.DisplayTransformation.ToMapPoint(_lastMouseX, _lastMouseY);
            if (m_snappingFeedback != null)
            {
                mapPt = m_activePoint;
            }
            mapPt.Z = 0.0;

            ISpatialReferenceFactory2 spatialRefFactory = new SpatialReferenceEnvironmentClass();
            ISpatialReference WGS84 = spatialRefFactory.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
            mapPt.Project(WGS84);

            XYCall xyCall = new XYCall();
            xyCall.X = mapPt.X;
            xyCall.Y = mapPt.Y;
            xyCall.EPSG = 4326;
            if (_calls.Count == 0)
            {
                _calls.Add(xyCall);
            }
            else
            {
                if (_calls[0].Hidden)
                {
                    xyCall.Hidden = true;
                }
                if (_calls[0].CallTypeName == "XY")
                {
                    _calls[0] = xyCall;
                }
                else
                {
                    _calls.Insert(0, xyCall);
                }
            }
            FireOnCallsChanged();

            DrawPreview();
        }

        /// <summary>
        /// Looks up the snapping extension by name, takes its point snapper, and creates feedback
        /// bound to the editor's parent. Any failure is ignored and leaves the fields unset.
        /// OnMouseMove then catches its snapping error, and AddCallToHere uses the raw mouse point
        /// when m_snappingFeedback is null.
        /// </summary>
        private void InitSnapping()
        {
            try
            {
                m_snappingEnv = _app.FindExtensionByName("ESRI Snapping") as ISnappingEnvironment;
                m_snapper = m_snappingEnv.PointSnapper;

                m_snappingFeedback = new SnappingFeedback();
                m_snappingFeedback.Initialize(_editor.Parent, m_snappingEnv, true);
            }
            catch (Exception)
            {
            }
        }


        #endregion

        #region Event Settings
        /// <summary>
        /// Static, so every instance shares it. It is true only while GetSelectedEditLayer runs,
        /// and a layer-change event that reaches the handler during that call returns at once.
        /// </summary>
        static bool _disableOnCurrentLayerChanged = false;

        IEditor _editor;
        ESRI.ArcGIS.Editor.IEditEvents_Event m_editEvents;
        ESRI.ArcGIS.Carto.IActiveViewEvents_Event m_viewEvents;

        /// <summary>
        /// Resets OutputMode to polygon before looking at the layer. So a missing layer, or one
        /// that is not a feature layer, leaves polygon mode and raises no event. A polyline layer
        /// gives polyline mode, a point layer gives point mode, and any other shape type gives
        /// polygon mode.
        /// </summary>
        private void m_editEvents_OnCurrentLayerChanged()
        {
            if (_disableOnCurrentLayerChanged)
            {
                return;
            }

            OutputMode = OutputType.Polygon;

            _disableOnCurrentLayerChanged = true;
            ILayer layer = null;
            try
            {
                layer = LayerUtil.GetSelectedEditLayer(_editor);
            }
            catch {}
            // Cleared after the empty catch, so a throwing lookup still leaves the guard off.
            _disableOnCurrentLayerChanged = false;
            if (layer == null) {
                return;
            }
            IFeatureLayer fl = layer as IFeatureLayer;
            if(fl == null)
            {
                return;
            }
            if (fl.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
            {
                OutputMode = OutputType.Polyline;
            }
            else if (fl.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
            {
                OutputMode = OutputType.Point;
            }
            else
            {
                OutputMode = OutputType.Polygon;
            }
            if (SourceLayerChanged != null)
            {
                SourceLayerChanged(this, null);
            }
        }

        /// <summary>
        /// Handles only the foreground phase, which DrawPreview invalidates. It rebuilds the
        /// feature from the calls on each pass and draws, in order: the commencing line, the
        /// polygon or line preview, and then the commencing, starting and ending markers. Each
        /// geometry is projected into the map's spatial reference first. Any exception, such as a
        /// null start or end point, stops drawing there and keeps what was already drawn.
        /// </summary>
        private void m_viewEvents_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.Carto.esriViewDrawPhase phase)
        {
            if (phase != esriViewDrawPhase.esriViewForeground)
            {
                return;
            }
            try
            {
                MetesBoundsFeature feat = MetesBoundsFeature.FromCalls(_calls, CallCoordinatesEPSG);
                IPolyline commPoly;
                if (feat.CommencingPolyline != null)
                {
                    commPoly = null;
                    commPoly = feat.CommencingPolyline;
                    // Only the blue channel is set, to 150.
                    RgbColorClass blue = new RgbColorClass()
                    {
                        Blue = 150
                    };

                    ISymbol symbol = null;
                    SimpleLineSymbolClass slc = new SimpleLineSymbolClass();
                    symbol = (ISymbol)slc;
                    // The NotXOrPen raster operation mixes the symbol with the pixels beneath, so
                    // the preview shows against any map colors.
                    symbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
                    slc.Color = blue;
                    Display.SetSymbol(symbol);
                    commPoly.Project(_editor.Map.SpatialReference);
                    Display.DrawPolyline(commPoly);
                }
                IPolygon poly;
                if (OutputMode == OutputType.Polygon)
                {
                    poly = null;

                    if (feat != null && feat.Polygon != null)
                    {
                        poly = feat.Polygon;
                        RgbColorClass green = new RgbColorClass();
                        green.Green = 150;

                        ISymbol symbol = null;
                        SimpleFillSymbolClass slc = new SimpleFillSymbolClass();
                        symbol = (ISymbol)slc;
                        symbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
                        slc.Color = green;
                        slc.Style = esriSimpleFillStyle.esriSFSDiagonalCross;
                        Display.SetSymbol(symbol);
                        poly.Project(_editor.Map.SpatialReference);
                        Display.DrawPolygon(poly);
                    }
                }
                else if (OutputMode == OutputType.Polyline || OutputMode == OutputType.Point)
                {
                    IPolyline polyline = null;

                    if (feat != null && feat.Polyline != null)
                    {
                        polyline = feat.Polyline;
                        RgbColorClass green = new RgbColorClass();
                        green.Green = 150;
                        ISymbol symbol = null;
                        SimpleLineSymbolClass slc = new SimpleLineSymbolClass();
                        symbol = (ISymbol)slc;
                        symbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
                        slc.Color = green;
                        Display.SetSymbol(symbol);
                        polyline.Project(_editor.Map.SpatialReference);
                        Display.DrawPolyline(polyline);
                    }
                }

                // The start color gets green 150 here and blue 150 two lines below. No channel is
                // set on commencingColor in this method.
                IRgbColor startColor = new RgbColorClass()
                {
                    Green = 150
                };
                IRgbColor commencingColor = new RgbColorClass();
                startColor.Blue = 150;
                IRgbColor endColor = new RgbColorClass()
                {
                    Red = 150
                };

                // An RGB value of 0 is black, used for every marker outline.
                IRgbColor black1 = new RgbColorClass { RGB = 0 };

                if (feat.CommencingPoint != null)
                {
                    ISimpleMarkerSymbol commencingMarker = new SimpleMarkerSymbolClass
                        {
                            Size = 4.0,
                            OutlineSize = 1.0, //if set to 0 it will default to a standard 1.0
                            Style = esriSimpleMarkerStyle.esriSMSCircle,
                            OutlineColor = black1,
                            Color = commencingColor,
                            Angle = 0.0,
                            Outline = true
                        };

                    Display.SetSymbol(commencingMarker as ISymbol);
                    // Cloned before projecting, so the feature's own point is not reprojected.
                    IPoint invisiblepoint = ((IClone)feat.CommencingPoint).Clone() as IPoint;
                    invisiblepoint.Project(_editor.Map.SpatialReference);
                    Display.DrawPoint(invisiblepoint);
                }

                ISimpleMarkerSymbol startMarker = new SimpleMarkerSymbolClass
                    {
                        Size = 10.0,
                        OutlineSize = 1.0, //if set to 0 it will default to a standard 1.0
                        Style = esriSimpleMarkerStyle.esriSMSCircle,
                        OutlineColor = black1,
                        Color = startColor,
                        Angle = 0.0,
                        Outline = true
                    };

                Display.SetSymbol(startMarker as ISymbol);
                IPoint startpoint = ((IClone)feat.StartingPoint).Clone() as IPoint;
                startpoint.Project(_editor.Map.SpatialReference);
                Display.DrawPoint(startpoint);

                ISimpleMarkerSymbol endMarker = new SimpleMarkerSymbolClass
                {
                    Size = 5.0,
                    OutlineSize = 1.0, //if set to 0 it will default to a standard 1.0
                    Style = esriSimpleMarkerStyle.esriSMSCircle,
                    OutlineColor = black1,
                    Color = endColor,
                    Angle = 0.0,
                    Outline = true
                };

                Display.SetSymbol(endMarker as ISymbol);
                IPoint endpoint = ((IClone)feat.EndingPoint).Clone() as IPoint;
                endpoint.Project(_editor.Map.SpatialReference);
                Display.DrawPoint(endpoint);
            }
            catch (Exception ex)
            {
            }
        }

        private void m_editEvents_OnSelectionChanged()
        {
        }

        /// <summary>
        /// Creates the form on the first edit session. On later sessions, the form is hidden when
        /// no tool is current and shown when this tool is current, and its visibility is unchanged
        /// when another tool is current.
        /// </summary>
        private void m_editEvents_OnStartEditing()
        {
            if (_form == null)
            {
                _form = new MetesBoundsToolForm(this);
            }
            else
            {
                if (_app.CurrentTool == null)
                {
                    _form.Visible = false;
                }
                else if (_app.CurrentTool.Name == _moduleId)
                {
                    _form.Visible = true;
                }
            }
        }

        /// <summary>
        /// Expects the form to exist already, as OnStartEditing creates it.
        /// </summary>
        private void m_editEvents_OnStopEditing(bool save)
        {
            _form.Visible = false;
            if (_checkedout)
            {
                LorraVex.LicenseManager lic = new LorraVex.LicenseManager();
                if (lic.IsFloatingLicense)
                {
                    lic.CheckinLicense(_moduleId, false);
                    _checkedout = false;
                }
            }
        }


        #endregion

        #region ICommand Members

        public string Tooltip
        {
            get { return "Create polygon features based on a metes and bounds legal description"; }
        }
        
        /// <summary>
        /// Set from the edit layer's shape type. It decides the minimum number of valid calls in
        /// SaveFeature and which geometry is previewed and saved.
        /// </summary>
        public enum OutputType
        {
            Polygon,
            Polyline,
            Point
        }

        public enum ToolMode
        {
             SelectFeature,
             SelectUpperLeft,
             SelectUpperRight,
             SelectLowerLeft,
             SelectLowerRight
        }

        /// <summary>
        /// This only checks that the text parses for numeric and date fields. SmallInteger is
        /// parsed as short, so a value outside its range fails. Other field types accept any text.
        /// </summary>
        private bool VerifyFieldValue(IField field, string value)
        {
            int intValue;

            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeInteger:
                    {
                        if (int.TryParse(value, out intValue))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                // A short ranges from -32768 to 32767, so "40000" fails here even though it would
                // pass as an Integer.
                case esriFieldType.esriFieldTypeSmallInteger:
                    {
                        short shortValue;
                        if (short.TryParse(value, out shortValue))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case esriFieldType.esriFieldTypeDouble:
                    {
                        double val;
                        if (double.TryParse(value, out val))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case esriFieldType.esriFieldTypeDate:
                    {
                        DateTime val;
                        if (DateTime.TryParse(value, out val))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                default:
                    return true;
            }
        }

        /// <summary>
        /// 0 means no fixed coordinate system for the calls. The value is passed to every FromCalls
        /// and chooses how AddCallToHere projects.
        /// </summary>
        public int CallCoordinatesEPSG
        {
            get;
            set;
        }

        /// <summary>
        /// Loaded from the MBT_SaveNotify setting in the constructor. When true, a successful save
        /// shows a confirmation.
        /// </summary>
        public bool NotifySave
        {
            get;
            set;
        }

        /// <summary>
        /// Checks the call count for the mode, builds the geometry, checks the edit layer, then
        /// opens an edit operation. Inside it, the feature is created, projected to the layer,
        /// given attributes and the call text, simplified if it is a polygon, and stored. Every
        /// failure after the operation opens aborts it before returning false, so no partial
        /// feature stays. On success, the operation is stopped and the new feature's area is
        /// redrawn.
        /// </summary>
        public bool SaveFeature()
        {
            // Polygon needs 3 valid calls, polyline 2 and point 1. For example, polyline mode with
            // one valid call stops here.
            int minCallsNeeded = 3;
            if (OutputMode == OutputType.Polygon)
            {
                minCallsNeeded = 3;
            }
            else if (OutputMode == OutputType.Polyline)
            {
                minCallsNeeded = 2;
            }
            else if (OutputMode == OutputType.Point)
            {
                minCallsNeeded = 1;
            }

            if (_calls.ValidCalls < minCallsNeeded)
            {
                System.Windows.Forms.MessageBox.Show("The current call list does not contain enough valid calls.");
                return false;
            }

            IGeometry geom = null;
            bool isLine = false;
            bool isPoint = false;
            bool isPoly = true;
            if (OutputMode == OutputType.Polygon)
            {
                geom = MetesBoundsFeature.FromCalls(_calls, CallCoordinatesEPSG).Polygon;
            }
            else if (OutputMode == OutputType.Polyline)
            {
                geom = MetesBoundsFeature.FromCalls(_calls, CallCoordinatesEPSG).Polyline;
                isLine = true;
                isPoly = false;
            }
            else if (OutputMode == OutputType.Point)
            {
                geom = MetesBoundsFeature.FromCalls(_calls, CallCoordinatesEPSG).Point;
                isPoint = true;
                isPoly = false;
            }

            // The call text is taken before editing starts, and it is written to an LDESC field if
            // the layer has one.
            string desc = _calls.ToCallString();
            NameValueCollection attrs = _attrValues;

            IEditLayers eLayer = _editor as IEditLayers;
            IFeatureLayer fLayer = eLayer.CurrentLayer;

            if (fLayer == null) {
                System.Windows.Forms.MessageBox.Show("Unable to obtain a handle to the layer. Please make sure you are editing a polygon layer.");
                return false;
            }
            if (fLayer.FeatureClass == null) 
            {
                System.Windows.Forms.MessageBox.Show("The Feature Class for the current edit layer is NULL. Looks like ArcMap has a problem.");
                return false;
            }

            if (!LayerUtil.VerifyEditLayerSelected(_editor))
            {
                System.Windows.Forms.MessageBox.Show("Please select a target layer.");
                return false;
            }

            esriGeometryType geomType = eLayer.CurrentLayer.FeatureClass.ShapeType;

            if (geomType != esriGeometryType.esriGeometryPolygon && geomType != esriGeometryType.esriGeometryPolyline && geomType != esriGeometryType.esriGeometryPoint)
            {
                // Substring(12) drops the 12-character "esriGeometry" prefix, so
                // esriGeometryMultipoint is shown as "Multipoint".
                System.Windows.Forms.MessageBox.Show("Please select a target layer that has a geometry type of Polygon, Polyline or Point.\r\nThe current layer is " + geomType.ToString().Substring(12));
                return false;
            }
            try
            {
                // Failures are ignored, so the steps below still run, and they abort the operation
                // on error.
                _editor.StartOperation();
            }
            catch { }

            IFeature feat = null;
            try
            {

                feat = eLayer.CurrentLayer.FeatureClass.CreateFeature();
            }
            catch (Exception e)
            {
                _editor.AbortOperation();
                System.Windows.Forms.MessageBox.Show("ArcGIS returned an error trying to create a new feature for the target layer: " + e.Message);
                return false;
            }
                        
            IPolygon myPolyGeom = null; 
            IPolyline myPolyLineGeom = null;
            IPoint myPointGeom = null;

            try
            {
                if (isPoly)
                {
                    myPolyGeom = Utility.ArcClone(geom) as IPolygon;
                    // The source spatial reference is set on the copy so that Project below can
                    // convert it from the calls' system into the layer's.
                    myPolyGeom.SpatialReference = geom.SpatialReference;
                }
                else if (isLine)
                {
                    myPolyLineGeom = Utility.ArcClone(geom) as IPolyline;
                    myPolyLineGeom.SpatialReference = geom.SpatialReference;
                }
                else if (isPoint)
                {

                    myPointGeom = Utility.ArcClone(geom) as IPoint;
                    myPointGeom.SpatialReference = geom.SpatialReference;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("ArcGIS returned an error trying to create copy for new feature in the target layer: " + e.Message);
            }

            ISpatialReference layerSpatialReference = null;
            try
            {
                layerSpatialReference = Utility.GetSpatialReferenceFromDataset(fLayer as IDataset);
                if (layerSpatialReference == null) 
                {
                    throw new Exception("Spatial reference is NULL");
                }
            }
            catch(Exception e)
            {
                _editor.AbortOperation();
                System.Windows.Forms.MessageBox.Show("Unable to obtain spatial reference for target layer. Please verify the layer has an assigned coordinate system: " + e.Message);
                return false;
            }
            try
            {
                if (isPoly)
                {
                    myPolyGeom.Project(layerSpatialReference);
                }
                else if (isLine)
                {
                    myPolyLineGeom.Project(layerSpatialReference);
                }
                else if (isPoint)
                {
                    myPointGeom.Project(layerSpatialReference);
                }
            }
            catch (Exception e)
            {
                _editor.AbortOperation();
                System.Windows.Forms.MessageBox.Show("Unable to project feature to target layer projection. Please verify the projection is valid for the area: " + e.Message);
                return false;
            }
            // Exactly one of the three geometries was filled, matching the mode flags. The cast
            // gives both branches of the conditional the same type.
            feat.Shape = isPoly ? myPolyGeom : isLine ? (IGeometry)myPolyLineGeom : myPointGeom;
            if (attrs != null)
            {

                // Fields not found in the layer are skipped. A value is written only when both the
                // field's CheckValue and VerifyFieldValue accept it. For an invalid value, Yes
                // skips the field and keeps its default, while No or Cancel aborts the whole save.
                for (int i = 0; i < attrs.Count; i++)
                {
                    string fieldName = attrs.GetKey(i);
                    string fieldValue = attrs[i];


                    int id = feat.Fields.FindField(fieldName);
                    if (id != -1)
                    {
                        IField field = feat.Fields.get_Field(id);
                        object value = ArcUtil.CreateValueObjectForField(field, fieldValue);
                        if (field.CheckValue(value) && VerifyFieldValue(field, fieldValue))
                        {
                            try
                            {
                                feat.set_Value(id, value);
                            }
                            catch (Exception e)
                            {
                                _editor.AbortOperation();
                                System.Windows.Forms.MessageBox.Show("Error setting field value [" + fieldName + "]: " + e.Message);
                                return false;
                            }
                        }
                        else
                        {
                            DialogResult res = System.Windows.Forms.MessageBox.Show("The value [" + fieldValue + "] for field [" + fieldName + "] is not valid for field type [" + field.Type.ToString() + "].\r\nWould you like to save the feature with the default value for this field?", "Invalid value", MessageBoxButtons.YesNoCancel);
                            if (res == DialogResult.Yes)
                            {
                                continue;
                            }
                            if (res == DialogResult.Cancel || res == DialogResult.No)
                            {
                                _editor.AbortOperation();
                                return false;
                            }
                        }
                    }
                }
            }

            int descIdx = feat.Fields.FindField("LDESC");
            if (descIdx != -1)
            {
                IField descField = feat.Fields.get_Field(descIdx);
                // The call text is written only when the field accepts it. Otherwise the feature
                // is saved without it.
                if (descField.CheckValue(desc))
                {
                    feat.set_Value(descIdx, desc);
                }
            }
            try
            {
                // simplify the geometry.
                try
                {
                    // Only polygons are simplified before storing, and a failure here still lets
                    // Store run.
                    if (isPoly)
                    {
				        ITopologicalOperator topOp = feat.Shape as ITopologicalOperator;
                        topOp.Simplify();
                    }
                }catch{}
				
                feat.Store();
            }
            catch (Exception e)
            {
                string srcDetails = "";
                srcDetails += "Name=" + eLayer.CurrentLayer.Name + "\r\n";
                srcDetails += "SourceType=" + eLayer.CurrentLayer.DataSourceType + "\r\n";
                srcDetails += "FeatureType=" + eLayer.CurrentLayer.FeatureClass.FeatureType.ToString() + "\r\n";
                srcDetails += "ShapeType=" + eLayer.CurrentLayer.FeatureClass.ShapeType.ToString() + "\r\n";
                // The operation is aborted before the error is shown. The details list the layer's
                // source so the data source problem can be traced.
                _editor.AbortOperation();
                System.Windows.Forms.MessageBox.Show("There was a problem saving the feature.\r\nError from data source: " + e.Message + "\r\nSource Information:\r\n" + srcDetails, "Error");
                return false;
            }
            // Closes the operation under this name, so the new feature is a single undoable step.
            _editor.StopOperation("Create Metes & Bounds");
            // Invalidates the feature's area in every screen cache so it is drawn, then refreshes
            // the selection phase.
            IInvalidArea invalidArea = new InvalidAreaClass();
            invalidArea.Display = _editor.Display;
            invalidArea.Add(feat);
            invalidArea.Invalidate((short)esriScreenCache.esriAllScreenCaches);

            IActiveView view = (_editor.Map as IActiveView);
            view.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);


            if (NotifySave)
            {

                System.Windows.Forms.MessageBox.Show("Feature created in layer " + fLayer.Name, "Success");

            }
            return true;
        }

        #endregion

        #region COM Registration Function(s)
        /// <summary>
        /// Removes the class from the three component categories before adding it again, so
        /// repeated registration leaves one entry in each. Errors are shown and rethrown, which
        /// fails the registration.
        /// </summary>
        [ComRegisterFunction()]
        static void Register(string regKey)
        {
            try
            {


                // Remove any old keys
                CATIDs.MxCommands.Unregister(regKey);
                CATIDs.EditorExtensions.Unregister(regKey);
                CATIDs.EditTasks.Unregister(regKey);

                // Register  
                CATIDs.MxCommands.Register(regKey);
                CATIDs.EditorExtensions.Register(regKey);
                CATIDs.EditTasks.Register(regKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Removes the class from the same three categories. Errors are shown but not rethrown.
        /// </summary>
        [ComUnregisterFunction()]
        public static void Unregister(string regKey)
        {
            try
            {
                // Remove any old keys
                CATIDs.MxCommands.Unregister(regKey);
                CATIDs.EditorExtensions.Unregister(regKey);
                CATIDs.EditTasks.Unregister(regKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
    }
}
