// Stand-in for ArcObjects (ESRI.ArcGIS.Framework, ArcMapUI, Carto): the ArcMap application object, its document
// with one focus map, feature layers and the map's selection, and command bars that find commands by ProgId
// (or class GUID) among the loaded assemblies.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Framework
{
    /// <summary>
    /// Builds the application object, which owns one document, editor and snapping environment. The
    /// document holds the single map and the command bars. The command bars create each command by
    /// reflection the first time it is looked up and cache it, so later lookups of the same
    /// identifier and subtype return that same command.
    /// </summary>
    public class ApplicationClass : IApplication
    {
        private ICommandItem _currentTool;

        public ApplicationClass()
        {
            MxDocument = new MxDocumentClass(this);
            Editor = new EditorClass(this);
            Snapping = new SnappingEnvironmentClass(this);
        }

        public MxDocumentClass MxDocument { get; }
        public EditorClass Editor { get; }
        public SnappingEnvironmentClass Snapping { get; }
        public IDocument Document => MxDocument;
        public string Caption { get; set; } = "ArcMap";

        /// <summary>The current tool; the previous one is deactivated first (as ITool.Deactivate).</summary>
        public ICommandItem CurrentTool
        {
            get => _currentTool;
            set
            {
                if (ReferenceEquals(value, _currentTool)) return;
                (_currentTool?.Command as ITool)?.Deactivate();
                _currentTool = value;
            }
        }

        public object FindExtensionByName(string extensionName)
        {
            switch (extensionName)
            {
                case "ESRI Object Editor": case "Editor": return Editor;
                case "ESRI Snapping": return Snapping;
                default: return null;
            }
        }

        /// <summary>
        /// Only the editor is found here, and only by the ProgId esriEditor.Editor. Any other UID,
        /// including the editor's class GUID, gives null, whereas ArcMap finds any loaded extension
        /// by its CLSID.
        /// </summary>
        public object FindExtensionByCLSID(UID extensionCLSID) =>
            string.Equals(extensionCLSID?.Value as string, "esriEditor.Editor", StringComparison.OrdinalIgnoreCase) ? Editor : null;
    }

    public class CommandItemClass : ICommandItem
    {
        internal CommandItemClass(ICommand command) { Command = command; }
        public ICommand Command { get; }
        public string Name => Command.Name;
        public string Caption => Command.Caption;
        public void Execute() => Command.OnClick();
    }

    /// <summary>Finds commands by ProgId or class GUID among the loaded assemblies, creating each once (OnCreate(app)).</summary>
    public class CommandBarsClass : ICommandBars
    {
        private readonly IApplication _app;
        private readonly Dictionary<string, CommandItemClass> _items = new Dictionary<string, CommandItemClass>(StringComparer.OrdinalIgnoreCase);
        internal CommandBarsClass(IApplication app) { _app = app; }

        /// <summary>
        /// noRecurse is ignored, and commands come from reflection over the loaded assemblies
        /// rather than from registered command bars. noCreate only makes a command that is not yet
        /// cached give null.
        /// </summary>
        public ICommandItem Find(object identifier, bool noRecurse, bool noCreate)
        {
            UID uid = identifier as UID;
            string id = (uid?.Value ?? identifier)?.ToString();
            int subType = uid?.SubType ?? 0;
            if (string.IsNullOrEmpty(id)) return null;
            string key = id + ":" + subType;
            if (_items.TryGetValue(key, out CommandItemClass item)) return item;
            Type type = FindType(id);
            if (type == null || noCreate) return null;
            ICommand command = (ICommand)Activator.CreateInstance(type);
            if (command is ICommandSubType st) st.SetSubType(subType);
            command.OnCreate(_app);
            return _items[key] = new CommandItemClass(command);
        }

        /// <summary>The command class whose ProgId, or GUID, is the identifier.</summary>
        internal static Type FindType(string id)
        {
            string guid = id.Trim('{', '}');
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                {
                    if (!t.IsClass || t.IsAbstract || !typeof(ICommand).IsAssignableFrom(t)) continue;
                    string progId = t.GetCustomAttribute<ProgIdAttribute>()?.Value;
                    string typeGuid = t.GetCustomAttribute<GuidAttribute>()?.Value;
                    if (string.Equals(progId, id, StringComparison.OrdinalIgnoreCase) || string.Equals(typeGuid, guid, StringComparison.OrdinalIgnoreCase))
                        return t;
                }
            }
            return null;
        }

        /// <summary>
        /// barType is ignored: every bar created is a shortcut menu, even where ArcMap would make a
        /// toolbar.
        /// </summary>
        public ICommandBar Create(string Name, esriCmdBarType barType) => new CommandBarClass(this, Name);
    }

    /// <summary>A shortcut menu of commands; Popup shows it at the mouse position without waiting.</summary>
    public class CommandBarClass : ICommandBar
    {
        private readonly CommandBarsClass _bars;
        internal readonly List<ICommandItem> Items = new List<ICommandItem>();
        internal CommandBarClass(CommandBarsClass bars, string name) { _bars = bars; Name = name; }
        public string Name { get; }
        public ContextMenuStrip Menu { get; private set; }

        public ICommandItem Add(UID identifier, ref object index)
        {
            ICommandItem item = _bars.Find(identifier, false, false);
            if (item == null) return null;
            if (index is int i && i >= 0 && i <= Items.Count) Items.Insert(i, item); else Items.Add(item);
            return item;
        }

        /// <summary>
        /// This always returns null, whereas ArcMap's Popup returns the command item that was
        /// chosen.
        /// </summary>
        public object Popup(int X, int Y)
        {
            Menu = new ContextMenuStrip();
            foreach (ICommandItem item in Items)
            {
                ToolStripItem mi = Menu.Items.Add(item.Caption);
                mi.Enabled = item.Command.Enabled;
                mi.Click += (s, e) => item.Execute();
            }
            Point at = X == 0 && Y == 0 ? Cursor.Position : new Point(X, Y);
            Menu.Show(at);
            return null;
        }
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    public class MxDocumentClass : IMxDocument, IDocument, IDocumentEvents_Event
    {
        internal MxDocumentClass(IApplication app)
        {
            Parent = app;
            Map = new MapClass();
            CommandBars = new CommandBarsClass(app);
        }

        public MapClass Map { get; }
        public IApplication Parent { get; }
        public ICommandBars CommandBars { get; }
        public IActiveView ActiveView => Map;
        public IMap FocusMap => Map;
        public event IDocumentEvents_NewDocumentEventHandler NewDocument;
        public event IDocumentEvents_OpenDocumentEventHandler OpenDocument;
        public void RaiseOpenDocument() => HostEvents.Raise(OpenDocument);
        public void RaiseNewDocument() => HostEvents.Raise(NewDocument);
    }
}

namespace ESRI.ArcGIS.Carto
{
    /// <summary>A layer showing a feature class; as a dataset it answers for its class.</summary>
    public class FeatureLayerClass : IFeatureLayer, IDataset, IGeoDataset
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public IFeatureClass FeatureClass { get; set; }
        /// <summary>
        /// Any workspace other than a file geodatabase, or no workspace at all, reports a shapefile
        /// source.
        /// </summary>
        public string DataSourceType =>
            (FeatureClass as IDataset)?.Workspace is FileGdbWorkspace ? "File Geodatabase Feature Class" : "Shapefile Feature Class";
        public IWorkspace Workspace => (FeatureClass as IDataset)?.Workspace;
        public void Delete() => (FeatureClass as IDataset)?.Delete();
        public ISpatialReference SpatialReference => (FeatureClass as IGeoDataset)?.SpatialReference;
        public IEnvelope Extent => (FeatureClass as IGeoDataset)?.Extent;
    }

    public class EnumLayerClass : IEnumLayer
    {
        private readonly List<ILayer> _layers;
        private int _next;
        internal EnumLayerClass(IEnumerable<ILayer> layers) { _layers = layers.ToList(); }
        public void Reset() => _next = 0;
        public ILayer Next() => _next < _layers.Count ? _layers[_next++] : null;
    }

    /// <summary>The map's selected features, in selection order, with the layer of each.</summary>
    public class MapSelectionClass : ISelection, IEnumFeature
    {
        internal readonly List<KeyValuePair<ILayer, IFeature>> Items = new List<KeyValuePair<ILayer, IFeature>>();
        private int _next;
        public void Reset() => _next = 0;
        public IFeature Next() => _next < Items.Count ? Items[_next++].Value : null;
    }

    /// <summary>
    /// The focus map and its active view. Refresh/PartialRefresh ask the window (RefreshRequested) to redraw; with
    /// no window the view draws at once. Draw paints the layers and raises AfterDraw for each phase.
    /// </summary>
    public class MapClass : IMap, IActiveView, IActiveViewEvents_Event
    {
        private readonly List<ILayer> _layers = new List<ILayer>();
        private readonly MapSelectionClass _selection = new MapSelectionClass();
        private readonly ScreenDisplayClass _display = new ScreenDisplayClass();

        public string Name { get; set; } = "Layers";
        public ISpatialReference SpatialReference { get => _display.SpatialReference; set => _display.SpatialReference = value; }
        internal IEnumerable<ILayer> Layers => _layers;
        public IMap FocusMap => this;
        public IScreenDisplay ScreenDisplay => _display;
        public ScreenDisplayClass Display => _display;
        public event IActiveViewEvents_AfterDrawEventHandler AfterDraw;
        public event IActiveViewEvents_SelectionChangedEventHandler SelectionChanged;
        public event Action RefreshRequested;

        /// <summary>Layers that implement the interface whose GUID the uid names (all layers for a null uid).</summary>
        public IEnumLayer get_Layers(UID uid, bool recursive)
        {
            // recursive is ignored, since the stub has no group layers to descend into.
            string id = uid?.Value as string;
            if (string.IsNullOrEmpty(id)) return new EnumLayerClass(_layers);
            Guid guid = new Guid(id);
            return new EnumLayerClass(_layers.Where(l => l.GetType().GetInterfaces().Any(i => i.GUID == guid)));
        }

        /// <summary>Adds the layer on top; the first layer with a spatial reference gives the map its own.</summary>
        public void AddLayer(ILayer layer)
        {
            _layers.Insert(0, layer);
            if (SpatialReference == null && layer is IFeatureLayer fl && fl.FeatureClass is IGeoDataset gd && gd.SpatialReference != null)
            {
                SpatialReference = gd.SpatialReference;
                IEnvelope ext = gd.Extent;
                if (!ext.IsEmpty) { ext.Expand(1.1, 1.1, true); Extent = ext; }
            }
        }

        public ISelection FeatureSelection => _selection;
        public int SelectionCount => _selection.Items.Count;
        internal IEnumerable<KeyValuePair<ILayer, IFeature>> Selected => _selection.Items;

        public void ClearSelection()
        {
            _selection.Items.Clear();
            HostEvents.Raise(SelectionChanged);
        }

        public void SelectFeature(ILayer layer, IFeature feature)
        {
            // Selecting the same feature twice adds it twice, unlike ArcMap's selection set.
            _selection.Items.Add(new KeyValuePair<ILayer, IFeature>(layer, feature));
            HostEvents.Raise(SelectionChanged);
        }

        public IEnvelope Extent
        {
            get => (IEnvelope)((IClone)_display.VisibleBounds).Clone();
            set
            {
                IEnvelope e = (IEnvelope)((IClone)value).Clone();
                if (SpatialReference != null && e.SpatialReference != null) e.Project(SpatialReference);
                _display.VisibleBounds = e;
            }
        }

        public void Refresh() { if (RefreshRequested != null) RefreshRequested(); else Draw(null, _display.DeviceSize); }
        /// <summary>
        /// phase, data and envelope are ignored and the whole view is redrawn, whereas ArcMap
        /// redraws only that phase and area.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope) => Refresh();

        /// <summary>Draws the visible feature layers (bottom first), the selection, then raises AfterDraw for each phase.</summary>
        public void Draw(Graphics graphics, Size size)
        {
            _display.Graphics = graphics;
            _display.DeviceSize = size;
            try
            {
                SimpleLineSymbolClass line = new SimpleLineSymbolClass();
                foreach (IFeatureLayer layer in _layers.OfType<IFeatureLayer>().Reverse().Where(l => l.Visible && l.FeatureClass != null))
                {
                    IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
                    for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature()) DrawShape(FeatureImpl.ShapeCopy(f), line);
                }
                HostEvents.Raise(AfterDraw, _display, esriViewDrawPhase.esriViewGeography);
                SimpleLineSymbolClass sel = new SimpleLineSymbolClass { Color = new RgbColorClass { Blue = 255, Green = 255 }, Width = 2 };
                foreach (KeyValuePair<ILayer, IFeature> s in _selection.Items) DrawShape(FeatureImpl.ShapeCopy(s.Value), sel);
                HostEvents.Raise(AfterDraw, _display, esriViewDrawPhase.esriViewGeoSelection);
                HostEvents.Raise(AfterDraw, _display, esriViewDrawPhase.esriViewForeground);
            }
            finally { _display.Graphics = null; }
        }

        private void DrawShape(IGeometry shape, ISymbol symbol)
        {
            if (shape == null || shape.IsEmpty) return;
            if (SpatialReference != null && shape.SpatialReference != null) shape.Project(SpatialReference);
            _display.SetSymbol(symbol);
            if (shape is IPoint) _display.DrawPoint(shape);
            else _display.DrawPolyline(shape is IPolygon ? OutlineOf((PolygonClass)shape) : shape);
        }

        private static IGeometry OutlineOf(PolygonClass polygon)
        {
            PolylineClass line = new PolylineClass();
            object missing = Type.Missing;
            for (int i = 0; i < polygon.GeometryCount; i++) line.AddGeometry(polygon.get_Geometry(i), ref missing, ref missing);
            return line;
        }
    }
}
