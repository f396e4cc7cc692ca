/*
 * Exposes four related toolbar commands through one COM class using ArcMap's command subtype
 * mechanism. ArcMap calls GetCount and then SetSubType with 1 to 4 to choose which command an
 * instance is, and every property such as Caption, Name, Bitmap and Enabled switches on the stored
 * zero-based index. A license check in the constructor sets an activated flag that gates Enabled
 * and OnClick, and OnClick can retry it through a registration dialog. The first two subtypes act
 * on the metes and bounds tool only while it is the current tool. The last two open a form and, on
 * OK, make that tool current and load the form's calls into it.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

#region ArcGIS Imports
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
#endregion

namespace ArcMiraViaTools
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("ED44DD18-B136-4626-90D9-86704EAD1841")]
	[ProgId("MiraViaArc.MBCommands")]
	public partial class MetesBoundsToolCommands : ICommand, ICommandSubType
	{

		#region License stuff
		/// <summary>
		/// Module identifier used for the activation check and the usage report, and also compared
		/// with the current tool's Name in Enabled.
		/// </summary>
		private const string _moduleId = "MetesBoundsTool";
		/// <summary>
		/// Starts from activated and clears the flag if the license is expired or this module is
		/// not activated; usage is posted after both checks whatever their outcome.
		/// </summary>
		private void VerifyLicense()
		{
			_activated = true;
			LorraVex.LicenseManager manager = new LorraVex.LicenseManager();
			if(manager.IsExpired())
			{
				_activated = false;
			}
			if(!manager.IsModuleActivate(_moduleId))
			{
				_activated = false;
			}
			manager.PostUsage(_moduleId);
		}
		#endregion

		#region ICommand Members
		/// <summary>
		/// Zero-based index: SetSubType stores the one-based value ArcMap passes minus one, giving
		/// 0 set start, 1 add call, 2 convert feature, 3 convert legal.
		/// </summary>
		private int _subType;
		private IApplication _app;
		private IActiveViewEvents_Event _activeViewEvents;
		private IActiveViewEvents_SelectionChangedEventHandler m_ActiveViewEventsSelectionChanged;
		private IEditor _editor;
		private IEditEvents_Event _editEvents;
		private IMap _map;
		/// <summary>
		/// GDI bitmap handles created from the resource bitmaps and returned from Bitmap; the
		/// finalizer deletes them along with the managed bitmaps.
		/// </summary>
		private IntPtr _hConvertBitmap;
		private Bitmap _convertBitmap;
		private IntPtr _hConvertLegalBitmap;
		private Bitmap _convertLegalBitmap;
		private bool _activated;
		private bool _initHandlers;
		/// <summary>
		/// Returned by GetCount, so ArcMap creates subtypes 1 through 4.
		/// </summary>
		private int _subTypes = 4;
		/// <summary>
		/// Starts true and HandleSelectionChange only ever sets it to true, so subtype 2 is enabled
		/// whenever the license is active.
		/// </summary>
		private bool _bConvertableFeatureSelected = true;
		private object objLoc = new object();

		public MetesBoundsToolCommands()
		{
			// The license check runs before any property is read, so Enabled and OnClick see a
			// settled _activated flag.
			VerifyLicense();
			// bitmap for set starting position
			_convertBitmap = Resource.MetesBoundsToolConvert;
			// The pixel at (1,1) is taken as the background color and made transparent before the
			// handle is created, so the handle carries the transparency.
			_convertBitmap.MakeTransparent(_convertBitmap.GetPixel(1, 1));
			_hConvertBitmap = _convertBitmap.GetHbitmap();

			// bitmap for convert legal description to calls
			_convertLegalBitmap = Resource.MetesBoundsToolConvertLegal;
			_convertLegalBitmap.MakeTransparent(_convertLegalBitmap.GetPixel(1, 1));
			_hConvertLegalBitmap = _convertLegalBitmap.GetHbitmap();
		}

		~MetesBoundsToolCommands()
		{
			// Any exception during cleanup is swallowed, since an exception escaping a finalizer
			// would end the process.
			try
			{
				if (_hConvertBitmap.ToInt32() != 0)
					Utility.DeleteObject(_hConvertBitmap);
				_convertBitmap.Dispose();
				if (_hConvertLegalBitmap.ToInt32() != 0)
					Utility.DeleteObject(_hConvertLegalBitmap);
				_convertLegalBitmap.Dispose();
			}
			catch (Exception)
			{
			}
		}

		public int GetCount()
		{
			return _subTypes;
		}

		/// <summary>
		/// ArcMap passes values from 1 to GetCount; for example SetSubType(4) stores 3, the
		/// legal-description command.
		/// </summary>
		public void SetSubType(int SubType)
		{
			_subType = SubType - 1;
		}

		public int Bitmap
		{
			get
			{
				// Subtypes 0 to 2 share the convert image and only subtype 3 uses the legal image;
				// any other index returns 0, meaning no bitmap.
				switch (_subType)
				{
					case 0:
						return _hConvertBitmap.ToInt32();
					case 1:
						return _hConvertBitmap.ToInt32();
					case 2:
						return _hConvertBitmap.ToInt32();
					case 3:
						return _hConvertLegalBitmap.ToInt32();
					default:
						return 0;
				}
			}
		}

		public string Caption
		{
			get
			{
				switch (_subType)
				{
					case 0:
						return "Set starting position";
					case 1:
						return "Add call to here";
					case 2:
						return "Convert selected feature to metes & bounds";
					case 3:
						return "Convert legal description to metes & bounds";
					default:
						return "error";
				}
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
			get
			{
				return false;
			}
		}

		public bool Enabled
		{
			get
			{
				if (!_activated)
					return false;

				// For the first two subtypes the command is usable only while the current tool's
				// Name equals the module id and its Command casts to MetesBoundsTool; a failed
				// cast lands in the catch and disables it, and adding a call also needs at least
				// one existing call.
				if (_subType == 0 || _subType == 1)
				{
					if (_app.CurrentTool.Name != _moduleId)
						return false;

					try
					{
						MetesBoundsTool tool = (MetesBoundsTool)_app.CurrentTool.Command;
						if (tool == null)
							return false;

						switch (_subType)
						{
							case 0:
								// Set starting position
								return true;
							case 1:
								// Add call to here
								return (tool.Calls.Count > 0);
							case 3:
								// Convert legal
								return true;

							default: break;
						}
					}
					catch
					{
						return false;
					}
					return false;
				}
				else if (_subType == 2)
				{
					return _bConvertableFeatureSelected;
				}
				else if (_subType == 3)
				{
					// Legal conversion is enabled only while the editor held in _editor is in an
					// edit session.
					return (_editor.EditState == ESRI.ArcGIS.Editor.esriEditState.esriStateEditing);
				}


				return false;
			}
		}

		public int HelpContextID
		{
			get
			{
				return 0;
			}
		}

		public string HelpFile
		{
			get
			{
				return "";
			}
		}

		public string Message
		{
			get
			{
				switch (_subType)
				{
					case 0:
						return "Setting starting position";
					case 1:
						return "Adding call to mouse location";
					case 2:
						return "Converting selected feature to metes & bounds";
					case 3:
						return "Converting legal description to metes & bounds";
					default:
						return "error message";
				}
			}
		}

		public string Name
		{
			get
			{
				switch (_subType)
				{
					case 0:
						return "MiraVia_MetesBoundsTool_SetStart";
					case 1:
						return "MiraVia_MetesBoundsTool_CallToHere";
					case 2:
						return "MiraVia_MetesBoundsTool_ConvertToMetesBounds";
					case 3:
						return "MiraVia_MetesBoundsTool_ConvertLegal";
					default:
						return "error Name";
				}
			}
		}

		public void OnClick()
		{
			// An inactive license opens the registration dialog; on OK the license is checked
			// again, and the click goes on only if that check has now activated the module.
			if (!_activated)
			{
                LorraVex.LicenseManager manager = new LorraVex.LicenseManager();
				if (manager.ShowRegistrationDialog() == DialogResult.OK)
				{
					VerifyLicense();
				}
				if (!_activated)
					return;
			}

			MetesBoundsTool tool = null;
			// Only the first two subtypes need the current tool; if its Command is not a
			// MetesBoundsTool the cast throws and the click is ignored.
			if (_subType == 0 || _subType == 1)
			{
				try
				{
					tool = (MetesBoundsTool)_app.CurrentTool.Command;
					if (tool == null)
						return;
				}
				catch
				{
					return;
				}
			}

			switch (_subType)
			{
				case 0:
					OnClickSetStart(tool);
					break;
				case 1:
					OnClickCallToHere(tool);
					break;
				case 2:
					OnConvertToMetesBounds();
					break;
				case 3:
					OnConvertLegal();
					break;
			}

		}

		private void OnConvertLegal()
		{
			// On OK the tool is found by ProgID across all command bars and made the current tool;
			// if it is missing or cannot be cast, no calls are loaded.
			MetesBoundsAutoConvertForm frm = new MetesBoundsAutoConvertForm();
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// get the M&B tool
				MetesBoundsTool tool = null;
				UID myUID = new UIDClass();
				myUID.Value = "MiraViaArc.MetesBoundsTool";

				ICommandItem pItem = _app.Document.CommandBars.Find(myUID, false, false);
				if (pItem != null)
				{
					try
					{
						tool = (MetesBoundsTool)pItem.Command;
					}
					catch
					{
						return;
					}
					_app.CurrentTool = pItem;
				}

				// ok, set calls
				if (frm.Feature != null && tool != null)
				{

					// The tool is cleared before its Calls list is replaced with the form's list.
					tool.Clear();
					tool.Calls = frm.Feature.Calls;

				}
			}
		}

		private void OnConvertToMetesBounds()
		{
			// Copy selected feature
			ESRI.ArcGIS.ArcMapUI.IMxDocument doc = (IMxDocument)_app.Document;
			ESRI.ArcGIS.Carto.IActiveView activeView = doc.ActiveView;
			// The focus map is kept in _map, and exactly one feature must be selected: with none,
			// a "No polygon" message is shown, with two or more the user is asked for a single
			// polygon, and both cases return without opening the form.
			_map = activeView.FocusMap;
			int iSelectionCount = _map.SelectionCount;
			switch (iSelectionCount)
			{
				case 1:
					// Only one feature selected
					break;

				default:
					// None or multiple features selected - Error
					if (iSelectionCount > 1)
						MessageBox.Show("Please select only one polygon feature.");
					else
						MessageBox.Show("No polygon feature selected.");
					return;
			}

			// Get selected feature

			IEnumFeature selection = _map.FeatureSelection as IEnumFeature;
			// Reset rewinds the enumerator so that Next returns the first and only selected
			// feature.
			selection.Reset();
			IFeature feature = selection.Next();

			MetesBoundsConvertPolygonForm frm = new MetesBoundsConvertPolygonForm(feature);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// get the M&B tool
				MetesBoundsTool tool = null;
				UID myUID = new UIDClass();
				myUID.Value = "MiraViaArc.MetesBoundsTool";

				ICommandItem pItem = _app.Document.CommandBars.Find(myUID, false, false);
				if (pItem != null)
				{
					try
					{
						tool = (MetesBoundsTool)pItem.Command;
					}
					catch
					{
						return;
					}
					_app.CurrentTool = pItem;
				}

				// ok, set calls
				if (frm.ResultFeature != null && tool != null)
				{
					tool.Clear();
					tool.Calls = frm.ResultFeature.Calls;
				}
			}
		}

		private void OnClickSetStart(MetesBoundsTool tool)
		{
			if (tool == null)
				return;

			tool.SetStartingPosition();
		}

		private void OnClickCallToHere(MetesBoundsTool tool)
		{
			if (tool == null)
				return;

			tool.AddCallToHere();
		}

		private void ArcMap_NewOpenDocument()
		{
			InitEventHandlers();
		}
		private void OnActiveViewEventsSelectionChanged()
		{
			HandleSelectionChange();
		}

		private void _editEvents_OnSelectionChanged()
		{
			HandleSelectionChange();
		}

		/// <summary>
		/// Both the active view and the edit selection handlers route here.
		/// </summary>
		private void HandleSelectionChange()
		{
			_bConvertableFeatureSelected = true;
		}

		public string Tooltip
		{
			get
			{
				switch (_subType)
				{
					case 0:
						return "Set starting position";
					case 1:
						return "Add call to current mouse location";
					case 2:
						return "Convert selected feature to metes & bounds calls";
					case 3:
						return "Convert text to metes & bounds calls";
					default:
						return "error tooltip";
				}
			}
		}
		#endregion

		#region COM Registration Function(s)
		[ComRegisterFunction()]
		static void Register(string regKey)
		{
			try
			{
				// Each category is unregistered before it is registered again, so a repeat
				// registration starts with no existing entries for this class.
				MxCommands.Unregister(regKey);
				EditorExtensions.Unregister(regKey);
				EditTasks.Unregister(regKey);
				MxCommands.Register(regKey);
				EditorExtensions.Register(regKey);
				EditTasks.Register(regKey);
			}
			catch(Exception ex)
			{
				// Registration failures are shown with the full exception text, then thrown so
				// the installer sees the failure.
				MessageBox.Show(ex.ToString());
				throw;
			}
		}

		[ComUnregisterFunction()]
		public static void Unregister(string regKey)
		{
			try
			{
				MxCommands.Unregister(regKey);
				EditorExtensions.Unregister(regKey);
				EditTasks.Unregister(regKey);
			}
			catch(Exception ex)
			{
				// Unregistration failures are shown but, unlike in Register, not rethrown.
				MessageBox.Show(ex.ToString());
			}
		}
		#endregion
	}
}
