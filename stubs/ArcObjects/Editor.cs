// Stand-in for ArcObjects (ESRI.ArcGIS.Editor): the editor, its edit layers and events, and the edit tool
// interface the add-ins implement.
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
    public enum esriEditState { esriStateNotEditing = 0, esriStateEditing = 1, esriStateEditingUnfocused = 2 }

    public interface IEditor
    {
        IApplication Parent { get; }
        IMap Map { get; }
        IScreenDisplay Display { get; }
        esriEditState EditState { get; }
        IEnumFeature EditSelection { get; }
        int SelectionCount { get; }
        void StartEditing(IWorkspace workspace);
        void StopEditing(bool saveChanges);
        void StartOperation();
        void StopOperation(string menuText);
        void AbortOperation();
        IGeometry CreateSearchShape(IPoint point);
    }

    public interface IEditLayers
    {
        IFeatureLayer CurrentLayer { get; }
        void SetCurrentLayer(IFeatureLayer layer, int subtype);
        bool IsEditable(IFeatureLayer layer);
    }

    public delegate void IEditEvents_OnStartEditingEventHandler();
    public delegate void IEditEvents_OnStopEditingEventHandler(bool save);
    public delegate void IEditEvents_OnSelectionChangedEventHandler();
    public delegate void IEditEvents_OnCurrentLayerChangedEventHandler();

    public interface IEditEvents_Event
    {
        event IEditEvents_OnStartEditingEventHandler OnStartEditing;
        event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        event IEditEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        event IEditEvents_OnCurrentLayerChangedEventHandler OnCurrentLayerChanged;
    }

    public interface IEditTool
    {
        object EventSource { get; }
    }
}
