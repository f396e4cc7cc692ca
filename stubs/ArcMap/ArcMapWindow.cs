// Stand-in for the ArcMap application window: the host that loads the MiraVia add-ins. It opens shapefiles as layers
// and draws them, builds the add-ins' toolbars by ProgId (IToolBarDef), creates each command by ProgId with
// OnCreate(application), starts and stops editing on a chosen target layer, and hands the mouse and keys over the map
// to the current tool. The application object, map, editor and display behind it are the ArcObjects stand-in's.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class ArcMapWindow : Form
    {
        /// <summary>The add-in assemblies ArcMap finds registered; each is loaded when it sits beside the window.</summary>
        private static readonly string[] AddInAssemblies = { "ArcMiraViaQuarteringTool", "ArcMiraViaMetesBoundsTool" };
        /// <summary>The toolbars shown, by ProgId.</summary>
        private static readonly string[] ToolbarProgIds = { "MiraViaArc.QToolbar", "MiraViaArc.MBToolbar" };

        private readonly MapView _view = new MapView();
        private readonly ToolStripComboBox _target = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 160 };
        private readonly ToolStripButton _start = new ToolStripButton("Start Editing"), _stop = new ToolStripButton("Stop Editing");
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Dictionary<ToolStripButton, ICommandItem> _buttons = new Dictionary<ToolStripButton, ICommandItem>();
        private readonly List<IFeatureLayer> _layers = new List<IFeatureLayer>();

        public ApplicationClass App { get; } = new ApplicationClass();
        private MapClass Map => App.MxDocument.Map;
        /// <summary>The toolbars' commands, in toolbar order.</summary>
        public List<ICommandItem> Items { get; } = new List<ICommandItem>();
        public IReadOnlyList<IFeatureLayer> Layers => _layers;
        private ITool CurrentTool => App.CurrentTool?.Command as ITool;

        public ArcMapWindow(params string[] shapefiles)
        {
            Text = App.Caption;
            ClientSize = new Size(1000, 720);
            foreach (string path in shapefiles) OpenLayer(path);

            _view.Dock = DockStyle.Fill;
            Controls.Add(_view);
            foreach (IToolBarDef toolbar in FindToolbars()) Controls.Add(BuildToolbar(toolbar));
            _target.Items.AddRange(_layers.Select(l => (object)l.Name).ToArray());
            if (_layers.Count > 0) _target.SelectedIndex = 0;
            _target.SelectedIndexChanged += (s, e) => { if (App.Editor.IsEditable(Target)) App.Editor.SetCurrentLayer(Target, 0); };
            _start.Click += (s, e) => StartEditing();
            _stop.Click += (s, e) => StopEditing();
            // (Mono draws no items handed to the ToolStrip constructor: they are added afterwards.)
            Controls.Add(new ToolStrip { Items = { new ToolStripLabel("Editor"), _start, _stop, new ToolStripLabel("Target:"), _target } });
            Controls.Add(new StatusStrip { Items = { _status } });

            Map.RefreshRequested += _view.Invalidate;
            Map.Display.Invalidated += area => _view.Invalidate();
            _view.Paint += (s, e) => Map.Draw(e.Graphics, _view.ClientSize);
            _view.Resize += (s, e) => Map.Display.DeviceSize = _view.ClientSize;
            _view.MouseDown += (s, e) => MapMouseDown(e);
            _view.MouseMove += (s, e) => { CurrentTool?.OnMouseMove(Button(e), Shift, e.X, e.Y); ShowStatus(e.Location); };
            _view.MouseUp += (s, e) => MapMouseUp(e);
            _view.DoubleClick += (s, e) => CurrentTool?.OnDblClick();
            _view.KeyDown += (s, e) => CurrentTool?.OnKeyDown((int)e.KeyCode, Shift);
            _view.KeyUp += (s, e) => CurrentTool?.OnKeyUp((int)e.KeyCode, Shift);
            // ArcMap asks the commands often whether they are enabled; so does the window.
            Timer poll = new Timer { Interval = 300 };
            poll.Tick += (s, e) => UpdateState();
            poll.Start();
            UpdateState();
            FormClosing += (s, e) => StopEditing();
        }

        /// <summary>The layer chosen in the Target list: the one edited, and the workspace editing starts on.</summary>
        public IFeatureLayer Target
        {
            get => _target.SelectedIndex < 0 ? null : _layers[_target.SelectedIndex];
            set => _target.SelectedIndex = _layers.IndexOf(value);
        }

        private void OpenLayer(string path)
        {
            path = Path.GetFullPath(path);
            IFeatureWorkspace ws = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(Path.GetDirectoryName(path), 0);
            string name = Path.GetFileNameWithoutExtension(path);
            FeatureLayerClass layer = new FeatureLayerClass { Name = name, FeatureClass = ws.OpenFeatureClass(name) };
            Map.AddLayer(layer);
            _layers.Insert(0, layer);
        }

        /// <summary>The toolbar definitions found by ProgId among the add-in assemblies present.</summary>
        private static IEnumerable<IToolBarDef> FindToolbars()
        {
            List<Type> types = new List<Type>();
            foreach (string name in AddInAssemblies)
            {
                try { types.AddRange(Assembly.Load(name).GetTypes()); }
                catch (FileNotFoundException) { }
            }
            foreach (string progId in ToolbarProgIds)
            {
                Type type = types.FirstOrDefault(t => typeof(IToolBarDef).IsAssignableFrom(t) && t.GetCustomAttribute<ProgIdAttribute>()?.Value == progId);
                if (type != null) yield return (IToolBarDef)Activator.CreateInstance(type);
            }
        }

        /// <summary>One button per item, each command created by its ProgId (and subtype) and given OnCreate(application).</summary>
        private ToolStrip BuildToolbar(IToolBarDef toolbar)
        {
            ToolStrip strip = new ToolStrip { Name = toolbar.Name, LayoutStyle = ToolStripLayoutStyle.Flow, Items = { new ToolStripLabel(toolbar.Caption.Replace("&", "&&")) { ForeColor = SystemColors.GrayText } } };
            for (int pos = 0; pos < toolbar.ItemCount; pos++)
            {
                ItemDef def = new ItemDef();
                toolbar.GetItemInfo(pos, def);
                ICommandItem item;
                try { item = App.MxDocument.CommandBars.Find(new UIDClass { Value = def.ID, SubType = def.SubType }, false, false); }
                catch (Exception ex) { Console.Error.WriteLine(def.ID + ": " + ex); continue; }
                if (item == null) { Console.Error.WriteLine(def.ID + ": no such command"); continue; }
                if (def.Group) strip.Items.Add(new ToolStripSeparator());
                ToolStripButton button = new ToolStripButton(item.Caption.Replace("&", "&&")) { ToolTipText = item.Command.Tooltip };
                button.Click += (s, e) => ClickItem(item);
                _buttons[button] = item;
                strip.Items.Add(button);
                Items.Add(item);
            }
            return strip;
        }

        /// <summary>A toolbar button pressed: a tool becomes the current tool; every command gets OnClick.</summary>
        public void ClickItem(ICommandItem item)
        {
            if (!item.Command.Enabled) return;
            if (item.Command is ITool) { App.CurrentTool = item; SetCursor(); }
            item.Execute();
            UpdateState();
        }

        /// <summary>Starts editing the workspace of the target layer and makes that layer the edit target.</summary>
        public void StartEditing()
        {
            if (Target == null || App.Editor.EditState == esriEditState.esriStateEditing) return;
            App.Editor.StartEditing(((IDataset)Target.FeatureClass).Workspace);
            App.Editor.SetCurrentLayer(Target, 0);
            UpdateState();
        }

        /// <summary>Stops editing; the edits are already in the layers' files.</summary>
        public void StopEditing()
        {
            App.Editor.StopEditing(true);
            UpdateState();
        }

        public void MapMouseDown(MouseEventArgs e)
        {
            _view.Focus();
            CurrentTool?.OnMouseDown(Button(e), Shift, e.X, e.Y);
        }

        /// <summary>Mouse up goes to the tool; a right click then asks the tool for its context menu at the screen position.</summary>
        public void MapMouseUp(MouseEventArgs e)
        {
            CurrentTool?.OnMouseUp(Button(e), Shift, e.X, e.Y);
            if (e.Button != MouseButtons.Right) return;
            Point screen = _view.PointToScreen(e.Location);
            CurrentTool?.OnContextMenu(screen.X, screen.Y);
        }

        private void UpdateState()
        {
            bool editing = App.Editor.EditState == esriEditState.esriStateEditing;
            _start.Enabled = !editing && Target != null;
            _stop.Enabled = editing;
            foreach (KeyValuePair<ToolStripButton, ICommandItem> b in _buttons)
            {
                try { b.Key.Enabled = b.Value.Command.Enabled; } catch (Exception) { b.Key.Enabled = false; }
                b.Key.Checked = ReferenceEquals(b.Value, App.CurrentTool);
            }
        }

        private void ShowStatus(Point at)
        {
            var p = Map.Display.ToMapPoint(at.X, at.Y);
            string message = null;
            try { message = App.CurrentTool?.Command.Message; } catch (Exception) { }
            _status.Text = string.Format("{0:0.######}, {1:0.######}   {2}", p.X, p.Y, message);
        }

        private void SetCursor()
        {
            try { _view.Cursor = new Cursor(new IntPtr(CurrentTool.Cursor)); } catch (Exception) { _view.Cursor = Cursors.Default; }
        }

        /// <summary>ArcObjects' button code: 1 left, 2 right, 4 middle.</summary>
        private static int Button(MouseEventArgs e) =>
            (e.Button.HasFlag(MouseButtons.Left) ? 1 : 0) | (e.Button.HasFlag(MouseButtons.Right) ? 2 : 0) | (e.Button.HasFlag(MouseButtons.Middle) ? 4 : 0);

        /// <summary>ArcObjects' shift code: 1 Shift, 2 Ctrl, 4 Alt.</summary>
        private static int Shift =>
            ((ModifierKeys & Keys.Shift) != 0 ? 1 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 2 : 0) | ((ModifierKeys & Keys.Alt) != 0 ? 4 : 0);

        private class ItemDef : IItemDef
        {
            public string ID { get; set; }
            public bool Group { get; set; }
            public int SubType { get; set; }
        }

        /// <summary>The map area: double-buffered, focusable, taking arrow keys for the tool.</summary>
        private class MapView : Control
        {
            public MapView()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                    | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
                BackColor = Color.White;
            }

            protected override bool IsInputKey(Keys keyData) => true;
        }
    }
}
