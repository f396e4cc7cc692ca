/*
 * Implements an ArcMap editor tool that clips a clicked polygon feature down to the parcel named
 * by a legal description, previews the result on the map and can store it as a new feature. A
 * click in SelectFeature mode keeps the first hit feature in _selectedFeature. Each foreground
 * redraw then recomputes and draws the clipped polygon and its four corner posts.
 * CreateFeatureFromDescription projects a clone of the source into a feet-based projected system
 * centred on its extent and runs each description part's commands through CutPolygon. It unions
 * the kept parts, subtracts the subtract parts and projects the result back. The cutters share one
 * CornerInfo that each cut rewrites, so the next command works from the new corners, and
 * SaveGeometry writes a result into the current edit layer inside one edit operation.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Reflection;


using ESRI.ArcGIS;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;

using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Display;

using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geometry;	
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace ArcMiraViaTools
{
	[
		ProgId("MiraViaArc.QuarteringTool"),
		Guid("5636D564-AADA-4bea-8A84-921DE1DEB6A6"),
		ClassInterface(ClassInterfaceType.None)
	]

	public partial class QuarteringTool : IEditTool, ITool, ICommand
	{	
		/// <summary>
		/// Serves as the license module key, as the tool Name while activated, and as the name
		/// IAmCurrentTool compares against.
		/// </summary>
		const string _moduleId = "QuarteringTool";

		private IApplication _app;
		private IEditor _editor;
		private IEditEvents_Event m_editEvents;
		private IActiveViewEvents_Event m_viewEvents;
		/// <summary>
		/// Area of the source polygon after it is projected into the custom feet-based system, so
		/// it is in square feet; CreateFeatureFromDescription resets it to 0 on every call.
		/// </summary>
		private double _dSelectedArea;
		/// <summary>
		/// Area of the clipped result, measured in the custom system before it is projected back;
		/// it stays 0 when a computation fails before that point.
		/// </summary>
		private double _dResultArea;
		private System.Drawing.Bitmap m_bitmap;
		/// <summary>
		/// GDI handle made from m_bitmap and returned by Bitmap; the finalizer deletes it when
		/// nonzero.
		/// </summary>
		private IntPtr m_hBitmap;
		private System.Windows.Forms.Cursor m_cursor;
		/// <summary>
		/// Arrow cursor handle that Cursor returns for modes without a dedicated cursor.
		/// </summary>
		private IntPtr m_hCursor;
		/// <summary>
		/// Created anew on every OnStartEditing and closed in OnStopEditing.
		/// </summary>
		private QuarteringToolForm _form;
		private ToolMode _mode;
		/// <summary>
		/// Read and cleared only in OnStopEditing, where a floating license is checked back in.
		/// </summary>
		private bool _checkedout;
		private CuttingModeEnum _cutMode;
		/// <summary>
		/// Current corner posts. When corners are auto-calculated, the foreground redraw overwrites
		/// them; when they are user-defined, CreateFeatureFromDescription starts from a clone of
		/// them.
		/// </summary>
		private CornerInfo _cornerInfo;
		/// <summary>
		/// Stored inverted behind AutoCalculateCornerPosts; true means _cornerInfo is used as given
		/// and never recalculated.
		/// </summary>
		private bool _bUserDefinedCorners;
		private System.Windows.Forms.Cursor _curSelectFeature;
		private System.Windows.Forms.Cursor _curSelectCornerPost;
		/// <summary>
		/// Set by VerifyLicense. It gates OnMouseDown and changes the text of Message and Name.
		/// </summary>
		private bool _activated;
		private bool _licenseVerified;
		 
		/// <summary>
		/// Raised only on the successful path of CreateFeatureFromDescription(IPolygon, ...), after
		/// the result is projected back.
		/// </summary>
		public event EventHandler AfterComputation;
		/// <summary>
		/// Raised at the start of every CreateFeatureFromDescription(IPolygon, ...) call, before
		/// any validation, so it fires even for calls that then return false.
		/// </summary>
		public event EventHandler BeforeComputation;
		/// <summary>
		/// Raised from the foreground redraw each time corners are auto-calculated.
		/// </summary>
		public event EventHandler CornerPostsChanged;
		/// <summary>
		/// Raised after the edit layer changes and a selected edit layer can be found.
		/// </summary>
		public event EventHandler SourceLayerChanged;
		/// <summary>
		/// Raised by OnMouseDown with the picked feature as sender and null arguments.
		/// </summary>
		public event EventHandler SelectedFeatureChanged;

		/// <summary>
		/// Only SelectFeature changes click behaviour in this class; the four corner modes only
		/// choose which cursor handle Cursor returns.
		/// </summary>
		public enum ToolMode { SelectFeature, SelectUpperLeft, SelectUpperRight, SelectLowerLeft, SelectLowerRight };
		/// <summary>
		/// Starts out activated and clears _activated if the license is expired or this module is
		/// not activated. An exception is shown in a message box and leaves _activated at whatever
		/// value was last assigned.
		/// </summary>
		private void VerifyLicense()
		{
			try
			{
				_activated = true;
				LorraVex.LicenseManager lm = new LorraVex.LicenseManager();

				bool isExpired = lm.IsExpired();
                if (isExpired)
                {
                    _activated = false;

                }

				if(!lm.IsModuleActivate(_moduleId))
                {
                    _activated = false;
				}
                // Usage is posted whether or not the module ended up activated.
                lm.PostUsage(_moduleId);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error: " + ex.Message);
			}
		}
 
		/// <summary>
		/// Holds the message of the last exception caught by CreateFeatureFromDescription; only the
		/// constructor clears it, so it can be stale after a later successful run.
		/// </summary>
		public string LastError { get; private set; }

		/// <summary>
		/// Loads two boolean settings from configuration, writing the default back when a setting
		/// is missing or unparsable. For example, a stored "yes" makes Boolean.Parse throw, so
		/// NotifySave becomes true and true is saved. It then checks the license and loads the
		/// toolbar bitmap and cursors, logging any failure instead of throwing.
		/// </summary>
		public QuarteringTool()
		{
			try
			{
				LastError = "";
				try
				{

					if (MiraViaCommon.Configuration.GetValue("QT_SaveNotify") != null)
					{
						object o = MiraViaCommon.Configuration.GetValue("QT_SaveNotify");
						NotifySave = Boolean.Parse(o.ToString());
					}
					else
					{
						MiraViaCommon.Configuration.SetValue("QT_SaveNotify", true);
						NotifySave = true;
					}
				}
				catch
				{
					NotifySave = true;
					MiraViaCommon.Configuration.SetValue("QT_SaveNotify", true);
				}

				try
				{
					if (MiraViaCommon.Configuration.GetValue("QT_UseSelectedAttributes") != null)
					{
						object o = MiraViaCommon.Configuration.GetValue("QT_UseSelectedAttributes");
						UseSelectedAttributes = Boolean.Parse(o.ToString());
					}
					else
					{
						MiraViaCommon.Configuration.SetValue("QT_UseSelectedAttributes", false);
						UseSelectedAttributes = false;
					}
				}
				catch
				{
					UseSelectedAttributes = false;
					MiraViaCommon.Configuration.SetValue("QT_UseSelectedAttributes", false);
				}

				// Runs before the image resources load, so _activated is already set if a later
				// resource step throws.
				VerifyLicense();

				m_bitmap = Properties.Resources.QuarteringTool;
				// The colour of pixel (1,1) is treated as the background and made transparent.
				m_bitmap.MakeTransparent(m_bitmap.GetPixel(1, 1));
				m_hBitmap = m_bitmap.GetHbitmap();
				m_cursor = Cursors.Arrow;
				m_hCursor = m_cursor.Handle;

				try
				{
					// A cursor that fails to load is logged, and the field stays null.
					_curSelectFeature = new System.Windows.Forms.Cursor(new MemoryStream(Resource.SelectFeature));
					_curSelectCornerPost = new System.Windows.Forms.Cursor(new MemoryStream(Resource.SelectFeature));
				}
				catch(Exception ex)
				{
					Log.AddEntry("QuarteringTool:: Exception - " + ex.Message);
				}
			}
			catch (Exception ex)
			{
				Log.AddEntry("QuarteringTool:: Exception - " + ex.Message);
			}
		}
	
		/// <summary>
		/// Releases the GDI bitmap and cursor handles and the two custom cursors; any error is
		/// reported in a message box rather than thrown from the finalizer.
		/// </summary>
		~QuarteringTool()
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
			catch (Exception ex)
			{
				MessageBox.Show("Quartering Tool Exception (Cleanup): "+ex.Message);
			}
		}

		public IApplication Application
		{
			get
			{
				return _app;
			}
		}

		public IEditor Editor
		{
			get
			{
				return _editor;
			}
		}

		/// <summary>
		/// Storing a new mode has no other side effect; assigning the current value does nothing.
		/// </summary>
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

        public enum CuttingModeEnum
        {
          Equal,
          Rule2640NW,
          Rule2640NE,
          Rule2640SW,
          Rule2640SE,
          Rule2640E,
          Rule2640W,
          Rule2640N,
          Rule2640S
        }

        /// <summary>
        /// Changing the rule triggers DrawPreview, so the next foreground redraw recomputes the
        /// preview with the new cutting rule.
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

        /// <summary>
        /// Returns a clone so callers cannot alter the corners the tool cuts with.
        /// </summary>
        public CornerInfo CornerPosts
		{
			get 
			{ 
				return (CornerInfo)_cornerInfo.Clone(); 
			}
		}

		private string _legal = "";
		private NameValueCollection _attrValues = new NameValueCollection();
		/// <summary>
		/// Maps field names to string values; the two-argument SaveGeometry passes this collection
		/// on to the three-argument overload.
		/// </summary>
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
		/// Setting this to false stops the foreground redraw from recalculating corners, and cuts
		/// then start from whatever _cornerInfo holds.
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

		/// <summary>
		/// The description the foreground preview computes with on every redraw.
		/// </summary>
		public string Legal
		{
			get { return _legal; }

			set { _legal = value; }
		}

		public double SelectedArea
		{
			get
			{
				return _dSelectedArea;
			}
		}

		public double ResultArea
		{
			get
			{
				return _dResultArea;
			}
		}

		/// <summary>
		/// Invalidates the foreground phase over the whole view (null data and envelope); the
		/// redraw of that phase is what m_viewEvents_AfterDraw handles to draw the preview. It
		/// returns true in every case.
		/// </summary>
		public bool DrawPreview()
		{
			IActiveView pAV = (IActiveView)_editor.Map;
			if (pAV != null)
				pAV.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
			return true;
		}

		#region IEditTool Members

		public object EventSource
		{
			get { return null; }
		}

		/// <summary>
		/// Chooses the cursor handle by mode: the feature cursor for SelectFeature, the corner-post
		/// cursor for the four corner modes, and otherwise the arrow.
		/// </summary>
		public int Cursor
		{
			get
			{
				if (_mode == ToolMode.SelectFeature)
				{
					return _curSelectFeature.Handle.ToInt32();
				}
				else if (Mode == ToolMode.SelectLowerLeft ||
					Mode == ToolMode.SelectLowerRight ||
					Mode == ToolMode.SelectUpperLeft ||
					Mode == ToolMode.SelectUpperRight)
				{

					return _curSelectCornerPost.Handle.ToInt32();	// select corner post
				}

				return (int)m_hCursor;
			}
		}

		public bool OnContextMenu(int X, int Y)
		{
			return false;
		}

		public void OnDblClick()
		{
		}

		public void OnKeyDown(int keyCode, int Shift)
		{
		}

		public void OnKeyUp(int keyCode, int Shift)
		{
		}

		private IFeature _selectedFeature = null;
		/// <summary>
		/// Clears the current pick first, so a miss or a deactivated license leaves no selected
		/// feature. In SelectFeature mode it searches selectable feature layers in map order and
		/// keeps the first feature whose geometry intersects the editor's search shape around the
		/// click. The button and shift state are ignored.
		/// </summary>
		public void OnMouseDown(int Button, int Shift, int X, int Y)
		{
			_selectedFeature = null;

			if (!_activated)
				return;

			if (_mode == ToolMode.SelectFeature)
			{
				IFeature selFeature = null;
				IFeatureLayer selFLayer = null;
				IPoint point = _editor.Display.DisplayTransformation.ToMapPoint(X, Y);
				// The editor builds the search shape from its search tolerance around the map
				// point, and it is used as an envelope filter.
				IGeometry searchShape = _editor.CreateSearchShape(point);
				IEnvelope env = searchShape as IEnvelope;
				ISpatialFilter pSpatialFilter = new SpatialFilterClass();
				pSpatialFilter.Geometry = env;
				pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

				UID uid = new UIDClass();
				uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";//IFeatureLayer

				// Passing true also walks into group layers, so nested feature layers are
				// searched.
				IEnumLayer pEnumLayer = _editor.Map.get_Layers(uid, true);
				pEnumLayer.Reset();
				selFLayer = (IFeatureLayer)pEnumLayer.Next();

				while (selFLayer != null)
				{
					// Layers that are not selectable are skipped; the loop stops at the first
					// layer that yields a hit, so later layers are never searched.
					if (selFLayer.Selectable == true)
					{
						IFeatureClass pFeatureClass = selFLayer.FeatureClass;
						IFeatureCursor pFeatureCursor = pFeatureClass.Search(pSpatialFilter, false);
						selFeature = pFeatureCursor.NextFeature();
						// The cursor is released right after the first row is read, so each layer
						// query does not hold the COM cursor open.
						if (Marshal.IsComObject(pFeatureCursor))
							Marshal.ReleaseComObject(pFeatureCursor);
						if (selFeature != null)
							break;
					}

					selFLayer = (IFeatureLayer)pEnumLayer.Next();
				}

				if (selFeature != null)
				{
					// The map selection is replaced by the single picked feature.
					_editor.Map.ClearSelection();
					_editor.Map.SelectFeature(selFLayer, selFeature);
					_selectedFeature = selFeature;
					// Invalidates the feature's area in all screen caches so its selection symbol
					// is redrawn on the partial refresh that follows.
					IInvalidArea shapeArea = new InvalidAreaClass();
					shapeArea.Display = _editor.Display;
					shapeArea.Add(selFeature);
					shapeArea.Invalidate((short)esriScreenCache.esriAllScreenCaches);

					IActiveView pAV = (IActiveView)_editor.Map;

					pAV.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);

					if (SelectedFeatureChanged != null)
						SelectedFeatureChanged(_selectedFeature, null);
				}
				// Runs even when nothing was hit, so a miss clears the previous preview on the
				// next redraw.
				DrawPreview();
			}

		}


		public void OnMouseMove(int Button, int Shift, int X, int Y)
		{
		}

		public void OnMouseUp(int Button, int Shift, int X, int Y)
		{
		}

		public void Refresh(int hdc)
		{
		}
		#endregion
		#region ITool Members

		public int Bitmap
		{
			get
			{ return (int)m_hBitmap; }


		}

		public string Caption
		{
			get
			{ return "Quartering Tool"; }
		}

		public string Category
		{
			get { return "MiraVia"; }
		}

		public bool Checked
		{

			get
			{ return false; }
		}

		/// <summary>
		/// NOTE: Must put a polygon in the select set
		/// </summary>
		private bool IsSelectionValid()
		{
			//check selection
			if (_editor.SelectionCount == 0) //check that there is a selection
				return false;
			IEnumFeature selection = _editor.EditSelection;
			selection.Reset();
			IFeature pFeature = selection.Next();
			if (pFeature.Shape.IsEmpty == true) //check for empty shape
				return false;
			if (pFeature.Shape.GeometryType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon) //check for a polygon
				return false;
			return true;

		}

		/// <summary>
		/// True whenever an edit session is active, regardless of license state or selection.
		/// </summary>
		public bool Enabled
		{
			get
			{
				//check whether there is an active editor
				if (_editor.EditState == esriEditState.esriStateNotEditing)
					return false;
				return true;
			}
		}

		public int HelpContextID { get { return 0; } }

		public string HelpFile { get { return null; } }

		public string Message
		{
			get
			{
				if (_activated)
					return "Create polygon features based on a Township/Range/Section description";
				else
					return "(Deactivated) Create polygon features based on a Township/Range/Section description";

			}
		}

		/// <summary>
		/// When deactivated the name gains a suffix, so it no longer equals _moduleId and
		/// IAmCurrentTool returns false.
		/// </summary>
		public string Name
		{
			get
			{
				if (this._activated)
					return _moduleId;
				else
					return _moduleId + " (deactivated)";
			}
		}

		#endregion


// ReSharper disable InconsistentNaming
		void m_viewEvents_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
// ReSharper restore InconsistentNaming
		{
			// Only the foreground phase draws the preview, which matches the phase DrawPreview
			// invalidates.
			if (phase != esriViewDrawPhase.esriViewForeground)
				return;

			if (_selectedFeature == null)
				return;

			IPolygon previewPolygon = null;
			// Runs the full computation on every foreground redraw, including the
			// Before/AfterComputation events and the area fields. Nothing is drawn if the
			// description fails.
			if (!CreateFeatureFromSelection(_legal, out previewPolygon))
				return;

			IRgbColor color = new RgbColor();
			color.Green = 150;

			ISymbol symbol = null;
			ISimpleFillSymbol sfs = new SimpleFillSymbolClass();
			symbol = (ISymbol)sfs;
			// Not-XOR drawing draws the preview hatch over the map so it stays visible on any
			// background.
			symbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
			sfs.Color = color;
			sfs.Style = esriSimpleFillStyle.esriSFSDiagonalCross;
			Display.SetSymbol(symbol);
			Display.DrawPolygon(previewPolygon);

			IFeature pFeature = _selectedFeature;
			// Works on a clone so projecting it into the custom system leaves the feature's own
			// shape untouched.
			IPolygon pPoly = (IPolygon)((IClone)pFeature.Shape).Clone();

			TransformCoordinatesToCCS(pPoly);

			// Corners are recalculated from the projected clone only in auto mode, and listeners
			// are told the corners changed.
			if (!_bUserDefinedCorners)
			{
				CornerUtil.CalculateCorners(pPoly, ref _cornerInfo);
				if (CornerPostsChanged != null)
					CornerPostsChanged(this, null);
			}
			SimpleMarkerSymbol markerSymbol = new SimpleMarkerSymbolClass();
			symbol = (ISymbol)markerSymbol;
			IRgbColor mcolor = new RgbColor();
			mcolor.Red = 200;
			mcolor.Green = 0;
			mcolor.Blue = 0;
			markerSymbol.Color = mcolor;
			Display.SetSymbol(symbol);

			// Corner posts are held in the custom system, so each is projected into the preview
			// polygon's spatial reference before drawing. That reference is the source feature's,
			// because the result was projected back.
			IPoint point = _cornerInfo.UpperLeft;
			point.Project(previewPolygon.SpatialReference);
			Display.DrawPoint(point);
			point = _cornerInfo.UpperRight;
			point.Project(previewPolygon.SpatialReference);
			Display.DrawPoint(point);
			point = _cornerInfo.LowerLeft;
			point.Project(previewPolygon.SpatialReference);
			Display.DrawPoint(point);
			point = _cornerInfo.LowerRight;
			point.Project(previewPolygon.SpatialReference);
			Display.DrawPoint(point);

			ISimpleLineSymbol lineSymbol = new SimpleLineSymbolClass();
			symbol = lineSymbol;
			IRgbColor lcolor = new RgbColor();
			lcolor.Red = 200;
			lcolor.Green = 0;
			lcolor.Blue = 0;
			lineSymbol.Color = lcolor;
			lineSymbol.Width = 1;
			Display.SetSymbol(symbol);
		}

// ReSharper disable InconsistentNaming
		void m_editEvents_OnSelectionChanged()	// ()
// ReSharper restore InconsistentNaming
		{
		}

		/// <summary>
		/// True only when the application's current tool reports this tool's name; any exception
		/// while asking counts as false.
		/// </summary>
		private bool IAmCurrentTool()
		{
			try
			{
				if (_app.CurrentTool == null)
					return false;
				if (_app.CurrentTool.Name == _moduleId)
					return true;
			}
			catch { }
			return false;
		}

// ReSharper disable InconsistentNaming
		void m_editEvents_OnStartEditing()
// ReSharper restore InconsistentNaming
		{
			// Create the form	
			_form = new QuarteringToolForm(this);
			if (IAmCurrentTool())
				_form.Show();
		}

// ReSharper disable InconsistentNaming
		void m_editEvents_OnStopEditing(bool save)
// ReSharper restore InconsistentNaming
		{
			_form.Close();

			_selectedFeature = null;

			if (_checkedout == true)
			{
				LorraVex.LicenseManager lm = new LorraVex.LicenseManager();
				if (lm.IsFloatingLicense)
				{
					lm.CheckinLicense(_moduleId, false);
					_checkedout = false;
				}
			}

		}


		#region ITool Members


		public string Tooltip
		{
            get
            { return "Create polygon features based on a Township/Range/Section description"; }
        }

		#endregion

		#region "Registry Functions"
        /// <summary>
        /// Each category is unregistered before it is registered, so registering again does not
        /// leave duplicate entries. Errors are shown in a message box instead of failing
        /// registration.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction()]
		static void Register(string regKey)
		{
		  	//First remove it in case it's already registered
			try
			{
				MxCommands.Unregister(regKey);
				EditorExtensions.Unregister(regKey);
				EditTasks.Unregister(regKey);

				//Register control
				MxCommands.Register(regKey);
				EditorExtensions.Register(regKey);
				EditTasks.Register(regKey);
				
			}
			catch(Exception e)
			{
				MessageBox.Show(e.ToString());
			}
		}

        /// <summary>
        /// Removes the class from the same three component categories that Register adds.
        /// </summary>
        [System.Runtime.InteropServices.ComUnregisterFunction()]
		public static void Unregister(string regKey)
		{
			try
			{
				//unregister extension
				MxCommands.Unregister(regKey);
				EditorExtensions.Unregister(regKey);
				EditTasks.Unregister(regKey);

			}
			catch(Exception e)
			{
				MessageBox.Show(e.ToString());
			}
		}
		#endregion

		/// <summary>
		/// Saves using the attribute values held in AttributeValues.
		/// </summary>
		public bool SaveGeometry(IPolygon resultPoly, string sDescription)
		{
			return SaveGeometry(resultPoly, sDescription, _attrValues);
		}

		/// <summary>
		/// When true, a success message box follows each stored feature; the constructor loads it
		/// from configuration with a default of true.
		/// </summary>
		public bool NotifySave
		{
			get;
			set;
		}

		/// <summary>
		/// Loaded from configuration with a default of false, which is written back when the
		/// setting is missing or invalid.
		/// </summary>
		public bool UseSelectedAttributes
		{
			get;
			set;
		}

		/// <summary>
		/// Checks, in order, that the current edit layer is a feature layer with a feature class,
		/// that a target layer is selected and that its shape type is polygon. It then creates a
		/// feature inside an edit operation, applies the attribute values and the description, and
		/// stores the feature. Every failure after the operation starts aborts it and returns
		/// false; success stops the operation under the name "Create QPolygon" and refreshes the
		/// map.
		/// </summary>
		public bool SaveGeometry(IPolygon resultPoly, string sDescription, NameValueCollection attrValues)
		{
			try
			{
				IEditLayers pEditLayers = (IEditLayers)_editor;
				IFeatureLayer pFL = pEditLayers.CurrentLayer as IFeatureLayer;
				if (pFL == null)
				{
					MessageBox.Show("Unable to obtain a handle to the layer. Please make sure you are editing a polygon layer.");
					return false;
				}

				IFeatureClass pFC = pFL.FeatureClass;
				if (pFC == null)
				{
					MessageBox.Show("The Feature Class for the current edit layer is NULL. Looks like ArcMap has a problem.");
					return false;
				}

				bool bEditLayer = LayerUtil.VerifyEditLayerSelected(_editor);
				if (bEditLayer == false)
				{
					MessageBox.Show("Please select a target layer.");
					return false;
				}
				if (pFC.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
				{
					MessageBox.Show("Features can only be created for polygon layers. The current edit layer is not a polygon layer.");
					return false;
				}

				try
				{
					// A failure to start the operation is ignored, and the save continues.
					_editor.StartOperation();
				}
				catch (Exception)
				{
					//Trap the exception, but continue anyway
				}

				IFeature pResultFeat = null;
				try
				{
					pResultFeat = pEditLayers.CurrentLayer.FeatureClass.CreateFeature();
				}
				catch (Exception ex)
				{
					MessageBox.Show("ArcGIS returned an error trying to create a new feature for the target layer: " + ex.Message);
					return false;
				}

				IPolygon pResultPoly = null;
				try
				{
					// A failure here is reported, but the save goes on to the spatial reference
					// step.
					pResultPoly = Utility.ArcClone(resultPoly) as IPolygon;
					pResultPoly.SpatialReference = resultPoly.SpatialReference;
				}
				catch (Exception ex)
				{
					MessageBox.Show("ArcGIS returned an error trying to create copy for new feature in the target layer: " + ex.Message);
					
				}

				ISpatialReference spatialRefReal = null;
				try
				{
					// The target layer must have a spatial reference; a missing one aborts the
					// operation.
					spatialRefReal = Utility.GetSpatialReferenceFromDataset(pFL as IDataset);
					if (spatialRefReal == null)
						throw new Exception("Spatial reference is NULL");
				}
				catch (Exception ex)
				{
					_editor.AbortOperation();
					MessageBox.Show("Unable to obtain spatial reference for target layer. Please verify the layer has an assigned coordinate system: " + ex.Message);
					return false;
				}

				try
				{
					// A projection failure aborts the operation, so the feature created above is
					// rolled back with it.
					pResultPoly.Project(spatialRefReal);
				}
				catch (Exception ex)
				{
					_editor.AbortOperation();
					MessageBox.Show("Unable to project feature to target layer projection. Please verify the projection is valid for the area: " + ex.Message);
					return false;
				}

				pResultFeat.Shape = resultPoly;
				if (attrValues != null)
				{
					// Keys with no matching field are skipped silently. A duplicate key holds one
					// entry whose value is joined with commas: adding NAME=A and NAME=B gives the
					// single value "A,B".
					for (int i = 0; i < attrValues.Count; i++)
					{
						String sFieldName = attrValues.GetKey(i);
						String sValue = attrValues[i];
						int idx = pResultFeat.Fields.FindField(sFieldName);
						if (idx != -1)
						{
							IField pField = pResultFeat.Fields.Field[idx];
							Object oValue = ArcUtil.CreateValueObjectForField(pField, sValue);
							if (pField.CheckValue(oValue) && ArcUtil.VerifyFieldValue(pField, sValue))
								pResultFeat.Value[idx] = oValue;
							else
							{
								DialogResult dr = MessageBox.Show("The value [" + sValue + "] for field [" + sFieldName +"] is not valid for field type [" + pField.Type + "].\r\nWould you like to save the feature with the default value for this field?", "Invalid value", MessageBoxButtons.YesNoCancel);
								// Yes leaves this field at its default and keeps going; No or
								// Cancel abort the whole operation and return false.
								if (dr != DialogResult.Yes)
								{
									if (dr == DialogResult.Cancel || dr == DialogResult.No)
									{
										_editor.AbortOperation();
										return false;
									}
								}
							}
						}
					}
				}

				// The description goes into a field named QDESC when the layer has one and the
				// field accepts the value; otherwise it is skipped without a message.
				int nDescIdx = pResultFeat.Fields.FindField("QDESC");
				if (nDescIdx != -1)
				{
					IField pField = pResultFeat.Fields.Field[nDescIdx];
					if (pField.CheckValue(sDescription))
						pResultFeat.Value[nDescIdx] = sDescription;
				}

				try
				{
					ITopologicalOperator pTopo;
					try
					{
						// A failed simplify is ignored, and Store still runs.
						pTopo = (ITopologicalOperator)pResultFeat.Shape;
						pTopo.Simplify();
					}
					catch
					{
					}
					pResultFeat.Store();
				}
				catch (Exception ex)
				{
					// The layer details are collected before the abort so they can be included in
					// the error message.
					string sInfo = "";
					sInfo += "Name=" + pEditLayers.CurrentLayer.Name + "\r\n";
					sInfo += "SourceType=" + pEditLayers.CurrentLayer.DataSourceType + "\r\n";
					sInfo += "FeatureType=" + pEditLayers.CurrentLayer.FeatureClass.FeatureType + "\r\n";
					sInfo += "ShapeType=" + pEditLayers.CurrentLayer.FeatureClass.ShapeType + "\r\n";
					
					// The operation is aborted before the error is reported.
					_editor.AbortOperation();

					MessageBox.Show("There was a problem saving the feature.\r\nError from data source: " + ex.Message + "\r\nSource Information:\r\n" + sInfo, "Error");
					return false;
				}
				_editor.StopOperation("Create QPolygon");

				// Invalidates the new feature's area in all caches, then refreshes the geography
				// phase so the feature appears.
				IInvalidArea shapeArea = new InvalidAreaClass();
				shapeArea.Display = _editor.Display;
				shapeArea.Add(pResultFeat);
				shapeArea.Invalidate((short)esriScreenCache.esriAllScreenCaches);

				IActiveView pAV = (IActiveView)_editor.Map;

				pAV.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);

				if (NotifySave)
					MessageBox.Show("Feature created in layer " + pFL.Name, "Success");
				return true;
			}
			catch (Exception ex2)
			{
				MessageBox.Show("An unhandled error was encountered trying to save the feature: " + ex2.Message);
				return false;
			}

		}

		/// <summary>
		/// Reports 1 when a feature has been picked by a click and 0 otherwise.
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
		/// Runs the description against the feature picked by the last click; false when nothing is
		/// picked.
		/// </summary>
		public bool CreateFeatureFromSelection(string sLegalDesc, out IPolygon resultPoly)
		{
			resultPoly = null;

			if (_selectedFeature == null)
				return false;

			if (!CreateFeatureFromDescription(_selectedFeature, sLegalDesc, out resultPoly))
				return false;

			return true;
		}

		/// <summary>
		/// Replaces an empty description with "ALL", and returns false without raising any event
		/// when the shape cannot be read as a polygon or has no exterior ring.
		/// </summary>
		public bool CreateFeatureFromDescription(IFeature feature, string sLegalDesc, out IPolygon resultPoly)
		{
			_dResultArea = _dSelectedArea = 0;
			resultPoly = null;
			if (sLegalDesc == "")
				sLegalDesc = "ALL";

			IPolygon pPoly = null;
			try
			{
				pPoly = (IPolygon)feature.Shape;
				if (pPoly.ExteriorRingCount == 0)
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}

			return CreateFeatureFromDescription(pPoly, sLegalDesc, out resultPoly);
		}

		/// <summary>
		/// Clones the source and projects the clone into a custom system measured in feet, then
		/// reads its area. It parses the description and chooses the starting corners. Each part is
		/// cut independently, parts are combined into an add union and a subtract union, and the
		/// subtract union is removed. The result's area is read before it is projected back to the
		/// source's spatial reference. Any exception sets LastError, nulls the result and returns
		/// false without raising AfterComputation.
		/// </summary>
		public bool CreateFeatureFromDescription(IPolygon sourcePoly, string sLegalDesc, out IPolygon resultPoly)
		{
			try
			{
				if (this.BeforeComputation != null)
					BeforeComputation(this, null);

				_dResultArea = _dSelectedArea = 0;
				resultPoly = null;
				if (sLegalDesc == "")
					sLegalDesc = "ALL";

				if (sourcePoly.ExteriorRingCount == 0)
				{
					return false;
				}

				// The clone keeps the caller's polygon unchanged; its original spatial reference
				// is saved for projecting the result back.
				resultPoly = (IPolygon)((IClone)sourcePoly).Clone();
				ISpatialReference spatialRefReal = resultPoly.SpatialReference;
				// Projecting to the feet-based system is what makes distances in feet and acre
				// areas meaningful to the cutters.
				TransformCoordinatesToCCS(resultPoly);

				IArea pArea = (IArea)resultPoly;
				_dSelectedArea = pArea.Area;

				TRSDescription trs = new TRSDescription();
				if (!trs.Parse(sLegalDesc))
				{
					return false;
				}

				// User-defined corners are cloned so the cuts below cannot change _cornerInfo.
				// Auto corners come from the projected polygon, and a failure there is shown in a
				// message box.
				CornerInfo pCorners = new CornerInfo();
				if (_bUserDefinedCorners)
				{
					pCorners = (CornerInfo)_cornerInfo.Clone();
				}
				else
				{
					if (!CornerUtil.CalculateCorners(resultPoly, ref pCorners))
					{
						System.Windows.Forms.MessageBox.Show("Unable to find the corners of the specified polygon");
						return false;
					}
				}

				IGeometry pUnionPoly = null;
				IGeometry pUnionPolySub = null;

				// Every part starts from a fresh clone of the whole polygon and of the starting
				// corners, so one part's cuts never affect another. Within a part, commands narrow
				// the same polygon in order: a sequence N2 then W2 keeps the north half and then
				// that half's west half. The cut after N2 uses the corners N2 rewrote.
				for (int i = 0, cnt = trs.Parts; i < cnt; i++)
				{
					TRSDescriptionPart part = trs.Part(i);

					IClone pClone = (IClone)resultPoly;
					IPolygon p1 = (IPolygon)pClone.Clone();
					CornerInfo pQCorners = (CornerInfo)pCorners.Clone();
					TRSCommandSequence coms = part.CommandSequence;
					// A part whose command sequence is empty adds nothing to either union.
					if (coms.First())
					{
						// iterate thru the components
						do
						{
							string com = coms.Command.Text;
							// cut the poly for each component
							if (!CutPolygon(ref p1, com, ref pQCorners))
							{
								// Any single command that fails makes the whole computation return
								// false.
								return false;
							}
						}
							while (coms.Next());

						// Subtract parts are unioned separately so they can be removed in one
						// difference at the end.
						if (part.Subtract)
						{
							if (pUnionPolySub == null)
								pUnionPolySub = ((IClone)p1).Clone() as IGeometry;
							else
							{
								ITopologicalOperator pTO5 = (ITopologicalOperator)pUnionPolySub;
								pUnionPolySub = pTO5.Union(p1 as IGeometry);
							}
						}
						else
						{
							if (pUnionPoly == null)
								pUnionPoly = ((IClone)p1).Clone() as IGeometry;
							else
							{
								ITopologicalOperator pTO3 = (ITopologicalOperator)pUnionPoly;
								try
								{
									pUnionPoly = pTO3.Union(p1 as IGeometry);
								}
								catch (Exception)
								{
									throw;	// the handler below reports the failure
								}
							}
						}
					}
				}

				// Cut out the subtractions
				resultPoly = (IPolygon)pUnionPoly;
				// The difference is skipped when the subtract union is empty, so a result with
				// only add parts is returned as unioned.
				if (pUnionPolySub != null && ((IPolygon)pUnionPolySub).ExteriorRingCount > 0)
				{
					ITopologicalOperator pTO4 = (ITopologicalOperator)resultPoly;
					resultPoly = (IPolygon)pTO4.Difference(pUnionPolySub);
				}

				IArea pArea1 = (IArea)resultPoly;
				// Measured before projecting back, so this is in square feet of the custom system.
				_dResultArea = pArea1.Area;

				TransformCoordinatesFromCCS(resultPoly, spatialRefReal);

				if (AfterComputation != null)
					AfterComputation(this, null);
			}
			catch (Exception ex)
			{
				LastError = ex.Message;
				resultPoly = null;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Flashes a geometry by drawing it twice with not-XOR, 200 ms apart; the second draw
		/// erases the first. Screen caches are turned off while drawing and the previous active
		/// cache is restored afterward. Geometry types other than polyline, polygon and point draw
		/// nothing.
		/// </summary>
		private void FlashGeometry(IGeometry pGeo)
		{
			IScreenDisplay psd = _editor.Display;
			IRgbColor pColor = new RgbColorClass();
			pColor.Green = 150;
			int nSleepTime = 200;
			int nWidth = 2;

			short nSavedCaches = psd.ActiveCache;
			psd.ActiveCache = (short)esriScreenCache.esriNoScreenCache;
			psd.StartDrawing(psd.hDC, (short)esriScreenCache.esriNoScreenCache);

			ISymbol pLineSym = null;
			switch (pGeo.GeometryType)
			{
				case esriGeometryType.esriGeometryPolyline:
					ISimpleLineSymbol pSimpleLineSym = new SimpleLineSymbolClass();
					pLineSym = pSimpleLineSym;
					pLineSym.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
					pSimpleLineSym.Color = pColor;
					pSimpleLineSym.Width = nWidth;
					psd.SetSymbol(pLineSym);
					psd.DrawPolyline(pGeo);
					System.Threading.Thread.Sleep(nSleepTime);	// Wait time
					psd.DrawPolyline(pGeo);
					System.Threading.Thread.Sleep(nSleepTime);
					break;
				case esriGeometryType.esriGeometryPolygon:
					ISimpleFillSymbol pSimpleFillSym = new SimpleFillSymbolClass();
					pLineSym = pSimpleFillSym;
					pLineSym.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
					pSimpleFillSym.Color = pColor;
					psd.SetSymbol(pLineSym);
					psd.DrawPolygon(pGeo);
					System.Threading.Thread.Sleep(nSleepTime);	// Wait time
					psd.DrawPolygon(pGeo);
					System.Threading.Thread.Sleep(nSleepTime);
					break;
				case esriGeometryType.esriGeometryPoint:
					ISimpleMarkerSymbol pSimpleMarkerSym = new SimpleMarkerSymbolClass();
					pLineSym = pSimpleMarkerSym;
					pLineSym.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
					pSimpleMarkerSym.Color = pColor;
					psd.SetSymbol(pLineSym);
					psd.DrawPoint(pGeo);
					System.Threading.Thread.Sleep(nSleepTime);	// Wait time
					psd.DrawPoint(pGeo);
					System.Threading.Thread.Sleep(nSleepTime);
					break;
			}
			psd.FinishDrawing();
			psd.ActiveCache = nSavedCaches;
		}

		/// <summary>
		/// Builds a projected system on a WGS84 geographic base with a foot linear unit, using the
		/// projection and second parameter the factory codes give. Its central meridian is the
		/// envelope's mid longitude: XMin -100 and XMax -98 give -99. The second parameter is the
		/// mid latitude, so the system is centred on the polygon and distances near it are in feet.
		/// </summary>
		private IProjectedCoordinateSystem CreateProjectedCoordinateSystem(IEnvelope envelopeWGS84)
		{
			ISpatialReferenceFactory2 pSpatialRefFact = new SpatialReferenceEnvironmentClass();
			IProjection pProj = pSpatialRefFact.CreateProjection(43032) as IProjection;
			IGeographicCoordinateSystem pGeoCs = pSpatialRefFact.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
			ILinearUnit pLinearUnit = pSpatialRefFact.CreateUnit((int)esriSRUnitType.esriSRUnit_Foot) as ILinearUnit;

			IParameter[] pParameters = new IParameter[2];

			pParameters[0] = pSpatialRefFact.CreateParameter((int)esriSRParameterType.esriSRParameter_CentralMeridian);
			pParameters[0].Value = (envelopeWGS84.XMin + envelopeWGS84.XMax) / 2;

			pParameters[1] = pSpatialRefFact.CreateParameter(100020);
			pParameters[1].Value = (envelopeWGS84.YMin + envelopeWGS84.YMax) / 2;

			IProjectedCoordinateSystemEdit ProjCoordSysEdit = new ProjectedCoordinateSystemClass();
			object oName = "MiraVia Custom System";
			object oAlias = "TB_CCS";
			object oAbbreviation = "TB_CCS";
			object oRemarks = "Used internally by MiraVia tools";
			object oUsage = "This coordinate system should not be used outside of the MiraVia tools";
			object oGeographicCoordinateSystem = pGeoCs;
			object oLinearUnit = pLinearUnit;
			object oProjection = pProj;
			object oParameters = pParameters;
			ProjCoordSysEdit.Define(ref oName, ref oAlias, ref oAbbreviation, ref oRemarks, ref oUsage, ref oGeographicCoordinateSystem, ref oLinearUnit, ref oProjection, ref oParameters);
			IProjectedCoordinateSystem projCoordSys = (IProjectedCoordinateSystem)ProjCoordSysEdit;

			ISpatialReference sr = projCoordSys as ISpatialReference;
			ISpatialReferenceResolution pSRRes = sr as ISpatialReferenceResolution;

			try
			{
				// Failures while deriving resolution from the horizon are ignored, and the default
				// resolution from the factory stays.
				pSRRes.ConstructFromHorizon();
				pSRRes.SetDefaultXYResolution();
			}
			catch (Exception)
			{
			}

			ISpatialReferenceTolerance pSRTol = sr as ISpatialReferenceTolerance;
			// Tolerance is in the system's unit, so 10 here means 10 feet.
			pSRTol.XYTolerance = 10;

			return projCoordSys;
		}

		/// <summary>
		/// Projects a clone of the envelope to WGS84 so its midpoint is in degrees, builds the
		/// custom system from it, then projects the polygon itself in place. Exceptions propagate
		/// to the caller.
		/// </summary>
		private bool TransformCoordinatesToCCS(IPolygon polygon)
		{
			ISpatialReferenceFactory2 pSpatialRefFact = new SpatialReferenceEnvironmentClass();
			ISpatialReference srGeo = pSpatialRefFact.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);

			IEnvelope envelopeWGS84;
			IClone pClone = polygon.Envelope as IClone;
			envelopeWGS84 = (IEnvelope)pClone.Clone();

			envelopeWGS84.Project(srGeo);
			IProjectedCoordinateSystem compoundSys = CreateProjectedCoordinateSystem(envelopeWGS84);

			IGeometry2 pGeom4 = (IGeometry2)polygon;
			pGeom4.Project(compoundSys);
			return true;
		}

		/// <summary>
		/// Projects the polygon in place back to the given spatial reference.
		/// </summary>
		private bool TransformCoordinatesFromCCS(IPolygon polygon, ESRI.ArcGIS.Geometry.ISpatialReference dstSR)
		{
			IGeometry2 pGeom4 = (IGeometry2)polygon;
			pGeom4.Project(dstSR);
			return true;
		}

		/// <summary>
		/// Cuts along a line running from a point on the south edge to a point on the north edge
		/// and keeps the east or west piece. dAmount is the fraction of width measured from the
		/// west and must lie strictly between 0 and 1. For east it is flipped: E 1/4 becomes 0.75,
		/// so the line sits 75 percent of the way from the west and the east quarter is kept. The
		/// cut rewrites the corners on the new edge.
		/// </summary>
		private bool CutPolygon_EastWest(bool bEast, double dAmount, ref IPolygon poly, ref CornerInfo ci)
		{
			if (dAmount <= 0 || dAmount >= 1)
				return false;

			if (poly == null)
				return false;

			if (bEast)
				dAmount = 1.0 - dAmount;

			IPoint p1 = new PointClass();
			IPoint p2 = new PointClass();

			// Half cuts under a rule mode other than Equal, N or S use fixed distances instead of
			// proportions. After the east flip, E 1/2 still equals 0.5 and takes this branch.
			if (_cutMode != CuttingModeEnum.Equal && dAmount == 0.5 &&
				_cutMode != CuttingModeEnum.Rule2640S && _cutMode != CuttingModeEnum.Rule2640N)
			{
				MiraVia.Geometry.TBPoint tbp1 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
				MiraVia.Geometry.TBPoint tbp2 = new MiraVia.Geometry.TBPoint(ci.LowerRight.X, ci.LowerRight.Y);
				double d = tbp1.Distance(tbp2);
				// The distance comes from the south edge length: over 5000 gives 2640, over 2500
				// gives 1320, over 1250 gives 660, else 330. A 3000 foot edge gives 1320.
				double dDimAmount = 2640;
				if (d > 5000)
					dDimAmount = 2640;
				else if (d > 2500)
					dDimAmount = 1320;
				else if (d > 1250)
					dDimAmount = 660;
				else
					dDimAmount = 330;

				if(_cutMode == CuttingModeEnum.Rule2640NE || _cutMode == CuttingModeEnum.Rule2640SE || _cutMode == CuttingModeEnum.Rule2640E)
					dDimAmount = d - dDimAmount;

				MiraVia.Geometry.TBPoint tbp3 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
				MiraVia.Geometry.TBPoint tbp4 = new MiraVia.Geometry.TBPoint(ci.LowerRight.X, ci.LowerRight.Y);
				// The same distance is laid off along the south edge from LowerLeft and along the
				// north edge from UpperLeft, using the south edge's length for both.
				MiraVia.Geometry.TBPoint tbpP1 = tbp3.NewPtPolar(dDimAmount, MiraVia.Geometry.TBAngle.FromBearing(tbp3.Bearing(tbp4)));
				p1.X = tbpP1.X;
				p1.Y = tbpP1.Y;

				MiraVia.Geometry.TBPoint tbp5 = new MiraVia.Geometry.TBPoint(ci.UpperLeft.X, ci.UpperLeft.Y);
				MiraVia.Geometry.TBPoint tbp6 = new MiraVia.Geometry.TBPoint(ci.UpperRight.X, ci.UpperRight.Y);
				MiraVia.Geometry.TBPoint tbpP2 = tbp5.NewPtPolar(dDimAmount, MiraVia.Geometry.TBAngle.FromBearing(tbp5.Bearing(tbp6)));
				p2.X = tbpP2.X;
				p2.Y = tbpP2.Y;
			}
			else
			{
				//Cut Wiht Fractions
				MiraVia.Geometry.TBPoint tbp1 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
				MiraVia.Geometry.TBPoint tbp2 = new MiraVia.Geometry.TBPoint(ci.LowerRight.X, ci.LowerRight.Y);
				// Each edge is scaled by its own length, so on a skewed section a half cut joins
				// 2650 on a 5300 foot south edge to 2630 on a 5260 foot north edge.
				double d = tbp1.Distance(tbp2) * dAmount;
				MiraVia.Geometry.TBPoint tbpP1 = tbp1.NewPtPolar(d, MiraVia.Geometry.TBAngle.FromBearing(tbp1.Bearing(tbp2)));
				p1.X = tbpP1.X;
				p1.Y = tbpP1.Y;

				MiraVia.Geometry.TBPoint tbp3 = new MiraVia.Geometry.TBPoint(ci.UpperLeft.X, ci.UpperLeft.Y);
				MiraVia.Geometry.TBPoint tbp4 = new MiraVia.Geometry.TBPoint(ci.UpperRight.X, ci.UpperRight.Y);
				double d1 = tbp3.Distance(tbp4) * dAmount;
				MiraVia.Geometry.TBPoint tbpP2 = tbp3.NewPtPolar(d1, MiraVia.Geometry.TBAngle.FromBearing(tbp3.Bearing(tbp4)));
				p2.X = tbpP2.X;
				p2.Y = tbpP2.Y;
			}
			
			//cut poly
			IPoint p3 = new PointClass();
			IPoint p4 = new PointClass();
			MiraVia.Geometry.TBPoint tbp = new MiraVia.Geometry.TBPoint(p1.X, p1.Y);
			MiraVia.Geometry.TBPoint tbp11 = new MiraVia.Geometry.TBPoint(p2.X, p2.Y);
			// The line is extended 500 feet past both end points so it fully crosses the polygon
			// boundary.
			MiraVia.Geometry.TBPoint tbpP3 = tbp.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)) + 180);
			p3.X = tbpP3.X;
			p3.Y = tbpP3.Y;
			MiraVia.Geometry.TBPoint tbpP4 = tbp11.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)));
			p4.X = tbpP4.X;
			p4.Y = tbpP4.Y;

			IPolyline polyline = new PolylineClass();
			polyline.SpatialReference = poly.SpatialReference;
			IPointCollection pc = (IPointCollection)polyline;
			IPoint p5 = new PointClass();

			// The middle vertex is offset by 0.1 so it is not exactly on the line between the
			// ends.
			p5.X = ((p3.X + p4.X) / 2) + .1;
			p5.Y = ((p3.Y + p4.Y) / 2) + .1;

			object t0 = System.Type.Missing;
			pc.AddPoint(p3, ref t0, ref t0);
			pc.AddPoint(p5, ref t0, ref t0);
			pc.AddPoint(p4, ref t0, ref t0);

			// Keeps an unsimplified copy; if snapping and simplifying empty the polygon, the copy
			// is used for the split instead.
			IPolygon polyOrg = (IPolygon)((IClone)poly).Clone();
			ITopologicalOperator pTopoOp = (ITopologicalOperator)poly;
			ITopologicalOperator2 pTopo2Op = (ITopologicalOperator2)poly;
			poly.SnapToSpatialReference();
			pTopo2Op.IsKnownSimple = false;
			pTopoOp.Simplify();

			if (poly.ExteriorRingCount == 0)
			{
				poly = polyOrg;
			}

			IGeometry resultPoly1 = null;
			IGeometry resultPoly2 = null;

			IPoint np1 = null;
			IPoint np2 = null;
			try
			{
				MiraVia.Geometry.TBPolygon tbPoly = ConvertPolygon.Arc2TBPolygon(poly);
                MiraVia.Geometry.TBPoint[] tbpoints = null;
				// The split yields the pieces on each side of the line and its crossing points.
				// Fewer than two crossings counts as failure, and only the first piece on each
				// side is used.
				tbPoly.Split(new MiraVia.Geometry.TBPoint(p3.X, p3.Y), new MiraVia.Geometry.TBPoint(p4.X, p4.Y), out var leftPolys, out var rightPolys, out tbpoints);

				if (tbpoints == null || tbpoints.Length < 2)
                {
					throw new Exception("Unable to split polygon");
                }
				
				resultPoly1 = ConvertPolygon.TB2ArcPolygon(leftPolys[0]);
				resultPoly2 = ConvertPolygon.TB2ArcPolygon(rightPolys[0]);

				resultPoly1.SpatialReference = poly.SpatialReference;
				resultPoly2.SpatialReference = poly.SpatialReference;

				np1 = new PointClass();
				np2 = new PointClass();
				np1.SpatialReference = poly.SpatialReference;
				np2.SpatialReference = poly.SpatialReference;

				np1.X = tbpoints[0].X;
				np1.Y = tbpoints[0].Y;
				np2.X = tbpoints[tbpoints.Length-1].X;
				np2.Y = tbpoints[tbpoints.Length-1].Y;
			}
			catch (Exception)
			{
				return false;
			}

			// The east cut keeps the second (right) piece and the west cut keeps the first (left)
			// piece.
			if (bEast)
				poly = (IPolygon)resultPoly2;
			else
				poly = (IPolygon)resultPoly1;

			// The crossings are ordered so np1 is the northern one. They become the west corners
			// of an east piece or the east corners of a west piece.
			IPoint pT;
			if (np1.Y < np2.Y)
			{
				pT = np1;
				np1 = np2;
				np2 = pT;
			}

			if (bEast)
			{
				ci.UpperLeft = np1;
				ci.LowerLeft = np2;
			}
			else
			{
				ci.UpperRight = np1;
				ci.LowerRight = np2;
			}

			return true;
		}

		/// <summary>
		/// Mirrors the east/west cutter with a line from the west edge to the east edge. dAmount is
		/// the fraction of height measured from the south and is flipped for north, so N 1/4
		/// becomes 0.75 and the north quarter is kept. The kept piece's corners on the new edge are
		/// rewritten.
		/// </summary>
		private bool CutPolygon_NorthSouth(bool bNorth, double dAmount, ref IPolygon poly, ref CornerInfo ci)
		{
			if (dAmount <= 0 || dAmount >= 1)
				return false;

			if (poly == null)
				return false;

			if (bNorth)
				dAmount = 1.0 - dAmount;

			IPoint p1 = new PointClass();
			IPoint p2 = new PointClass();

			// Rule mode applies to halves except under the E and W rules; distances come from the
			// west edge length with the same 5000/2500/1250 thresholds as the east/west cutter.
			if (_cutMode != CuttingModeEnum.Equal && dAmount == 0.5 &&
				_cutMode != CuttingModeEnum.Rule2640W && _cutMode != CuttingModeEnum.Rule2640E)
			{
				MiraVia.Geometry.TBPoint tbp1 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
				MiraVia.Geometry.TBPoint tbp2 = new MiraVia.Geometry.TBPoint(ci.UpperLeft.X, ci.UpperLeft.Y);
				double d = tbp1.Distance(tbp2);
				double dDimAmount = 2640;
				if (d > 5000)
					dDimAmount = 2640;
				else if (d > 2500)
					dDimAmount = 1320;
				else if (d > 1250)
					dDimAmount = 660;
				else
					dDimAmount = 330;

				if(_cutMode == CuttingModeEnum.Rule2640NE || _cutMode == CuttingModeEnum.Rule2640NW || _cutMode == CuttingModeEnum.Rule2640N)
					dDimAmount = d - dDimAmount;

				MiraVia.Geometry.TBPoint tbp3 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
				MiraVia.Geometry.TBPoint tbp4 = new MiraVia.Geometry.TBPoint(ci.UpperLeft.X, ci.UpperLeft.Y);
				MiraVia.Geometry.TBPoint tbpP1 = tbp3.NewPtPolar(dDimAmount, MiraVia.Geometry.TBAngle.FromBearing(tbp3.Bearing(tbp4)));
				p1.X = tbpP1.X;
				p1.Y = tbpP1.Y;

				MiraVia.Geometry.TBPoint tbp5 = new MiraVia.Geometry.TBPoint(ci.LowerRight.X, ci.LowerRight.Y);
				MiraVia.Geometry.TBPoint tbp6 = new MiraVia.Geometry.TBPoint(ci.UpperRight.X, ci.UpperRight.Y);
				MiraVia.Geometry.TBPoint tbpP2 = tbp5.NewPtPolar(dDimAmount, MiraVia.Geometry.TBAngle.FromBearing(tbp5.Bearing(tbp6)));
				p2.X = tbpP2.X;
				p2.Y = tbpP2.Y;
			}
			else
			{
				//Cut With fractions
				MiraVia.Geometry.TBPoint tbp1 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
				MiraVia.Geometry.TBPoint tbp2 = new MiraVia.Geometry.TBPoint(ci.UpperLeft.X, ci.UpperLeft.Y);
				// Each side is scaled by its own length, laid off northward from LowerLeft and
				// from LowerRight.
				double d = tbp1.Distance(tbp2) * dAmount;
				MiraVia.Geometry.TBPoint tbpP1 = tbp1.NewPtPolar(d, MiraVia.Geometry.TBAngle.FromBearing(tbp1.Bearing(tbp2)));
				p1.X = tbpP1.X;
				p1.Y = tbpP1.Y;

				MiraVia.Geometry.TBPoint tbp3 = new MiraVia.Geometry.TBPoint(ci.LowerRight.X, ci.LowerRight.Y);
				MiraVia.Geometry.TBPoint tbp4 = new MiraVia.Geometry.TBPoint(ci.UpperRight.X, ci.UpperRight.Y);
				double d1 = tbp3.Distance(tbp4) * dAmount;
				MiraVia.Geometry.TBPoint tbpP2 = tbp3.NewPtPolar(d1, MiraVia.Geometry.TBAngle.FromBearing(tbp3.Bearing(tbp4)));
				p2.X = tbpP2.X;
				p2.Y = tbpP2.Y;
			}

			//cut poly
			IPoint p3 = new PointClass();
			IPoint p4 = new PointClass();
			MiraVia.Geometry.TBPoint tbp = new MiraVia.Geometry.TBPoint(p1.X, p1.Y);
			MiraVia.Geometry.TBPoint tbp11 = new MiraVia.Geometry.TBPoint(p2.X, p2.Y);
			MiraVia.Geometry.TBPoint tbpP3 = tbp.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)) + 180);
			p3.X = tbpP3.X;
			p3.Y = tbpP3.Y;
			MiraVia.Geometry.TBPoint tbpP4 = tbp11.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)));
			p4.X = tbpP4.X;
			p4.Y = tbpP4.Y;

			IPolyline polyline = new PolylineClass();
			IPointCollection pc = (IPointCollection)polyline;
			IPoint p5 = new PointClass();

			p5.X = ((p3.X + p4.X) / 2) + .1;
			p5.Y = ((p3.Y + p4.Y) / 2) + .1;

			object t0 = System.Type.Missing;
			pc.AddPoint(p3, ref t0, ref t0);
			pc.AddPoint(p5, ref t0, ref t0);
			pc.AddPoint(p4, ref t0, ref t0);

			polyline.SpatialReference = poly.SpatialReference;

			ITopologicalOperator2 pTopo2Op = (ITopologicalOperator2)polyline;
			polyline.SnapToSpatialReference();
			pTopo2Op.IsKnownSimple = false;
			pTopo2Op.Simplify();

			poly.Weed(1); // Not sure if needed still..
			IPolygon polyOrg = (IPolygon)((IClone)poly).Clone();
			ITopologicalOperator pTopoOp = (ITopologicalOperator)poly;
			ITopologicalOperator2 pTopo2Op2 = (ITopologicalOperator2)poly;
			poly.SnapToSpatialReference();
			// Simplifies while keeping the ring's start point, then runs a full simplify after
			// marking the polygon as not known to be simple.
			poly.SimplifyPreserveFromTo();
			pTopo2Op2.IsKnownSimple = false;
			pTopoOp.Simplify();

			if (poly.ExteriorRingCount == 0)
			{
				poly = polyOrg;
			}

			IGeometry resultPoly1 = null;
			IGeometry resultPoly2 = null;
			IPoint np1 = null;
			IPoint np2 = null;
			try
			{
				MiraVia.Geometry.TBPolygon tbPoly = ConvertPolygon.Arc2TBPolygon(poly);
                MiraVia.Geometry.TBPoint[] tbpoints = null;
				tbPoly.Split(new MiraVia.Geometry.TBPoint(p3.X, p3.Y), new MiraVia.Geometry.TBPoint(p4.X, p4.Y), out var leftPolys, out var rightPolys, out tbpoints);

				if (tbpoints == null || tbpoints.Length < 2)
				{
					throw new Exception("Unable to split polygon");
				}

				resultPoly1 = ConvertPolygon.TB2ArcPolygon(leftPolys[0]);
				resultPoly2 = ConvertPolygon.TB2ArcPolygon(rightPolys[0]);

				resultPoly1.SpatialReference = poly.SpatialReference;
				resultPoly2.SpatialReference = poly.SpatialReference;
					
				np1 = new PointClass();
				np2 = new PointClass();
				np1.SpatialReference = poly.SpatialReference;
				np2.SpatialReference = poly.SpatialReference;

				np1.X = tbpoints[0].X;
				np1.Y = tbpoints[0].Y;
				np2.X = tbpoints[tbpoints.Length - 1].X;
				np2.Y = tbpoints[tbpoints.Length - 1].Y;
			}
			catch (Exception)
			{
				return false;
			}

			// The south cut keeps the second piece and the north cut keeps the first.
			if (!bNorth)
				poly = (IPolygon)resultPoly2;
			else
				poly = (IPolygon)resultPoly1;

			// The crossings are ordered west to east. They become the lower corners of a north
			// piece or the upper corners of a south piece.
			if (np2.X < np1.X)
			{
				IPoint pT = np1;
				np1 = np2;
				np2 = pT;
			}

			if (bNorth)
			{
				ci.LowerRight = np2;
				ci.LowerLeft = np1;
			}
			else
			{
				ci.UpperRight = np2;
				ci.UpperLeft = np1;
			}

			return true;
		}

		/// <summary>
		/// Cuts along the diagonal between opposite corners, extended 500 feet each way, and keeps
		/// the piece left of the line's direction. For NE the line runs from UpperLeft toward
		/// LowerRight, heading southeast, so its left side is the northeast triangle; the other
		/// three cases follow the same pattern. ci is not changed.
		/// </summary>
		private bool CutPolygon_DiagonalHalf(bool bNorth, bool bEast, ref IPolygon poly, ref CornerInfo ci)
		{
			if (poly == null)
				return false;

			IPoint p1 = new PointClass();
			IPoint p2 = new PointClass();
			if (bNorth && bEast == true)
			{
				p1 = ci.UpperLeft;
				p2 = ci.LowerRight;
			}
			else if (bNorth && !bEast)
			{
				p1 = ci.LowerLeft;
				p2 = ci.UpperRight;
			}
			else if (!bNorth && bEast == true)
			{
				p1 = ci.UpperRight;
				p2 = ci.LowerLeft;
			}
			else if (!bNorth && !bEast)
			{
				p1 = ci.LowerRight;
				p2 = ci.UpperLeft;
			}

			//cut poly
			IPoint p3 = new PointClass();
			IPoint p4 = new PointClass();
			MiraVia.Geometry.TBPoint tbp1 = new MiraVia.Geometry.TBPoint(p1.X, p1.Y);
			MiraVia.Geometry.TBPoint tbp2 = new MiraVia.Geometry.TBPoint(p2.X, p2.Y);
			MiraVia.Geometry.TBPoint tbpP3 = tbp1.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp1.Bearing(tbp2)) + 180);
			p3.X = tbpP3.X;
			p3.Y = tbpP3.Y;
			MiraVia.Geometry.TBPoint tbpP4 = tbp2.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp1.Bearing(tbp2)));
			p4.X = tbpP4.X;
			p4.Y = tbpP4.Y;

			IPolyline polyline = new PolylineClass();
			IPointCollection pc = (IPointCollection)polyline;
			IPoint p5 = new PointClass();

			p5.X = ((p3.X + p4.X) / 2) + .1;
			p5.Y = ((p3.Y + p4.Y) / 2) + .1;

			// put the polyline back together
			object t0 = System.Type.Missing;
			pc.AddPoint(p3, ref t0, ref t0);
			pc.AddPoint(p5, ref t0, ref t0);
			pc.AddPoint(p4, ref t0, ref t0);

			polyline.SpatialReference = poly.SpatialReference;

			ITopologicalOperator pTopo = (ITopologicalOperator)poly;

			IGeometry leftPoly = null;
			IGeometry rightPoly = null;

			IGeometryCollection intersectPoints = (IGeometryCollection)pTopo.Intersect(polyline, esriGeometryDimension.esriGeometry0Dimension);

			// The cut line must cross the boundary a nonzero, even number of times. Otherwise an
			// exception propagates to CreateFeatureFromDescription's catch.
			if (intersectPoints.GeometryCount == 0)
			{
				throw new Exception("Cut line does not pass polygon");
			}

			if (intersectPoints.GeometryCount % 2 != 0)
			{
				throw new Exception("Cut line does not pass polygon entirely");
			}

			pTopo.Cut(polyline, out leftPoly, out rightPoly);

			poly = (IPolygon)leftPoly;

			return true;
		}

		/// <summary>
		/// Cuts a strip measured in feet rather than as a fraction. On each of the south and north
		/// edges, the line point sits dAmount from the west for W, or the edge length minus dAmount
		/// for E. A 5280 foot south edge with E 660 puts the point 4620 from LowerLeft.
		/// </summary>
		private bool CutPolygon_EastWestFeet(bool bEast, double dAmount, ref IPolygon poly, ref CornerInfo ci)
		{
			if (dAmount <= 0)
				return false;

			if (poly == null)
				return false;

			IPoint p1 = new PointClass();
			IPoint p2 = new PointClass();

			// split the west side. then the east
			MiraVia.Geometry.TBPoint tbp1 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
			MiraVia.Geometry.TBPoint tbp2 = new MiraVia.Geometry.TBPoint(ci.LowerRight.X, ci.LowerRight.Y);
			double d = tbp1.Distance(tbp2);

			// if the cut is from the east
			if (bEast)
				d -= dAmount;
            else
				// cutting from the west then.
				d = dAmount;

			MiraVia.Geometry.TBPoint tbpP1 = tbp1.NewPtPolar(d, MiraVia.Geometry.TBAngle.FromBearing(tbp1.Bearing(tbp2)));
			p1.X = tbpP1.X;
			p1.Y = tbpP1.Y;

			MiraVia.Geometry.TBPoint tbp3 = new MiraVia.Geometry.TBPoint(ci.UpperLeft.X, ci.UpperLeft.Y);
			MiraVia.Geometry.TBPoint tbp4 = new MiraVia.Geometry.TBPoint(ci.UpperRight.X, ci.UpperRight.Y);
			double d1 = tbp3.Distance(tbp4);

			// if the cut is from the east
			if (bEast)
				d1 -= dAmount;
			else
				// cutting from the west then.
				d1 = dAmount;

			MiraVia.Geometry.TBPoint tbpP2 = tbp3.NewPtPolar(d1, MiraVia.Geometry.TBAngle.FromBearing(tbp3.Bearing(tbp4)));
			p2.X = tbpP2.X;
			p2.Y = tbpP2.Y;

			//cut poly
			IPoint p3 = new PointClass();
			IPoint p4 = new PointClass();
			MiraVia.Geometry.TBPoint tbp = new MiraVia.Geometry.TBPoint(p1.X, p1.Y);
			MiraVia.Geometry.TBPoint tbp11 = new MiraVia.Geometry.TBPoint(p2.X, p2.Y);
			MiraVia.Geometry.TBPoint tbpP3 = tbp.NewPtPolar(1000, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)) + 180);
			p3.X = tbpP3.X;
			p3.Y = tbpP3.Y;
			MiraVia.Geometry.TBPoint tbpP4 = tbp11.NewPtPolar(1000, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)));
			p4.X = tbpP4.X;
			p4.Y = tbpP4.Y;

			IPolyline polyline = new PolylineClass();
			IPointCollection pc = (IPointCollection)polyline;
			IPoint p5 = new PointClass();

			p5.X = ((p3.X + p4.X) / 2) + .1;
			p5.Y = ((p3.Y + p4.Y) / 2) + .1;

			// put the polyline back together
			object t0 = System.Type.Missing;
			pc.AddPoint(p3, ref t0, ref t0);
			pc.AddPoint(p5, ref t0, ref t0);
			pc.AddPoint(p4, ref t0, ref t0);


			polyline.SpatialReference = poly.SpatialReference;

			IGeometry resultPoly1 = null;
			IGeometry resultPoly2 = null;

			IPoint np1 = null;
			IPoint np2 = null;
			try
			{
				MiraVia.Geometry.TBPolygon tbPoly = ConvertPolygon.Arc2TBPolygon(poly);
                MiraVia.Geometry.TBPoint[] tbpoints = null;
				tbPoly.Split(new MiraVia.Geometry.TBPoint(p3.X, p3.Y), new MiraVia.Geometry.TBPoint(p4.X, p4.Y), out var leftPolys, out var rightPolys, out tbpoints);

				if (tbpoints == null || tbpoints.Length < 2)
				{
					throw new Exception("Unable to split polygon");
				}

				resultPoly1 = ConvertPolygon.TB2ArcPolygon(leftPolys[0]);
				resultPoly2 = ConvertPolygon.TB2ArcPolygon(rightPolys[0]);

				resultPoly1.SpatialReference = poly.SpatialReference;
				resultPoly2.SpatialReference = poly.SpatialReference;
					
				np1 = new PointClass();
				np2 = new PointClass();
				np1.SpatialReference = poly.SpatialReference;
				np2.SpatialReference = poly.SpatialReference;

				np1.X = tbpoints[0].X;
				np1.Y = tbpoints[0].Y;
				np2.X = tbpoints[tbpoints.Length - 1].X;
				np2.Y = tbpoints[tbpoints.Length - 1].Y;
			}
			catch (Exception)
			{
				return false;
			}

			// East keeps the right piece and west the left one, with the corners rewritten as in
			// the fractional east/west cutter.
			if (bEast)
				poly = (IPolygon)resultPoly2;
			else
				poly = (IPolygon)resultPoly1;

			IPoint pT;
			if (np1.Y < np2.Y)
			{
				pT = np1;
				np1 = np2;
				np2 = pT;
			}

			if (bEast)
			{
				ci.UpperLeft = np1;
				ci.LowerLeft = np2;
			}
			else
			{
				ci.UpperRight = np1;
				ci.LowerRight = np2;
			}

			return true;
		}

		/// <summary>
		/// Feet-based north/south cut. On the west and east edges the point sits dAmount north of
		/// the lower corner for S, or the edge length minus dAmount for N.
		/// </summary>
		private bool CutPolygon_NorthSouthFeet(bool bNorth, double dAmount, ref IPolygon poly, ref CornerInfo ci)
		{
			if (dAmount <= 0)
				return false;

			if (poly == null)
				return false;


			IPoint p1 = new PointClass();
			IPoint p2 = new PointClass();

			MiraVia.Geometry.TBPoint tbp1 = new MiraVia.Geometry.TBPoint(ci.LowerLeft.X, ci.LowerLeft.Y);
			MiraVia.Geometry.TBPoint tbp2 = new MiraVia.Geometry.TBPoint(ci.UpperLeft.X, ci.UpperLeft.Y);
			double d = tbp1.Distance(tbp2);

			// if the cut is from the north
			if (bNorth)
				d -= dAmount;
			else // cutting from the south then.
				d = dAmount;

			MiraVia.Geometry.TBPoint tbpP1 = tbp1.NewPtPolar(d, MiraVia.Geometry.TBAngle.FromBearing(tbp1.Bearing(tbp2)));
			p1.X = tbpP1.X;
			p1.Y = tbpP1.Y;

			MiraVia.Geometry.TBPoint tbp3 = new MiraVia.Geometry.TBPoint(ci.LowerRight.X, ci.LowerRight.Y);
			MiraVia.Geometry.TBPoint tbp4 = new MiraVia.Geometry.TBPoint(ci.UpperRight.X, ci.UpperRight.Y);
			double d1 = tbp3.Distance(tbp4);

			// if the cut is from the north
			if (bNorth)
				d1 -= dAmount;
			else // cutting from the south then.
				d1 = dAmount;

			MiraVia.Geometry.TBPoint tbpP2 = tbp3.NewPtPolar(d1, MiraVia.Geometry.TBAngle.FromBearing(tbp3.Bearing(tbp4)));
			p2.X = tbpP2.X;
			p2.Y = tbpP2.Y;

			//cut poly
			IPoint p3 = new PointClass();
			IPoint p4 = new PointClass();
			MiraVia.Geometry.TBPoint tbp = new MiraVia.Geometry.TBPoint(p1.X, p1.Y);
			MiraVia.Geometry.TBPoint tbp11 = new MiraVia.Geometry.TBPoint(p2.X, p2.Y);
			MiraVia.Geometry.TBPoint tbpP3 = tbp.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)) + 180);
			p3.X = tbpP3.X;
			p3.Y = tbpP3.Y;
			MiraVia.Geometry.TBPoint tbpP4 = tbp11.NewPtPolar(500, MiraVia.Geometry.TBAngle.FromBearing(tbp.Bearing(tbp11)));
			p4.X = tbpP4.X;
			p4.Y = tbpP4.Y;

			IPolyline polyline = new PolylineClass();
			IPointCollection pc = (IPointCollection)polyline;
			IPoint p5 = new PointClass();

			p5.X = ((p3.X + p4.X) / 2) + .1;
			p5.Y = ((p3.Y + p4.Y) / 2) + .1;

			// put the polyline back together
			object t0 = System.Type.Missing;
			pc.AddPoint(p3, ref t0, ref t0);
			pc.AddPoint(p5, ref t0, ref t0);
			pc.AddPoint(p4, ref t0, ref t0);


			polyline.SpatialReference = poly.SpatialReference;

			IGeometry resultPoly1 = null;
			IGeometry resultPoly2 = null;

			IPoint np1 = null;
			IPoint np2 = null;
			try
			{
				MiraVia.Geometry.TBPolygon tbPoly = ConvertPolygon.Arc2TBPolygon(poly);
                MiraVia.Geometry.TBPoint[] tbpoints = null;
				tbPoly.Split(new MiraVia.Geometry.TBPoint(p3.X, p3.Y), new MiraVia.Geometry.TBPoint(p4.X, p4.Y), out var leftPolys, out var rightPolys, out tbpoints);

				if (tbpoints == null || tbpoints.Length < 2)
				{
					throw new Exception("Unable to split polygon");
				}

				resultPoly1 = ConvertPolygon.TB2ArcPolygon(leftPolys[0]);
				resultPoly2 = ConvertPolygon.TB2ArcPolygon(rightPolys[0]);
				resultPoly1.SpatialReference = poly.SpatialReference;
				resultPoly2.SpatialReference = poly.SpatialReference;
					
				np1 = new PointClass();
				np2 = new PointClass();
				np1.SpatialReference = poly.SpatialReference;
				np2.SpatialReference = poly.SpatialReference;

				np1.X = tbpoints[0].X;
				np1.Y = tbpoints[0].Y;
				np2.X = tbpoints[tbpoints.Length - 1].X;
				np2.Y = tbpoints[tbpoints.Length - 1].Y;
			}
			catch (Exception)
			{
				return false;
			}

			// North keeps the first piece and south the second, with the corners rewritten as in
			// the fractional north/south cutter.
			if (!bNorth)
				poly = (IPolygon)resultPoly2;
			else
				poly = (IPolygon)resultPoly1;

			if (np2.X < np1.X)
			{
				IPoint pT = np1;
				np1 = np2;
				np2 = pT;
			}

			if (bNorth)
			{
				ci.LowerRight = np2;
				ci.LowerLeft = np1;
			}
			else
			{
				ci.UpperRight = np2;
				ci.UpperLeft = np1;
			}

			return true;
		}

		/// <summary>
		/// Finds by bisection the east/west strip width in feet whose area matches the acreage. The
		/// search runs between 0 and the envelope width, and each try cuts a fresh clone. A strip
		/// that is too large lowers the upper bound, otherwise the lower bound rises, and the last
		/// try is kept once the bounds are within 0.5 feet or cross.
		/// </summary>
		private bool CutPolygon_EastWestAcres(bool bEast, double dAmount, ref IPolygon poly, ref CornerInfo ci)
		{
			double dThresh = 0.5;

			double dMin = 0, dMax;
			dMax = poly.Envelope.Width;

			// For example, 10 acres is 435600 square feet; with a 1320 foot envelope the first try
			// is 660 feet, and about twelve halvings bring the range under 0.5.
			dAmount = dAmount * 43560;	// From Acres to Square feet

			if (dAmount <= 0)
				return false;

			bool control = true;
			double dLast = 0;
			do
			{
				double dAvg = (dMin + dMax) / 2;
				CornerInfo pCI = (CornerInfo)ci.Clone();
				IClone pClone = (IClone)poly;
				IPolygon pTestPoly = pClone.Clone() as IPolygon;

				try
				{
					// When the feet cut fails, pTestPoly keeps the whole polygon, whose area
					// exceeds the target, so the upper bound comes down.
					CutPolygon_EastWestFeet(bEast, dAvg, ref pTestPoly, ref pCI);

					IArea pArea = (IArea)pTestPoly;
					dLast = Math.Abs(pArea.Area - dAmount);
					
					if (pArea.Area > dAmount)
					{
						dMax = dAvg;
					}
					else
					{
						dMin = dAvg;
					}
				}
				catch (Exception)
				{
					// An exception shrinks the upper bound by half a foot so the loop still moves
					// toward ending.
					dMax -= 0.5;
				}

				if (dMax < dMin || Math.Abs(dMax - dMin) < dThresh)
				{
					control = false;
					poly = pTestPoly;
					ci = pCI;
				}
			} while (control);

			return true;
		}

		/// <summary>
		/// Same bisection as the east/west acre cut, over the envelope height with north/south feet
		/// cuts.
		/// </summary>
		private bool CutPolygon_NorthSouthAcres(bool bNorth, double dAmount, ref IPolygon poly, ref CornerInfo ci)
		{
			double dThresh = 0.5;

			double dMin = 0, dMax;
			dMax = poly.Envelope.Height;

			dAmount = dAmount * 43560;	// From Acres to Square feet

			if (dAmount <= 0)
				return false;

			bool control = true;
			double dLast = 0;
			do
			{
				double dAvg = (dMin + dMax) / 2;
				CornerInfo pCI = (CornerInfo)ci.Clone();
				IClone pClone = (IClone)poly;
				IPolygon pTestPoly = pClone.Clone() as IPolygon;

				try
				{
					CutPolygon_NorthSouthFeet(bNorth, dAvg, ref pTestPoly, ref pCI);

					IArea pArea = (IArea)pTestPoly;
					dLast = Math.Abs(pArea.Area - dAmount);
					
					if (pArea.Area > dAmount)
					{
						dMax = dAvg;
					}
					else
					{
						dMin = dAvg;
					}
				}
				catch (Exception)
				{
					dMax -= 0.5;
				}

				if (dMax < dMin || Math.Abs(dMax - dMin) < dThresh)
				{
					control = false;
					poly = pTestPoly;
					ci = pCI;
				}
			} while (control);

			return true;
		}

		/// <summary>
		/// Accepts a direction letter, a number and the suffix FEET. "N330FEET" gives sDir "N" and
		/// the text "330" (Substring(1, 8 - 5)), so dAmount is 330. The number is parsed with the
		/// current culture and must be positive. sDir is assigned even when the result is false.
		/// </summary>
		private bool IsValidFeetCommand(string sCommand, ref string sDir, ref double dAmount)
		{
			if (sCommand.Length > 4 && sCommand.Substring(sCommand.Length - 4) == "FEET")
			{
				sDir = sCommand.Substring(0, 1);
				if (sDir != "N" && sDir != "S" && sDir != "E" && sDir != "W")
					return false;

				string strAmount = sCommand.Substring(1, sCommand.Length - 5);
				try
				{
					dAmount = System.Convert.ToDouble(strAmount);
					if (dAmount.Equals(double.NaN) == false && dAmount > 0)
						return true;
				}
				catch (Exception)
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts a direction letter followed by a fraction. "N1/4" gives 0.25; "N/4" drops the
		/// empty numerator and is also read as 1/4; three slash parts fail. The fraction is not
		/// range-checked here, and the cutters reject values outside (0, 1), including the infinity
		/// a zero denominator gives.
		/// </summary>
		private bool IsValidFractionCommand(string sCommand, ref string sDir, ref double dAmount)
		{
			try
			{
				if (sCommand.Length >= 3 && sCommand.Contains("/"))
				{
					sDir = sCommand.Substring(0, 1);
					if (sDir != "N" && sDir != "S" && sDir != "E" && sDir != "W")
						return false;

					sCommand = sCommand.Substring(1);
					string[] fracParts = sCommand.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
					double numerator;
					double denominator;
					if (fracParts.Length == 1)
					{
						numerator = 1;
						denominator = double.Parse(fracParts[0]);
						dAmount = numerator / denominator;
						return true;
					}
					else if (fracParts.Length == 2)
					{
						numerator = double.Parse(fracParts[0]);
						denominator = double.Parse(fracParts[1]);
						dAmount = numerator / denominator;
						return true;
					}

					return false;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}


		/// <summary>
		/// Like the feet check but with the suffix ACRES: "E10ACRES" gives sDir "E" and the text
		/// "10" (Substring(1, 8 - 6)).
		/// </summary>
		private bool IsValidAcresCommand(string sCommand, ref string sDir, ref double dAmount)
		{
			if (sCommand.Length > 5 && sCommand.Substring(sCommand.Length - 5) == "ACRES")
			{
				sDir = sCommand.Substring(0, 1);
				if (sDir != "N" && sDir != "S" && sDir != "E" && sDir != "W")
					return false;

				string strAmount = sCommand.Substring(1, sCommand.Length - 6);
				try
				{
					dAmount = System.Convert.ToDouble(strAmount);
					if (dAmount.Equals(double.NaN) == false && dAmount > 0)
						return true;
				}
				catch (Exception)
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Maps one command to a cut. "ALL" and "" keep the polygon unchanged, and the fixed half,
		/// quarter and diagonal names are matched exactly and case-sensitively. The FEET, ACRES and
		/// fraction forms are tried in that order. An unrecognised command returns false, which
		/// fails the whole computation.
		/// </summary>
		private bool CutPolygon(ref IPolygon poly, string sCommand, ref CornerInfo ci)
		{
			if (sCommand == "ALL" || sCommand == "")
				return true;

			string sDir = "";
			double dAmount = 0;

			if (sCommand == "N2")
				return CutPolygon_NorthSouth(true, 0.5, ref poly, ref ci);

			if (sCommand == "S2")
				return CutPolygon_NorthSouth(false, 0.5, ref poly, ref ci);

			if (sCommand == "E2")
				return CutPolygon_EastWest(true, 0.5, ref poly, ref ci);

			if (sCommand == "W2")
				return CutPolygon_EastWest(false, 0.5, ref poly, ref ci);

			// A quarter is two cuts in order: the north/south half first, whose rewritten corners
			// then guide the east/west half. Only the second cut's result is returned.
			if (sCommand == "NE4")    // 1/4 from the section 'NE' corner, split and take the top half
			{
				CutPolygon_NorthSouth(true, 0.5, ref poly, ref ci);
				return CutPolygon_EastWest(true, 0.5, ref poly, ref ci);
			}

			if (sCommand == "NW4")      // 1/4 from the section 'NW' corner, split and take the top half
			{
				CutPolygon_NorthSouth(true, 0.5, ref poly, ref ci);
				return CutPolygon_EastWest(false, 0.5, ref poly, ref ci);
			}

			if (sCommand == "SE4")    // 1/4 from the section 'SE' corner, split and take the bottom half
			{
				CutPolygon_NorthSouth(false, 0.5, ref poly, ref ci);
				return CutPolygon_EastWest(true, 0.5, ref poly, ref ci);
			}
			if (sCommand == "SW4")      // 1/4 from the section 'SW' corner, split and take the bottom half
			{
				CutPolygon_NorthSouth(false, 0.5, ref poly, ref ci);
				return CutPolygon_EastWest(false, 0.5, ref poly, ref ci);
			}
			// Halves
			if (sCommand == "NE2")         // Divide and Conquer - North East half
				return CutPolygon_DiagonalHalf(true, true, ref poly, ref ci);

			if (sCommand == "NW2")         // Divide and Conquer- North west half
				return CutPolygon_DiagonalHalf(true, false, ref poly, ref ci);

			if (sCommand == "SE2")         // Divide and Conquer - South East half
				return CutPolygon_DiagonalHalf(false, true, ref poly, ref ci);

			if (sCommand == "SW2")         // Divide and Conquer - South West half
				return CutPolygon_DiagonalHalf(false, false, ref poly, ref ci);

			else if (IsValidFeetCommand(sCommand, ref sDir, ref dAmount))
			{
				if (sDir == "N")
					return CutPolygon_NorthSouthFeet(true, dAmount, ref poly, ref ci);	// North / N
				if (sDir == "S")
					return CutPolygon_NorthSouthFeet(false, dAmount, ref poly, ref ci); // South / S
				if (sDir == "E")
					return CutPolygon_EastWestFeet(true, dAmount, ref poly, ref ci);	// East/ E
				if (sDir == "W")
					return CutPolygon_EastWestFeet(false, dAmount, ref poly, ref ci);   // West / W
			}
			else if (IsValidAcresCommand(sCommand, ref sDir, ref dAmount))
			{
				if (sDir == "N")
					return CutPolygon_NorthSouthAcres(true, dAmount, ref poly, ref ci);	// North / N
				if (sDir == "S")
					return CutPolygon_NorthSouthAcres(false, dAmount, ref poly, ref ci); // South / S
				if (sDir == "E")
					return CutPolygon_EastWestAcres(true, dAmount, ref poly, ref ci);	// East/ E
				if (sDir == "W")
					return CutPolygon_EastWestAcres(false, dAmount, ref poly, ref ci);   // West / W
			}
			else if (IsValidFractionCommand(sCommand, ref sDir, ref dAmount))
			{
				if (sDir == "N")
					return CutPolygon_NorthSouth(true, dAmount, ref poly, ref ci);	// North / N
				if (sDir == "S")
					return CutPolygon_NorthSouth(false, dAmount, ref poly, ref ci); // South / S
				if (sDir == "E")
					return CutPolygon_EastWest(true, dAmount, ref poly, ref ci);	// East/ E
				if (sDir == "W")
					return CutPolygon_EastWest(false, dAmount, ref poly, ref ci);   // West / W
			}

			// default
			return false;
		}

		/// <summary>
		/// Zooms only when exactly one feature is edit-selected, to its extent enlarged by 10
		/// percent about its centre: a 1000 foot wide extent becomes 1100 feet.
		/// </summary>
		public void ZoomTo()
		{
			IActiveView pAV = (IActiveView)_editor.Map;
			IEnumFeature pFs = (IEnumFeature)_editor.EditSelection;
			if (_editor.SelectionCount != 1)
				return;
			pFs.Reset();
			IFeature pF = pFs.Next();
			IEnvelope pEnv = pF.Extent as IEnvelope;
			pEnv.Expand(1.1, 1.1, true);
			pAV.Extent = pEnv;
			pAV.Refresh();
		}

		/// <summary>
		/// Static, so the re-entry guard is shared by every instance of the tool.
		/// </summary>
		private static bool _disableOnCurrentLayerChanged = false;
// ReSharper disable InconsistentNaming
		private void m_editEvents_OnCurrentLayerChanged()
// ReSharper restore InconsistentNaming
		{
			if (_disableOnCurrentLayerChanged)
				return;
			_disableOnCurrentLayerChanged = true;
			ILayer pL = null;

			try
			{
				pL = LayerUtil.GetSelectedEditLayer(_editor);
			}
			catch { }

			_disableOnCurrentLayerChanged = false;

			if (pL == null)
				return;

			if (SourceLayerChanged != null)
				SourceLayerChanged(this, null);
		}
	}
}
