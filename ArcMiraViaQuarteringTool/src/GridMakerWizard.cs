/*
 * A wizard form turns polygon section features into a grid of smaller aliquot polygons written to
 * a new shapefile. On load it picks an output spatial reference, fills the layer list and posts
 * module usage; the Create button runs Validate and then DoExport. DoExport opens the source (a
 * shapefile or a project layer), builds the output field list from the source fields plus
 * _GMLEGAL, and for each section writes one feature per aliquot name from GenerateAliquots,
 * copying attributes and storing the aliquot name. The shared _spatialReference field is set in
 * Load, can be replaced by btnSelectCoords_Click, and is read when the output shapefile is
 * created.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using System.Collections.Generic;
using System.Data;
using LorraVex;
using ClosedXML.Excel;

using System.Runtime.InteropServices;
using ESRI.ArcGIS.CatalogUI;

namespace ArcMiraViaTools
{
    public partial class GridMakerWizard : Form
    {
        /// <summary>
        /// Module key passed to the license manager, both to post usage on load and to check
        /// activation before an export.
        /// </summary>
        const string _moduleId = "GRIDMAKERTOOL";
        /// <summary>
        /// Spatial reference given to the output shapefile; null only until GridMakerWizard_Load
        /// sets it.
        /// </summary>
        ISpatialReference _spatialReference = null;

        public GridMakerWizard()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so the controls it touches
            // already exist when Load fires.
            this.Load += new EventHandler(GridMakerWizard_Load);
        }

        /// <summary>
        /// Order matters: the spatial reference is settled before its name is shown, and the layer
        /// list is filled before radioFile is checked, so the CheckedChanged handler disables a
        /// combo that already holds its items.
        /// </summary>
        private void GridMakerWizard_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as a missing setting, a non-numeric value or an EPSG code
                // that cannot be built, is swallowed and leads to the WGS84 fallback below.
                string sEPSG = (string)MiraViaCommon.Configuration.GetValue("WSSEPSG");
                int epsg = int.Parse(sEPSG);
                _spatialReference = Utility.CreateCSEPSG(epsg);
            }
            catch { }
            
            if( _spatialReference == null)
            {
                _spatialReference = Utility.CreateCSWGS84();
            }

            this.txtCoordSystemDescription.Text = _spatialReference.Name;

            // Reads Application.Document, so the Application property must be set before the form
            // is shown or this call throws.
            LoadProjectLayers();

            // Setting Checked raises radioFile_CheckedChanged, which enables the file controls and
            // disables the layer combo.
            this.radioFile.Checked = true;
            // Index 0 is the first designer item, "Quarter (1/4)"; GenerateAliquots depends on a
            // selection existing.
            cmbGridType.SelectedIndex = 0;

            // Usage posting is best effort; any exception is ignored so the form still opens.
            try
            {
                LicenseManager checker = new LicenseManager();
                checker.PostUsage(_moduleId);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Host application handle, used to open shapefiles and to reach the map document; the
        /// caller assigns it before showing the form.
        /// </summary>
        public IApplication Application
        {
            get; set;
        }

        private void btnBrowseSection_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Shapefiles are listed first, so they are the default filter.
            ofd.Filter = "Shapefiles|*.shp|All files (*.*)|*.*";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.txtSectionFile.Text = ofd.FileName;
            }
        }

        private void btnBrowseOutputDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                this.txtOutputDir.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Checks run in a fixed order (output directory, output name, section source) and the
        /// message of the first failing check is returned.
        /// </summary>
        private bool Validate(out string errorMessage)
        {
            errorMessage = "";

            if (!Validate_OutputDir(out errorMessage))    return false;
            if (!Validate_OutputFile(out errorMessage))   return false;
            if (!Validate_SectionFile(out errorMessage))  return false;

            return true;
        }

        private bool Validate_OutputDir(out string errorMessage)
        {
            errorMessage = "";

            // Directory.Exists already returns false for an empty string, so the empty test adds
            // no separate case.
            if (!Directory.Exists(this.txtOutputDir.Text) || txtOutputDir.Text == "")
            {
                errorMessage = "The output directory does not exist. Please select an existing directory.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects names longer than 200 characters or holding any character the platform forbids
        /// in a file name; an empty name passes here and is caught by the caller.
        /// </summary>
        private bool IsValidFileName(string filename)
        {
            if (filename.Length > 200) return false;
            if (filename.IndexOfAny(Path.GetInvalidFileNameChars()) != -1) return false;

            return true;
        }

        private bool Validate_OutputFile(out string errorMessage)
        {
            errorMessage = "";

            if (txtOutput.Text == "" || !IsValidFileName(txtOutput.Text))
            {
                errorMessage = "The output filename is invalid.";
                return false;
            }

            return true;
        }

        private bool Validate_SectionFile(out string errorMessage)
        {
            errorMessage = "";

            // In file mode the path must exist; in layer mode this check is skipped and the combo
            // selection is checked instead.
            if (radioFile.Checked && !File.Exists(this.txtSectionFile.Text))
            {
                errorMessage = "The specified section file does not exist.";
                return false;
            }
            // SelectedIndex stays -1 when LoadProjectLayers found no polygon layers, so layer mode
            // fails here on an empty map.
            if (cmbLayer.SelectedIndex == -1 && !radioFile.Checked)
            {
                errorMessage = "No layer is selected.";
                return false;
            }

            IFeatureWorkspace sectionWorkspace = null;
            IFeatureClass sectionFeatureClass = null;
            if (this.radioFile.Checked)
            {
                // The shapefile is actually opened to confirm that it reads and holds polygons;
                // the workspace output is not used afterwards.
                sectionFeatureClass = Utility.OpenShapefileLayer(this.Application, txtSectionFile.Text, out sectionWorkspace);
            }
            else
            {
                // A project layer's feature class belongs to the map, so it is not released in the
                // finally block below.
                sectionFeatureClass = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer.FeatureClass;
            }

            try
            {
                if (sectionFeatureClass == null)
                {
                    errorMessage = "Unable to open section file.";
                    return false;
                }
                if (sectionFeatureClass.ShapeType != esriGeometryType.esriGeometryPolygon)
                {
                    errorMessage = "Section file is not a polygon file.";
                    return false;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Only a class this method opened itself is released; in layer mode releasing
                // would affect the live layer.
                if (radioFile.Checked)
                {
                    Utility.ReleaseShapefileLayer(ref sectionFeatureClass);
                }
            }

            return true;
        }

        private string ExcelSheet
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing is exported unless every validation check passes; the first failure message is
        /// shown and the click ends.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string validationMessage = "";
            if (!Validate(out validationMessage))
            {
                System.Windows.Forms.MessageBox.Show(validationMessage);
                return;
            }
            
            DoExport();
        }

        /// <summary>
        /// Returns null when the column is missing or reading it throws; a DBNull cell gives an
        /// empty string through ToString.
        /// </summary>
        private string GetColumnValue(DataRow row, string colName)
        {
            try
            {
                return row[colName].ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Example: directory "out" and name "SectionGrid" give "out" plus a separator plus
        /// "sectiongrid.shp"; the separator is added only when the directory text lacks a trailing
        /// one.
        /// </summary>
        private string OutputFilename
        {
            get
            {
                string outpath = this.txtOutputDir.Text;
                if (!outpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    outpath += Path.DirectorySeparatorChar.ToString();
                }

                string filename = outpath + this.txtOutput.Text.ToLower();
                // The name is lowercased before the extension test, so a typed "Grid.SHP"
                // becomes "grid.shp" and does not get a second ".shp".
                if (!filename.EndsWith(".shp"))
                {
                    filename += ".shp";
                }

                return filename;
            }
        }

        /// <summary>
        /// Because OutputFilename always ends in ".shp", cutting four characters and adding ".shp"
        /// returns the same path.
        /// </summary>
        private string OutputFilenameFull
        {
            get
            {
                return this.OutputFilename.Substring(0, this.OutputFilename.Length - 4) + ".shp";
            }
        }

        /// <summary>
        /// Same base as the shapefile with ".log" in place of ".shp", so "sectiongrid.shp" pairs
        /// with "sectiongrid.log" in the same directory.
        /// </summary>
        private string LogfileName
        {
            get
            {
                return this.OutputFilename.Substring(0, this.OutputFilename.Length - 4) + ".log";
            }
        }

        /**
         * This function returns a Dictionary<string,string> where the key is the original Excel column value
         * and the value is the shapefile "safe" version of that value. Excel column values can have odd characters
         * but shapefile column values are restricted and simple. Note that two or more special values can produce
         * the same safe version, so we check for that. Additionally, there is a 255 limit to the number of fields.
         * 
         */
        private Dictionary<string,string> CreateSafeAttributeNameMap(string[] afields)
        {
            try
            {
                Dictionary<string, string> amap = new Dictionary<string, string>();

                foreach(string str in afields)
                {
                    // Each listed character becomes an underscore, so "Twp Name/No" becomes
                    // "Twp_Name_No"; other characters pass through unchanged.
                    string trimName = str.Replace(" ", "_");
                    trimName = trimName.Replace("\\", "_");
                    trimName = trimName.Replace("/", "_");
                    trimName = trimName.Replace("@", "_");
                    trimName = trimName.Replace("&", "_");
                    trimName = trimName.Replace("!", "_");
                    trimName = trimName.Replace("%", "_");

                    //Shapefiles are limited to 255 fields per feature
                    if (amap.Keys.Count > 254)
                    {
                        // The count is checked before the current name is added, so the map stops
                        // at 255 entries and later names are dropped.
                        break;
                    }

                    // A short name is used as it stands, even if another input already produced
                    // the same safe name.
                    if (trimName.Length <= 10)
                    {
                        amap[str] = trimName;
                    }
                    else
                    {
                        // Longer names keep their first seven characters plus the lowest free
                        // counter: "Township_Name" becomes "Townshi0", and a second long name
                        // starting "Townshi" becomes "Townshi1".
                        string startName = trimName.Substring(0, 7);
                        string uniqueName = "";
                        // The loop ends once a counter gives a value not yet present among the
                        // mapped values.
                        for (int i = 0; true; i++)
                        {
                            string val = startName + i.ToString();
                            if (!amap.Values.Contains(val))
                            {
                                uniqueName = val;
                                break;
                            }
                        }

                        // A repeated input string overwrites its earlier entry rather than adding
                        // a new one.
                        amap[str] = uniqueName;
                    }
                }
                return amap;
            }
            catch {}

            // Reached only when an exception escapes the loop; callers then get null instead of a
            // partial map.
            return null;
        }

        /// <summary>
        /// Returns the length of the longest value's text in the column, at least 1, so an empty
        /// table or all-empty values still give a width of 1.
        /// </summary>
        private int GetMaxColumnWidth(DataTable xlsTable, string fname)
        {
            int maxWidth = 1;

            int rowCount = xlsTable.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                string val = xlsTable.Rows[i][fname].ToString();
                if (val.Length > maxWidth)
                {
                    maxWidth = val.Length;
                }
            }

            return maxWidth;
        }

        /// <summary>
        /// The selected combo text picks a fixed list of aliquot names, each passed as written to
        /// SectionData.CalculateSectionAliquot and stored in _GMLEGAL; the lists hold 4, 16, 64, 2
        /// and 2 names.
        /// </summary>
        private List<string> GenerateAliquots()
        {
            List<string> aliquots = new List<string>();
            try
            {
                // No selection makes the indexer throw, and the catch below then returns an empty
                // list, so no features are produced.
                string gridTypeSel = cmbGridType.Items[cmbGridType.SelectedIndex].ToString();
                // Cases match the designer item strings exactly; renaming an item without updating
                // its case gives an empty list.
                switch (gridTypeSel)
                {
                    case "Quarter (1/4)":
                        aliquots.Add("NE4");
                        aliquots.Add("NW4");
                        aliquots.Add("SE4");
                        aliquots.Add("SW4");
                        break;
                    case "Quarter Quarter (1/16)":
                        aliquots.Add("NE4 NE4");
                        aliquots.Add("NW4 NE4");
                        aliquots.Add("SE4 NE4");
                        aliquots.Add("SW4 NE4");
                        aliquots.Add("NE4 NW4");
                        aliquots.Add("NW4 NW4");
                        aliquots.Add("SE4 NW4");
                        aliquots.Add("SW4 NW4");
                        aliquots.Add("NE4 SE4");
                        aliquots.Add("NW4 SE4");
                        aliquots.Add("SE4 SE4");
                        aliquots.Add("SW4 SE4");
                        aliquots.Add("NE4 SW4");
                        aliquots.Add("NW4 SW4");
                        aliquots.Add("SE4 SW4");
                        aliquots.Add("SW4 SW4");
                        break;
                    // Sixty-four names in four blocks of sixteen, the last term running NE4, SE4,
                    // NW4, SW4 across the blocks and the first two terms cycling within each
                    // block.
                    case "Quarter Quarter Quarter (1/64)":
                        aliquots.Add("NE4 NE4 NE4");
                        aliquots.Add("NW4 NE4 NE4");
                        aliquots.Add("SE4 NE4 NE4");
                        aliquots.Add("SW4 NE4 NE4");
                        aliquots.Add("NE4 NW4 NE4");
                        aliquots.Add("NW4 NW4 NE4");
                        aliquots.Add("SE4 NW4 NE4");
                        aliquots.Add("SW4 NW4 NE4");
                        aliquots.Add("NE4 SE4 NE4");
                        aliquots.Add("NW4 SE4 NE4");
                        aliquots.Add("SE4 SE4 NE4");
                        aliquots.Add("SW4 SE4 NE4");
                        aliquots.Add("NE4 SW4 NE4");
                        aliquots.Add("NW4 SW4 NE4");
                        aliquots.Add("SE4 SW4 NE4");
                        aliquots.Add("SW4 SW4 NE4");

                        aliquots.Add("NE4 NE4 SE4");
                        aliquots.Add("NW4 NE4 SE4");
                        aliquots.Add("SE4 NE4 SE4");
                        aliquots.Add("SW4 NE4 SE4");
                        aliquots.Add("NE4 NW4 SE4");
                        aliquots.Add("NW4 NW4 SE4");
                        aliquots.Add("SE4 NW4 SE4");
                        aliquots.Add("SW4 NW4 SE4");
                        aliquots.Add("NE4 SE4 SE4");
                        aliquots.Add("NW4 SE4 SE4");
                        aliquots.Add("SE4 SE4 SE4");
                        aliquots.Add("SW4 SE4 SE4");
                        aliquots.Add("NE4 SW4 SE4");
                        aliquots.Add("NW4 SW4 SE4");
                        aliquots.Add("SE4 SW4 SE4");
                        aliquots.Add("SW4 SW4 SE4");

                        aliquots.Add("NE4 NE4 NW4");
                        aliquots.Add("NW4 NE4 NW4");
                        aliquots.Add("SE4 NE4 NW4");
                        aliquots.Add("SW4 NE4 NW4");
                        aliquots.Add("NE4 NW4 NW4");
                        aliquots.Add("NW4 NW4 NW4");
                        aliquots.Add("SE4 NW4 NW4");
                        aliquots.Add("SW4 NW4 NW4");
                        aliquots.Add("NE4 SE4 NW4");
                        aliquots.Add("NW4 SE4 NW4");
                        aliquots.Add("SE4 SE4 NW4");
                        aliquots.Add("SW4 SE4 NW4");
                        aliquots.Add("NE4 SW4 NW4");
                        aliquots.Add("NW4 SW4 NW4");
                        aliquots.Add("SE4 SW4 NW4");
                        aliquots.Add("SW4 SW4 NW4");

                        aliquots.Add("NE4 NE4 SW4");
                        aliquots.Add("NW4 NE4 SW4");
                        aliquots.Add("SE4 NE4 SW4");
                        aliquots.Add("SW4 NE4 SW4");
                        aliquots.Add("NE4 NW4 SW4");
                        aliquots.Add("NW4 NW4 SW4");
                        aliquots.Add("SE4 NW4 SW4");
                        aliquots.Add("SW4 NW4 SW4");
                        aliquots.Add("NE4 SE4 SW4");
                        aliquots.Add("NW4 SE4 SW4");
                        aliquots.Add("SE4 SE4 SW4");
                        aliquots.Add("SW4 SE4 SW4");
                        aliquots.Add("NE4 SW4 SW4");
                        aliquots.Add("NW4 SW4 SW4");
                        aliquots.Add("SE4 SW4 SW4");
                        aliquots.Add("SW4 SW4 SW4");
                        break;
                    case "North/South Half (1/2)":
                        aliquots.Add("N2");
                        aliquots.Add("S2");
                        break;
                    case "East/West Half (1/2)":
                        aliquots.Add("E2");
                        aliquots.Add("W2");
                        break;
                }
            }
            catch { }
            return aliquots;
        }

        /// <summary>
        /// Builds a projected system in feet centred on the given WGS84 envelope; the envelope must
        /// already be in decimal degrees because its midpoints are used as parameter values.
        /// </summary>
        private IProjectedCoordinateSystem CreateProjectedCoordinateSystem(IEnvelope envelopeWGS84) {
            ISpatialReferenceFactory2 workSpatialReferenceFactory = new SpatialReferenceEnvironmentClass();
            // Create the azimuthal projection - this will be the workzone
            IProjectionGEN pProjectionGEN = workSpatialReferenceFactory.CreateProjection(43032) as IProjectionGEN;

            IGeographicCoordinateSystem geographicCoordinateSystem = workSpatialReferenceFactory.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);

            // Construct linear unit and parameters - centered on the envelope
            ILinearUnit linearUnit = workSpatialReferenceFactory.CreateUnit((int)esriSRUnitType.esriSRUnit_Foot) as ILinearUnit;

            IParameter[] pParameters = new IParameter[2];
            pParameters[0] = workSpatialReferenceFactory.CreateParameter((int)esriSRParameterType.esriSRParameter_CentralMeridian);
            // Central meridian is the X midpoint: an envelope from -104.0 to -103.0 gives -103.5.
            pParameters[0].Value = (envelopeWGS84.XMin + envelopeWGS84.XMax) / 2.0;

            pParameters[1] = workSpatialReferenceFactory.CreateParameter(100020);
            // The second parameter takes the Y midpoint in the same way, so 40.0 to 41.0 gives
            // 40.5.
            pParameters[1].Value = (envelopeWGS84.YMin + envelopeWGS84.YMax) / 2.0;

            // Construct projected coordinate system and define it. Must define it before using it to project another projected coordinate system
            IProjectedCoordinateSystemEdit ccsProjectedCoordinateSystemEdit = new ProjectedCoordinateSystemClass();

            ccsProjectedCoordinateSystemEdit.Define("MiraVia Custom System", "TB_CCS", "TB_CCS", "Used internally by MiraVia tools", "This coordinate system should not be used outside of the MiraVia tools", geographicCoordinateSystem, linearUnit, pProjectionGEN, pParameters);

            IProjectedCoordinateSystem ccs = (IProjectedCoordinateSystem)ccsProjectedCoordinateSystemEdit;

            ESRI.ArcGIS.Geometry.ISpatialReference csSpatialReference = ccs;
            
            ESRI.ArcGIS.Geometry.ISpatialReferenceResolution spatialReferenceResolution = (ISpatialReferenceResolution)csSpatialReference;
            try
	        {
                // Failures while deriving the domain and resolution are ignored, and the system is
                // returned with whatever resolution it then has.
                spatialReferenceResolution.ConstructFromHorizon();
                spatialReferenceResolution.SetDefaultXYResolution();
	        }
	        catch (System.Exception)
	        {
	        }

            //Define the XY tolerance to use
            ISpatialReferenceTolerance spatialReferenceTolerance = (ISpatialReferenceTolerance)csSpatialReference;
            // Tolerance is set in the system's linear unit, feet here.
            spatialReferenceTolerance.XYTolerance = 10;

            return ccs;
        }

        /**
         * This function takes a polygon in WGS84 decimal degrees and tranforms it into a projected CCS.
         * Returns false if there was an error during processing.
         * Otherwise the coordinates of the polygon will be transformed.
         */
        private bool TransformCoordinatesToCCS(IPolygon polygon)
        {
            // Only the envelope is projected to WGS84, so the polygon's own coordinates stay
            // untouched until the final Project call.
            ISpatialReferenceFactory2 spatialReferenceEnv = new SpatialReferenceEnvironmentClass();
            ISpatialReference wgs84 = spatialReferenceEnv.CreateSpatialReference((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
            // The envelope is cloned so that projecting it does not alter the envelope object read
            // from the polygon.
            IEnvelope envelopeWGS84 = (IEnvelope)((IClone)polygon.Envelope).Clone();
            envelopeWGS84.Project(wgs84);
            IProjectedCoordinateSystem ccs = CreateProjectedCoordinateSystem(envelopeWGS84);

            ((IGeometry2)polygon).Project(ccs);

            // The result is true on every path that returns; an exception from projection
            // propagates to the caller instead.
            return true;
        }

        /// <summary>
        /// Runs the whole export: log, progress dialog, output schema, one feature per section and
        /// aliquot, then cleanup and a summary message that offers the log when any step failed.
        /// </summary>
        private void DoExport()
        {
            //Check license
            bool fileTrialWarning = false;

            LicenseManager checker = new LicenseManager();
            // Only IsTrial sets the flag that caps processing at five sections below.
            fileTrialWarning = checker.IsTrial();

            if (fileTrialWarning)
            {
                System.Windows.Forms.MessageBox.Show("This feature is in trial mode. Only 5 rows will be processed from the input file.");
            } else
            {
                // An activated module shows nothing; either message only informs, and the
                // five-section cap below depends solely on fileTrialWarning.
                if (!checker.IsModuleActivate(_moduleId))
                {
                    System.Windows.Forms.MessageBox.Show("This feature is in trial mode. Only 5 rows will be processed from the input file.");
                }
            }

            #region VARIABLES
            
            bool bProcessErrors = false;

            IFeatureClass sectionsFC = null;
            IFeatureClass outputFC = null;
            IFeatureCursor cursor = null;

            TextWriter tw = null;

            try
            {
                // The log is opened for append, so repeated runs with the same output name add to
                // one log file.
                tw = new StreamWriter(this.LogfileName, true);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Unable to create log file. Processing aborted.");
                bProcessErrors = true;
                // Returning here skips the finally block below, which would otherwise write to a
                // log that failed to open.
                return;
            }

            MiraViaCommon.ProgressDialog pd = null;

            #endregion //VARIABLES

            // Name of the text field that receives each aliquot name in the output shapefile.
            string SECFIELD_SAFEALQ = "_GMLEGAL";

            try
            {

                #region GENERAL_INIT
                pd = new MiraViaCommon.ProgressDialog();
                pd.Show();
                
                // The marquee runs while the source and output are opened, because the section
                // count is not known yet.
                pd.ProgressMarquee = true;
                pd.ProgressTitle = "Grid Maker Processing";
                pd.ProgressText = "Initializing...";

                tw.WriteLine("------------------------------------------------");
                tw.WriteLine("Start Grid Maker Processor");
                tw.WriteLine(string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString()));
                tw.WriteLine("------------------------------------------------");
                pd.ProgressText = "Opening section source...";

                //--Open input file to check the fields

                IFeatureWorkspace workFWS = null;
                if (radioFile.Checked)
                {
                    tw.WriteLine("Opening section file..." + txtSectionFile.Text);
                    sectionsFC = Utility.OpenShapefileLayer(this.Application, this.txtSectionFile.Text, out workFWS);
                } else
                {
                    IFeatureLayer pLayer = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer;
                    tw.WriteLine("Opening section layer..."+pLayer.Name.ToString());
                    sectionsFC = pLayer.FeatureClass;
                }
                pd.ProgressText = "Creating output files...";

                // The workspace is opened but not kept; the output shapefile is created through
                // Utility.CreateShapefile with the directory text.
                IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
                workspaceFactory.OpenFromFile(this.txtOutputDir.Text, 0);

                IFields ofields = new FieldsClass();
                IFieldsEdit ofieldsEdit = (IFieldsEdit)ofields;
                IFields ifields = sectionsFC.Fields;

                // True means no source field matched _GMLEGAL, compared case-insensitively, so the
                // field is appended. If the source already has it, that cloned field is kept, its
                // value is copied with the other fields and then overwritten with the aliquot.
                bool addLegalField = true;
                for (int i = 0; i < ifields.FieldCount; i++)
                {
                    IField field = ifields.get_Field(i);
                    //Ref http://help.arcgis.com/en/sdk/10.0/arcobjects_net/componenthelp/index.html#/How_to_clone_GeoObjects_and_determine_whether_two_cl/003500000068000000/
                    IClone fieldClone = field as IClone;
                    IField pNewField = fieldClone.Clone() as IField;

                    string pFieldName = pNewField.Name;
                    // Shape and FID are skipped, compared case-insensitively, because the new
                    // shapefile supplies its own geometry and ID fields.
                    if (pFieldName.ToLower() != "shape" && pFieldName.ToLower() != "fid")
                    {
                        if (pNewField.Name.ToLower() == SECFIELD_SAFEALQ.ToLower())
                            addLegalField = false;
                        ofieldsEdit.AddField(pNewField);
                    }

                }

                if (addLegalField)
                {
                    // Appended as a 20-character text field when the source has no field of that
                    // name.
                    IField field = Utility.CreateField(SECFIELD_SAFEALQ, OleDbType.Char, 20, 0);
                    ofieldsEdit.AddField(field);
                }
                // Any existing output shapefile is deleted first so the new one can be created
                // under the same name.
                Utility.DeleteShapefile(OutputFilenameFull);
                string strMsg;
                // The output uses the wizard's chosen spatial reference, not the source's, and
                // receives the polygons returned by CalculateSectionAliquot without reprojection
                // in this method.
                outputFC = Utility.CreateShapefile(this.txtOutputDir.Text, Path.GetFileName(OutputFilename), esriGeometryType.esriGeometryPolygon, _spatialReference, ofields, out strMsg);
                // A message without a failure is only logged; a null class is what stops the run.
                if (strMsg != null)
                {
                    tw.WriteLine(OutputFilename + " " + strMsg);
                }
                if (outputFC == null)
                {
                    throw new Exception("Unable to create output file. Please make sure the file does not already exist and that the fields are valid.");
                }

                int totalSections = sectionsFC.FeatureCount(null);

                // The cap bounds the loop below, so a trial run of a 12-section source reads only
                // the first 5 sections in cursor order.
                if (fileTrialWarning)
                {
                    if (totalSections > 5)
                    {
                        totalSections = 5;
                    }
                    pd.ProgressText = "Trial license, limit to 5 sections";
                }

                pd.ProgressText = "Processing sections...";
                pd.ProgressMarquee = false;
                pd.ProgressMinimum = 0;
                pd.ProgressMaximum = totalSections;
                pd.ProgressValue = 0;

                // Logs the capped count, which can be smaller than the source's feature count.
                tw.WriteLine("Begin processing " + totalSections.ToString() + " rows");

                List<string> aliquots = GenerateAliquots();

                // A recycling cursor reuses the feature object on each NextFeature call, so a
                // feature's values are read before advancing.
                cursor = sectionsFC.Search(null, true);

                //Go through each section and extract
                for (int cnt = 0; cnt < totalSections && !pd.Cancelled; cnt++)
                {
                    pd.ProgressValue = cnt;
                    IFeature feature = cursor.NextFeature();
                    IPolygon sectionPolygon = feature.Shape as IPolygon;

                    if (sectionPolygon == null)
                    {
                        tw.WriteLine("Unable to read feature #" + cnt.ToString());
                        // A feature whose shape is not a polygon is logged and skipped; it still
                        // counts toward totalSections.
                        continue;
                    }

                    IPolygon aliqPolygon = null;
                    try
                    {
                        int aliquotCount = 0;
                        // Each section yields one output feature per aliquot name: a Quarter run
                        // over 5 sections stores 4 × 5 = 20 features when none fail.
                        foreach (string aliq in aliquots)
                        {
                            aliquotCount++;

                            try
                            {
                                aliqPolygon = SectionData.CalculateSectionAliquot(sectionPolygon, aliq);

                                if (aliqPolygon == null)
                                {
                                    // A null result is turned into an exception so the shared
                                    // handler below logs it and moves on to the next aliquot.
                                    throw new Exception("Unable to calculate polygon for " + aliq);
                                }

                                //Create the output feature in the output FC
                                IFeature newFeature = outputFC.CreateFeature();
                                newFeature.Shape = aliqPolygon;

                                //Setup the fields
                                int numFields = feature.Fields.FieldCount;
                                // Values are matched by field name, so only fields that survived
                                // into the output schema are copied; FID and Shape are skipped
                                // again.
                                for (int fieldIndex = 0; fieldIndex < numFields; fieldIndex++)
                                {
                                    string srcFieldName = feature.Fields.get_Field(fieldIndex).Name;
                                    if (srcFieldName.ToLower() == "fid")
                                        continue;
                                    if (srcFieldName.ToLower() == "shape")
                                        continue;

                                    int destFieldIndex = newFeature.Fields.FindField(srcFieldName);
                                    if (destFieldIndex != -1)
                                    {
                                        IField destField = newFeature.Fields.get_Field(destFieldIndex);

                                        try
                                        {
                                            // A value the output field cannot accept is dropped
                                            // silently and the rest of the feature is still
                                            // stored.
                                            newFeature.set_Value(destFieldIndex, feature.get_Value(fieldIndex));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }

                                // The aliquot name is written after the copy loop, so it replaces
                                // any _GMLEGAL value copied from the source.
                                int legalFieldIndex = newFeature.Fields.FindField(SECFIELD_SAFEALQ);
                                if (legalFieldIndex != -1)
                                {
                                    IField landFiled = newFeature.Fields.get_Field(legalFieldIndex);
                                    newFeature.set_Value(legalFieldIndex, aliq);
                                }  


                                //Save the feature
                                newFeature.Store();
                            }
                            catch (Exception ex)
                            {
                                // The error is logged and the loop goes on to the next aliquot, so
                                // one failed aliquot does not stop the section.
                                bProcessErrors = true;
                                tw.WriteLine("Exception: Row #" + cnt.ToString() + ": " + ex.Message);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        bProcessErrors = true;
                        tw.WriteLine("Exception: Row #" + cnt.ToString() + ": " + ex.Message);
                    }
                    finally
                    {
                        // The section geometry is released after all its aliquots, whether they
                        // succeeded or not.
                        if (sectionPolygon != null)
                        {
                            if (System.Runtime.InteropServices.Marshal.IsComObject(sectionPolygon))
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(sectionPolygon);
                            sectionPolygon = null;
                        }
                    }
                }
                #endregion //GENERAL_INIT
            }
            catch (Exception ex)
            {
                // Any error outside the per-aliquot handlers ends the run; features already stored
                // stay in the output shapefile.
                bProcessErrors = true;
                tw.WriteLine("Exception: " + ex.Message);
                System.Windows.Forms.MessageBox.Show("Unable to complete. \r\n" + ex.Message);
            }
            finally
            {
                #region CLEANUP

                // Runs on success, failure or cancel, so the dialog, cursor and classes are
                // released on every path that reached the try.
                pd.Close();

                if (cursor != null && Marshal.IsComObject(cursor))
                    Marshal.ReleaseComObject(cursor);

                // As in validation, only a shapefile this method opened is released; a project
                // layer's class stays with the map.
                if (radioFile.Checked && sectionsFC != null)
                {
                    Utility.ReleaseShapefileLayer(ref sectionsFC);
                    sectionsFC = null;
                }

                if (outputFC != null)
                {
                    Utility.ReleaseShapefileLayer(ref outputFC);
                    outputFC = null;
                }


                // The completion line is written even after an error, so every run in the log ends
                // with a timestamp.
                tw.WriteLine(string.Format("Processing completed. {0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString()));
                tw.Close();


                if (!bProcessErrors)
                    System.Windows.Forms.MessageBox.Show("Done processing!");
                else
                {
                    if (System.Windows.Forms.MessageBox.Show("Done processing! There were some errors during processing. Would you like to view the log file?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Opens the log with the application Windows associates with the .log
                        // extension.
                        System.Diagnostics.Process.Start(LogfileName);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Opens a web page in the default browser through the shell.
        /// </summary>
        private void lnkSampleWellFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.gridtools-vendor.example/docs/sampleaqfile.xls");
        }

        private void lnkBLM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.gridtools-vendor.example/redirects/blm_data.html");
        }

        private void lnkFGDC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.gridtools-vendor.example/redirects/fgdc_data.html");
        }

        /// <summary>
        /// Wired to the help link in the designer; opens a contact page in the default browser.
        /// </summary>
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.gridtools-vendor.example/redirects/contact.html");
        }

        /// <summary>
        /// File mode enables the path box and browse button and disables the layer combo; layer
        /// mode does the reverse.
        /// </summary>
        private void UpdateControlStates()
        {
            if (this.radioFile.Checked)
            {
                this.txtSectionFile.Enabled = true;
                this.btnBrowseSection.Enabled = true;
                this.cmbLayer.Enabled = false;
            }
            else
            {
                this.txtSectionFile.Enabled = false;
                this.btnBrowseSection.Enabled = false;
                this.cmbLayer.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the layer combo with the focus map's feature layers that have a polygon feature
        /// class; other layers and layers with no feature class are left out.
        /// </summary>
        private void LoadProjectLayers()
        {
            cmbLayer.Items.Clear();

            //Get a list of the project feature layers
            IMxDocument mxdoc = Application.Document as IMxDocument;
            IActiveView pActiveView;
            IMap map;
            pActiveView = mxdoc.ActiveView as IActiveView;
            map = pActiveView.FocusMap;

            UID uid = new UIDClass();
            uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
            // The UID filters the enumeration by layer type, and false keeps it from descending
            // into group layers.
            IEnumLayer layers = map.get_Layers(uid, false);
            layers.Reset();
            IFeatureLayer pLayer = null;
            pLayer = layers.Next() as IFeatureLayer;
            while (pLayer != null)
            {
                if (pLayer.FeatureClass != null && pLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                {
                    LayerListItem item = new LayerListItem(pLayer);
                    cmbLayer.Items.Add(item);
                }

                pLayer = layers.Next() as IFeatureLayer;
            }

            // With no polygon layers the combo stays empty with index -1, which
            // Validate_SectionFile rejects in layer mode.
            if (cmbLayer.Items.Count > 0)
            {
                cmbLayer.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Both radio buttons route to one method, since checking one unchecks the other and both
        /// raise CheckedChanged.
        /// </summary>
        private void radioFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void radioLayer_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void btnSelectCoords_Click(object sender, EventArgs e)
        {
            ISpatialReferenceDialog2 spDlg = new SpatialReferenceDialogClass();
            // The dialog returns null on cancel, which leaves the current spatial reference and
            // its shown name unchanged.
            ISpatialReference newSpatialReference = spDlg.DoModalCreate(true, false, false, this.Handle.ToInt32());

            if (newSpatialReference != null)
            {
                // The new reference is used by the next DoExport when it creates the output
                // shapefile.
                _spatialReference = newSpatialReference;
                this.txtCoordSystemDescription.Text = _spatialReference.Name;
            }
        }
    }
}
