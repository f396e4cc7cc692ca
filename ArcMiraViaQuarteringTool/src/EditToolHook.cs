using System;
using System.Windows.Forms;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ArcMiraViaTools
{
	/// <summary>
	/// What the two edit tools (quartering, well spotting) do alike when ArcMap creates, picks and
	/// leaves them.
	/// </summary>
	internal static class EditToolHook
	{
		/// <summary>
		/// Takes the application and its editor from the hook, and hands the edit session's events
		/// (the form, the edit layer) and the focus map's drawing (the preview) to the tool.
		/// </summary>
		public static void Attach(object hook, out IApplication app, out IEditor editor,
			out IEditEvents_Event editEvents, out IActiveViewEvents_Event viewEvents,
			Action startEditing, Action<bool> stopEditing, Action selectionChanged, Action currentLayerChanged,
			Action<IDisplay, esriViewDrawPhase> afterDraw)
		{
			app = (IApplication)hook;
			UID uid = new UIDClass();
			uid.Value = "esriEditor.Editor";
			editor = app.FindExtensionByCLSID(uid) as IEditor;

			editEvents = (IEditEvents_Event)editor;
			editEvents.OnStartEditing += () => startEditing();
			editEvents.OnStopEditing += save => stopEditing(save);
			editEvents.OnSelectionChanged += () => selectionChanged();
			editEvents.OnCurrentLayerChanged += () => currentLayerChanged();

			viewEvents = (IActiveViewEvents_Event)((IMxDocument)app.Document).ActiveView.FocusMap;
			viewEvents.AfterDraw += (display, phase) => afterDraw(display, phase);
		}

		/// <summary>
		/// A floating licence is checked out once and held until editing stops. False, after a
		/// message, when it is refused.
		/// </summary>
		public static bool CheckoutLicense(string moduleId, ref bool checkedout)
		{
			if (checkedout)
				return true;
			LorraVex.LicenseManager lm = new LorraVex.LicenseManager();
			if (!lm.IsFloatingLicense)
				return true;
			if (!lm.CheckoutLicense(moduleId))
			{
				MessageBox.Show("Unable to obtain license: " + lm.LastError);
				return false;
			}
			checkedout = true;
			return true;
		}

		/// <summary>
		/// Shows the tool's form, making a new one when editing stopped since (its form is closed
		/// then).
		/// </summary>
		public static T ShowForm<T>(T form, Func<T> create) where T : Form
		{
			if (form == null || form.IsDisposed)
				form = create();
			form.Show();
			return form;
		}

		public static bool HideForm(Form form)
		{
			if (form != null && !form.IsDisposed)
				form.Hide();
			return true;
		}
	}
}
