/*
 * Each test builds, in its own temp folder, a one-square-mile section polygon shapefile plus empty
 * parcels (polygon, QDESC) and wells (point, WDESC) shapefiles in WGS84. It then opens an
 * ArcMapWindow on the sections and a target layer, starts editing and picks a tool by caption.
 * Next it sets up the section selection that a licensed map click would make, fills in the tool's
 * form and clicks Create. Finally it checks the feature written to the shapefile and the message
 * boxes that the timer has captured and closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMap;
using ArcMiraViaTools;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Xunit;

namespace MiraViaTools.Tests
{
    /// <summary>Jobs 2, 3 and 6 in the ArcMap window: the quartering toolbar, and the two edit tools' forms saving into the edit layer.</summary>
    public class ArcMapWindowTests : IDisposable
    {
        /// <summary>
        /// Written as the .prj of every shapefile so the layers get a geographic coordinate system;
        /// the second test deletes the parcels' copy to take it away.
        /// </summary>
        const string Wgs84 = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
        // One mile square at 40N 105W, in degrees.
        const double West = -105, North = 40, Dx = 1609.344 / 85394.0, Dy = 1609.344 / 111035.0;

        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "arcmap-" + Guid.NewGuid().ToString("N"));
        readonly List<string> _messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on this thread's message loop, so it still fires while a
        /// modal message box shown by a button click is pumping messages, which lets the box be
        /// read and closed without blocking the test.
        /// </summary>
        readonly Timer _answer = new Timer { Interval = 100 };
        ArcMapWindow _window;

        public ArcMapWindowTests()
        {
            Directory.CreateDirectory(_dir);
            // With these numbers Dx is about 0.018846 and Dy about 0.014494 degrees; the ring
            // starts and ends at the north-west corner, as a closed polygon needs.
            Polygon section = new GeometryFactory().CreatePolygon(new[] { new Coordinate(West, North), new Coordinate(West + Dx, North),
                new Coordinate(West + Dx, North - Dy), new Coordinate(West, North - Dy), new Coordinate(West, North) });
            using (ShapefileWriter w = Shapefile.OpenWrite(Shp("sections"), new ShapefileWriterOptions(ShapeType.Polygon, new DbfNumericInt32Field("SECTION")) { Projection = Wgs84 }))
            {
                w.Geometry = section;
                w.Fields["SECTION"].Value = 1;
                w.Write();
            }
            // Opened and disposed at once to leave empty shapefiles with their schema, so the
            // tests can expect exactly the one feature the tool writes.
            Shapefile.OpenWrite(Shp("parcels"), new ShapefileWriterOptions(ShapeType.Polygon, new DbfCharacterField("QDESC", 50)) { Projection = Wgs84 }).Dispose();
            Shapefile.OpenWrite(Shp("wells"), new ShapefileWriterOptions(ShapeType.Point, new DbfCharacterField("WDESC", 50)) { Projection = Wgs84 }).Dispose();
            // Message boxes the tools show on this thread are answered; "caption|text" of each is kept (the text from Mono's MessageBoxForm).
            _answer.Tick += (s, e) =>
            {
                // InvokeRequired limits the scan to forms made on this thread, and ToList copies
                // the matches first because closing a box changes OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired).ToList())
                {
                    _messages.Add(box.Text + "|" + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                    box.Close();
                }
            };
            _answer.Start();
        }

        public void Dispose()
        {
            _answer.Dispose();
            _window?.StopEditing();
            _window?.Dispose();
            Directory.Delete(_dir, true);
        }

        string Shp(string name) => Path.Combine(_dir, name + ".shp");

        /// <summary>Opens the window on the layers, starts editing on the target and picks the tool by its caption.</summary>
        T PickTool<T>(string target, string caption) where T : Form
        {
            // The window opens both shapefiles, and the target is then found by its layer name,
            // which this lookup expects to be the file's base name.
            _window = new ArcMapWindow(Shp("sections"), Shp(target));
            _window.Target = _window.Layers.First(l => l.Name == target);
            _window.StartEditing();
            _window.ClickItem(_window.Items.First(i => i.Caption == caption));
            // Single fails the test unless picking the tool left exactly one visible form of that
            // type open.
            return Application.OpenForms.OfType<T>().Single(f => f.Visible);
        }

        /// <summary>What the tool's own map click does behind its licence check: the section becomes the selection and the tool's feature.</summary>
        void SelectSectionAsTheClickWould()
        {
            IFeatureLayer sections = _window.Layers.First(l => l.Name == "sections");
            // A null filter returns every feature; the first one is the only section written in
            // the constructor.
            IFeature section = sections.FeatureClass.Search(null, false).NextFeature();
            _window.App.MxDocument.Map.ClearSelection();
            _window.App.MxDocument.Map.SelectFeature(sections, section);
            object tool = _window.App.CurrentTool.Command;
            // Setting the tool's private _selectedFeature by reflection gives the form the section
            // as its feature, as the licensed click would have.
            tool.GetType().GetField("_selectedFeature", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tool, section);
        }

        /// <summary>
        /// Searches nested controls as well; Single fails if the name is missing or used twice.
        /// </summary>
        static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [Fact]
        public void QuarteringFormCreatesNE4InTheEditLayer()
        {
            QuarteringToolForm form = PickTool<QuarteringToolForm>("parcels", "Quartering Tool");
            // Unlicensed the quartering toolbar holds the two tools; the metes and bounds toolbar follows it.
            Assert.Equal(new[] { "Quartering Tool", "Well Spotting Tool", "Metes & Bounds Tool" }, _window.Items.Take(3).Select(i => i.Caption));

            // Unlicensed, the tool refuses the map click: nothing is selected.
            _window.MapMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
            // The click at pixel 300,300 selected nothing.
            Assert.Equal(0, _window.App.MxDocument.Map.SelectionCount);

            SelectSectionAsTheClickWould();
            Control<TextBox>(form, "txtDescription").Text = "NE4";
            Control<Button>(form, "btnCreate").PerformClick();

            // Exactly one message box was shown, with that caption and text.
            Assert.Equal(new[] { "Success|Feature created in layer parcels" }, _messages);
            var saved = Shapefile.ReadAllFeatures(Shp("parcels")).Single();
            Assert.Equal("NE4", saved.Attributes["QDESC"]);
            Envelope env = saved.Geometry.EnvelopeInternal;
            // The NE quarter spans the east half and north half, so x runs from about -104.990577
            // to -104.981154 and y from about 39.992753 to 40, checked to 4 decimal places.
            Assert.Equal(West + Dx / 2, env.MinX, 4);
            Assert.Equal(West + Dx, env.MaxX, 4);
            Assert.Equal(North - Dy / 2, env.MinY, 4);
            Assert.Equal(North, env.MaxY, 4);
        }

        [Fact]
        public void QuarteringFormLeavesNoEditOperationOpenWhenTheEditLayerHasNoCoordinateSystem()
        {
            // Without its .prj the parcels layer has no spatial reference.
            File.Delete(Path.ChangeExtension(Shp("parcels"), ".prj"));
            QuarteringToolForm form = PickTool<QuarteringToolForm>("parcels", "Quartering Tool");

            SelectSectionAsTheClickWould();
            Control<TextBox>(form, "txtDescription").Text = "NE4";
            Control<Button>(form, "btnCreate").PerformClick();

            Assert.Contains("Unable to obtain spatial reference for target layer", _messages.Single());
            // Reads the editor's private _operationStart by reflection; null means the failed
            // Create left no edit operation started.
            Assert.Null(typeof(ESRI.ArcGIS.Editor.EditorClass).GetField("_operationStart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_window.App.Editor));
            Assert.Empty(Shapefile.ReadAllFeatures(Shp("parcels")));
        }

        [Fact]
        public void WellSpottingFormCreatesThePointInTheEditLayer()
        {
            WellSpottingToolForm form = PickTool<WellSpottingToolForm>("wells", "Well Spotting Tool");

            SelectSectionAsTheClickWould();
            Control<TextBox>(form, "txtNSAmount").Text = "660";
            Control<TextBox>(form, "txtEWAmount").Text = "660";
            Control<Button>(form, "btnCreate").PerformClick();

            // A successful well needs no message box.
            Assert.Empty(_messages);
            var saved = Shapefile.ReadAllFeatures(Shp("wells")).Single();
            Assert.Equal("660 FNL 660 FEL", saved.Attributes["WDESC"]);
            // 660 ft is an eighth of the mile from the north and east lines.
            Assert.Equal(West + Dx * 7 / 8, saved.Geometry.Coordinate.X, 4);
            // With 660 ft being 1/8 of 5280, x is about -105 + 0.016490 = -104.983510 and y about
            // 40 - 0.001812 = 39.998188.
            Assert.Equal(North - Dy / 8, saved.Geometry.Coordinate.Y, 4);
        }
    }
}
