/*
 * Reads rows of land descriptions from an Excel sheet, finds each row's section polygon, cuts out
 * the described aliquot and writes it as polygon features, with a log file and an Excel report
 * beside the output. Create runs Validate first. It checks the output settings, picks the input
 * layout (PLSS, Texas or Texas OTLS) from the sheet's column names, stores the matching sheet in
 * ExcelSheet and sets the layout flags, then checks the section source against that layout.
 * DoExport depends on those flags and on ExcelSheet, so it is only reached after Validate
 * succeeds. Section shapes come from a shapefile, a polygon layer in the host map, or the online
 * tool service with a FindLD fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.DataSourcesFile;
using System.IO;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.ServiceModel.Channels;
using System.ServiceModel;
using ArcMiraViaTools.BLM_FindLD;
using ESRI.ArcGIS.Carto;
using ClosedXML.Excel;
using ESRI.ArcGIS.CatalogUI;
using MiraVia.ToolServiceClient;
using MiraVia.Geometry;
using ESRI.ArcGIS.Output;
namespace ArcMiraViaTools
{
    public partial class AutoQuarterWizard : Form
    {
        /// <summary>
        /// Sent to the license manager's PostUsage each time the form loads. DoExport checks
        /// activation under a different module string.
        /// </summary>
        const string _moduleId = "AUTOQUARTERINGCOMMAND";
        /// <summary>
        /// Sets up controls, the Load hook, the meridian table, the service client and the machine
        /// id. Client or license failures are swallowed, so the form still opens: _client stays
        /// null and _apiKey stays empty. Online mode then fails later, during validation.
        /// </summary>
        public AutoQuarterWizard()
        {
            // Must run first: every control field used by the Load handler and the click handlers
            // is created here.
            InitializeComponent();

            // Work that needs the host application is done in Load, not here. Application is a
            // settable property, so it can only be assigned after construction, before the form is
            // shown.
            this.Load += new EventHandler(AutoQuarterWizard_Load);
            // Fills the table that GetStatesForMeridian reads in the FindLD fallback. A meridian
            // code there yields the candidate state prefixes for the query string.
            _meridians.Initialize();

            try
            {
                // Left null if the service client cannot be built. Validate_SectionFile checks for
                // null before any online query is made.
                _client = new ToolServiceClient();
            }
            catch
            {
            }
            try
            {
                // The machine id becomes _apiKey. It is passed as the first argument to every tool
                // service call (LG_GetCounties, QT_QuerySections).
                LorraVex.LicenseManager lm = new LorraVex.LicenseManager();
                _apiKey = lm.GetMachineId();
            }
            catch { _apiKey = "";  }

            
        }

        // Class instance variables
        string _apiKey = "";
        /// <summary>
        /// Output coordinate system. Load sets it, btnSelectCoords can replace it, and DoExport
        /// uses it to create the output class. Its FactoryCode is saved as AQEPSG, so the next Load
        /// restores it.
        /// </summary>
        ISpatialReference _spatialReference = null;
        Meridians _meridians = new Meridians();
        /// <summary>
        /// Set only by Validate_InputFile when the sheet has the ANUM layout. It picks the section
        /// validator, how each row is read, and passes ANUM in place of the section number to
        /// GetSection.
        /// </summary>
        bool _isTexas = false;
        /// <summary>
        /// Set only by Validate_InputFile for the SECT/BLK layout. Validate_InputFile resets both
        /// flags before testing, and only one of them can end up true.
        /// </summary>
        bool _isTexasOTLS = false;
        /// <summary>
        /// Null means online mode cannot work. The file and layer modes never touch it.
        /// </summary>
        ToolServiceClient _client = null;

 
        /// <summary>
        /// Restores saved settings and fills the layer list. It runs after the constructor and
        /// after the caller has set Application, which LoadProjectLayers dereferences.
        /// </summary>
        private void AutoQuarterWizard_Load(object sender, EventArgs e)
        {
            // Load initial spatial reference
            try
            {
                // GetValue may return a missing or non-numeric value. int.Parse then throws, the
                // empty catch swallows it, and _spatialReference stays null for the fallback
                // below.
                string epsg = (string)MiraViaCommon.Configuration.GetValue("AQEPSG");
                int epsgNum = int.Parse(epsg);
                _spatialReference = Utility.CreateCSEPSG(epsgNum);
            }
            catch { }
            // A missing or non-numeric AQEPSG setting, or an unknown code, falls back to WGS84.
            if (_spatialReference == null)
            {
                _spatialReference = Utility.CreateCSWGS84();
            }
            // Only the name is shown. The read-only box changes again only when btnSelectCoords
            // picks a new reference.
            txtCoordSystemDescription.Text = _spatialReference.Name;

            // Needs Application.Document to be an ArcMap document. Loading the layers before the
            // radio button is set means the combo already has its first item selected when layer
            // mode is offered.
            LoadProjectLayers();
            // Setting Checked raises radioFile_CheckedChanged. That runs UpdateControlStates, so
            // the form opens with the path box enabled and the layer combo disabled.
            radioFile.Checked = true;

            try
            {
                LorraVex.LicenseManager lm = new LorraVex.LicenseManager();
                lm.PostUsage(_moduleId);
            }
            catch { }

            // Shapefile is selected before the restore. If the saved output type is missing or out
            // of range, the combo still holds a valid choice.
            cmbOutputType.SelectedIndex = 0;
            try
            {
                // All three settings share one try. If reading the directory throws, the input
                // file and output type are not restored either. A saved index outside 0..1 throws
                // when assigned and is ignored.
                this.txtOutputDir.Text = (string)MiraViaCommon.Configuration.GetValue("AQOutputDir");
                this.txtWellFile.Text = (string)MiraViaCommon.Configuration.GetValue("AQInputXLS");
                this.cmbOutputType.SelectedIndex = int.Parse((string)MiraViaCommon.Configuration.GetValue("AQOutputType"));
            }
            catch { }
        }

        /// <summary>
        /// Host application. LoadProjectLayers reads its Document, and Utility.OpenShapefileLayer
        /// receives it whenever a section shapefile is opened.
        /// </summary>
        public IApplication Application { get; set; }

        /// <summary>
        /// The pattern *.xls* matches both .xls and .xlsx. The chosen path only fills the text box,
        /// and the file is not read until validation.
        /// </summary>
        private void btnBrowseWell_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Excel Files|*.xls*|All files (*.*)|*.*";
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtWellFile.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Only fills the path box. Whether the file is a polygon section source is decided later
        /// by the section validators.
        /// </summary>
        private void btnBrowseSection_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Shapefiles|*.shp|All files (*.*)|*.*";
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSectionFile.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// The chosen folder is used for the shapefile and also as the parent folder of a file
        /// geodatabase. The log and the Excel report are written there too.
        /// </summary>
        private void btnBrowseOutputDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog openFileDialog1 = new FolderBrowserDialog();
            openFileDialog1.ShowNewFolderButton = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtOutputDir.Text = openFileDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure with its message. The
        /// input check must come before the section check: it sets _isTexas, _isTexasOTLS and
        /// ExcelSheet, and Validate_SectionFile and DoExport both read them.
        /// </summary>
        private bool Validate(out string errorMessage)
        {
            errorMessage = "";

            if (!Validate_OutputDir(out errorMessage))
                return false;
            if (!Validate_OutputFile(out errorMessage))
                return false;
            if (!Validate_InputFile(out errorMessage))
                return false;
            if (!Validate_SectionFile(out errorMessage))
                return false;

            return true;
        }

        /// <summary>
        /// Directory.Exists already returns false for an empty path. The added empty-text test does
        /// not change the result.
        /// </summary>
        private bool Validate_OutputDir(out string errorMessage)
        {
            errorMessage = "";

            if (!System.IO.Directory.Exists(txtOutputDir.Text) || txtOutputDir.Text == "")
            {
                errorMessage = "The output directory does not exist. Please select an existing directory.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects names longer than 200 characters or holding any character from
        /// Path.GetInvalidFileNameChars, such as a backslash or '?'. An empty string passes here;
        /// Validate_OutputFile rejects it separately.
        /// </summary>
        bool IsValidFileName(string filename)
        {
            if (filename.Length > 200)
                return false;

            if (filename.IndexOfAny(Path.GetInvalidFileNameChars(), 0) != -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks only the bare name in txtOutput. The directory part is handled by
        /// Validate_OutputDir, and the .shp suffix is added later by OutputFilename.
        /// </summary>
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

        /// <summary>
        /// Tries the three layouts in order PLSS, Texas, Texas OTLS, and the first match wins. A
        /// sheet holding both the PLSS and the ANUM columns is therefore treated as PLSS. Both
        /// flags are cleared first, so a result from an earlier Create click never carries over.
        /// </summary>
        private bool Validate_InputFile(out string errorMessage)
        {
            errorMessage = "";
            _isTexas = false;
            _isTexasOTLS = false;

            if (Validate_InputFile_PLSS(out errorMessage))
                return true;

            // If no layout matches, the PLSS message is the one shown. For a missing file that is
            // "The specified input file does not exist." rather than the generic format message.
            string savedMessage = errorMessage;

            if (Validate_InputFile_Texas(out errorMessage))
            {
                _isTexas = true;
                return true;
            }

            if (Validate_InputFile_TexasOTLS(out errorMessage))
            {
                _isTexasOTLS = true;
                return true;
            }

            errorMessage = savedMessage;
            return false;
        }


        /// <summary>
        /// Walks the workbook's sheets in the order GetExcelSheetNames returns them. The first
        /// sheet holding all seven required column names, compared in upper case, becomes
        /// ExcelSheet. Column names such as "mer" or "Twn" therefore match, and extra columns are
        /// allowed.
        /// </summary>
        private bool Validate_InputFile_PLSS(out string errorMessage)
        {
            errorMessage = "";

            if (!System.IO.File.Exists(txtWellFile.Text))
            {
                errorMessage = "The specified input file does not exist.";
                return false;
            }

            List<string> requiredFields = new List<string>();
            requiredFields.Add("MER");
            requiredFields.Add("TWN");
            requiredFields.Add("T_DIR");
            requiredFields.Add("RNG");
            requiredFields.Add("R_DIR");
            requiredFields.Add("SEC");
            requiredFields.Add("Description");

            List<string> missingFields = new List<string>();
            try
            {
                string[] sheets = ExcelUtil.GetExcelSheetNames(txtWellFile.Text);
                foreach (string sheet in sheets)
                {
                    string[] fields = null;
                    OleDbType[] fieldTypes = null;
                    // Only the header names are used here. The column types returned alongside are
                    // read again in DoExport to build the output fields.
                    ExcelUtil.GetExcelSheetFields(txtWellFile.Text, sheet, out fields, out fieldTypes);
                    fields = fields.Select(s => s.ToUpper()).ToArray();
                    if (fields != null)
                    {
                        bool match = true;
                        foreach (string name in requiredFields)
                        {
                            if (!fields.Contains(name.ToUpper()))
                            {
                                match = false;
                                missingFields.Add(name);
                            }
                        }
                        // On a match the sheet name is stored for DoExport, which reopens this
                        // same sheet by name. A workbook whose first sheet lacks a column but
                        // whose second has them all resolves to the second sheet.
                        if (match)
                        {
                            ExcelSheet = sheet;
                            return true;
                        }
                    }
                }
                // Reached when no sheet has every required column. Any exception while reading the
                // workbook ends at the identical message below.
                errorMessage = "Unrecognized input file format.";
                return false;
            }
            catch (Exception ex)
            {
            }
            errorMessage = "Unrecognized input file format.";
            return false;

        }

        /// <summary>
        /// Same sheet scan as the PLSS check, but only ANUM and Description are required.
        /// ExcelSheet is overwritten only on a match, so a failed PLSS attempt leaves nothing stale
        /// behind.
        /// </summary>
        private bool Validate_InputFile_Texas(out string errorMessage)
        {
            errorMessage = "";

            if (!System.IO.File.Exists(txtWellFile.Text))
            {
                errorMessage = "The specified input file does not exist.";
                return false;
            }

            List<string> requiredFields = new List<string>();
            requiredFields.Add("ANUM");
            requiredFields.Add("Description");

            List<string> missingFields = new List<string>();
            try
            {
                string[] sheets = ExcelUtil.GetExcelSheetNames(txtWellFile.Text);
                foreach (string sheet in sheets)
                {
                    string[] fields = null;
                    OleDbType[] fieldTypes = null;
                    ExcelUtil.GetExcelSheetFields(txtWellFile.Text, sheet, out fields, out fieldTypes);
                    fields = fields.Select(s => s.ToUpper()).ToArray();
                    if (fields != null)
                    {
                        bool match = true;
                        foreach (string name in requiredFields)
                        {
                            if (!fields.Contains(name.ToUpper()))
                            {
                                match = false;
                                missingFields.Add(name);
                            }
                        }
                        if (match)
                        {
                            ExcelSheet = sheet;
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            errorMessage = "Unrecognized input file format.";
            return false;
        }

        /// <summary>
        /// Requires SECT, BLK and Description. The CC and SURVEY columns that DoExport also reads
        /// are optional: missing ones are treated as blank there.
        /// </summary>
        private bool Validate_InputFile_TexasOTLS(out string errorMessage)
        {
            errorMessage = "";

            if (!System.IO.File.Exists(txtWellFile.Text))
            {
                errorMessage = "The specified input file does not exist.";
                return false;
            }

            List<string> requiredFields = new List<string>();
            requiredFields.Add("SECT");
            requiredFields.Add("BLK");
            requiredFields.Add("Description");

            List<string> missingFields = new List<string>();
            try
            {
                string[] sheets = ExcelUtil.GetExcelSheetNames(txtWellFile.Text);
                foreach (string sheet in sheets)
                {
                    string[] fields = null;
                    OleDbType[] fieldTypes = null;
                    ExcelUtil.GetExcelSheetFields(txtWellFile.Text, sheet, out fields, out fieldTypes);
                    fields = fields.Select(s => s.ToUpper()).ToArray();
                    if (fields != null)
                    {
                        bool match = true;
                        foreach (string name in requiredFields)
                        {
                            if (!fields.Contains(name.ToUpper()))
                            {
                                match = false;
                                missingFields.Add(name);
                            }
                        }
                        if (match)
                        {
                            ExcelSheet = sheet;
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            errorMessage = "Unrecognized input file format.";
            return false;
        }

 
        /// <summary>
        /// Online mode is tested with a live service call and needs no file or layer. Otherwise the
        /// check is chosen by the input layout flags, so this must run after Validate_InputFile.
        /// </summary>
        private bool Validate_SectionFile(out string errorMessage)
        {
            errorMessage = "";

            // TBO
            if (radioTBO.Checked)
            {
                // Make sure OTS client is available and do a test query
                try
                {
                    if (_client == null)
                    {
                        throw new Exception("MiraVia database components are not installed.");
                    }
                    // A test call whose only use is Success. A failed result becomes an exception
                    // carrying the server's message, and that message is shown in a box here
                    // rather than returned through errorMessage.
                    MiraVia.ToolServiceClient.ToolServiceReference.CountiesResult res = _client.LG_GetCounties(_apiKey, "NN");
                    if (res.Success)
                    {
                        return true;
                    }
                    throw new Exception(res.Message);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There was an error validating your online account: " + ex.Message);
                    return false;
                }
            }
            // FILE or LAYER
            if (_isTexas)
            {
                // Texas input needs a section source that IsTexasSectionLayer accepts. A
                // PLSS-style section file is rejected here even though it is a valid polygon file.
                return Validate_SectionFile_Texas(out errorMessage);
            }
            if (_isTexasOTLS)
            {
                return Validate_SectionFile_TexasOTLS(out errorMessage);
            }

            return Validate_SectionFile_PLSS(out errorMessage);
        }

        /// <summary>
        /// Confirms that the chosen file or layer is a polygon class whose layout
        /// GetSectionLayerType recognizes and that is not the Texas layout. These are the same
        /// conditions DoExport relies on when it calls GetSectionLayerType on the same class.
        /// </summary>
        private bool Validate_SectionFile_PLSS(out string errorMessage)
        {
            errorMessage = "";
            // The existence check applies only in file mode and the selection check only in layer
            // mode. Online mode returned earlier and never reaches here.
            if (radioFile.Checked && !System.IO.File.Exists(txtSectionFile.Text))
            {
                errorMessage = "The specified section file does not exist.";
                return false;
            }
            if (cmbLayer.SelectedIndex == -1 && !radioFile.Checked)
            {
                errorMessage = "No layer is selected.";
                return false;
            }

            IFeatureWorkspace ws = null;
            IFeatureClass fc = null;
            // A shapefile is opened here and released in the finally. A project layer's feature
            // class is borrowed from the map and is never released.
            if (radioFile.Checked)
            {
                fc = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out ws);
            }
            else
            {
                fc = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer.FeatureClass;
            }
            try
            {
                if (fc == null)
                {
                    errorMessage = "Unable to open section file.";
                    return false;
                }
                if (fc.ShapeType != esriGeometryType.esriGeometryPolygon)
                {
                    errorMessage = "Section file is not a polygon file.";
                    return false;
                }

                // Unknown and Texas are rejected. Every other recognized type is accepted for PLSS
                // input.
                SectionData.SectionDataTypeEnum fileType = SectionData.GetSectionLayerType(fc);
                if (fileType == SectionData.SectionDataTypeEnum.Unknown)
                {
                    errorMessage = "Section file is not in a recognized file format.";
                    return false;
                }
                if (fileType == SectionData.SectionDataTypeEnum.Texas)
                {
                    errorMessage = "Section file is Texas format, but input file is PLSS format.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Unable to read section file: " + ex.Message;
                return false;
            }
            finally
            {
                // Runs on every return path, including the early format rejections, so the
                // shapefile is not left open between validation and export. DoExport reopens it.
                if (radioFile.Checked)
                {
                    Utility.ReleaseShapefileLayer(ref fc);
                }
            }

            return true;
        }

        /// <summary>
        /// Same open/check/release pattern as the PLSS version. Acceptance is decided only by
        /// IsTexasSectionLayer, not by GetSectionLayerType.
        /// </summary>
        private bool Validate_SectionFile_Texas(out string errorMessage)
        {
            errorMessage = "";
            if (radioFile.Checked && !System.IO.File.Exists(txtSectionFile.Text))
            {
                errorMessage = "The specified section file does not exist.";
                return false;
            }
            if (cmbLayer.SelectedIndex == -1 && !radioFile.Checked)
            {
                errorMessage = "No layer is selected.";
                return false;
            }

            IFeatureWorkspace ws = null;
            IFeatureClass fc = null;
            if (radioFile.Checked)
            {
                fc = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out ws);
            }
            else
            {
                fc = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer.FeatureClass;
            }
            try
            {
                if (fc == null)
                {
                    errorMessage = "Unable to open section file.";
                    return false;
                }
                if (fc.ShapeType != esriGeometryType.esriGeometryPolygon)
                {
                    errorMessage = "Section file is not a polygon file.";
                    return false;
                }
                if (!SectionData.IsTexasSectionLayer(fc))
                {
                    errorMessage = "Section file is not in a recognized file format or does not match input file format.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Unable to read section file: " + ex.Message;
                return false;
            }
            finally
            {
                if (radioFile.Checked)
                {
                    Utility.ReleaseShapefileLayer(ref fc);
                }
            }

            return true;
        }
             

        /// <summary>
        /// Same pattern again, with acceptance decided by IsTexasOTLSSectionLayer. DoExport does
        /// not call GetSectionLayerType for OTLS input; it forces the Texas_OTLS type.
        /// </summary>
        private bool Validate_SectionFile_TexasOTLS(out string errorMessage)
        {
            errorMessage = "";
            if (radioFile.Checked && !System.IO.File.Exists(txtSectionFile.Text))
            {
                errorMessage = "The specified section file does not exist.";
                return false;
            }
            if (cmbLayer.SelectedIndex == -1 && !radioFile.Checked)
            {
                errorMessage = "No layer is selected.";
                return false;
            }

            IFeatureWorkspace ws = null;
            IFeatureClass fc = null;
            if (radioFile.Checked)
            {
                fc = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out ws);
            }
            else
            {
                fc = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer.FeatureClass;
            }
            try
            {
                if (fc == null)
                {
                    errorMessage = "Unable to open section file.";
                    return false;
                }
                if (fc.ShapeType != esriGeometryType.esriGeometryPolygon)
                {
                    errorMessage = "Section file is not a polygon file.";
                    return false;
                }
                if (!SectionData.IsTexasOTLSSectionLayer(fc))
                {
                    errorMessage = "Section file is not in a recognized file format or does not match input file format.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Unable to read section file: " + ex.Message;
                return false;
            }
            finally
            {
                if (radioFile.Checked)
                {
                    Utility.ReleaseShapefileLayer(ref fc);
                }
            }

            return true;
        }
             

        /// <summary>
        /// Name of the worksheet that matched the input layout. It is written only by the input
        /// validators and read by DoExport for both the data table and the column types.
        /// </summary>
        string ExcelSheet
        {
            get; set;
        }

        /// <summary>
        /// The only path to DoExport. Validation failures and export exceptions are both shown as
        /// message boxes, and nothing is written when validation fails.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string errorMessage = "";
            if (!Validate(out errorMessage))
            {
                MessageBox.Show(errorMessage);
                return;
            }

            try
            {
                DoExport();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns null only when the row has no such column, because the DataRow indexer throws.
        /// An empty cell gives "", since DBNull prints as an empty string. Callers use null for
        /// "column absent" and "" for "blank value".
        /// </summary>
        string GetColumnValue(DataRow row, string colName)
        {
            try
            {
                return row[colName].ToString();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The name is lowercased and given a .shp extension; the directory stays as typed.
        /// Directory "C:\Out" with name "Tracts" gives "C:\Out\tracts.shp". The log and report
        /// names replace the last four characters: "C:\Out\tracts.log" and "C:\Out\tracts.xlsx".
        /// </summary>
        string OutputFilename
        {
            get {
                string baseDir = txtOutputDir.Text;
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseDir += Path.DirectorySeparatorChar.ToString();
                string fName = baseDir + txtOutput.Text.ToLower();
                if (!fName.EndsWith(".shp"))
                    fName += ".shp";
                return fName;
            }
        }

        /// <summary>
        /// Returns the same string as OutputFilename, because that property always ends in .shp.
        /// Cutting four characters and appending .shp gives back the same path.
        /// </summary>
        string OutputFilenameFull
        {
            get
            {
                return OutputFilename.Substring(0, OutputFilename.Length - 4) + ".shp";
            }
        }

        string LogfileName
        {
            get
            {
                return OutputFilename.Substring(0, OutputFilename.Length - 4) + ".log";
            }
        }

        string XlsxfileName
        {
            get
            {
                return OutputFilename.Substring(0, OutputFilename.Length - 4) + ".xlsx";
            }
        }

        /// <summary>
        /// Maps each spreadsheet column name to a field name that is legal for the output. Spaces
        /// and listed punctuation become underscores, and names are kept unique within MAXLENGTH.
        /// Keys are the original header names, which DoExport uses to read row values. Any
        /// exception returns null instead of a partial map.
        /// </summary>
        private Dictionary<string, string> CreateSafeAttributeNameMap(string[] afields)
        {
            try
            {

                int MAXLENGTH = 10;
                // Index 1 is "File GeoDatabase" in the combo. Shapefile field names are limited to
                // 10 characters, and 20 is used for the geodatabase.
                bool isGeoDb = (cmbOutputType.SelectedIndex == 1);
                if (isGeoDb)
                {
                    MAXLENGTH = 20;
                }

                Dictionary<string, string> output = new Dictionary<string, string>();
                foreach (string fieldName in afields)
                {
                    // Example: "Lease #" becomes "Lease__". The short path below keeps it only if
                    // no earlier column already produced "Lease__".
                    string safeName = fieldName.Replace(" ", "_");
                    safeName = safeName.Replace("\\", "_");
                    safeName = safeName.Replace("/", "_");
                    safeName = safeName.Replace("@", "_");
                    safeName = safeName.Replace("&", "_");
                    safeName = safeName.Replace("!", "_");
                    safeName = safeName.Replace("%", "_");
                    safeName = safeName.Replace(".", "_");
                    safeName = safeName.Replace("#", "_");
                    safeName = safeName.Replace("(", "_");
                    safeName = safeName.Replace(")", "_");

                    // Mapping stops once 255 names are held. Any later spreadsheet columns get no
                    // entry in the map and are left out of the output.
                    if (output.Keys.Count > 254)
                        break;

                    // Ensure no duplicates
                    if (safeName.Length <= MAXLENGTH && !output.Values.Contains(safeName))
                    {
                        // The output class supplies its own FID field, so a spreadsheet column
                        // named FID is stored as XLS_FID.
                        if (safeName.ToUpper() == "FID")
                            safeName = "XLS_FID";

                        output[fieldName] = safeName;
                        continue;
                    }

                    // Long names, and names an earlier column took, are cut to at most MAXLENGTH - 3
                    // characters and given a counter with no separator. For a shapefile, "Well Name (API)" becomes
                    // "Well_Name__API_" (15 chars), is cut to "Well_Na" and stored as "Well_Na0".
                    // A second long name with the same first seven characters gets "Well_Na1".
                    string nameBase = safeName.Substring(0, Math.Min(safeName.Length, MAXLENGTH - 3)); // _nn
                    string finalName = "";
                    int i = 0;
                    do
                    {
                        finalName = nameBase + i.ToString(); // S---------0, S---------1, S---------2
                        i++;
                    } while (output.Values.Contains(finalName));

                    output[fieldName] = finalName;
                }

                return output;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Finds the longest text form of the column over all rows, not just the trial-limited
        /// rows. The result is at least 1, so an all-blank column still gets a width. Values "ab"
        /// and "abcd" give 4.
        /// </summary>
        int GetMaxColumnWidth(DataTable xlsTable, string fname)
        {
            int maxLength = 1;
            int n = xlsTable.Rows.Count;
            for (int index = 0; index < n; index++)
            {
                string data = xlsTable.Rows[index][fname].ToString();
                if (data.Length > maxLength)
                {
                    maxLength = data.Length;
                }
            }
            return maxLength;
        }

        /// <summary>
        /// Runs the whole export on the UI thread. Settings are saved, the log and report are
        /// opened, the section source and output class are set up, rows are processed one at a
        /// time, and the finally releases resources, writes totals and saves the report. Per-row
        /// failures are logged and counted without stopping the run; setup failures end it through
        /// the outer catch.
        /// </summary>
        private void DoExport()
        {
            // isTrial limits processing to five rows further down. The message for a module that
            // is not activated does not change isTrial.
            bool isTrial = false;
            LorraVex.LicenseManager lm = new LorraVex.LicenseManager();
            isTrial = lm.IsTrial();
            if (isTrial)
            {
                MessageBox.Show("This feature is in trial mode. Only 5 rows will be processed from the input file.");
            }
            else if (!lm.IsModuleActivate("AUTOQUARTERINGTOOL"))
            {
                MessageBox.Show("This feature is in trial mode. Only 5 rows will be processed from the input file.");
            }

            try
            {
                // Saved before any processing, so the choices persist even if the export later
                // fails. Load reads these same four keys.
                MiraViaCommon.Configuration.SetValue("AQOutputDir", this.txtOutputDir.Text);
                MiraViaCommon.Configuration.SetValue("AQInputXLS", this.txtWellFile.Text);
                MiraViaCommon.Configuration.SetValue("AQEPSG", this._spatialReference.FactoryCode.ToString());
                MiraViaCommon.Configuration.SetValue("AQOutputType", this.cmbOutputType.SelectedIndex.ToString());
            }
            catch
            { }

            bool hasErrors = false;
            bool outputIsGeoDb = (cmbOutputType.SelectedIndex == 1);

            IFeatureClass fcSection = null;
            IFeatureClass fcOut = null;
            IWorkspace fileGDBWs = null;

            // Builds the FindLD SOAP client for the fixed endpoint. It is used only when an online
            // section query fails, and a construction failure leaves it null.
            BLM_FindLD.FindLDSoapClient client = null;
            if (client == null)
            {
                try
                {
                    EndpointAddressBuilder e = new EndpointAddressBuilder();
                    e.Uri = new Uri(@"http://www.geocommunicator.gov/findld/findld.asmx");
                    client = new FindLDSoapClient(new DefaultBinding(), e.ToEndpointAddress());
                }
                catch { }
            }

            // Set up log file
            TextWriter log = null;
            try
            {
                // Opened in append mode: each run adds a dashed header block to the same .log file
                // next to the output rather than replacing it.
                log = new StreamWriter(LogfileName, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to create log file. Processing aborted.");
                hasErrors = true;
                return;
            }

            // Create progress dialog
            MiraViaCommon.ProgressDialog dlg = null;
            int validCount = 0;
            int errorCount = 0;

            // Create xls log file
            XLWorkbook wb = null;
            IXLWorksheet wsSummary = null;
            IXLWorksheet wsData = null;
            try
            {
                // An existing report is deleted up front. If that fails, for example because the
                // workbook is open elsewhere, the run aborts before any output is created, and the
                // log is closed on the way out.
                if (System.IO.File.Exists(XlsxfileName))
                {
                    try
                    {
                        System.IO.File.Delete(XlsxfileName);
                    }
                    catch
                    {
                        MessageBox.Show("Unable to create Excel output file: " + XlsxfileName + "\r\nFile may be in use.\r\nProcessing aborted.");
                        hasErrors = true;
                        log.Close();
                        return;
                    }
                }
            }
            catch { }
            try
            {
                // The Summary sheet gets fixed labels now. Finish time and the counts in B4 and B6
                // to B8 are filled in the finally, so they appear even after a failed run.
                wb = new XLWorkbook();
                wsSummary = wb.Worksheets.Add("Summary");
                wsData = wb.Worksheets.Add("Data");

                // Set up summary sheet
                wsSummary.Cell("A1").Value = "MiraVia Auto Quartering Tool";
                wsSummary.Cell("A3").Value = "Start Time";
                wsSummary.Cell("B3").Value = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                wsSummary.Cell("A4").Value = "Finish Time";
                wsSummary.Cell("A6").Value = "Total Rows";
                wsSummary.Cell("A7").Value = "Valid Rows";
                wsSummary.Cell("A8").Value = "Errors";
                wsSummary.Cell("A10").Value = "Input Spreadsheet";
                wsSummary.Cell("B10").Value = txtWellFile.Text;
                wsSummary.Cell("A11").Value = "Input Sections";
                wsSummary.Cell("A12").Value = "Section Format";

                // The dialog starts as a marquee during setup. Its Cancelled flag is checked by
                // the field-building loop and the row loop, so cancelling stops at the next row.
                dlg = new MiraViaCommon.ProgressDialog();
                dlg.Show();
                dlg.ProgressMarquee = true;
                dlg.ProgressTitle = "Auto Quartering Processing";
                dlg.ProgressText = "Initializing...";

                log.WriteLine("------------------------------------------------");
                log.WriteLine("Start Auto Quartering Processor");
                log.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
                log.WriteLine("------------------------------------------------");


                // Open the input spreadsheet
                dlg.ProgressText = "Opening input file...";
                log.WriteLine("Opening input file..." + txtWellFile.Text);

                // Reads the sheet chosen during validation. Its row order drives processing, and a
                // cell's text is both copied to the output and used for section lookup.
                DataTable xlsTable = ExcelUtil.GetExcelSheetTable(txtWellFile.Text, ExcelSheet);

                log.WriteLine("Input file opened.");
                dlg.ProgressText = "Opening section source...";

                IFeatureWorkspace fileWorkspace = null;
                SectionData.SectionDataTypeEnum sectionFileType = SectionData.SectionDataTypeEnum.Unknown;

                // Exactly one source is used. In file mode the class is opened here and released
                // in the finally. In layer mode the map's class is borrowed. Online mode leaves
                // fcSection null and fixes the type to MiraVia.
                if (radioFile.Checked)
                {
                    log.WriteLine("Opening section file..." + txtSectionFile.Text);
                    fcSection = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out fileWorkspace);
                    wsSummary.Cell("B11").Value = txtSectionFile.Text;
                }
                else if (radioLayer.Checked)
                {
                    IFeatureLayer layer = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer;
                    log.WriteLine("Opening section layer..." + layer.Name);
                    fcSection = layer.FeatureClass;
                    wsSummary.Cell("B11").Value = "Layer-" + layer.Name;
                }
                else if (radioTBO.Checked)
                {
                    // Section file type is MiraVia
                    sectionFileType = SectionData.SectionDataTypeEnum.MiraVia;
                    wsSummary.Cell("B11").Value = "MiraVia Online";
                }

                // For file and layer sources the type is detected from the class, except that OTLS
                // input always uses Texas_OTLS. That type then chooses how GetSection searches.
                if (sectionFileType == SectionData.SectionDataTypeEnum.Unknown)
                {
                    if (_isTexasOTLS)
                    {
                        sectionFileType = SectionData.SectionDataTypeEnum.Texas_OTLS;
                    }
                    else
                    {
                        sectionFileType = SectionData.GetSectionLayerType(fcSection);
                    }
                }
                log.WriteLine("Section file opened. Format = " + sectionFileType.ToString());
                wsSummary.Cell("B12").Value = sectionFileType.ToString();

                dlg.ProgressText = "Creating output files...";
                #region Create Output Shapefile

                // Opens the output folder as a shapefile workspace.
                IWorkspaceFactory wsFactory = new ShapefileWorkspaceFactoryClass();
                wsFactory.OpenFromFile(txtOutputDir.Text, 0);

                string[] outputFieldNames = null;
                OleDbType[] outputFieldTypes = null;
                // Column names and types are re-read from the same sheet. The map holds only the
                // names that CreateSafeAttributeNameMap kept, so columns past its cap have no
                // output field.
                ExcelUtil.GetExcelSheetFields(txtWellFile.Text, ExcelSheet, out outputFieldNames, out outputFieldTypes);
                Dictionary<string, string> map = CreateSafeAttributeNameMap(outputFieldNames);

                log.WriteLine("Attribute Mapping");
                // Row 1 of the Data sheet gets the mapped field names. Data rows begin at 2
                // because nRow is incremented before each row. Header and data loops enumerate the
                // same map, so their columns line up.
                int nCol = 1;
                int nRow = 1;
                foreach (KeyValuePair<string, string> item in map)
                {
                    // Char is the default in case a mapped name is not found among the fields. The
                    // loop copies the column's OLE DB type for logging only.
                    OleDbType fieldType = OleDbType.Char;
                    for (int i = 0; i < outputFieldNames.Length; i++)
                    {
                        if (outputFieldNames[i] == item.Key)
                        {
                            fieldType = outputFieldTypes[i];
                            break;
                        }
                    }
                    log.WriteLine(item.Key + " = " + item.Value + ", Type = " + fieldType.ToString());
                    wsData.Cell(nRow, nCol++).Value = item.Value;
                }

                // The five result headers are written even when the error columns are off. Without
                // the checkbox they stay empty on successful rows, and only failed rows fill them.
                wsData.Cell(nRow, nCol++).Value = "TBERROR";
                wsData.Cell(nRow, nCol++).Value = "TBACRES";
                wsData.Cell(nRow, nCol++).Value = "TBACDEV";
                wsData.Cell(nRow, nCol++).Value = "TBCONF";
                wsData.Cell(nRow, nCol++).Value = "TBNOTE";


                log.WriteLine("End Attribute Mapping");


                IFields outputFields = new FieldsClass();
                IFieldsEdit fieldsEdit = outputFields as IFieldsEdit;

                // Builds one field per mapped column in spreadsheet order. Each field's width is
                // the longest value in that column, so a column whose longest entry is 12
                // characters gets width 12.
                for (int n = 0; n < outputFieldNames.Length && !dlg.Cancelled; n++)
                {
                    string name = outputFieldNames[n];
                    if (!map.ContainsKey(name))
                        continue;
                    string xlsFieldName = map[name];

                    int fieldWidth = GetMaxColumnWidth(xlsTable, name);
                    IField f = Utility.CreateField(xlsFieldName, outputFieldTypes[n], fieldWidth, 0);
                    fieldsEdit.AddField(f);
                }


                // Extra result fields, added only with the checkbox: an error flag, computed
                // acres, deviation from the sheet's ACRES value, a confidence code and a note. Row
                // processing looks them up by name and skips any that are missing.
                if (chkIncludeError.Checked)
                {
                    IField fld = Utility.CreateField("TBERROR", OleDbType.Char, 1, 0);
                    fieldsEdit.AddField(fld);

                    fld = Utility.CreateField("TBACRES", OleDbType.Double, 8, 5);
                    fieldsEdit.AddField(fld);

                    fld = Utility.CreateField("TBACDEV", OleDbType.Double, 8, 5);
                    fieldsEdit.AddField(fld);

                    fld = Utility.CreateField("TBCONF", OleDbType.Integer, 4, 0);
                    fieldsEdit.AddField(fld);

                    fld = Utility.CreateField("TBNOTE", OleDbType.Char, 128, 0);
                    fieldsEdit.AddField(fld);
                }


                // The geodatabase is created or opened under the output folder, named after the
                // filename box. Its class is always AutoQuarterOutput and is deleted first, so
                // each run replaces the previous one.
                if (outputIsGeoDb)
                {

                    fileGDBWs = Utility.CreateOrOpenFileGdbWorkspace(this.txtOutputDir.Text, txtOutput.Text);
                    if (fileGDBWs == null)
                    {
                        throw new Exception("Unable to create file geodatabase workspace. One may already exist.");
                    }

                    Utility.DeleteStandaloneFeatureClass(fileGDBWs, "AutoQuarterOutput");
                    string fieldErrors = null;
                    fcOut = Utility.CreateStandaloneFeatureClass(fileGDBWs, "AutoQuarterOutput", esriGeometryType.esriGeometryPolygon, _spatialReference, outputFields, out fieldErrors);

                    // Field creation problems reported back are only logged. Processing continues
                    // as long as the class itself was created.
                    if (fieldErrors != null)
                    {
                        log.WriteLine(OutputFilename + " " + fieldErrors);
                    }

                    if (fcOut == null)
                    {
                        throw new Exception("Unable to create output file. Please make sure the file does not already exist and that the fields are valid.");
                    }

                }
                else
                {
                    // Any earlier shapefile with this name is removed before creation.
                    // Path.GetFileName gives the lower-cased name with .shp, for example
                    // "tracts.shp".
                    Utility.DeleteShapefile(OutputFilenameFull);

                    string fieldErrors = null;
                    fcOut = Utility.CreateShapefile(this.txtOutputDir.Text, Path.GetFileName(OutputFilename), esriGeometryType.esriGeometryPolygon, _spatialReference, outputFields, out fieldErrors);
                    if (fieldErrors != null)
                    {
                        log.WriteLine(OutputFilename + " " + fieldErrors);
                    }

                    if (fcOut == null)
                    {
                        throw new Exception("Unable to create output file. Please make sure the file does not already exist and that the fields are valid.");
                    }
                }

                #endregion

                // Process each description
                int numrows = xlsTable.Rows.Count;

                // In trial mode a 12-row sheet yields only rows 0 to 4. The progress maximum and
                // the "Begin processing" log line use the capped count.
                if (isTrial && numrows > 5)
                {
                    numrows = 5;
                }

                dlg.ProgressText = "Processing descriptions...";
                dlg.ProgressMarquee = false;
                dlg.ProgressMinimum = 0;
                dlg.ProgressMaximum = numrows;
                dlg.ProgressValue = 0;
                log.WriteLine("Begin processing " + numrows.ToString() + " rows");
                // The loop ends at numrows or on cancel. Setting numrows to 0 inside the loop ends
                // it at the next condition check.
                for (int iRow = 0; iRow < numrows && !dlg.Cancelled; iRow++)
                {
                    // Keeps the report row one ahead of the data row: data row 0 is written to
                    // sheet row 2, under the header.
                    nRow++;
                    dlg.ProgressValue = iRow;
                    DataRow row = xlsTable.Rows[iRow];
                    IPolygon sectionPolygon = null;
                    IPolygon alqPolygon = null;
                    try
                    {
                        // The row's raw cells are copied first, in map order. Columns 1 to N are
                        // filled even if the row later fails, and the result columns continue from
                        // nCol.
                        nCol = 1;
                        foreach (KeyValuePair<string, string> item in map)
                        {
                            string name = item.Key;
                            string wellvalue = row[name].ToString();
                            wsData.Cell(nRow, nCol++).Value = wellvalue;
                        }

                        bool hasDuplicates = false;
                        try
                        {
                            bool blankRecord = false;
                            string descr = "";
                            string strAnum = "";
                            string strMer = "";
                            string strTwn = "";
                            string strTDir = "";
                            string strRng = "";
                            string strRDir = "";
                            string strSec = "";

                            // Texas rows are keyed by ANUM alone. A missing ANUM column is an
                            // error for the row, while an empty value marks the end of the data.
                            if (_isTexas)
                            {
                                // Read ANUM value for selecting desired section
                                strAnum = GetColumnValue(row, "ANUM");
                                if (strAnum == null)
                                    throw new Exception("Missing Sec value");
                                if (strAnum == "")
                                    blankRecord = true;
                                descr = "ANUM = " + strAnum;
                            }
                            else if (_isTexasOTLS)
                            {
                                // Read CC, BLK, SURVEY and SECT values for selecting desired section
                                strMer = GetColumnValue(row, "CC");
                                if (strMer == null)
                                    strMer = "";
                                strTwn = GetColumnValue(row, "BLK");
                                if (strTwn == null)
                                    throw new Exception("Missing BLK value");
                                strRng = GetColumnValue(row, "SURVEY");
                                if (strRng == null)
                                    strRng = "";
                                strSec = GetColumnValue(row, "SECT");
                                if (strSec == null)
                                    throw new Exception("Missing SECT value");
                                if (strMer == "" && strTwn == "" && strRng == "" && strSec == "")
                                    blankRecord = true;
                                descr = "CC = " + strMer + ", BLK = " + strTwn + ", SECT = " + strSec + ", SURVEY = " + strRng;
                            }
                            else
                            {
                                // Read MTRS values for selecting desired section
                                strMer = GetColumnValue(row, "Mer");
                                if (strMer == null)
                                    throw new Exception("Missing Mer value");
                                strTwn = GetColumnValue(row, "Twn");
                                if (strTwn == null)
                                    throw new Exception("Missing Twn value");
                                strTDir = GetColumnValue(row, "T_Dir");
                                if (strTDir == null)
                                    throw new Exception("Missing T_Dir value");
                                strRng = GetColumnValue(row, "Rng");
                                if (strRng == null)
                                    throw new Exception("Missing Rng value");
                                strRDir = GetColumnValue(row, "R_Dir");
                                if (strRDir == null)
                                    throw new Exception("Missing R_Dir value");
                                strSec = GetColumnValue(row, "Sec");
                                if (strSec == null)
                                    throw new Exception("Missing Sec value");

                                // A row with all six values empty is the stop signal. Otherwise
                                // Sec and Twn go through double.Parse and back to text, so "012"
                                // becomes "12" and "5.0" becomes "5". Directions are upper-cased,
                                // so "n" becomes "N". A non-numeric Sec or Twn throws and fails
                                // only this row.
                                if (strMer == "" && strTwn == "" && strTDir == "" && strRng == "" && strRDir == "" && strSec == "")
                                    blankRecord = true;
                                else
                                {
                                    // Normalize town and section numbers
                                    double d = double.Parse(strSec);
                                    strSec = d.ToString();
                                    d = double.Parse(strTwn);
                                    strTwn = d.ToString();
                                    strTDir = strTDir.ToUpper();
                                    strRDir = strRDir.ToUpper();
                                }

                                descr = "MER = " + strMer + ", TWN = " + strTwn + strTDir + ", RNG = " + strRng + strRDir + ", SEC = " + strSec;
                            }
                            // The first blank row ends the run, and later rows are never read even
                            // if they hold data. That row's raw cells were already copied to the
                            // report.
                            if (blankRecord)
                            {
                                log.WriteLine("Empty row encountered. Stopping processing.");
                                log.WriteLine("Processed " + iRow.ToString() + " rows");

                                // Time to stop
                                numrows = 0;
                                continue;
                            }


                            IFeature sourceFeature = null;

                            // The online query uses the PLSS values. int.Parse on the meridian
                            // with format "00" turns "6" into "06". Only the first character of
                            // each direction is sent, and county and state are left unset.
                            if (sectionFileType == SectionData.SectionDataTypeEnum.MiraVia)
                            {

                                MiraVia.ToolServiceClient.ToolServiceReference.SectionsQuery query = new MiraVia.ToolServiceClient.ToolServiceReference.SectionsQuery();
                                query.MeridianId = int.Parse(strMer).ToString("00");
                                query.Township = strTwn;
                                query.TownshipDirection = strTDir[0];
                                query.Range = strRng;
                                query.RangeDirection = strRDir[0];
                                query.SectionNumber = strSec;
                                query.CountyFIPS = 0;
                                query.StateId = null;
                                try
                                {
                                    // A failure, an empty result or an unconvertible polygon all
                                    // throw here. The catch then tries FindLD instead of failing
                                    // the row.
                                    MiraVia.ToolServiceClient.ToolServiceReference.SectionsResult res = _client.QT_QuerySections(_apiKey, query);
                                    if (!res.Success)
                                    {
                                        throw new Exception(res.Message);
                                    }
                                    if (res.Sections == null || res.Sections.Count() == 0)
                                    {
                                        throw new Exception("No section found.");
                                    }

                                    // Only the first returned section is used. The service polygon
                                    // is copied into local geometry types before conversion.
                                    TBComplexPolygon geom = FromWSPoly(res.Sections[0].Polygon);
                                    sectionPolygon = ConvertPolygon.TB2ArcPolygon(geom);
                                    if (sectionPolygon == null)
                                    {
                                        throw new Exception("Unable to process data returned by server.");
                                    }

                                }
                                catch (Exception ex0)
                                {
                                    // Try BLM
                                    List<string> sectionDescs = new List<string>();
                                    // Pads a one-digit meridian to two digits, so "6" becomes
                                    // "06". A value like "6.0" is left as is and will probably not
                                    // match the meridian table.
                                    string canonicalMer = strMer;
                                    if (canonicalMer.Length == 1)
                                        canonicalMer = "0" + canonicalMer;

                                    // A null result means the meridian is unknown. The row fails
                                    // with the online error message attached.
                                    string[] possibleStates = _meridians.GetStatesForMeridian(canonicalMer);
                                    if (possibleStates == null)
                                    {
                                        throw new Exception("Unable to locate section for " + descr + ": Error=" + ex0.Message);
                                    }

                                    else
                                    {
                                        foreach (string possibleState in possibleStates)
                                        {
                                            // Builds one short description per candidate state.
                                            // Township and range are multiplied by 10 to four
                                            // digits, and the section by 10 to three digits. For
                                            // state code S, meridian "06", Twn "5", "N", Rng "65",
                                            // "W", Sec "12" this gives "S06T0050N0650W SEC 120". A
                                            // half township "5.5" becomes "0055".
                                            string desc = possibleState + canonicalMer + 'T' + (double.Parse(strTwn) * 10).ToString("0000") + strTDir + (double.Parse(strRng) * 10).ToString("0000") + strRDir + " SEC " + (double.Parse(strSec) * 10).ToString("000");
                                            sectionDescs.Add(desc);
                                        }

                                        bool found = false;
                                        foreach (string sectionDesc in sectionDescs)
                                        {
                                            // Each candidate state is tried in turn until one
                                            // succeeds. Success needs both CompletionStatus and
                                            // "success" in the message. Only the first polygon
                                            // string is used.
                                            BLM_FindLD.Result result = client.FindLD2(sectionDesc, ePolygonFormat.eVertices, eInputFormat.eShort);
                                            if (result.CompletionStatus && result.Message.ToLower().Contains("success"))
                                            {
                                                string rstr = result.Polygons[0];
                                                string[] rparts = rstr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                                // The string is read as comma-separated triples. X
                                                // and Y are kept and the third value is dropped.
                                                // Nine values give three points; a count not
                                                // divisible by three skips this candidate.
                                                if (rparts.Length % 3 == 0)
                                                {
                                                    List<TBPoint> points = new List<MiraVia.Geometry.TBPoint>();
                                                    for (int j = 0; j < rparts.Length; j += 3)
                                                    {
                                                        TBPoint pt = new MiraVia.Geometry.TBPoint();
                                                        pt.X = double.Parse(rparts[j]);
                                                        pt.Y = double.Parse(rparts[j + 1]);
                                                        pt.Z = 0;
                                                        points.Add(pt);
                                                    }
                                                    TBComplexPolygon tbCp = new TBComplexPolygon();
                                                    // Points from FindLD are taken as WGS84 longitude
                                                    // and latitude (EPSG 4326) in a single exterior
                                                    // ring. TB2ArcPolygon builds the shape from that.
                                                    tbCp.EPSG = 4326;
                                                    tbCp.ExteriorRings = new List<TBExteriorRing>();
                                                    TBExteriorRing ring = new TBExteriorRing();
                                                    ring.Points = points;
                                                    tbCp.ExteriorRings.Add(ring);


                                                    sectionPolygon = ConvertPolygon.TB2ArcPolygon(tbCp);
                                                    if (sectionPolygon == null)
                                                    {
                                                        throw new Exception("Unable to process data returned by server.");
                                                    }

                                                    // A FindLD success is logged but not counted as an
                                                    // error. The row continues exactly as if the online
                                                    // service had answered.
                                                    log.WriteLine("Row #" + iRow.ToString() + ": Used BLM FindLD service for section: MER " + strMer + " TWN " + strTwn + strTDir + " RNG " + strRng + strRDir + " SEC " + strSec);
                                                    found = true;
                                                    break;                                                    
                                                }
                                            }
                                        }

                                        if (!found)
                                        {
                                            throw new Exception("Unable to locate section for MER " + strMer + " TWN " + strTwn + strTDir + " RNG " + strRng + strRDir + " SEC " + strSec + " Error=" + ex0.Message);
                                        }
                                    }
                                }

                            }
                            else
                            {

                                // Find the section feature
                                sourceFeature = SectionData.GetSection(sectionFileType, fcSection, strMer, strTwn, strTDir, strRng, strRDir, _isTexas ? strAnum : strSec);
                                // SectionData reports its result through the static
                                // ErrorDescription and Duplicates. Only with the error checkbox on
                                // does a multiple match become the duplicate path. Without it, the
                                // sourceFeature checks below decide the outcome.
                                if (SectionData.ErrorDescription == "Multiple sections found matching search criteria" && SectionData.Duplicates != null && chkIncludeError.Checked)
                                {
                                    hasDuplicates = true;
                                    sectionPolygon = null;
                                }

                                // Outside the duplicate path a missing feature or a non-polygon
                                // shape fails the row. The message includes the descr text built
                                // above.
                                if (!hasDuplicates)
                                {
                                    if (sourceFeature == null)
                                        throw new Exception("Unable to locate section " + descr);

                                    sectionPolygon = sourceFeature.Shape as IPolygon;

                                    if (sectionPolygon == null)
                                        throw new Exception("Not a polygon shape for section " + descr);

                                }
                            }

                            bool ALLerr = false;
                            // A missing Description column gives null, which is passed to
                            // CalculateSectionAliquot as is. The "Blank description" note later
                            // applies only to an empty string.
                            string wellDescription = GetColumnValue(row, "Description");
                            if (sectionPolygon != null)
                            {
                                alqPolygon = SectionData.CalculateSectionAliquot(sectionPolygon, wellDescription);
                            }
                            else
                            {
                                alqPolygon = null;
                            }
                            // With no aliquot the row is flagged. Duplicates are handled per
                            // section in the loop below. Otherwise the whole section ("ALL") is
                            // used if the checkbox is on, and the row fails if it is off.
                            if (alqPolygon == null)
                            {
                                ALLerr = true;
                                if (hasDuplicates)
                                {
                                    hasErrors = true;
                                    log.WriteLine("Exception: Row #" + iRow.ToString() + ": Duplicate sections found");
                                }
                                else
                                {
                                    if (chkIncludeError.Checked)
                                    {
                                        alqPolygon = SectionData.CalculateSectionAliquot(sectionPolygon, "ALL");
                                    }
                                    if (alqPolygon == null)
                                        throw new Exception("Unable to calculate polygon for " + wellDescription);

                                    hasErrors = true;
                                    log.WriteLine("Exception: Row #" + iRow.ToString() + ": Unable to calculate polygon for " + wellDescription);
                                }
                            }

                            // loop for possible duplicates
                            int loopCount = 1;
                            // One output feature per matching section. Three duplicate sections
                            // give three features, all with the same attributes, and each adds to
                            // validCount or errorCount.
                            if (hasDuplicates)
                            {
                                loopCount = SectionData.Duplicates.Length;
                            }
                            for (int dupIndex = 0; dupIndex < loopCount; dupIndex++)
                            {
                                IFeature outFeature = fcOut.CreateFeature();

                                // Each duplicate section gets its own aliquot. When the
                                // description cannot be applied, its full section is used and
                                // ALLerr is set, independently for each duplicate.
                                if (hasDuplicates)
                                {
                                    alqPolygon = SectionData.CalculateSectionAliquot(SectionData.Duplicates[dupIndex].Shape as IPolygon, wellDescription);
                                    ALLerr = false;
                                    if (alqPolygon == null)
                                    {
                                        // Try ALL
                                        alqPolygon = SectionData.CalculateSectionAliquot(SectionData.Duplicates[dupIndex].Shape as IPolygon, "ALL");
                                        ALLerr = true;
                                    }
                                    outFeature.Shape = alqPolygon;
                                }
                                else
                                {
                                    outFeature.Shape = alqPolygon;
                                }

                                // Copy field attributes
                                foreach (string name in outputFieldNames)
                                {
                                    // Attributes are copied in spreadsheet order by mapped name. A
                                    // name whose field was not created is skipped by the -1 check.
                                    if (!map.ContainsKey(name))
                                        continue;
                                    string xlsFieldName = map[name];
                                    string wellvalue = row[name].ToString();

                                    int fieldIndex = outFeature.Fields.FindField(xlsFieldName);
                                    if (fieldIndex != -1)
                                    {
                                        IField fld = outFeature.Fields.get_Field(fieldIndex);
                                        try
                                        {
                                            // Every value is written as text and converted to the
                                            // field's type. When that fails, DBNull is tried and
                                            // then null. For example, "N/A" in a numeric column
                                            // ends up empty instead of failing the row.
                                            outFeature.set_Value(fieldIndex, wellvalue);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Try NULL
                                            try
                                            {
                                                outFeature.set_Value(fieldIndex, DBNull.Value);
                                            }
                                            catch
                                            {
                                                outFeature.set_Value(fieldIndex, null);
                                            }
                                        }
                                    }
                                }


                                // All result columns and report cells below are filled only with
                                // the checkbox on, which is also the only case in which the result
                                // fields exist.
                                if (chkIncludeError.Checked)
                                {
                                    // Error indicator
                                    bool isError = (hasDuplicates || ALLerr);
                                    // Notes accumulate: a duplicate row whose description is empty
                                    // gets "Duplicate sections found. Blank description. Entire
                                    // section plotted. ".
                                    string errNote = "";
                                    if (hasDuplicates)
                                    {
                                        errNote += "Duplicate sections found. ";
                                    }
                                    if (wellDescription == "")
                                    {
                                        errNote += "Blank description. Entire section plotted. ";
                                    }
                                    else if (ALLerr)
                                    {
                                        errNote += "Invalid legal desription. ";
                                    }
                                    // Calculate calculated area
                                    double acres = 0;
                                    // Starts at 1, the worst-case deviation. It stays 1 when no
                                    // usable ACRES comparison exists, and TBCONF reads the final
                                    // value.
                                    double relerr = 1;

                                    int fieldIndex = outFeature.Fields.FindField("TBERROR");
                                    if (fieldIndex != -1)
                                    {
                                        IField fld = outFeature.Fields.get_Field(fieldIndex);
                                        outFeature.set_Value(fieldIndex, isError ? "Y" : "N");
                                    }
                                    // In duplicate mode the report holds one group row per
                                    // spreadsheet row, not per feature. The per-feature values go
                                    // only into the output class.
                                    if (!hasDuplicates)
                                        wsData.Cell(nRow, nCol++).Value = isError ? "Y" : "N";

                                    fieldIndex = outFeature.Fields.FindField("TBACRES");
                                    if (fieldIndex != -1)
                                    {
                                        // Area is measured on a clone after
                                        // TransformCoordinatesToCCS, so the stored shape keeps its
                                        // output coordinates. Dividing by 43560 square feet per
                                        // acre treats the transformed area as square feet:
                                        // 1,742,400 gives 40 acres.
                                        IPolygon outPolygonClone = (IPolygon)((IClone)outFeature.Shape).Clone();
                                        Utility.TransformCoordinatesToCCS(outPolygonClone);
                                        IArea outPolygonCloneArea = outPolygonClone as IArea;
                                        if (outPolygonCloneArea != null)
                                        {
                                            acres = outPolygonCloneArea.Area / 43560;
                                        }

                                        ConvertPolygon.Arc2TBPolygon(outFeature.Shape as IPolygon);



                                        IField fld = outFeature.Fields.get_Field(fieldIndex);
                                        outFeature.set_Value(fieldIndex, acres);
                                        if (!hasDuplicates)
                                            wsData.Cell(nRow, nCol++).Value = acres;
                                    }

                                    fieldIndex = outFeature.Fields.FindField("TBACDEV");
                                    if (fieldIndex != -1)
                                    {
                                        // The computed acres are compared with the sheet's ACRES
                                        // column. With 40 computed and 42 in the sheet, relerr =
                                        // |1 - 40/42|, about 0.048. A missing or blank column,
                                        // zero acres, unparsable text or an ACRES value of 0 all
                                        // leave relerr at 1.
                                        if (acres == 0)
                                            relerr = 1;
                                        else
                                        {
                                            string wellAcres = GetColumnValue(row, "ACRES");
                                            if (wellAcres == null || wellAcres == "")
                                            {
                                                relerr = 1;
                                            }
                                            else
                                            {
                                                double d;
                                                if (double.TryParse(wellAcres, out d))
                                                {
                                                    if (d != 0)
                                                    {
                                                        relerr = 1 - acres / d;
                                                    }
                                                    relerr = Math.Abs(relerr);
                                                }
                                            }
                                        }
                                        IField fld = outFeature.Fields.get_Field(fieldIndex);
                                        outFeature.set_Value(fieldIndex, relerr);
                                        if (!hasDuplicates)
                                            wsData.Cell(nRow, nCol++).Value = relerr;
                                    }

                                    fieldIndex = outFeature.Fields.FindField("TBCONF");
                                    if (fieldIndex != -1)
                                    {
                                        // 3 when the whole section was substituted; otherwise 2 if
                                        // the deviation exceeds 4 percent, else 1. The 0.048
                                        // example gives 2. A row with no ACRES column has relerr 1
                                        // and also gets 2.
                                        int conf = 10;
                                        if (ALLerr)
                                        {
                                            conf = 3;
                                        }
                                        else if (relerr > 0.04)
                                        {
                                            conf = 2;
                                        }
                                        else
                                        {
                                            conf = 1;
                                        }
                                        IField fld = outFeature.Fields.get_Field(fieldIndex);
                                        outFeature.set_Value(fieldIndex, conf);
                                        if (!hasDuplicates)
                                            wsData.Cell(nRow, nCol++).Value = conf;
                                    }

                                    fieldIndex = outFeature.Fields.FindField("TBNOTE");
                                    // The note is written only when non-empty and is limited by
                                    // the 128-character field.
                                    if (fieldIndex != -1 && errNote != "")
                                    {
                                        IField fld = outFeature.Fields.get_Field(fieldIndex);
                                        outFeature.set_Value(fieldIndex, errNote);
                                    }

                                    // The duplicate group row gets "Y", leaves acres, deviation
                                    // and confidence blank, and ends with the note. Its position
                                    // matches the columns written for normal rows.
                                    if (hasDuplicates && dupIndex == 0)
                                    {
                                        wsData.Cell(nRow, nCol++).Value = "Y";
                                        nCol++; // skip acreage for group row
                                        nCol++; // skip deviation for group row
                                        nCol++; // skip confidence for group row
                                        wsData.Cell(nRow, nCol++).Value = errNote;
                                    }
                                    else if (!hasDuplicates)
                                    {
                                        wsData.Cell(nRow, nCol++).Value = errNote;
                                    }

                                    // Flagged rows are shaded in the report: substituted sections,
                                    // duplicates, and (in the catch below) failed rows.
                                    if (isError)
                                    {
                                        wsData.Row(nRow).Style.Fill.BackgroundColor = XLColor.LightCoral;
                                    }

                                }

                                // Store commits the feature. Features using the whole-section
                                // fallback count as errors, while FindLD and normal matches count
                                // as valid.
                                outFeature.Store();

                                if (!ALLerr)
                                    validCount++;
                                else
                                    errorCount++;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed row adds one error and produces no feature. The report row
                            // gets "Y", three skipped columns and the exception message, matching
                            // the group-row layout.
                            hasErrors = true;
                            log.WriteLine("Exception: Row #" + iRow.ToString() + ": " + ex.Message);
                            errorCount++;

                            wsData.Cell(nRow, nCol++).Value = "Y";
                            nCol++; // skip acreage for group row
                            nCol++; // skip deviation for group row
                            nCol++; // skip confidence for group row
                            wsData.Cell(nRow, nCol++).Value = ex.Message;
                            wsData.Row(nRow).Style.Fill.BackgroundColor = XLColor.LightCoral;

                        }
                    }
                    finally
                    {
                        // Releases the COM section polygon after each row, whether it came from a
                        // feature, the online service or FindLD, so they do not pile up over a
                        // long sheet.
                        if (sectionPolygon != null)
                        {
                            if (Marshal.IsComObject(sectionPolygon))
                                Marshal.ReleaseComObject(sectionPolygon);
                            sectionPolygon = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Setup failures land here: workbook, dialog, sheet, output class creation. Rows
                // already stored stay in the output, and the report is still saved in the finally.
                hasErrors = true;
                log.WriteLine("Exception: " + ex.Message);
                MessageBox.Show("Unable to complete. \r\n" + ex.Message);
            }
            finally
            {
                // The section class is released only if it was opened from a file, since a map
                // layer's class belongs to the map. The output class is always released.
                dlg.Close();
                if (radioFile.Checked && fcSection != null)
                {
                    Utility.ReleaseShapefileLayer(ref fcSection);
                    fcSection = null;
                }
                if (fcOut != null)
                {
                    Utility.ReleaseShapefileLayer(ref fcOut);
                    fcOut = null;
                }

                // Only drops the reference and forces a garbage collection, so the geodatabase's
                // COM wrapper is collected now rather than at some later collection.
                if (fileGDBWs != null)
                {
                    fileGDBWs = null;

                    System.GC.Collect();
                }

                // Totals count features, not spreadsheet rows: a row with three duplicate sections
                // adds three. Summary cell B6 is valid plus errors.
                log.WriteLine("Valid Features = " + validCount.ToString() + " Errors = " + errorCount.ToString());
                log.WriteLine("Processing completed. " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
                log.Close();

                wsSummary.Cell("B4").Value = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                wsSummary.Cell("B6").Value = validCount + errorCount;
                wsSummary.Cell("B7").Value = validCount;
                wsSummary.Cell("B8").Value = errorCount;
                wsSummary.Columns().AdjustToContents();
                wsData.Columns().AdjustToContents();
                
                // The report is saved after the log is closed. A failure here is not caught in
                // this method and propagates to button1_Click's message box.
                wb.SaveAs(XlsxfileName);


                // On errors the user may open the log and the report with their default programs.
                // Without errors only a completion message is shown.
                if (!hasErrors)
                {
                    MessageBox.Show("Done processing!");
                }
                else if (MessageBox.Show("Done processing! There were some errors during processing. Would you like to view the log file?", "", MessageBoxButtons.YesNo)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(LogfileName);
                    System.Diagnostics.Process.Start(XlsxfileName);
                }
            }
        }

        /// <summary>
        /// Each link handler passes a fixed web address to Process.Start, which opens it in the
        /// default browser.
        /// </summary>
        private void lnkSampleWellFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/docs/sampleaqfile.xls");
        }

        private void lnkBLM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/redirects/blm_data.html");
        }

        private void lnkFGDC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/redirects/fgdc_data.html");
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/redirects/contact.html");
        }




        /// <summary>
        /// File mode enables the path box and its browse button. Any other mode, layer or online,
        /// enables only the layer combo.
        /// </summary>
        private void UpdateControlStates()
        {
            if (radioFile.Checked)
            {
                txtSectionFile.Enabled = true;
                btnBrowseSection.Enabled = true;

                cmbLayer.Enabled = false;
            }
            else
            {
                txtSectionFile.Enabled = false;
                btnBrowseSection.Enabled = false;

                cmbLayer.Enabled = true;
            }
        }

        /// <summary>
        /// Lists the focus map's polygon feature layers in map order, wrapped as LayerListItem.
        /// Validation and DoExport read the selected item's Layer. Lines, points and layers without
        /// a feature class are skipped.
        /// </summary>
        private void LoadProjectLayers()
        {
            cmbLayer.Items.Clear();

            IMxDocument mxdocument = (IMxDocument)Application.Document;
            IActiveView activeView = mxdocument.ActiveView;
            IMap map = activeView.FocusMap;

            UID uid = new UIDClass();
            uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";

            // Enumerates the map's layers filtered by the UID above, without descending into group
            // layers. Each result is cast to IFeatureLayer, so the filter must only yield feature
            // layers.
            IEnumLayer layers = map.get_Layers(uid, false);
            layers.Reset();

            IFeatureLayer flayer = null;
            flayer = (IFeatureLayer)layers.Next();

            while (flayer != null)
            {

                // Is this a polygon layer?
                IFeatureClass fc = flayer.FeatureClass;
                if (fc != null && fc.ShapeType == esriGeometryType.esriGeometryPolygon)
                {
                    LayerListItem item = new LayerListItem(flayer);
                    cmbLayer.Items.Add(item);
                }
                flayer = (IFeatureLayer)layers.Next();
            }

            // With no polygon layers the combo has no selection. Layer mode then fails validation
            // with "No layer is selected."
            if (cmbLayer.Items.Count > 0)
                cmbLayer.SelectedIndex = 0;
        }

        /// <summary>
        /// Only the File and Layer buttons are wired. Choosing the online button unchecks whichever
        /// of them was checked, and that button's handler updates the controls.
        /// </summary>
        private void radioFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void radioLayer_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void lnkSampleTexas_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/docs/sampleaqfile_texas.xls");
        }

        /// <summary>
        /// Copies the service's polygon into local geometry types field by field: EPSG, PROJCS and
        /// every exterior ring's points, including Z. TB2ArcPolygon can then convert it the same
        /// way it converts the FindLD polygon.
        /// </summary>
        private TBComplexPolygon FromWSPoly(MiraVia.ToolServiceClient.ToolServiceReference.TBComplexPolygon wsPoly)
        {
            TBComplexPolygon cp = new TBComplexPolygon();
            cp.EPSG = wsPoly.EPSG;
            cp.PROJCS = wsPoly.PROJCS;
            cp.ExteriorRings = new List<MiraVia.Geometry.TBExteriorRing>();

            for (int i = 0; i < wsPoly.ExteriorRings.Count(); i++)
            {
                MiraVia.Geometry.TBExteriorRing ring = new MiraVia.Geometry.TBExteriorRing();
                ring.Points = new List<TBPoint>();
                for (int j = 0; j < wsPoly.ExteriorRings[i].Points.Count(); j++)
                {
                    TBPoint pt = new TBPoint();
                    MiraVia.ToolServiceClient.ToolServiceReference.TBPoint wpt = wsPoly.ExteriorRings[i].Points[j];
                    pt.X = wpt.X;
                    pt.Y = wpt.Y;
                    pt.Z = wpt.Z;
                    ring.Points.Add(pt);
                }
                cp.ExteriorRings.Add(ring);
            }
            return cp;
        }

        /// <summary>
        /// Changes only the in-memory reference and the label. The new EPSG code is saved as AQEPSG
        /// only when DoExport runs.
        /// </summary>
        private void btnSelectCoords_Click(object sender, EventArgs e)
        {
            ISpatialReferenceDialog2 dlg = new SpatialReferenceDialogClass();
            // The dialog gets this form's window handle as its owner. A null result keeps the
            // current reference.
            ISpatialReference sr = dlg.DoModalCreate(true, false, false, this.Handle.ToInt32());

            if (sr != null)
            {
                _spatialReference = sr;

                this.txtCoordSystemDescription.Text = _spatialReference.Name;
            }
        }
    }
}
