/*
 * Implements an ArcMap editor tool that computes a point inside a clicked polygon feature from a
 * text description, previews it on the map and can store it as a new point feature. OnCreate wires
 * edit and view events through EditToolHook, and OnClick checks out a license and shows the
 * companion form. OnMouseDown picks the first intersecting feature from a selectable layer, keeps
 * it in _selectedFeature and asks for a foreground redraw. The AfterDraw handler then recomputes
 * the point through CreateFeatureFromSelection and SectionData.CalculateSectionPoint, raising
 * BeforeComputation and AfterComputation, and draws it as a red marker. SaveGeometry writes a
 * point into the current edit layer inside one edit operation, and the _activated flag set by
 * VerifyLicense gates mouse handling and the tool's labels.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.SystemUI;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using System.Reflection;
using System.IO;

using ESRI.ArcGIS.ADF.CATIDs;

namespace ArcMiraViaTools
{
    /// <summary>
    /// The fixed Guid and ProgId are the COM identity that the registration functions below enter
    /// into the ArcMap component categories.
    /// </summary>
    [Guid("23FE1C50-C32F-475E-9D70-CA0806BE783D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("MiraViaArc.WellSpottingTool")]
    public class WellSpottingTool : ESRI.ArcGIS.Editor.IEditTool, ITool, ICommand
    {
        /// <summary>
        /// Module key passed to every license call: activation check, usage posting, checkout on
        /// click and check-in when editing stops.
        /// </summary>
        private const string _moduleId = "WELLSPOTTINGTOOL";

        /// <summary>
        /// Raised only after a point has been computed without error; it is not raised when the
        /// computation fails or throws.
        /// </summary>
        public event EventHandler AfterComputation;

        /// <summary>
        /// Raised at the start of every computation attempt, so it also fires for attempts that
        /// later return false.
        /// </summary>
        public event EventHandler BeforeComputation;

        public event EventHandler CornerPostsChanged;

        public event EventHandler SourceLayerChanged;


        IApplication _app;
        IEditor _editor;
        IEditEvents_Event m_editEvents;
        IActiveViewEvents_Event m_viewEvents;
        /// <summary>
        /// The polygon feature picked by the last click; null means no preview is drawn. It is
        /// reset on every mouse down and when editing stops.
        /// </summary>
        IFeature _selectedFeature;

        //computation result to return..
        double _dSelectedArea;
        /// <summary>
        /// Both area fields are set to zero at the start of each computation; SelectedArea and
        /// ResultArea report them.
        /// </summary>
        double _dResultArea;

        /// <summary>
        /// Sets _activated to true first and then clears it if the license has expired or this
        /// module is not activated, so both checks must pass. Usage is posted whether or not the
        /// checks pass. An exception is shown in a message box, and the flag keeps whatever value
        /// it held when the exception was thrown.
        /// </summary>
        private void VerifyLicense()
        {
            try
            {
                _activated = true;

                LorraVex.LicenseManager lm = new LorraVex.LicenseManager();
                bool expired = lm.IsExpired();
                if (expired)
                    _activated = false;
                if (!lm.IsModuleActivate(_moduleId))
                    _activated = false;


                lm.PostUsage(_moduleId);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// The GDI bitmap and cursor handles below back the integer Bitmap and Cursor properties
        /// that ArcMap reads, and the finalizer deletes them.
        /// </summary>
        Bitmap m_bitmap;
        IntPtr m_hBitmap;
        Cursor m_cursor;
        IntPtr m_hCursor;
        WellSpottingToolForm _form;
        /// <summary>
        /// Chooses the cursor and is checked by OnMouseDown; only SelectFeature mode picks features
        /// on a click.
        /// </summary>
        ToolMode _mode = ToolMode.SelectFeature;
        bool _checkedout;
        CuttingModeEnum _cutMode = CuttingModeEnum.Equal;

        /// <summary>
        /// Assigning a different mode redraws the preview through DrawPreview. Assigning the same
        /// value does nothing.
        /// </summary>
        public CuttingModeEnum CuttingMode
        {
            get
            {
                return _cutMode;
            }
            set
            {
                if (_cutMode == value)
                    return;
                _cutMode = value;
                DrawPreview();
            }
        }

        CornerInfo _cornerInfo = new CornerInfo();
        /// <summary>
        /// Stores the inverse of AutoCalculateCornerPosts: true means the corner posts are user
        /// defined.
        /// </summary>
        bool _bUserDefinedCorners = false;

        Cursor _curSelectFeature;
        Cursor _curSelectCornerPost;

        string _legal = "";
        /// <summary>
        /// Field name to value pairs that the two-argument SaveGeometry overload writes into each
        /// new feature.
        /// </summary>
        NameValueCollection _attrValues = new NameValueCollection();

        #region tool implementation


        /// <summary>
        /// Runs the license check before loading resources, so the _activated state is set even if
        /// the icon or cursor loading fails. Any failure here is logged, not rethrown.
        /// </summary>
        public WellSpottingTool()
        {
            try
            {
                VerifyLicense();

                m_bitmap = global::ArcMiraViaTools.Properties.Resources.WellSpottingTool;
                // The color of pixel (1,1) is treated as the background and made transparent
                // before the GDI handle is created.
                m_bitmap.MakeTransparent(m_bitmap.GetPixel(1, 1));
                m_hBitmap = m_bitmap.GetHbitmap();

                m_cursor = Cursors.Arrow;
                m_hCursor = m_cursor.Handle;

                try
                {
                    // Each cursor is built from a byte array wrapped in a MemoryStream. A failure
                    // only leaves that cursor field null and is logged.
                    _curSelectFeature = new Cursor(new MemoryStream(ArcMiraViaTools.Resource.SelectFeature));
                    _curSelectCornerPost = new Cursor(new MemoryStream(ArcMiraViaTools.Resource.SelectFeature));
                }
                catch (Exception ex)
                {
                    Log.AddEntry("WellSpottingTool:: Exception - " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                Log.AddEntry("WellSpottingTool:: Exception - " + ex.Message);
            }
        }
        /// <summary>
        /// Frees the GDI handles only when they are non-zero, then disposes the two cursors. Errors
        /// are shown in a message box because a finalizer cannot pass them to a caller.
        /// </summary>
        ~WellSpottingTool()
        {
            try
            {
                if (m_hBitmap.ToInt32() != 0)
                    Utility.DeleteObject(m_hBitmap);
                if (m_hCursor.ToInt32() != 0)
                    Utility.DeleteObject(m_hCursor);

                _curSelectFeature.Dispose();
                _curSelectCornerPost.Dispose();
            }
            catch ( Exception ex )
            {
                MessageBox.Show("Well Spotting Tool Exception (Cleanup): " + ex.Message);
            }
        }

        #endregion

        #region Properties

        public IApplication Application
        {
            get { return _app; }
        }

        public IEditor Editor
        {
            get { return _editor; }
        }

        public ToolMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                if (_mode == value)
                    return;
                _mode = value;
            }
        }

        /// <summary>
        /// Hands out the result of _cornerInfo.Clone() instead of the field reference.
        /// </summary>
        public CornerInfo CornerPosts
        {
            get
            {
                return (CornerInfo)_cornerInfo.Clone();
            }
        }

        public NameValueCollection AttributeValues
        {
            get
            {
                return _attrValues;
            }
            set
            {
                _attrValues = value;
            }
        }

        /// <summary>
        /// Stored inverted. For example, setting true when _bUserDefinedCorners is true makes it
        /// false. Setting a value equal to the current one returns early.
        /// </summary>
        public bool AutoCalculateCornerPosts
        {
            get
            {
                return !_bUserDefinedCorners;
            }
            set
            {
                if (value == !_bUserDefinedCorners)
                    return;
                _bUserDefinedCorners = !value;
            }
        }
        public string Legal
        {
            get
            {
                return _legal;
            }
            set
            {
                _legal = value;
            }
        }

        public double SelectedArea
        {
            get
            {
                return this._dSelectedArea;
            }
        }

        public double ResultArea
        {
            get
            {
                return this._dResultArea;
            }
        }

        #endregion

        #region functions

        /// <summary>
        /// Asks the map for a foreground-phase partial refresh. That refresh raises
        /// m_viewEvents_AfterDraw, which recomputes and draws the preview point. It always returns
        /// true.
        /// </summary>
        public bool DrawPreview()
        {
            ESRI.ArcGIS.Carto.IActiveView view = (ESRI.ArcGIS.Carto.IActiveView)_editor.Map;
            if (view != null)
                view.PartialRefresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground, null, null);
            return true;
        }

        #endregion

        #region IEditTool Members

        /// <summary>
        /// Hands the hook to EditToolHook.Attach, which fills the application, editor and both
        /// event sources and subscribes the five handlers defined in this class.
        /// </summary>
        public void OnCreate(object hook)
        {
            EditToolHook.Attach(hook, out _app, out _editor, out m_editEvents, out m_viewEvents,
                m_editEvents_OnStartEditing, m_editEvents_OnStopEditing, m_editEvents_OnSelectionChanged,
                m_editEvents_OnCurrentLayerChanged, m_viewEvents_AfterDraw);
        }

        /// <summary>
        /// The form is shown only when the license checkout succeeds. CheckoutLicense updates
        /// _checkedout by reference so OnStopEditing knows whether to check the license back in.
        /// The factory lambda is given to ShowForm to build a form when one is needed.
        /// </summary>
        public void OnClick()
        {
            if (EditToolHook.CheckoutLicense(_moduleId, ref _checkedout))
                _form = EditToolHook.ShowForm(_form, () => new WellSpottingToolForm(this));
        }

        /// <summary>
        /// Deactivating the tool hides the form instead of closing it, and HideForm's result
        /// decides whether ArcMap may deactivate the tool.
        /// </summary>
        public bool Deactivate()
        {
            return EditToolHook.HideForm(_form);
        }

        public object EventSource
        {
            get { return null; }
        }

        /// <summary>
        /// ArcMap reads an integer cursor handle. Select-feature mode and the four corner modes
        /// each use a loaded cursor, and any other mode falls back to the arrow handle taken in the
        /// constructor.
        /// </summary>
        public int Cursor
        {
            get
            {
                if (_mode == WellSpottingTool.ToolMode.SelectFeature)
                    return _curSelectFeature.Handle.ToInt32();
                else if (Mode == ToolMode.SelectLowerLeft || Mode == ToolMode.SelectLowerRight ||
                        Mode == ToolMode.SelectUpperLeft || Mode == ToolMode.SelectUpperRight)
                    return _curSelectCornerPost.Handle.ToInt32();
                return m_hCursor.ToInt32();
            }
        }

        public bool OnContextMenu(int x, int y)
        {
            return false;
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

        /// <summary>
        /// The selection is cleared before the license check, so a click on a deactivated tool, or
        /// a click that hits nothing, also removes the preview.
        /// </summary>
        public void OnMouseDown(int button, int shift, int x, int y)
        {
            _selectedFeature = null;

            if (!_activated)
                return;

            //select a feature from a selectable feature layer...
            if (_mode == ToolMode.SelectFeature)
            {
                IFeature feat = null;
                IFeatureLayer featLayer = null;

                // Converts the click from screen pixels to map coordinates, and the editor then
                // builds its search shape around that point.
                IPoint clickPoint = _editor.Display.DisplayTransformation.ToMapPoint(x, y);

                IGeometry searchShape = _editor.CreateSearchShape(clickPoint);
                // The filter uses the search shape only if it is an envelope; otherwise the filter
                // geometry is null.
                IEnvelope envelope = searchShape as IEnvelope;

                ISpatialFilter spatialFilter = new SpatialFilter();
                spatialFilter.Geometry = envelope;
                spatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

                ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UID();
                // Restricts the layer enumeration to layers matching this UID value. Each layer
                // returned is cast to IFeatureLayer, and the false argument means nested layers
                // are not walked into.
                uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
                IEnumLayer enumLayer = _editor.Map.get_Layers(uid, false);
                enumLayer.Reset();
                featLayer = (IFeatureLayer)enumLayer.Next();
                // Stops at the first selectable layer whose search returns a feature, so layer
                // order decides which feature wins when layers overlap. Only the first feature
                // from each cursor is read.
                while (featLayer != null)
                {
                    if (featLayer.Selectable)
                    {
                        IFeatureClass fc = featLayer.FeatureClass;
                        IFeatureCursor featCursor = fc.Search(spatialFilter, false);
                        feat = featCursor.NextFeature();
                        // The feature cursor is released right after reading one feature so the
                        // COM object does not hold the search open.
                        if (Marshal.IsComObject(featCursor))
                            Marshal.ReleaseComObject(featCursor);
                        if (feat != null)
                            break;
                    }
                    featLayer = (IFeatureLayer)enumLayer.Next();
                }
                if (feat != null)
                {
                    // The map selection is replaced, not extended, so at most one feature is
                    // selected by this tool.
                    _editor.Map.ClearSelection();
                    _editor.Map.SelectFeature(featLayer, feat);

                    _selectedFeature = feat;

                    //invalidate the selected feature... next time it will be drawn as feedback...
                    ESRI.ArcGIS.Geodatabase.IInvalidArea invalidArea = new ESRI.ArcGIS.Carto.InvalidAreaClass();
                    invalidArea.Display = _editor.Display;
                    invalidArea.Add(feat);
                    // Invalidating the feature's area in all screen caches makes the next draw
                    // repaint it as feedback.
                    invalidArea.Invalidate((short)esriScreenCache.esriAllScreenCaches);

                    //refresh the map..
                    ESRI.ArcGIS.Carto.IActiveView av = (ESRI.ArcGIS.Carto.IActiveView)_editor.Map;
                    av.PartialRefresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeoSelection, null, null);
                }

                // Called even when nothing was found, so a preview left from an earlier click is
                // cleared.
                DrawPreview();
            }
        }

        public void OnMouseMove(int button, int shift, int x, int y)
        {
        }

        public void OnMouseUp(int button, int shift, int x, int y)
        {
        }

        public void Refresh(int hdc)
        {
        }

        #endregion

        #region ITool Members


        public int Bitmap
        {
            get { return m_hBitmap.ToInt32(); }
        }

        public string Caption
        {
            get
            {
                return "Well Spotting Tool";
            }
        }

        public string Category
        {
            get
            {
                return "MiraVia";
            }
        }

        public bool Checked
        {
            get { return false; }
        }

        /// <summary>
        /// Requires a non-empty edit selection whose first feature has a non-empty polygon shape.
        /// Features after the first are not examined.
        /// </summary>
        bool IsSelectionValid()
        {
            if (_editor.SelectionCount == 0)
                return false;
            IEnumFeature sel = _editor.EditSelection;
            sel.Reset();
            IFeature feat = sel.Next();
            if (feat.Shape.IsEmpty)
                return false;
            if (feat.Shape.GeometryType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                return false;
            return true;
        }
        public bool Enabled
        {
            get
            {
                // The tool is enabled in every editor state except not editing.
                if (_editor.EditState == esriEditState.esriStateNotEditing)
                    return false;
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

        /// <summary>
        /// The license result from VerifyLicense. It gates OnMouseDown and switches Message and
        /// Name to their deactivated texts.
        /// </summary>
        bool _activated;
        public string Message
        {
            get
            {
                if (_activated)
                    return "Spot a well based on distances from section lines";
                else
                    return "(Deactivated) Spot a well based on distances from section lines";
            }
        }

        public string Name
        {
            get
            {
                if (_activated)
                    return "WellSpottingTool";
                else
                    return "WellSpottingTool (deactivated)";
            }
        }

        /// <summary>
        /// Only the foreground phase is handled, and only while a feature is picked. The point is
        /// recomputed from the current _legal text on every such draw, so each redraw raises the
        /// computation events again.
        /// </summary>
        void m_viewEvents_AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.Carto.esriViewDrawPhase phase)
        {
            if (phase != ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground)
                return;

            if (_selectedFeature == null)
                return;

            //create spot preview...
            ESRI.ArcGIS.Geometry.IPoint resultPoint = null;
            if (!CreateFeatureFromSelection(_legal, out resultPoint))
                return;

            //draw the resultant point..
            ESRI.ArcGIS.Display.SimpleMarkerSymbol simpleMarkerSymbol = new ESRI.ArcGIS.Display.SimpleMarkerSymbolClass();
            ESRI.ArcGIS.Display.ISymbol symbol = (ISymbol)simpleMarkerSymbol;
            IRgbColor rgbColor = new RgbColorClass();
            // The preview marker is drawn in red (RGB 200, 0, 0) with the default marker style.
            rgbColor.Red = 200;
            rgbColor.Green = 0;
            rgbColor.Blue = 0;
            simpleMarkerSymbol.Color = rgbColor;

            //highlight the result point
            Display.SetSymbol(symbol);
            Display.DrawPoint(resultPoint);
        }

        /// <summary>
        /// Compares the current tool's name with the activated Name text. When _activated is false,
        /// this tool's Name carries a suffix and the comparison does not match it. Any exception
        /// from reading the current tool counts as not current.
        /// </summary>
        private bool IAmCurrentTool()
        {
            try
            {
                if (_app.CurrentTool == null)
                    return false;
                else if (_app.CurrentTool.Name == "WellSpottingTool")
                    return true;
            }
            catch { }
            return false;
        }
        private void m_editEvents_OnSelectionChanged()
        {
        }
        /// <summary>
        /// A new form is built each time editing starts, but it is shown only if this tool is
        /// already the active one.
        /// </summary>
        private void m_editEvents_OnStartEditing()
        {
            _form = new WellSpottingToolForm(this);
            if (IAmCurrentTool())
                _form.Show();
        }
        /// <summary>
        /// Closes the form and drops the picked feature. A checked-out license is checked back in
        /// only when the license is floating, and only then is _checkedout reset.
        /// </summary>
        private void m_editEvents_OnStopEditing(bool save)
        {
            _form.Close();
            _selectedFeature = null;

            if (_checkedout)
            {
                LorraVex.LicenseManager lm = new LorraVex.LicenseManager();
                if (lm.IsFloatingLicense)
                {
                    lm.CheckinLicense(_moduleId, false);
                    _checkedout = false;
                }
            }
        }

        public string Tooltip
        {
            get { return "Spot a well based on distances from section lines"; }
        }

        #endregion

        #region COM Registration Function(s)

        /// <summary>
        /// Removing the three registrations before adding them again keeps repeated registration
        /// from leaving duplicate category entries.
        /// </summary>
        [ComRegisterFunction()]
        static void Register(String regKey)
        {
            try
            {
                // First, make sure that the tool is no longer registered as an MxCommand,
                // an ExtensionCommand, or an EditTask.
                MxCommands.Unregister(regKey);
                EditorExtensions.Unregister(regKey);
                EditTasks.Unregister(regKey);

                // Register the tool as an MxCommand, an ExtensionCommand and an EditTask
                MxCommands.Register(regKey);
                EditorExtensions.Register(regKey);
                EditTasks.Register(regKey);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Removes the tool from the same three component categories that Register adds it to.
        /// </summary>
        [ComUnregisterFunction()]
        public static void Unregister(String regKey)
        {
            try
            {
                // Unregister the tool
                MxCommands.Unregister(regKey);
                EditorExtensions.Unregister(regKey);
                EditTasks.Unregister(regKey);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        #endregion


        /// <summary>
        /// Convenience overload that writes the attribute pairs held in AttributeValues.
        /// </summary>
        public bool SaveGeometry(ESRI.ArcGIS.Geometry.IPoint resultPoint,
                string sDescription)
        {
            return SaveGeometry(resultPoint, sDescription, _attrValues);
        }
        public bool SaveGeometry( ESRI.ArcGIS.Geometry.IPoint resultPoint, 
                string sDescription, NameValueCollection attrValues)
        {
            // The editor is cast to IEditLayers to reach the current target layer.
            IEditLayers editLayers = (IEditLayers)_editor;


            // Three checks must pass before any edit is made: an edit layer is selected, the
            // current layer is available and its shape type is point. Each failure shows a message
            // and returns false without starting an operation.
            if (!LayerUtil.VerifyEditLayerSelected(_editor))
            {
                MessageBox.Show("Please select a target layer.");
                return false;
            }

            IFeatureLayer featLayer = editLayers.CurrentLayer;
            if (featLayer == null)
            {
                MessageBox.Show("Unable to obtain a handle to the target layer. Please make sure that you are editing a point layer.");
                return false;
            }
            if (featLayer.FeatureClass.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
            {
                MessageBox.Show("Features can only be created for point layers. The current edit layer is not a point layer.");
                return false;
            }
            try
            {
                // A failure to start the operation is swallowed, and the feature is still created.
                _editor.StartOperation();
            }
            catch (System.Exception)
            {
            }

            IFeature newFeature = editLayers.CurrentLayer.FeatureClass.CreateFeature();
            newFeature.Shape = resultPoint;

            //set the attribute values
            if (attrValues != null)
            {
                // Keys with no matching field are skipped. For a key added twice,
                // NameValueCollection's indexer returns the values joined by commas; for example
                // "A" and "B" give "A,B", and that combined string is what gets validated.
                for (int x = 0; x < attrValues.Count; x++)
                {
                    string fieldName = attrValues.GetKey(x);
                    string fieldValue = attrValues[x];

                    int fieldIndex = newFeature.Fields.FindField(fieldName);
                    if (fieldIndex != -1)
                    {
                        IField field = newFeature.Fields.get_Field(fieldIndex);
                        // A value is written only if both the field's own CheckValue and
                        // ArcUtil.VerifyFieldValue accept it.
                        if (field.CheckValue(fieldValue)
                            && ArcUtil.VerifyFieldValue(field, fieldValue))
                        {
                            newFeature.set_Value(fieldIndex, fieldValue);
                        }
                        else
                        {
                            DialogResult res = MessageBox.Show("The value [" + fieldValue + "] for field [" +
                                fieldName + "] is not valid for field type [" + field.Type.ToString() + "].\r\n" +
                                "Would you like to save the feature with the default value for this field?",
                                    "Invalid value", MessageBoxButtons.YesNoCancel);
                            // Yes keeps the field's default by skipping set_Value. No or Cancel
                            // aborts the whole edit operation, so the new feature and the values
                            // set so far are discarded and false is returned.
                            if (res != DialogResult.Yes)
                            {
                                if (res == DialogResult.Cancel || res == DialogResult.No)
                                {
                                    _editor.AbortOperation();
                                    return false;
                                }
                                else
                                    continue;
                            }
                        }
                    }
                }
            }

            //set the WDesc field... by default..
            int nDescIdx = newFeature.Fields.FindField("WDESC");
            if (nDescIdx != -1)
            {
                IField field = newFeature.Fields.get_Field(nDescIdx);
                if (field.CheckValue(sDescription))
                {
                    newFeature.set_Value(nDescIdx, sDescription);
                }
            }

            // The feature is stored before StopOperation closes the edit operation under the name
            // shown in the undo list.
            newFeature.Store();
            _editor.StopOperation("Create WSpot");

            //invalidate the created feature... next time it will be drawn as feedback...
            ESRI.ArcGIS.Geodatabase.IInvalidArea invalidArea = new ESRI.ArcGIS.Carto.InvalidAreaClass();
            invalidArea.Display = _editor.Display;
            invalidArea.Add(newFeature);
            invalidArea.Invalidate((short)esriScreenCache.esriAllScreenCaches);

            //refresh the map..
            ESRI.ArcGIS.Carto.IActiveView av = (ESRI.ArcGIS.Carto.IActiveView)_editor.Map;
            av.PartialRefresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewGeoSelection, null, null);

            return true;
        }
        /// <summary>
        /// The mode is kept only through the CuttingMode property, which redraws the preview when
        /// it changes.
        /// </summary>
        public enum CuttingModeEnum
        {
            Equal = 0,
            Rule2640NW = 1,
            Rule2640NE = 2,
            Rule2640SW = 3,
            Rule2640SE = 4,
            Rule2640E = 5,
            Rule2640W = 6,
            Rule2640N = 7,
            Rule2640S = 8,

        }


        /// <summary>
        /// Select-feature mode picks polygons on a click. The four corner modes only change the
        /// cursor in this class.
        /// </summary>
        public enum ToolMode
        {
            SelectFeature = 0,
            SelectUpperLeft = 1,
            SelectUpperRight = 2,
            SelectLowerLeft = 3,
            SelectLowerRight = 4
        }
        /// <summary>
        /// Reports 1 when a feature is picked and 0 otherwise, because the tool keeps at most one
        /// picked feature.
        /// </summary>
        public int SelectedFeatureCount
        {
            get
            {
                if (_selectedFeature == null)
                    return 0;
                return 1;
            }
        }
        /// <summary>
        /// Returns false with a null point when nothing is picked. Otherwise it passes the picked
        /// feature and the text to the feature overload.
        /// </summary>
        public bool CreateFeatureFromSelection(string sLegalDesc, out ESRI.ArcGIS.Geometry.IPoint resultPoint)
        {
            resultPoint = null;

            // If there is no selected feature then return false.
            if (_selectedFeature == null)
                return false;

            if (!CreateFeatureFromDescription(_selectedFeature, sLegalDesc, out resultPoint))
                return false;

            return true;
        }
        /// <summary>
        /// Accepts only features whose shape is a polygon with at least one exterior ring. A
        /// non-polygon shape becomes null under the as-cast, and the resulting exception is caught
        /// and returns false.
        /// </summary>
        public bool CreateFeatureFromDescription(IFeature feature, string sLegalDesc, out ESRI.ArcGIS.Geometry.IPoint resultPoint)
        {
            _dResultArea = _dSelectedArea = 0;
            resultPoint = null;

            // An empty description is replaced with a zero offset, "N0Feet E0Feet". A null
            // description is passed on unchanged.
            if ( sLegalDesc == "" )
                sLegalDesc = "N0Feet E0Feet";

            ESRI.ArcGIS.Geometry.IPolygon sourcePoly = null;
            try
            {
                sourcePoly = feature.Shape as IPolygon;
                if (sourcePoly.ExteriorRingCount == 0)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return CreateFeatureFromDescription(sourcePoly, sLegalDesc, out resultPoint);
        }
        /// <summary>
        /// The computation itself is SectionData.CalculateSectionPoint. Any exception from it, from
        /// the event handlers or from a null polygon is caught and returns false with a null point,
        /// and AfterComputation is skipped.
        /// </summary>
        public bool CreateFeatureFromDescription(IPolygon sourcePoly, string sLegalDesc, out IPoint resultPoint)
        {
            try
            {
                if (BeforeComputation != null)
                    BeforeComputation(this, null);

                _dResultArea = _dSelectedArea = 0;
                resultPoint = null;

                if (sourcePoly.ExteriorRingCount == 0)
                {
                    return false;
                }
                resultPoint = SectionData.CalculateSectionPoint(sourcePoly, sLegalDesc);

                if (AfterComputation != null)
                    AfterComputation(this, null);
                return true;
            }
            catch (Exception)
            {
                resultPoint = null;
                return false;
            }
        }

        /// <summary>
        /// Flashes a geometry by drawing it twice with a NOT-XOR pen. The first draw shows it, and
        /// the second draw over the same pixels restores them. Each draw is followed by a 200 ms
        /// pause on the calling thread.
        /// </summary>
        private void FlashGeometry(ESRI.ArcGIS.Geometry.IGeometry pGeo)
        {
            // get active view's screendisplay
            IScreenDisplay pScreenDisplay = _editor.Display;

            // set flash colour 
            IRgbColor pColor = new RgbColorClass();
            pColor.Green = 150;

            // set up our time delay variables
            const int flashDelayMs = 200;
            int lngTimeDelay = flashDelayMs;
            int shtNumberOfTimes = 2;
            // store initial cacheMode for later restore
            short shtInitialCacheMode = pScreenDisplay.ActiveCache;

            pScreenDisplay.ActiveCache = (short)esriScreenCache.esriNoScreenCache;

            pScreenDisplay.StartDrawing(pScreenDisplay.hDC, (short)esriScreenCache.esriNoScreenCache);

            ISymbol pSymbol = null;
            // get the shape of the geometry and create the relative symbol
            switch (pGeo.GeometryType)
            {
                case esriGeometryType.esriGeometryPolyline:
                    {
                        ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
                        // set line NOT XOR mode
                        pSymbol = (ISymbol)pLineSymbol;
                        pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
                        pLineSymbol.Color = pColor;
                        // The line width comes from shtNumberOfTimes, so flashed lines are 2 units
                        // wide.
                        int nWidth = shtNumberOfTimes;
                        pLineSymbol.Width = nWidth;
                        pScreenDisplay.SetSymbol(pSymbol);
                        pScreenDisplay.DrawPolyline(pGeo);
                        System.Threading.Thread.Sleep(lngTimeDelay);
                        pScreenDisplay.DrawPolyline(pGeo);
                        System.Threading.Thread.Sleep(lngTimeDelay);
                    }
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    {
                        ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass();
                        // set polygon NOT XOR mode
                        pSymbol = (ISymbol)pFillSymbol;
                        pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
                        pFillSymbol.Color = pColor;
                        pScreenDisplay.SetSymbol(pSymbol);
                        pScreenDisplay.DrawPolygon(pGeo);
                        System.Threading.Thread.Sleep(lngTimeDelay);

                        pScreenDisplay.DrawPolygon(pGeo);
                        System.Threading.Thread.Sleep(lngTimeDelay);
                    }
                    break;
                // For geometry types other than polyline, polygon and point, no case matches,
                // nothing is drawn and only the start and finish calls run.
                case esriGeometryType.esriGeometryPoint:
                    {
                        // what if the shape is a point?
                        ISimpleMarkerSymbol pMarkerSymbol = new SimpleMarkerSymbolClass();
                        // set marker NOT XOR mode
                        pSymbol = (ISymbol)pMarkerSymbol;
                        pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
                        pMarkerSymbol.Color = pColor;
                        pScreenDisplay.SetSymbol(pSymbol);
                        pScreenDisplay.DrawPoint(pGeo);
                        System.Threading.Thread.Sleep(lngTimeDelay);
                        pScreenDisplay.DrawPoint(pGeo);
                        System.Threading.Thread.Sleep(lngTimeDelay);
                    }
                    break;
            }

            pScreenDisplay.FinishDrawing();

            // restore cacheMode
            pScreenDisplay.ActiveCache = shtInitialCacheMode;
        }

        /// <summary>
        /// Builds a projected system in feet whose first parameter is the central meridian at the
        /// middle of the envelope's X range. For example, XMin -98 and XMax -97 give -97.5. The
        /// second parameter is set to the middle of the Y range.
        /// </summary>
        private ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem CreateProjectedCoordinateSystem(
            ESRI.ArcGIS.Geometry.IEnvelope envelopeWGS84)
        {
            ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 spatRefFact =
                new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();

            ESRI.ArcGIS.Geometry.IProjectionGEN equidistantProj = spatRefFact.CreateProjection(43032)
            as ESRI.ArcGIS.Geometry.IProjectionGEN;

            ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem wgs84GeoCS =
                spatRefFact.CreateGeographicCoordinateSystem(
                (int)ESRI.ArcGIS.Geometry.esriSRGeoCSType.esriSRGeoCS_WGS1984);

            ESRI.ArcGIS.Geometry.ILinearUnit footUnit = spatRefFact.CreateUnit(
                (int)ESRI.ArcGIS.Geometry.esriSRUnitType.esriSRUnit_Foot)
            as ESRI.ArcGIS.Geometry.ILinearUnit;


            // The projection is defined with exactly these two parameters, and the parameter array
            // is passed to Define as an object.
            ESRI.ArcGIS.Geometry.IParameter[] myParams = new ESRI.ArcGIS.Geometry.IParameter[2];

            myParams[0] = spatRefFact.CreateParameter((int)ESRI.ArcGIS.Geometry.esriSRParameterType.esriSRParameter_CentralMeridian);
            myParams[0].Value = (envelopeWGS84.XMin + envelopeWGS84.XMax) / 2.0;

            myParams[1] = spatRefFact.CreateParameter(100020);
            myParams[1].Value = (envelopeWGS84.YMin + envelopeWGS84.YMax) / 2.0;

            ESRI.ArcGIS.Geometry.IProjectedCoordinateSystemEdit edit = new ESRI.ArcGIS.Geometry.ProjectedCoordinateSystemClass();

            object name = "MiraVia Custom System";
            object alias = "TB_CCS";
            object abbreviation = "TB_CCS";
            object remarks = "Used internally by MiraVia tools";
            object usage = "This coordinate system should not be used outside of the MiraVia tools";

            object geographicCoordinatesMBR = wgs84GeoCS;
            object linearUnits = footUnit;
            object projection = equidistantProj;
            object parameters = myParams;
            edit.Define(
                ref name, ref alias, ref abbreviation,
                ref remarks, ref usage,
                ref geographicCoordinatesMBR,
                ref linearUnits,
                ref projection, ref parameters);

            // construct the default resolution and set the CCS XY tolerance
            ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem ccs = (ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem)edit;
            ESRI.ArcGIS.Geometry.ISpatialReference myRef = ccs as ESRI.ArcGIS.Geometry.ISpatialReference;

            ESRI.ArcGIS.Geometry.ISpatialReferenceResolution ccsRes = myRef as
                ESRI.ArcGIS.Geometry.ISpatialReferenceResolution;

            // The XY tolerance is in the system's linear unit, so 10.0 means 10 feet.
            const double ResTol = 10.0;
            try
            {
                // If building the resolution from the horizon fails, the error is ignored and only
                // the tolerance below is set.
                ccsRes.ConstructFromHorizon();
                ccsRes.SetDefaultXYResolution();
            }
            catch (Exception)
            { }

            ESRI.ArcGIS.Geometry.ISpatialReferenceTolerance ccsTol = myRef as
                ESRI.ArcGIS.Geometry.ISpatialReferenceTolerance;

            ccsTol.XYTolerance = ResTol;

            return ccs;
        }
        /// <summary>
        /// Projects the polygon in place into a custom system centered on its own extent. It always
        /// returns true; projection errors surface as exceptions.
        /// </summary>
        private bool TransformCoordinatesToCCS(ESRI.ArcGIS.Geometry.IPolygon polygon)
        {
            //transform the polygon to a custom projected co-ordsys centered on its WGS84 extent, measured in feet...
            ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 spatRefFact = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass();
            ESRI.ArcGIS.Geometry.ISpatialReference wgs84GeoCS = spatRefFact.CreateSpatialReference(
                (int)esriSRGeoCSType.esriSRGeoCS_WGS1984);

            // The envelope is cloned before it is projected to WGS 1984, so the projection changes
            // only the copy.
            ESRI.ArcGIS.Geometry.IEnvelope envelopeWGS84 = (ESRI.ArcGIS.Geometry.IEnvelope)
                ((ESRI.ArcGIS.esriSystem.IClone)polygon.Envelope).Clone();
            envelopeWGS84.Project(wgs84GeoCS);

            IProjectedCoordinateSystem ccs = this.CreateProjectedCoordinateSystem(envelopeWGS84);
            IGeometry2 geometry = (IGeometry2)polygon;
            geometry.Project(ccs);

            return true;
        }
        /// <summary>
        /// Projects the polygon in place to the given spatial reference and always returns true.
        /// </summary>
        private bool TransformCoordinatesFromCCS(ESRI.ArcGIS.Geometry.IPolygon polygon, ESRI.ArcGIS.Geometry.ISpatialReference dstSR)
        {
            //transform polygon from CCS back to original co-ordsys
            IGeometry2 geometry = (IGeometry2)polygon;
            geometry.Project(dstSR);

            return true;
        }
        /// <summary>
        /// Works only when exactly one feature is in the edit selection. The extent is scaled as a
        /// ratio by 1.1 around its center, so a 1000 ft wide feature is shown 1100 ft wide before
        /// the full view refresh.
        /// </summary>
        public void ZoomTo()
        {
            IActiveView view = (IActiveView)_editor.Map;
            IEnumFeature sel = _editor.EditSelection;
            if (_editor.SelectionCount != 1)
                return;
            sel.Reset();
            IFeature f = sel.Next();
            IEnvelope env = f.Extent;
            env.Expand(1.1, 1.1, true);
            view.Extent = env;
            view.Refresh();
        }
        /// <summary>
        /// Static, so this re-entry guard is shared by every instance of the tool in the process.
        /// </summary>
        static bool _disableOnCurrentLayerChanged = false;
        /// <summary>
        /// Sets the guard while looking up the selected edit layer, so a nested run of this handler
        /// during the lookup returns at once. A failed lookup counts as no layer.
        /// SourceLayerChanged is raised only when a layer is found.
        /// </summary>
        private void m_editEvents_OnCurrentLayerChanged()
        {
            if (_disableOnCurrentLayerChanged)
                return;
            _disableOnCurrentLayerChanged = true;
            ESRI.ArcGIS.Carto.ILayer layer = null;
            try
            {
                layer = LayerUtil.GetSelectedEditLayer(_editor);
            }
            catch { }
            _disableOnCurrentLayerChanged = false;
            if (layer == null)
                return;
            if (SourceLayerChanged != null)
                SourceLayerChanged(this, null);
        }


    
    }
}
