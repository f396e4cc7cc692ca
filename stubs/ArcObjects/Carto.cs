// Stand-in for ArcObjects (ESRI.ArcGIS.Carto): map, layers, active view and its events.
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase
    {
        esriViewNone = 0, esriViewBackground = 1, esriViewGeography = 2, esriViewGeoSelection = 4, esriViewGraphics = 8,
        esriViewGraphicSelection = 16, esriViewForeground = 32
    }

    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
    }

    [Guid("40A9E885-5533-11D0-98BE-00805F7CED21")]
    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
        bool Selectable { get; set; }
        string DataSourceType { get; }
    }

    public interface IEnumLayer
    {
        void Reset();
        ILayer Next();
    }

    public interface IMap
    {
        string Name { get; set; }
        IEnumLayer get_Layers(UID uid, bool recursive);
        void AddLayer(ILayer layer);
        ISpatialReference SpatialReference { get; set; }
        ISelection FeatureSelection { get; }
        int SelectionCount { get; }
        void ClearSelection();
        void SelectFeature(ILayer layer, IFeature feature);
    }

    public interface ISelection { }

    public interface IActiveView
    {
        IMap FocusMap { get; }
        IEnvelope Extent { get; set; }
        IScreenDisplay ScreenDisplay { get; }
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
    }

    public delegate void IActiveViewEvents_AfterDrawEventHandler(IDisplay Display, esriViewDrawPhase phase);
    public delegate void IActiveViewEvents_SelectionChangedEventHandler();

    public interface IActiveViewEvents_Event
    {
        event IActiveViewEvents_AfterDrawEventHandler AfterDraw;
        event IActiveViewEvents_SelectionChangedEventHandler SelectionChanged;
    }

    public class InvalidAreaClass : IInvalidArea
    {
        private EnvelopeClass _area = new EnvelopeClass();
        public IScreenDisplay Display { get; set; }
        /// <summary>Adds a geometry's or a feature's extent.</summary>
        public void Add(object geometry)
        {
            IEnvelope env = geometry is IFeature f ? f.Extent : (geometry as IGeometry)?.Envelope;
            if (env != null && !env.IsEmpty) _area.Union(env);
        }
        public void Invalidate(short cacheId) => Display?.Invalidate(_area.IsEmpty ? null : _area, true, cacheId);
    }
}
