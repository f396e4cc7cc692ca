using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;

namespace ArcMiraViaTools
{
	public partial class MetesBoundsToolCommands
	{
		public void OnCreate(object hook)
		{
			_app = hook as IApplication;
			if (_app == null)
				return;

			_editor = MetesBoundsTool.FindEditor(_app);

			// A new or opened document brings a new focus map, so the map's handlers are hooked again.
			IDocumentEvents_Event docEvents = _app.Document as IDocumentEvents_Event;
			if (docEvents != null)
			{
				docEvents.NewDocument += ArcMap_NewOpenDocument;
				docEvents.OpenDocument += ArcMap_NewOpenDocument;
			}
			InitEventHandlers();
		}

		/// <summary>
		/// Follows selection changes of the current focus map (moved off the previous map) and,
		/// once, of the editor.
		/// </summary>
		private void InitEventHandlers()
		{
			lock (objLoc)
			{
				if (_activeViewEvents != null && m_ActiveViewEventsSelectionChanged != null)
					_activeViewEvents.SelectionChanged -= m_ActiveViewEventsSelectionChanged;

				_map = ((IMxDocument)_app.Document).FocusMap;
				_activeViewEvents = _map as IActiveViewEvents_Event;
				m_ActiveViewEventsSelectionChanged = new IActiveViewEvents_SelectionChangedEventHandler(OnActiveViewEventsSelectionChanged);
				_activeViewEvents.SelectionChanged += m_ActiveViewEventsSelectionChanged;

				if (!_initHandlers && _editor != null)
				{
					_editEvents = _editor as IEditEvents_Event;
					_editEvents.OnSelectionChanged += _editEvents_OnSelectionChanged;
					_initHandlers = true;
				}
			}
		}
	}
}
