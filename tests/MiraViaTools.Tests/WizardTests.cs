/*
 * Runs the three batch wizards end to end against real files. The constructor writes a single
 * square section polygon into a fresh temporary folder. Each test builds an Excel input sheet when
 * its wizard needs one and sets a configuration EPSG value. Create then fills the wizard's private
 * text boxes by reflection and clicks its Create button while a timer closes message boxes. The
 * tests read back the shapefiles, logs and report workbooks written to that folder and compare
 * areas and positions with the known section, and Dispose deletes the whole temporary tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMiraViaTools;
using ClosedXML.Excel;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Xunit;

namespace MiraViaTools.Tests
{
    /// <summary>
    /// The three batch wizards, each opened as its command opens it (Application set, then shown) and run
    /// through its Create button, on a one-mile section shapefile and sheets made here.
    /// </summary>
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// X0 and Y0 are the section's southwest corner in UTM metres, and Side is one mile in
        /// metres, so the section is one square mile and a quarter covers Side*Side/4; Feet
        /// converts the call distances to metres.
        /// </summary>
        const double X0 = 500000, Y0 = 4400000, Side = 1609.344, Feet = 0.3048;
        const string Utm13 = "PROJCS[\"WGS_1984_UTM_Zone_13N\",GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]]," +
            "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0]," +
            "PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",-105.0],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0]," +
            "UNIT[\"Meter\",1.0],AUTHORITY[\"EPSG\",\"32613\"]]";

        /// <summary>
        /// Output goes to a subfolder named "Out Dir" inside a random folder, so every path handed
        /// to the wizards contains a space; Dispose deletes the random parent folder.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "wizards-" + Guid.NewGuid().ToString("N"), "Out Dir");
        readonly string _sections;

        public WizardTests()
        {
            Directory.CreateDirectory(_dir);
            // Section 1 of T12N R3W, meridian 6, in WhiteStar fields.
            _sections = Path.Combine(_dir, "sections.shp");
            // The field order here must match the values array below; Projection writes the .prj
            // so the section is in UTM zone 13N.
            ShapefileWriterOptions options = new ShapefileWriterOptions(ShapeType.Polygon, new DbfField[] {
                new DbfNumericInt32Field("MERIDIAN"), new DbfNumericInt32Field("TOWNSHIP"), new DbfCharacterField("TOWNS_DIR", 1),
                new DbfNumericInt32Field("RANGE"), new DbfCharacterField("RANGE_DIR", 1), new DbfNumericInt32Field("SECTION") }) { Projection = Utm13 };
            using (ShapefileWriter writer = Shapefile.OpenWrite(_sections, options))
            {
                // Envelope takes minX, maxX, minY, maxY, so the polygon spans X0 to X0+Side and Y0
                // to Y0+Side.
                writer.Geometry = new GeometryFactory().ToGeometry(new Envelope(X0, X0 + Side, Y0, Y0 + Side));
                object[] values = { 6, 12, "N", 3, "W", 1 };
                for (int i = 0; i < values.Length; i++) writer.Fields[i].Value = values[i];
                writer.Write();
            }
        }

        public void Dispose() => Directory.Delete(Path.GetDirectoryName(_dir), true);

        /// <summary>
        /// Writes the header to row 1 and each row from row 2 on; an empty row array leaves a blank
        /// line, and every call overwrites the same input.xlsx.
        /// </summary>
        string Sheet(string[] header, params object[][] rows)
        {
            string path = Path.Combine(_dir, "input.xlsx");
            using (XLWorkbook wb = new XLWorkbook())
            {
                IXLWorksheet ws = wb.Worksheets.Add("Sheet1");
                for (int c = 0; c < header.Length; c++) ws.Cell(1, c + 1).Value = header[c];
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++) ws.Cell(r + 2, c + 1).Value = rows[r][c];
                wb.SaveAs(path);
            }
            return path;
        }

        /// <summary>
        /// Reads a private instance field by name; if the form has no such field, GetField returns
        /// null and the call throws NullReferenceException.
        /// </summary>
        static T Control<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Opens the wizard with the application, as the command's OnClick does, fills it and presses Create;
        /// the message boxes it shows (trial notice, "Done processing!") are answered as they come.
        /// </summary>
        void Create(Form wizard, string sheet, string output, Action<Form> fill)
        {
            // Windows Forms timer ticks arrive through the message loop, so they still fire while
            // a modal box raised inside the click is waiting. ToArray copies OpenForms first
            // because closing a form changes that collection.
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "MessageBoxForm") f.Close();
            };
            try
            {
                wizard.Show();
                // The grid wizard reads no sheet, so null leaves txtWellFile untouched.
                if (sheet != null) Control<TextBox>(wizard, "txtWellFile").Text = sheet;
                Control<TextBox>(wizard, "txtSectionFile").Text = _sections;
                Control<TextBox>(wizard, "txtOutputDir").Text = _dir;
                Control<TextBox>(wizard, "txtOutput").Text = output;
                fill(wizard);
                // The timer starts only just before the click, so it closes only boxes raised by
                // the run itself.
                answer.Start();
                Control<Button>(wizard, "button1").PerformClick();
            }
            finally
            {
                // Runs even when the click throws, so a failed run leaves neither the timer nor
                // the form active.
                answer.Stop();
                wizard.Close();
            }
        }

        static Feature[] Read(string path) => Shapefile.ReadAllFeatures(path);

        [Fact]
        public void AutoQuarterWritesOnePolygonPerRowAndReportsTheBadOne()
        {
            // Rows NE4, N2 and XYZ are processed; the blank fourth row ends the run, so SW4 never
            // produces a tract.
            string xlsx = Sheet(new[] { "MER", "TWN", "T_DIR", "RNG", "R_DIR", "SEC", "Description", "ACRES" },
                new object[] { 6, 12, "N", 3, "W", 1, "NE4", 160 },
                new object[] { 6, 12, "N", 3, "W", 1, "N2", 320 },
                new object[] { 6, 12, "N", 3, "W", 1, "XYZ", 40 },
                new object[0],
                new object[] { 6, 12, "N", 3, "W", 1, "SW4", 160 });
            // Sets the output EPSG to the section's own zone, so areas and positions can be
            // compared in metres.
            MiraViaCommon.Configuration.SetValue("AQEPSG", "32613");

            Create(new AutoQuarterWizard { Application = new ApplicationClass() }, xlsx, "Tracts", w =>
            {
                Control<ComboBox>(w, "cmbOutputType").SelectedIndex = 0;
                Control<CheckBox>(w, "chkIncludeError").Checked = true;
            });

            Feature[] tracts = Read(Path.Combine(_dir, "tracts.shp"));
            // XYZ still yields a feature: it covers the whole section (ratio 1) and carries
            // TBERROR Y and TBCONF 3.
            Assert.Equal(3, tracts.Length);
            // Area divided by one square mile: NE4 gives 0.25 and N2 gives 0.5.
            Assert.Equal(new[] { 0.25, 0.5, 1 }, tracts.Select(t => Math.Round(t.Geometry.Area / (Side * Side), 3)));
            // NE4 spans the upper half in both X and Y, so its centre lies 0.75 Side from the
            // southwest corner.
            Near(X0 + 0.75 * Side, Y0 + 0.75 * Side, tracts[0].Geometry.EnvelopeInternal.Centre);
            Assert.Equal(new[] { "N", "N", "Y" }, tracts.Select(t => (string)t.Attributes["TBERROR"]));
            Assert.Equal(new[] { 1, 1, 3 }, tracts.Select(t => Convert.ToInt32(t.Attributes["TBCONF"])));
            string log = File.ReadAllText(Path.Combine(_dir, "tracts.log"));
            Assert.Contains("Unable to calculate polygon for XYZ", log);
            // The empty row after the data ends the run: it is no error, and the row after it is not read.
            Assert.Contains("Empty row encountered. Stopping processing.", log);
            using (XLWorkbook report = new XLWorkbook(Path.Combine(_dir, "tracts.xlsx")))
            {
                // Row 4 is the third data row (XYZ), and column 9 is the first column after the
                // eight input columns.
                Assert.Equal("Y", report.Worksheet("Data").Cell(4, 9).GetString());
                // B7 and B8 match the two good rows and the one failed row.
                Assert.Equal(2, report.Worksheet("Summary").Cell("B7").GetValue<int>());
                Assert.Equal(1, report.Worksheet("Summary").Cell("B8").GetValue<int>());
            }
        }

        [Fact]
        public void WellSpottingWritesBothPointsAndTheLineBetweenThem()
        {
            // A single well with both call locations in the same section.
            string xlsx = Sheet(new[] { "API", "MER1", "TWN1", "T_DIR1", "RNG1", "R_DIR1", "SEC1", "POINT1", "MER2", "TWN2", "T_DIR2", "RNG2", "R_DIR2", "SEC2", "POINT2" },
                new object[] { "05-001", 6, 12, "N", 3, "W", 1, "660 FNL 660 FEL", 6, 12, "N", 3, "W", 1, "660 FSL 660 FWL" });
            // 4326 makes the wizard write geographic coordinates, so Utm converts them back before
            // they are compared.
            MiraViaCommon.Configuration.SetValue("WSEPSG", "4326");

            Create(new WellSpottingWizard { Application = new ApplicationClass() }, xlsx, "Wells", w =>
            {
                Control<ComboBox>(w, "cmbOutputType").SelectedIndex = 0;
                foreach (string box in new[] { "chkPoint1", "chkPoint2", "chkLine" }) Control<CheckBox>(w, box).Checked = true;
                // The third point and second line are off, so only the pt1, pt2 and line files are
                // read.
                foreach (string box in new[] { "chkPoint3", "chkLine2" }) Control<CheckBox>(w, box).Checked = false;
            });

            Coordinate pt1 = Read(Path.Combine(_dir, "wells_pt1.shp")).Single().Geometry.Coordinate;
            Coordinate pt2 = Read(Path.Combine(_dir, "wells_pt2.shp")).Single().Geometry.Coordinate;
            Feature line = Read(Path.Combine(_dir, "wells_line.shp")).Single();
            Assert.Equal("05-001", line.Attributes["API"]);
            Assert.Equal(2, line.Geometry.NumPoints);
            // The line's two vertices must coincide with the two written points.
            Assert.True(line.Geometry.Coordinates[0].Distance(pt1) < 1e-9 && line.Geometry.Coordinates[1].Distance(pt2) < 1e-9);
            // Written in WGS84; back in the section's UTM zone, 660 ft (0.9996 on the grid) from the two lines.
            double d = 660 * Feet * 0.9996;
            // 660 FNL 660 FEL lies near the northeast corner: d = 660 × 0.3048 × 0.9996 ≈ 201.09 m
            // in from the east and north lines.
            Near(X0 + Side - d, Y0 + Side - d, Utm(pt1));
            Near(X0 + d, Y0 + d, Utm(pt2));
            Assert.True(File.Exists(Path.Combine(_dir, "wells.log")));
        }

        [Fact]
        public void GridMakerCutsTheSectionIntoQuarters()
        {
            // Keeps the grid output in the section's UTM zone, so areas divide by Side squared
            // directly.
            MiraViaCommon.Configuration.SetValue("WSSEPSG", "32613");

            // Grid type 0 is the choice these assertions check as quarter sections.
            Create(new GridMakerWizard { Application = new ApplicationClass() }, null, "Grid", w => Control<ComboBox>(w, "cmbGridType").SelectedIndex = 0);

            Feature[] parts = Read(Path.Combine(_dir, "grid.shp"));
            // The features come out in the order NE4, NW4, SE4, SW4, so parts[3] is the southwest
            // quarter.
            Assert.Equal(new[] { "NE4", "NW4", "SE4", "SW4" }, parts.Select(p => (string)p.Attributes["_GMLEGAL"]));
            Assert.All(parts, p => Assert.Equal(0.25, p.Geometry.Area / (Side * Side), 3));
            Assert.All(parts, p => Assert.Equal(1, Convert.ToInt32(p.Attributes["SECTION"])));
            // SW4's centre is a quarter side in from the southwest corner on each axis.
            Near(X0 + 0.25 * Side, Y0 + 0.25 * Side, parts[3].Geometry.EnvelopeInternal.Centre);
            Assert.True(File.Exists(Path.Combine(_dir, "grid.log")));
        }

        /// <summary>
        /// The default 0.5 tolerance is in the coordinates' units, which are metres everywhere it
        /// is used here.
        /// </summary>
        static void Near(double x, double y, double actualX, double actualY, double tolerance = 0.5)
        {
            Assert.InRange(actualX, x - tolerance, x + tolerance);
            Assert.InRange(actualY, y - tolerance, y + tolerance);
        }

        static void Near(double x, double y, IPoint actual) => Near(x, y, actual.X, actual.Y);

        static void Near(double x, double y, Coordinate actual) => Near(x, y, actual.X, actual.Y);

        /// <summary>
        /// Treats X as longitude and Y as latitude in WGS84, then projects the ArcObjects point in
        /// place into UTM zone 13N.
        /// </summary>
        static IPoint Utm(Coordinate lonLat)
        {
            IPoint p = new PointClass { X = lonLat.X, Y = lonLat.Y, SpatialReference = Utility.CreateCSEPSG(4326) };
            p.Project(Utility.CreateCSEPSG(32613));
            return p;
        }
    }
}
