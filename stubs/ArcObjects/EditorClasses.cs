// Stand-in for ArcObjects (ESRI.ArcGIS.Editor): the editor extension. It edits the feature layers whose workspace
// is being edited; operations are undone by putting back the rows the edit workspace's classes held at their start.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
    public class EditorClass : IEditor, IEditLayers, IEditEvents_Event
    {
        private readonly ApplicationClass _app;
        private IFeatureLayer _currentLayer;
        private Dictionary<FeatureClassImpl, List<FeatureImpl>> _operationStart;

        internal EditorClass(ApplicationClass app)
        {
            _app = app;
            MapClass map = app.MxDocument.Map;
            map.SelectionChanged += () => HostEvents.Raise(OnSelectionChanged);
        }

        public IApplication Parent => _app;
        private MapClass MapImpl => _app.MxDocument.Map;
        public IMap Map => MapImpl;
        public IScreenDisplay Display => MapImpl.ScreenDisplay;
        public esriEditState EditState { get; private set; } = esriEditState.esriStateNotEditing;
        public IWorkspace EditWorkspace { get; private set; }
        /// <summary>Search distance in pixels around a click.</summary>
        public double SearchTolerance { get; set; } = 5;

        public event IEditEvents_OnStartEditingEventHandler OnStartEditing;
        public event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        public event IEditEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        public event IEditEvents_OnCurrentLayerChangedEventHandler OnCurrentLayerChanged;

        private IEnumerable<IFeature> EditFeatures =>
            MapImpl.Selected.Where(s => s.Key is IFeatureLayer fl && IsEditable(fl)).Select(s => s.Value);
        public IEnumFeature EditSelection => new FeatureCursorImpl(EditFeatures);
        public int SelectionCount => EditFeatures.Count();

        public void StartEditing(IWorkspace workspace)
        {
            if (EditState == esriEditState.esriStateEditing) throw new InvalidOperationException("Already editing.");
            EditWorkspace = workspace;
            EditState = esriEditState.esriStateEditing;
            HostEvents.Raise(OnStartEditing);
        }

        public void StopEditing(bool saveChanges)
        {
            if (EditState != esriEditState.esriStateEditing) return;
            // saveChanges only reaches the OnStopEditing listeners, and nothing here rolls edits
            // back, whereas ArcMap discards the session's edits when it is false.
            HostEvents.Raise(OnStopEditing, saveChanges);
            EditState = esriEditState.esriStateNotEditing;
            EditWorkspace = null;
            _currentLayer = null;
            _operationStart = null;
        }

        private IEnumerable<FeatureClassImpl> EditClasses =>
            MapImpl.Layers.OfType<IFeatureLayer>().Where(IsEditable).Select(l => l.FeatureClass).OfType<FeatureClassImpl>().Distinct();

        public void StartOperation()
        {
            if (EditState != esriEditState.esriStateEditing) throw new InvalidOperationException("Not editing.");
            _operationStart = EditClasses.ToDictionary(fc => fc, fc => fc.Rows.ToList());
        }

        /// <summary>
        /// menuText is ignored and no undo history is kept, so a finished operation cannot be
        /// undone, whereas ArcMap puts it on the undo stack under that name.
        /// </summary>
        public void StopOperation(string menuText) => _operationStart = null;

        /// <summary>Puts back the rows each edited class held when the operation started.</summary>
        public void AbortOperation()
        {
            if (_operationStart == null) return;
            foreach (KeyValuePair<FeatureClassImpl, List<FeatureImpl>> kv in _operationStart)
            {
                if (kv.Key.Rows.SequenceEqual(kv.Value)) continue;
                kv.Key.Rows.Clear();
                kv.Key.Rows.AddRange(kv.Value);
                kv.Key.OwnerWorkspace?.Save(kv.Key);
            }
            _operationStart = null;
        }

        /// <summary>An envelope of SearchTolerance pixels around the point.</summary>
        public IGeometry CreateSearchShape(IPoint point)
        {
            IPoint a = MapImpl.Display.ToMapPoint(0, 0), b = MapImpl.Display.ToMapPoint((int)SearchTolerance, 0);
            double d = Math.Abs(b.X - a.X);
            EnvelopeClass env = new EnvelopeClass { SpatialReference = point.SpatialReference ?? MapImpl.SpatialReference };
            env.PutCoords(point.X - d, point.Y - d, point.X + d, point.Y + d);
            return env;
        }

        public IFeatureLayer CurrentLayer => EditState == esriEditState.esriStateEditing ? _currentLayer : null;

        /// <summary>
        /// subtype is ignored; only the layer is stored.
        /// </summary>
        public void SetCurrentLayer(IFeatureLayer layer, int subtype)
        {
            _currentLayer = layer;
            HostEvents.Raise(OnCurrentLayerChanged);
        }

        /// <summary>A layer is editable while editing when its feature class lives in the edit workspace.</summary>
        public bool IsEditable(IFeatureLayer layer) =>
            EditState == esriEditState.esriStateEditing && layer?.FeatureClass is IDataset ds && ds.Workspace != null
            && string.Equals(System.IO.Path.GetFullPath(ds.Workspace.PathName), System.IO.Path.GetFullPath(EditWorkspace.PathName));
    }
}
