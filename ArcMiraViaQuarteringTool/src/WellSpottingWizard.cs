/*
 * Runs a wizard form that turns rows of an Excel well sheet into point and line features placed
 * inside section polygons. Loading the form restores saved preferences and lists the polygon
 * layers of the focused map. The Create button runs Validate, which picks one of three sheet
 * layouts (PLSS, Texas, Texas OTLS), records the choice in _isTexas, _isTexasOTLS and ExcelSheet,
 * and checks the section source against that layout. DoExport reads that shared state, creates one
 * output per checked box as shapefiles or file geodatabase feature classes, and for each row finds
 * up to three section polygons and computes a point in each. Row failures go to a log beside the
 * output and do not stop the run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.CatalogUI;

namespace ArcMiraViaTools
{
  public partial class WellSpottingWizard : Form
  {
    /// <summary>
    /// Module identifier given to the license manager, both when usage is posted on load and when
    /// DoExport asks whether the module is activated.
    /// </summary>
    private const string _moduleId = "WELLSPOTTINGTOOL";

    /// <summary>
    /// Coordinate system of every output. Load sets it from the stored EPSG code or falls back to
    /// WGS84. btnSelectCoords_Click replaces it, and DoExport saves its factory code back to
    /// preferences.
    /// </summary>
    private ISpatialReference _spatialReference;
    /// <summary>
    /// Layout flags set by Validate_WellFile. At most one is true, and both false means the PLSS
    /// layout. Validate_SectionFile and DoExport read them, so they only describe the current
    /// inputs after Validate has run.
    /// </summary>
    private bool _isTexas;
    private bool _isTexasOTLS;


    /// <summary>
    /// Only builds the controls and hooks Load. Everything that needs the ArcGIS application waits
    /// for Load, so Application must be assigned between construction and showing the form.
    /// </summary>
    public WellSpottingWizard()
    {
      InitializeComponent();

      Load += new EventHandler(WellSpottingWizard_Load);
    }
    /// <summary>
    /// Order matters here. The spatial reference and layer list come first, then the defaults, and
    /// the saved preferences last so that they override those defaults.
    /// </summary>
    private void WellSpottingWizard_Load(object sender, EventArgs e)
    {

      // A missing key or a value that int.Parse rejects throws here. The exception is swallowed,
      // so _spatialReference stays null and the WGS84 fallback below applies.
      try
      {
        string s = (string)MiraViaCommon.Configuration.GetValue("WSEPSG");

        int epsg = int.Parse(s);
        _spatialReference = Utility.CreateCSEPSG(epsg);
      }
      catch
      {
      }

      if (_spatialReference == null)
      {
        // Set coordinates system default
        _spatialReference = Utility.CreateCSWGS84();
      }

      txtCoordSystemDescription.Text = _spatialReference.Name;

      // Reads Application.Document, so Application must already be set when the form loads.
      LoadProjectLayers();

      // Setting this raises radioFile_CheckedChanged, which enables the file box and disables the
      // layer list.
      radioFile.Checked = true;

      // Usage reporting is best effort. Any failure is ignored so the form still opens.
      try
      {
        LorraVex.LicenseManager manager = new LorraVex.LicenseManager();
        manager.PostUsage(_moduleId);
      }
      catch { }

      // Output format Shapefile/Geodatabase
      cmbOutputType.SelectedIndex = 0;

      // Load UI values from preferences
      try
      {
        // All preference reads share one try block, so the first read that throws skips every
        // later one. Those controls keep their designer or default values.
        txtOutputDir.Text = (string)MiraViaCommon.Configuration.GetValue("WSOutputDir");

        txtWellFile.Text = (string)MiraViaCommon.Configuration.GetValue("WSInputXLS");

        // A box is checked only when the stored text is exactly "true", which is the form DoExport
        // writes.
        chkPoint1.Checked = ((string)MiraViaCommon.Configuration.GetValue("WSCreatePt1")) == "true";
        chkPoint2.Checked = ((string)MiraViaCommon.Configuration.GetValue("WSCreatePt2")) == "true";
        chkPoint3.Checked = ((string)MiraViaCommon.Configuration.GetValue("WSCreatePt3")) == "true";
        chkLine.Checked = ((string)MiraViaCommon.Configuration.GetValue("WSCreateLn12")) == "true";
        chkLine2.Checked = ((string)MiraViaCommon.Configuration.GetValue("WSCreateLn23")) == "true";

        // Stored as the combo index: 0 for Shapefile, 1 for File GeoDatabase.
        cmbOutputType.SelectedIndex = int.Parse((string)MiraViaCommon.Configuration.GetValue("WSOutputType"));
      }
      catch
      {
      }
    }

    #region Public Properties
    /// <summary>
    /// Hosting ArcMap application. LoadProjectLayers reads its document, and
    /// Utility.OpenShapefileLayer receives it.
    /// </summary>
    public ESRI.ArcGIS.Framework.IApplication Application { get; set; }
    #endregion

    /// <summary>
    /// Only fills the text box. The file itself is checked later by the well file validators.
    /// </summary>
    private void btnBrowseWell_Click(object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();
      // The *.xls* pattern matches both .xls and .xlsx workbooks.
      ofd.Filter = "Excel Files|*.xls*|All files (*.*)|*.*";
      ofd.RestoreDirectory = true;

      if (ofd.ShowDialog() == DialogResult.OK)
      {
        txtWellFile.Text = ofd.FileName;
      }

    }
    /// <summary>
    /// Fills the section path. The validators and DoExport open it only when Use File is selected.
    /// </summary>
    private void btnBrowseSection_Click(object sender, EventArgs e)
    {


      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = "Shapefiles|*.shp|All files (*.*)|*.*";
      ofd.RestoreDirectory = true;

      if (ofd.ShowDialog() == DialogResult.OK)
      {
        txtSectionFile.Text = ofd.FileName;
      }
    }
    /// <summary>
    /// The dialog lets the user make a new folder. The chosen path is checked later by
    /// Validate_OutputDir.
    /// </summary>
    private void btnBrowseOutputDir_Click(object sender, EventArgs e)
    {
      FolderBrowserDialog fbd = new FolderBrowserDialog();
      fbd.ShowNewFolderButton = true;

      if (fbd.ShowDialog() == DialogResult.OK)
      {
        txtOutputDir.Text = fbd.SelectedPath;
      }
    }
    /// <summary>
    /// Check inputs before creating
    /// </summary>
    private bool Validate(out string errorMessage)
    {
      errorMessage = "";

      // Cheap checks on the output settings run before any workbook is opened. Each check stops
      // the chain at the first failure and returns its message.
      if (!Validate_OutputDir(out errorMessage))
        return false;

      if (!Validate_OutputFile(out errorMessage))
        return false;

      if (!Validate_OutputType(out errorMessage))
        return false;

      // Must come before Validate_SectionFile, because it sets the layout flags and ExcelSheet
      // that the section check and DoExport depend on.
      if (!Validate_WellFile(out errorMessage))
        return false;

      if (!Validate_SectionFile(out errorMessage))
        return false;


      return true;
    }
    private bool Validate_OutputDir(out string errorMessage)
    {
      errorMessage = "";

      // Only checks that the directory exists. Whether files can be written there is found out
      // later, when DoExport creates the log file.
      if (!Directory.Exists(txtOutputDir.Text) || txtOutputDir.Text == "")
      {
        errorMessage = "The output directory does not exist. Please select an existing directory.";
        return false;
      }
      return true;
    }
    private bool IsValidFileName(string filename)
    {
      // Names longer than 200 characters are refused before the character test. For example, a
      // 201-character name fails even if every character is allowed.
      if (filename.Length > 200)
        return false;

      // IndexOfAny returns -1 only when no character from Path.GetInvalidFileNameChars occurs, so
      // a name containing ':' or '|' is refused.
      return (filename.IndexOfAny(Path.GetInvalidFileNameChars(), 0) == -1);
    }
    private bool Validate_OutputFile(out string errorMessage)
    {
      errorMessage = "";

      // The check applies to the name as typed. OutputFilename later lower-cases it and appends
      // .shp if needed.
      if (txtOutput.Text == "" || !IsValidFileName(txtOutput.Text))
      {
        errorMessage = "The output filename is invalid.";
        return false;
      }

      return true;
    }
    private bool Validate_OutputType(out string errorMessage)
    {
      errorMessage = "";

      // At least one of the five outputs must be checked. Otherwise DoExport would create nothing
      // and only walk the rows.
      if (!chkLine.Checked && !chkPoint1.Checked && !chkPoint2.Checked && !chkPoint3.Checked && !chkLine2.Checked)
      {
        errorMessage = "No output type selected.";
        return false;
      }

      return true;
    }
    private bool Validate_WellFile(out string errorMessage)
    {
      // Both flags are reset first, so a layout found on an earlier click does not carry over to a
      // different file.
      _isTexas = false;// default to PLSS
      _isTexasOTLS = false;

      // Check the file format and validate for PLSS format
      if (Validate_WellFile_PLSS(out errorMessage) == false)
      {
        // Keeps the PLSS message, because the Texas tries below overwrite errorMessage. If all
        // three layouts fail, the PLSS message is the one reported.
        string s = errorMessage;

        // Check the file format and validate for Texas format
        if (Validate_WellFile_Texas(out errorMessage) == true)
        {
          // Texas is tried before Texas OTLS, so a sheet that has both sets of columns is treated
          // as Texas.
          _isTexas = true;

          return true;
        }

        // Check the file format and validate for Texas OTLS format
        if (Validate_WellFile_TexasOTLS(out errorMessage) == true)
        {
          _isTexasOTLS = true;

          return true;
        }

        errorMessage = s;
        return false;
      }

      return true;
    }
    private bool Validate_WellFile_PLSS(out string errorMessage)
    {
      errorMessage = "";

      // The existence check comes before any workbook access, so a wrong path gets a clear message
      // instead of the generic format error.
      if (!File.Exists(txtWellFile.Text))
      {
        errorMessage = "The specified well file does not exist.";
        return false;
      }

      // Point 1 columns are always required, whatever boxes are checked.
      List<string> mustHaveFields = new List<string>();
      mustHaveFields.Add("MER1");
      mustHaveFields.Add("TWN1");
      mustHaveFields.Add("T_DIR1");
      mustHaveFields.Add("RNG1");
      mustHaveFields.Add("R_DIR1");
      mustHaveFields.Add("SEC1");
      mustHaveFields.Add("POINT1");

      // Point 2 columns are added when a Point 2 file or either line is wanted, because both lines
      // use point 2. Point 3 columns are added for a Point 3 file or the second line.
      if (chkLine.Checked || chkLine2.Checked || chkPoint2.Checked)
      {
        mustHaveFields.Add("MER2");
        mustHaveFields.Add("TWN2");
        mustHaveFields.Add("T_DIR2");
        mustHaveFields.Add("RNG2");
        mustHaveFields.Add("R_DIR2");
        mustHaveFields.Add("SEC2");
        mustHaveFields.Add("POINT2");
      }

      if (chkLine2.Checked || chkPoint3.Checked)
      {
        mustHaveFields.Add("MER3");
        mustHaveFields.Add("TWN3");
        mustHaveFields.Add("T_DIR3");
        mustHaveFields.Add("RNG3");
        mustHaveFields.Add("R_DIR3");
        mustHaveFields.Add("SEC3");
        mustHaveFields.Add("POINT3");
      }

      // Collects missing names across every sheet scanned. A column absent from two sheets is
      // therefore listed twice in the message.
      List<string> missingFields = new List<string>();


      try
      {
        // Get a list of sheets
        string[] sheets = ExcelUtil.GetExcelSheetNames(txtWellFile.Text);

        // The first sheet that holds every required column wins, and later sheets are not
        // examined.
        foreach (string sheet in sheets)
        {
          string[] fields = null;
          OleDbType[] fieldTypes = null;

          // Get the field names and field types from the current sheet
          ExcelUtil.GetExcelSheetFields(txtWellFile.Text, sheet, out fields, out fieldTypes);

          // Convert the field names to all uppercase
          fields = fields.Select(s => s.ToUpper()).ToArray();

          if (fields != null)
          {
            bool isMatch = true;

            foreach (string requiredField in mustHaveFields)
            {
              // Both sides are upper-cased, so a header written as "Twn1" satisfies TWN1.
              if (!fields.Contains(requiredField.ToUpper()))
              {
                isMatch = false;
                missingFields.Add(requiredField);
              }
            }

            // Whichever validator succeeds sets ExcelSheet. DoExport then reads both rows and
            // field definitions from that sheet.
            if (isMatch == true)
            {
              // Save the selected sheet
              ExcelSheet = sheet;

              return true;
            }
          }
        }

        // Reached only when no sheet matched. For sheets missing SEC1 and POINT1 the text ends
        // "Missing columns: SEC1, POINT1".
        errorMessage = "Unrecognized well file format.\r\n";
        errorMessage += "Missing columns: ";

        int n;
        n = 0;
        foreach (string s in missingFields)
        {
          // A separator goes before every name except the first, using n as the count of names
          // already added.
          if (n > 0)
            errorMessage += ", ";
          n++;

          errorMessage += s;
        }

        return false;
      }
      catch (Exception ex)
      {
        // An exception from opening or reading the workbook lands here and yields the generic
        // message below.
        ;
      }

      errorMessage = "Unrecognized well file format.";
      return false;
    }
    /// <summary>
    /// Same sheet scan as Validate_WellFile_PLSS with a smaller column set: one ANUM and one POINT
    /// column per point position.
    /// </summary>
    private bool Validate_WellFile_Texas(out string errorMessage)
    {
      errorMessage = "";

      if (!File.Exists(txtWellFile.Text))
      {
        errorMessage = "The specified well file does not exist.";
        return false;
      }

      List<string> mustHaveFields = new List<string>();
      mustHaveFields.Add("ANUM1");

      mustHaveFields.Add("POINT1");

      if (chkLine.Checked || chkLine2.Checked || chkPoint2.Checked)
      {
        mustHaveFields.Add("ANUM2");
        mustHaveFields.Add("POINT2");
      }

      if (chkLine2.Checked || chkPoint3.Checked)
      {
        mustHaveFields.Add("ANUM3");
        mustHaveFields.Add("POINT3");
      }

      List<string> missingFields = new List<string>();


      try
      {
        // Get a list of sheets
        string[] sheets = ExcelUtil.GetExcelSheetNames(txtWellFile.Text);

        foreach (string sheet in sheets)
        {
          string[] fields = null;
          OleDbType[] fieldTypes = null;

          // Get the field names and field types from the current sheet
          ExcelUtil.GetExcelSheetFields(txtWellFile.Text, sheet, out fields, out fieldTypes);

          // Convert the field names to all uppercase
          fields = fields.Select(s => s.ToUpper()).ToArray();

          if (fields != null)
          {
            bool isMatch = true;

            foreach (string requiredField in mustHaveFields)
            {
              if (!fields.Contains(requiredField.ToUpper()))
              {
                isMatch = false;
                missingFields.Add(requiredField);
              }
            }

            if (isMatch == true)
            {
              // Save the selected sheet
              ExcelSheet = sheet;

              return true;
            }
          }
        }

        errorMessage = "Unrecognized well file format.\r\n";
        errorMessage += "Missing columns: ";

        int n;
        n = 0;
        foreach (string s in missingFields)
        {
          if (n > 0)
            errorMessage += ", ";
          n++;

          errorMessage += s;
        }

        return false;
      }
      catch (Exception ex)
      {
        ;
      }

      errorMessage = "Unrecognized well file format.";
      return false;
    }
    /// <summary>
    /// Same sheet scan for the Texas OTLS layout. Point 1 uses the unsuffixed SECT and BLK columns,
    /// while points 2 and 3 use SECT2/BLK2 and SECT3/BLK3.
    /// </summary>
    private bool Validate_WellFile_TexasOTLS(out string errorMessage)
    {
      errorMessage = "";

      if (!File.Exists(txtWellFile.Text))
      {
        errorMessage = "The specified well file does not exist.";
        return false;
      }

      List<string> mustHaveFields = new List<string>();
      mustHaveFields.Add("SECT");
      mustHaveFields.Add("BLK");

      mustHaveFields.Add("POINT1");

      if (chkLine.Checked || chkLine2.Checked || chkPoint2.Checked)
      {
        mustHaveFields.Add("SECT2");
        mustHaveFields.Add("BLK2");
        mustHaveFields.Add("POINT2");
      }

      if (chkLine2.Checked || chkPoint3.Checked)
      {
        mustHaveFields.Add("SECT3");
        mustHaveFields.Add("BLK3");
        mustHaveFields.Add("POINT3");
      }

      List<string> missingFields = new List<string>();


      try
      {
        // Get a list of sheets
        string[] sheets = ExcelUtil.GetExcelSheetNames(txtWellFile.Text);

        foreach (string sheet in sheets)
        {
          string[] fields = null;
          OleDbType[] fieldTypes = null;

          // Get the field names and field types from the current sheet
          ExcelUtil.GetExcelSheetFields(txtWellFile.Text, sheet, out fields, out fieldTypes);

          // Convert the field names to all uppercase
          fields = fields.Select(s => s.ToUpper()).ToArray();

          if (fields != null)
          {
            bool isMatch = true;

            foreach (string requiredField in mustHaveFields)
            {
              if (!fields.Contains(requiredField.ToUpper()))
              {
                isMatch = false;
                missingFields.Add(requiredField);
              }
            }

            if (isMatch == true)
            {
              // Save the selected sheet
              ExcelSheet = sheet;

              return true;
            }
          }
        }

        errorMessage = "Unrecognized well file format.\r\n";
        errorMessage += "Missing columns: ";

        int n;
        n = 0;
        foreach (string s in missingFields)
        {
          if (n > 0)
            errorMessage += ", ";
          n++;

          errorMessage += s;
        }

        return false;
      }
      catch (Exception ex)
      {
        ;
      }

      errorMessage = "Unrecognized well file format.";
      return false;
    }
    /// <summary>
    /// Dispatches on the flags Validate_WellFile just set. With both flags false, the PLSS checks
    /// run.
    /// </summary>
    private bool Validate_SectionFile(out string errorMessage)
    {
      if (_isTexas == true)
        return Validate_SectionFile_Texas(out errorMessage);

      if (_isTexasOTLS == true)
        return Validate_SectionFile_TexasOTLS(out errorMessage);

      return Validate_SectionFile_PLSS(out errorMessage);
    }
    /// <summary>
    /// Accepts any section layer type that SectionData recognizes; only Unknown is refused.
    /// </summary>
    private bool Validate_SectionFile_PLSS(out string errorMessage)
    {
      errorMessage = "";

      // The file path is checked only in file mode, and the layer selection only in layer mode.
      if (radioFile.Checked && !File.Exists(txtSectionFile.Text))
      {
        errorMessage = "The specified section file does not exist.";
        return false;
      }

      if (cmbLayer.SelectedIndex == -1 && !radioFile.Checked)
      {
        errorMessage = "No layer is selected.";
        return false;
      }

      IFeatureClass fcSection = null;
      IFeatureWorkspace fwSection = null;

      // In layer mode the feature class belongs to the map layer. That is why the finally block
      // releases only a class opened here from a file.
      if (radioFile.Checked)
        fcSection = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out fwSection);
      else
        fcSection = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer.FeatureClass;

      try
      {
        if (fcSection == null)
        {
          errorMessage = "Unable to open section file.";
          return false;
        }

        if (fcSection.ShapeType != esriGeometryType.esriGeometryPolygon)
        {
          errorMessage = "Section file is not a polygon file.";
          return false;
        }

        // GetSectionLayerType classifies the polygon class. DoExport calls it again on the same
        // source to choose how sections are looked up.
        SectionData.SectionDataTypeEnum t = SectionData.GetSectionLayerType(fcSection);

        if (t == SectionData.SectionDataTypeEnum.Unknown)
        {
          errorMessage = "Section file is not in a recognized file format.";
          return false;
        }
      }
      catch (Exception ex)
      {
        errorMessage = ex.Message;
        return false;
      }
      finally
      {
        // Runs on every return path in the try block, including the early ones, so an opened
        // shapefile is released after each check.
        if (radioFile.Checked)
          Utility.ReleaseShapefileLayer(ref fcSection);
      }

      return true;
    }
    /// <summary>
    /// Texas layout: the section source must be classified exactly as Texas; any other recognized
    /// type is refused.
    /// </summary>
    private bool Validate_SectionFile_Texas(out string errorMessage)
    {
      errorMessage = "";

      if (radioFile.Checked && !File.Exists(txtSectionFile.Text))
      {
        errorMessage = "The specified section file does not exist.";
        return false;
      }

      if (cmbLayer.SelectedIndex == -1 && !radioFile.Checked)
      {
        errorMessage = "No layer is selected.";
        return false;
      }

      IFeatureClass fcSection = null;
      IFeatureWorkspace fwSection = null;

      if (radioFile.Checked)
        fcSection = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out fwSection);
      else
        fcSection = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer.FeatureClass;

      try
      {
        if (fcSection == null)
        {
          errorMessage = "Unable to open section file.";
          return false;
        }

        if (fcSection.ShapeType != esriGeometryType.esriGeometryPolygon)
        {
          errorMessage = "Section file is not a polygon file.";
          return false;
        }

        SectionData.SectionDataTypeEnum t = SectionData.GetSectionLayerType(fcSection);

        if (t != SectionData.SectionDataTypeEnum.Texas)
        {
          errorMessage = "Section file is not in a recognized file format.";
          return false;
        }

      }
      catch (Exception ex)
      {
        ;
      }
      finally
      {
        if (radioFile.Checked)
          Utility.ReleaseShapefileLayer(ref fcSection);
      }

      return true;
    }
    /// <summary>
    /// Texas OTLS layout: the source is accepted only when SectionData.IsTexasOTLSSectionLayer says
    /// so. Exceptions become the error message.
    /// </summary>
    private bool Validate_SectionFile_TexasOTLS(out string errorMessage)
    {
      errorMessage = "";

      if (radioFile.Checked && !File.Exists(txtSectionFile.Text))
      {
        errorMessage = "The specified section file does not exist.";
        return false;
      }

      if (cmbLayer.SelectedIndex == -1 && !radioFile.Checked)
      {
        errorMessage = "No layer is selected.";
        return false;
      }

      IFeatureClass fcSection = null;
      IFeatureWorkspace fwSection = null;

      if (radioFile.Checked)
        fcSection = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out fwSection);
      else
        fcSection = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer.FeatureClass;

      try
      {
        if (fcSection == null)
        {
          errorMessage = "Unable to open section file.";
          return false;
        }

        if (fcSection.ShapeType != esriGeometryType.esriGeometryPolygon)
        {
          errorMessage = "Section file is not a polygon file.";
          return false;
        }

        if (SectionData.IsTexasOTLSSectionLayer(fcSection) == false)
        {
          errorMessage = "Section file is not in a recognized file format or does not match input file format.";
          return false;
        }
      }
      catch (Exception ex)
      {
        errorMessage = ex.Message;
        return false;
      }
      finally
      {
        if (radioFile.Checked)
          Utility.ReleaseShapefileLayer(ref fcSection);
      }

      return true;
    }
    /// <summary>
    /// Worksheet chosen by the last successful well file validator. DoExport reads both the rows
    /// and the field definitions from it.
    /// </summary>
    private string ExcelSheet
    {
      get;
      set;
    }
    /// <summary>
    /// Create button. It runs every check and either shows the first error message or starts the
    /// export.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      string errorMessage;

      if (!Validate(out errorMessage))
      {
        MessageBox.Show(errorMessage);
      }
      else
      {
        DoExport();
      }
    }
    /// <summary>
    /// Returns null when the row's table has no such column, because the DataRow indexer throws;
    /// callers read null as a missing column. An empty cell is DBNull, whose ToString is "", so
    /// empty cells come back as "".
    /// </summary>
    private string GetColumnValue(DataRow row, string colName)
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
    /// Full path of the base output: the directory as typed, the name lower-cased and always
    /// ending in ".shp". For directory "C:\Out" and name "Wells" this is "C:\Out\wells.shp". A
    /// typed "Wells.SHP" gives the same result, because lower-casing happens before the suffix test.
    /// </summary>
    private string OutputFilename
    {
      get
      {
        string folder = txtOutputDir.Text;

        if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
          folder += Path.DirectorySeparatorChar.ToString();
        }

        string filename = folder + txtOutput.Text.ToLower();

        if (!filename.EndsWith(".shp"))
        {
          filename += ".shp";
        }

        return filename;
      }
    }
    private string OutputPt1Filename
    {
      get
      {
        // Drops the four-character ".shp" and the folder. For C:\Out\wells.shp this gives
        // "wells_pt1", the bare name that CreateShapefile receives.
        return Path.GetFileNameWithoutExtension(OutputFilename.Substring(0, OutputFilename.Length-4) + "_pt1");
      }
    }
    private string OutputPt1FilenameFull
    {
      get
      {
        // Full path used to delete an old file and in log lines, for example C:\Out\wells_pt1.shp.
        return OutputFilename.Substring(0, OutputFilename.Length-4) + "_pt1.shp";
      }
    }
    private string OutputPt2Filename
    {
      get
      {
        return Path.GetFileNameWithoutExtension(OutputFilename.Substring(0, OutputFilename.Length-4) + "_pt2");
      }
    }
    private string OutputPt3Filename
    {
      get
      {
        return Path.GetFileNameWithoutExtension(OutputFilename.Substring(0, OutputFilename.Length-4) + "_pt3");
      }
    }
    private string OutputPt2FilenameFull
    {
      get
      {
        return OutputFilename.Substring(0, OutputFilename.Length-4) + "_pt2.shp";
      }
    }
    private string OutputPt3FilenameFull
    {
      get
      {
        return OutputFilename.Substring(0, OutputFilename.Length-4) + "_pt3.shp";
      }
    }
    /// <summary>
    /// Line outputs follow the same pattern with the _line and _line2 suffixes, giving for example
    /// wells_line and wells_line2 next to the point files.
    /// </summary>
    private string OutputLineFilename
    {
      get
      {
        return Path.GetFileNameWithoutExtension(OutputFilename.Substring(0, OutputFilename.Length-4) + "_line");
      }
    }
    private string OutputLine2Filename
    {
      get
      {
        return Path.GetFileNameWithoutExtension(OutputFilename.Substring(0, OutputFilename.Length - 4) + "_line2");
      }
    }
    private string OutputLineFilenameFull
    {
      get
      {
        return OutputFilename.Substring(0, OutputFilename.Length-4) + "_line.shp";
      }
    }
    private string OutputLine2FilenameFull
    {
      get
      {
        return OutputFilename.Substring(0, OutputFilename.Length - 4) + "_line2.shp";
      }
    }
    private string LogfileName
    {
      get
      {
        // The log sits beside the outputs under the base name, for example C:\Out\wells.log.
        // DoExport appends to it on every run.
        return OutputFilename.Substring(0, OutputFilename.Length-4) + ".log";
      }
    }
    /// <summary>
    /// Maps each Excel column name to an attribute name the output can hold. The limit is 10
    /// characters for shapefiles and 20 for a file geodatabase. Returns null if anything throws.
    /// </summary>
    private Dictionary<string, string> CreateSafeAttributeNameMap(string[] afields)
    {
      try
      {
        int iMaxAttrNameLength = 10;

        if (cmbOutputType.SelectedIndex == 1) // geodatabase
          iMaxAttrNameLength = 20;


        Dictionary<string, string> map = new Dictionary<string, string>();

        foreach (string fname in afields)
        {
          // Attribute names need to meet the following requirements:
          // Start with a  letter
          // Contain only letters, numbers or "_"
          // Maximize length (this maximum includes the suffix used for uniqueness.)

          // Replace the following characters with underscore _ 
          string safeName = fname.Replace(" ", "_");
          safeName = safeName.Replace(@"\", "_");
          safeName = safeName.Replace(@"/", "_");
          safeName = safeName.Replace(@"@", "_");
          safeName = safeName.Replace(@"&", "_");
          safeName = safeName.Replace(@"!", "_");
          safeName = safeName.Replace(@"%", "_");
          safeName = safeName.Replace(@".", "_");
          safeName = safeName.Replace(@"#", "_");
          safeName = safeName.Replace(@"(", "_");
          // After these replacements, for example, "Depth (ft)" becomes "Depth__ft_".
          safeName = safeName.Replace(@")", "_");


          // Limit the number of columns to 255
          if (map.Keys.Count > (255-1))
            break;

          // Short names are kept as they are. With the shapefile limit, "Well Name" becomes
          // "Well_Name" (9 characters) and maps to itself.
          if (safeName.Length <= iMaxAttrNameLength && !map.ContainsKey(fname))
          {
            map[fname] = safeName;
          }
          else
          {
            // if this attribute name is longer than iMaxAttrNameLength, truncate it and add a numeric suffix,
            // ensuring uniqueness

            string shortName = safeName.Substring(0, iMaxAttrNameLength - 3); // leave room for numeric suffix

            // Holds the candidate name the loop below keeps trying until it is unused.
            string uniqueName = "";
            int i = 0;
            // Example with limit 10: "Operator Name" becomes "Operator_Name" (13 characters). It
            // is cut to "Operato" and tried as "Operato0"; a second long column with the same
            // start gets "Operato1".
            do
            {
              uniqueName = shortName + i.ToString();
              i++;
            }
            while (map.Values.Contains(uniqueName));

            // Keys stay the original column names, because DoExport reads row values by them.
            map[fname] = uniqueName;
          }
        }

        return map;
      }
      catch
      {
      }

      return null;
    }
    /// <summary>
    /// Returns the longest text form of any cell in the column, and at least 1. Cells "12", "" and
    /// "12345" give 5. DoExport uses this as the field width.
    /// </summary>
    private int GetMaxColumnWidth(DataTable xlsTable, string fname) 
    {
      int n = 1;

      int nRows = xlsTable.Rows.Count;

      for (int i = 0; i < nRows; i++)
      {
        string s = xlsTable.Rows[i][fname].ToString();

        if (s.Length > n)
          n = s.Length;
      }

      return n;
    }
    /// <summary>
    /// Writes the outputs in this order: license check, save preferences, open log, load sheet and
    /// section source, build fields, create outputs, then process rows. It relies on Validate
    /// having run for ExcelSheet, the layout flags and a usable section choice.
    /// </summary>
    private void DoExport()
    {
      bool isTrial = false;


      LorraVex.LicenseManager manager = new LorraVex.LicenseManager();
      // isTrial is the value used later to cap processing at 5 rows.
      isTrial = manager.IsTrial();

      if (isTrial == true)
      {
        System.Windows.Forms.MessageBox.Show("This feature is in trial mode. Only 5 wells will be processed from the input file.");
      }
      else
      {
        if (!manager.IsModuleActivate(_moduleId))
        {
          System.Windows.Forms.MessageBox.Show("This feature is in trial mode. Only 5 wells will be processed from the input file.");
        }
      }





      bool bFoundError = false;

      // Save current option values to preferences
      try
      {
        // Preferences are written before any output work, so they are kept even if the export
        // fails. Write failures are ignored.
        MiraViaCommon.Configuration.SetValue("WSOutputDir", txtOutputDir.Text);

        MiraViaCommon.Configuration.SetValue("WSInputXLS", txtWellFile.Text);

        // The factory code stored here is the EPSG code that WellSpottingWizard_Load turns back
        // into a spatial reference.
        MiraViaCommon.Configuration.SetValue("WSEPSG", _spatialReference.FactoryCode.ToString());

        MiraViaCommon.Configuration.SetValue("WSCreatePt1", (chkPoint1.Checked == true ? "true" : "false"));
        MiraViaCommon.Configuration.SetValue("WSCreatePt2", (chkPoint2.Checked == true ? "true" : "false"));
        MiraViaCommon.Configuration.SetValue("WSCreatePt3", (chkPoint3.Checked == true ? "true" : "false"));
        MiraViaCommon.Configuration.SetValue("WSCreateLn12", (chkLine.Checked == true ? "true" : "false"));
        MiraViaCommon.Configuration.SetValue("WSCreateLn23", (chkLine2.Checked == true ? "true" : "false"));

        MiraViaCommon.Configuration.SetValue("WSOutputType", cmbOutputType.SelectedIndex.ToString());
      }
      catch { }

      
      // Index 1 of cmbOutputType is File GeoDatabase.
      bool bIsGDB = (cmbOutputType.SelectedIndex == 1);

      IWorkspace gdbWorkspace = null;

      IFeatureClass fcSection = null;
      IFeatureClass fcOutputPt1 = null; // possibly a shapefile or GDB standalone featureclass
      IFeatureClass fcOutputPt2 = null; // possibly a shapefile or GDB standalone featureclass
      IFeatureClass fcOutputPt3 = null; // possibly a shapefile or GDB standalone featureclass
      IFeatureClass fcOutputLine = null; // possibly a shapefile or GDB standalone featureclass
      IFeatureClass fcOutputLine2 = null; // possibly a shapefile or GDB standalone featureclass

      TextWriter logfile = null;

      try
      {
        // Opened in append mode, so each run adds its own block to the same log.
        logfile = new StreamWriter(LogfileName, true);
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show("Unable to create log file. Processing aborted.");
        bFoundError = true;
        // Returns before the main try block, so no progress dialog or closing message appears.
        return;
      }

      MiraViaCommon.ProgressDialog progress = null;
      try
      {
        progress = new MiraViaCommon.ProgressDialog();
        progress.Show();
        // Marquee mode is used until the row count is known. It switches to a bounded bar just
        // before the row loop.
        progress.ProgressMarquee = true;
        progress.ProgressTitle = "Well Spotting Processing";
        progress.ProgressText = "Initializing...";

        logfile.WriteLine("------------------------------------------------");
        logfile.WriteLine("Start Well Spotting Processor");
        logfile.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
        logfile.WriteLine("------------------------------------------------");

        // Open the excel sheet
        progress.ProgressText = "Opening well file...";

        logfile.WriteLine("Opening well file..." + txtWellFile.Text);
        // The whole sheet is loaded into memory before any row is processed.
        DataTable xlsTable = ExcelUtil.GetExcelSheetTable(txtWellFile.Text, ExcelSheet);
        logfile.WriteLine("Well file opened.");


        // Open the section file source
        progress.ProgressText = "Opening section source...";

        IFeatureWorkspace fwSection = null;

        // Uses the same source choice as the section validators. A shapefile opened here is
        // released in the outer finally, while a map layer's class is only borrowed.
        if (radioFile.Checked == true)
        {
          logfile.WriteLine("Opening section file..." + txtSectionFile.Text);

          fcSection = Utility.OpenShapefileLayer(Application, txtSectionFile.Text, out fwSection);
        }
        else
        {
          IFeatureLayer layer = ((LayerListItem)cmbLayer.Items[cmbLayer.SelectedIndex]).Layer;

          logfile.WriteLine("Opening section layer..." + layer.Name);
          fcSection = layer.FeatureClass;
        }

        SectionData.SectionDataTypeEnum sectionType = SectionData.SectionDataTypeEnum.Unknown;

        // For the OTLS layout the type is forced rather than detected.
        if (_isTexasOTLS == true)
          sectionType = SectionData.SectionDataTypeEnum.Texas_OTLS;
        else
          sectionType = SectionData.GetSectionLayerType(fcSection);

        logfile.WriteLine("Section file opened. Format = " + sectionType.ToString());
       

        progress.ProgressText = "Creating output files...";

        IWorkspaceFactory wsf = new ShapefileWorkspaceFactoryClass();
        wsf.OpenFromFile(txtOutputDir.Text, 0);

        // create fields from xls table
        string[] fields = null;
        OleDbType[] dataTypes = null;

        // Fields are read again from the validated sheet. Their order matches dataTypes index for
        // index, which the loop below relies on.
        ExcelUtil.GetExcelSheetFields(txtWellFile.Text, ExcelSheet, out fields, out dataTypes);

        Dictionary<string, string> safeFieldNames = CreateSafeAttributeNameMap(fields);

        IFields flds = new FieldsClass();
        IFieldsEdit fldsEdit = flds as IFieldsEdit;

        // Creates one output field per Excel column, using the safe name, the column's type and
        // its widest value as the length. Cancelling stops adding fields.
        for (int f = 0; f < fields.Length && progress.Cancelled == false; f++) 
        {
          string origFName = fields[f];
          string fname = safeFieldNames[origFName];

          int nColWidth = GetMaxColumnWidth(xlsTable,origFName);

          IField fld = Utility.CreateField(fname, dataTypes[f], nColWidth, 0);

          fldsEdit.AddField(fld);
        }

        string createError;

        // The same field set, flds, is used for every output created below.
        if (bIsGDB == true) 
        {
          // Output to a file GDB
          gdbWorkspace = Utility.CreateOrOpenFileGdbWorkspace(txtOutputDir.Text,txtOutput.Text);

          // A null workspace ends the export through the outer catch, which logs and shows this
          // message.
          if (gdbWorkspace == null)
          {
            throw new Exception("Unable to create file geodatabase workspace. One may already exist.");
          }

          if (chkPoint1.Checked == true)
          {
            // Feature class names inside the geodatabase are fixed, and the Filename box names the
            // geodatabase itself. Any earlier class of the same name is deleted first.
            Utility.DeleteStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Pt1");

            fcOutputPt1 = Utility.CreateStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Pt1",esriGeometryType.esriGeometryPoint,_spatialReference,flds,out createError);

            // A non-null createError is logged even when the class was created. Only a null class
            // stops the export.
            if (createError != null)
            {
              logfile.WriteLine(OutputFilename + " " + createError);
            }

            if (fcOutputPt1 == null)
            {
              throw new Exception("Unable to create output file for Point #1. Please make sure the file does not already exist and that the fields are valid.");
            }
          }
          if (chkPoint2.Checked == true)
          {
            Utility.DeleteStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Pt2");

            fcOutputPt2 = Utility.CreateStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Pt2",esriGeometryType.esriGeometryPoint,_spatialReference,flds,out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputFilename + " " + createError);
            }

            if (fcOutputPt2 == null)
            {
              throw new Exception("Unable to create output file for Point #2. Please make sure the file does not already exist and that the fields are valid.");
            }
          }
          if (chkPoint3.Checked == true)
          {
            Utility.DeleteStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Pt3");

            fcOutputPt3 = Utility.CreateStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Pt3",esriGeometryType.esriGeometryPoint,_spatialReference,flds,out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputFilename + " " + createError);
            }

            if (fcOutputPt3 == null)
            {
              throw new Exception("Unable to create output file for Point #3. Please make sure the file does not already exist and that the fields are valid.");
            }
          }
          if (chkLine.Checked == true)
          {
            Utility.DeleteStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Line");

            fcOutputLine = Utility.CreateStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Line",esriGeometryType.esriGeometryPolyline,_spatialReference,flds,out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputFilename + " " + createError);
            }

            if (fcOutputLine == null)
            {
              throw new Exception("Unable to create output file for Line #1. Please make sure the file does not already exist and that the fields are valid.");
            }
          }
          if (chkLine2.Checked == true)
          {
            Utility.DeleteStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Line2");

            fcOutputLine2 = Utility.CreateStandaloneFeatureClass(gdbWorkspace,"WellSpottingOutput_Line2",esriGeometryType.esriGeometryPolyline,_spatialReference,flds,out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputFilename + " " + createError);
            }

            if (fcOutputLine2 == null)
            {
              throw new Exception("Unable to create output file for Line #2. Please make sure the file does not already exist and that the fields are valid.");
            }
          }
        }
        else 
        {
          // Output to shapefile(s)
          if (chkPoint1.Checked == true)
          {
            // Any existing shapefile with this name is deleted first so the new one can be created
            // in its place.
            Utility.DeleteShapefile(OutputPt1FilenameFull);

            // CreateShapefile takes the folder and the bare name, for example C:\Out and
            // wells_pt1.
            fcOutputPt1 = Utility.CreateShapefile(txtOutputDir.Text, OutputPt1Filename, esriGeometryType.esriGeometryPoint, _spatialReference, flds, out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputPt1FilenameFull + " " + createError);
            }

            if (fcOutputPt1 == null)
            {
              throw new Exception("Unable to create output file for Point #1. Please make sure the file does not already exist.");
            }
          }
          if (chkPoint2.Checked == true)
          {
            Utility.DeleteShapefile(OutputPt2FilenameFull);

            fcOutputPt2 = Utility.CreateShapefile(txtOutputDir.Text, OutputPt2Filename, esriGeometryType.esriGeometryPoint, _spatialReference, flds, out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputPt2FilenameFull + " " + createError);
            }

            if (fcOutputPt2 == null)
            {
              throw new Exception("Unable to create output file for Point #2. Please make sure the file does not already exist.");
            }
          }
          if (chkPoint3.Checked == true)
          {
            Utility.DeleteShapefile(OutputPt3FilenameFull);

            fcOutputPt3 = Utility.CreateShapefile(txtOutputDir.Text, OutputPt3Filename, esriGeometryType.esriGeometryPoint, _spatialReference, flds, out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputPt3FilenameFull + " " + createError);
            }

            if (fcOutputPt3 == null)
            {
              throw new Exception("Unable to create output file for Point #3. Please make sure the file does not already exist.");
            }
          }
          if (chkLine.Checked == true)
          {
            Utility.DeleteShapefile(OutputLineFilenameFull);

            fcOutputLine = Utility.CreateShapefile(txtOutputDir.Text, OutputLineFilename, esriGeometryType.esriGeometryPolyline, _spatialReference, flds, out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputLineFilenameFull + " " + createError);
            }

            if (fcOutputLine == null)
            {
              throw new Exception("Unable to create output file for Line. Please make sure the file does not already exist.");
            }
          }
          if (chkLine2.Checked == true)
          {
            Utility.DeleteShapefile(OutputLine2FilenameFull);

            fcOutputLine2 = Utility.CreateShapefile(txtOutputDir.Text, OutputLine2Filename, esriGeometryType.esriGeometryPolyline, _spatialReference, flds, out createError);

            if (createError != null)
            {
              logfile.WriteLine(OutputLine2FilenameFull + " " + createError);
            }

            if (fcOutputLine2 == null)
            {
              throw new Exception("Unable to create output file for Line #2. Please make sure the file does not already exist.");
            }
          }
        }

        int n;
        
        // Counts every row of the sheet, including trailing empty ones. The empty-row test inside
        // the loop can end it early.
        n = xlsTable.Rows.Count;

        // Trial mode keeps at most 5 rows: 120 rows give n = 5, while 3 rows leave n at 3.
        if (isTrial == true && n > 5)
          n = 5; // only output 5 rows in trial mode

        progress.ProgressText = "Processing well locations...";
        progress.ProgressMarquee = false;
        progress.ProgressMinimum = 0;
        progress.ProgressMaximum = n;
        progress.ProgressValue = 0;

        logfile.WriteLine("Begin processing " + n.ToString() + " rows");

        // The loop also stops when the user cancels the progress dialog. Rows already stored stay
        // in the outputs.
        for (int row = 0; row < n && progress.Cancelled == false; row++)
        {
          progress.ProgressValue = row;

          DataRow r = xlsTable.Rows[row];

          // initialize vars for each iteration
          IPoint pt1 = null;
          // Point variables are reset for each row, so a point from the previous row is never used
          // in this row's lines.
          IPoint pt2 = null;
          IPoint pt3 = null;
          IPolygon polygon = null;

          // An exception in one row is logged with its row index, and the loop continues with the
          // next row.
          try
          {
            // Point 1 is computed when its own file or the first line needs it. The empty-row test
            // exists only in this block.
            if (chkLine.Checked || chkPoint1.Checked)
            {
              bool isEmptyRow = false;
              string MER = "";
              string TWN = "";
              string T_DIR = "";
              string RNG = "";
              string R_DIR = "";
              string SEC = "";

              // Texas: one ANUM value identifies the section. It is passed in the SEC slot with
              // the other values left empty.
              if (_isTexas)
              {
                SEC = GetColumnValue(r, "ANUM1");
                if (SEC == null)
                  throw new Exception("Missing ANUM1 value");

                if (SEC == "")
                  isEmptyRow = true;
              }
              else  if (_isTexasOTLS)
              {
                // Texas OTLS: CC and SURVEY are optional and default to "", while BLK and SECT
                // must exist. They travel in the MER, TWN, RNG and SEC slots of GetSection.
                MER = "";
                MER = GetColumnValue(r, "CC");
                if (MER == null)
                  MER = "";

                TWN = GetColumnValue(r, "BLK");
                if (TWN == null)
                  throw new Exception("Missing BLK value");

                RNG = GetColumnValue(r, "SURVEY");
                if (RNG == null)
                  RNG = "";

                SEC = GetColumnValue(r, "SECT");
                if (SEC == null)
                  throw new Exception("Missing SECT value");

                if (MER == "" && TWN == "" && RNG == "" && SEC == "")
                  isEmptyRow = true;
              }
              else
              {
                // PLSS: all six columns must exist. A null from GetColumnValue means the column
                // itself is absent, not that the cell is empty.
                MER = GetColumnValue(r, "Mer1");
                if (MER == null)
                  throw new Exception("Missing Mer1 value");

                TWN = GetColumnValue(r, "Twn1");
                if (TWN == null)
                  throw new Exception("Missing Twn1 value");

                T_DIR = GetColumnValue(r, "T_Dir1");
                if (T_DIR == null)
                  throw new Exception("Missing T_Dir1 value");

                RNG = GetColumnValue(r, "Rng1");
                if (RNG == null)
                  throw new Exception("Missing Rng1 value");

                R_DIR = GetColumnValue(r, "R_Dir1");
                if (R_DIR == null)
                  throw new Exception("Missing R_Dir1 value");

                SEC = GetColumnValue(r, "Sec1");
                if (SEC == null)
                  throw new Exception("Missing Sec1 value");

                // The round trip through double normalises the text, so "07", "7" and "7.0" all
                // reach GetSection as "7".
                double d = double.Parse(SEC);
                SEC = d.ToString();

                d = double.Parse(TWN);
                TWN = d.ToString();

                // Directions are upper-cased, so "n" and "N" are treated the same.
                T_DIR = T_DIR.ToUpper();
                R_DIR = R_DIR.ToUpper();

                if (MER == "" && TWN == "" && T_DIR == "" &&
                  RNG == "" && R_DIR == "" && SEC == "")
                  isEmptyRow = true;
              }


              if (isEmptyRow == true)
              {
                // If we've encountered an empty row, we are at the end of our 
                // well list and need to stop processing.
                logfile.WriteLine("Empty row encountered. Stopping processing.");
                logfile.WriteLine("Processed " + row.ToString() + " rows");

                // Setting n to 0 ends the loop: continue moves to row + 1, and row + 1 < 0 is
                // false.
                n = 0;
                continue;
              }


              // One lookup signature serves all layouts. Slots a layout does not use are passed as
              // "", and sectionType tells GetSection how to read the rest.
              IFeature fSection = SectionData.GetSection(sectionType, fcSection,
                MER, TWN, T_DIR, RNG, R_DIR, SEC);

              // The error text names the lookup values in the form of the layout, so the log shows
              // which section was not found.
              if (fSection == null)
              {
                if (_isTexas == true)
                  throw new Exception("Unable to locate section for ANUM " + SEC);

                if (_isTexasOTLS == true)
                  throw new Exception("Unable to locate section for CC '" + MER + "' Section '" + SEC + "' Block '" + TWN + "'");

                throw new Exception("Unable to locate section for MER " + MER + " TWN " + TWN + T_DIR + " RNG " + RNG + R_DIR + " SEC " + SEC);
              }

              // A feature whose shape is not a polygon gets the same message as a missing section.
              polygon = fSection.Shape as IPolygon;

              if (polygon == null)
              {
                if (_isTexas == true)
                  throw new Exception("Unable to locate section for ANUM " + SEC);

                if (_isTexasOTLS == true)
                  throw new Exception("Unable to locate section for CC '" + MER + "' Section '" + SEC + "' Block '" + TWN + "'");

                throw new Exception("Unable to locate section for MER " + MER + " TWN " + TWN + T_DIR + " RNG " + RNG + R_DIR + " SEC " + SEC);
              }

              string Point1 = GetColumnValue(r, "Point1");

              // CalculateSectionPoint turns the Point1 text into a location inside the polygon. It
              // returns null when it cannot.
              pt1 = SectionData.CalculateSectionPoint(polygon, Point1);

              if (pt1 == null)
              {
                throw new Exception("Unable to calculate location for point #1 - Location = " + Point1);
              }

              // The point may be computed only for the line. A feature is written only when this
              // box is checked.
              if (chkPoint1.Checked == true)
              {
                IFeature fPoint = fcOutputPt1.CreateFeature();
                fPoint.Shape = pt1;

                // Copies every Excel column as text into the field with its safe name. A column
                // with no matching field is skipped.
                foreach (string origFieldName in fields)
                {
                  string fieldName = safeFieldNames[origFieldName];
                  string fieldValue = r[origFieldName].ToString();

                  int idx = fPoint.Fields.FindField(fieldName);
                  if (idx != -1)
                  {
                    IField f = fPoint.Fields.get_Field(idx);
                    fPoint.set_Value(idx, fieldValue);
                  }
                }

                fPoint.Store();
              }
            }

            // Point 2 is needed for its own file and for both lines. Unlike the point 1 block,
            // this block has no empty-row test.
            if (chkLine.Checked == true || chkPoint2.Checked == true || chkLine2.Checked == true)
            {
              string MER = "";
              string TWN = "";
              string T_DIR = "";
              string RNG = "";
              string R_DIR = "";
              string SEC = "";

              if (_isTexas)
              {
                SEC = GetColumnValue(r, "ANUM2");
                if (SEC == null)
                  throw new Exception("Missing ANUM2 value");
              }
              else  if (_isTexasOTLS)
              {
                MER = "";
                MER = GetColumnValue(r, "CC2");
                if (MER == null)
                  MER = "";

                TWN = GetColumnValue(r, "BLK2");
                if (TWN == null)
                  throw new Exception("Missing BLK2 value");

                RNG = GetColumnValue(r, "SURVEY2");
                if (RNG == null)
                  RNG = "";

                SEC = GetColumnValue(r, "SECT2");
                if (SEC == null)
                  throw new Exception("Missing SECT2 value");
              }
              else
              {
                MER = GetColumnValue(r, "Mer2");
                if (MER == null)
                  throw new Exception("Missing Mer2 value");

                TWN = GetColumnValue(r, "Twn2");
                if (TWN == null)
                  throw new Exception("Missing Twn2 value");

                T_DIR = GetColumnValue(r, "T_Dir2");
                if (T_DIR == null)
                  throw new Exception("Missing T_Dir2 value");

                RNG = GetColumnValue(r, "Rng2");
                if (RNG == null)
                  throw new Exception("Missing Rng2 value");

                R_DIR = GetColumnValue(r, "R_Dir2");
                if (R_DIR == null)
                  throw new Exception("Missing R_Dir2 value");

                SEC = GetColumnValue(r, "Sec2");
                if (SEC == null)
                  throw new Exception("Missing Sec2 value");

                double d = double.Parse(SEC);
                SEC = d.ToString();

                d = double.Parse(TWN);
                TWN = d.ToString();

                T_DIR = T_DIR.ToUpper();
                R_DIR = R_DIR.ToUpper();
              }

              IFeature fSection = SectionData.GetSection(sectionType, fcSection,
                MER, TWN, T_DIR, RNG, R_DIR, SEC);

              if (fSection == null)
              {
                if (_isTexas == true)
                  throw new Exception("Unable to locate section for ANUM " + SEC);

                if (_isTexasOTLS == true)
                  throw new Exception("Unable to locate section for CC '" + MER + "' Section '" + SEC + "' Block '" + TWN + "'");

                throw new Exception("Unable to locate section for MER " + MER + " TWN " + TWN + T_DIR + " RNG " + RNG + R_DIR + " SEC " + SEC);
              }

              polygon = fSection.Shape as IPolygon;

              if (polygon == null)
              {
                if (_isTexas == true)
                  throw new Exception("Unable to locate section for ANUM " + SEC);

                if (_isTexasOTLS == true)
                  throw new Exception("Unable to locate section for CC '" + MER + "' Section '" + SEC + "' Block '" + TWN + "'");

                throw new Exception("Unable to locate section for MER " + MER + " TWN " + TWN + T_DIR + " RNG " + RNG + R_DIR + " SEC " + SEC);
              }

              // A row's point 2 always comes from its own section polygon, which may differ from
              // the section of point 1.
              string Point2 = GetColumnValue(r, "Point2");

              pt2 = SectionData.CalculateSectionPoint(polygon, Point2);

              if (pt2 == null)
              {
                throw new Exception("Unable to calculate location for point #2 - Location = " + Point2);
              }

              if (chkPoint2.Checked == true)
              {
                IFeature fPoint = fcOutputPt2.CreateFeature();
                fPoint.Shape = pt2;

                foreach (string origFieldName in fields)
                {
                  string fieldName = safeFieldNames[origFieldName];
                  string fieldValue = r[origFieldName].ToString();

                  int idx = fPoint.Fields.FindField(fieldName);
                  if (idx != -1)
                  {
                    IField f = fPoint.Fields.get_Field(idx);
                    fPoint.set_Value(idx, fieldValue);
                  }
                }

                fPoint.Store();
              }
            }

            // Point 3 is needed only for its own file and for the second line.
            if (chkLine2.Checked == true || chkPoint3.Checked == true)
            {
              string MER = "";
              string TWN = "";
              string T_DIR = "";
              string RNG = "";
              string R_DIR = "";
              string SEC = "";

              if (_isTexas)
              {
                SEC = GetColumnValue(r, "ANUM3");
                if (SEC == null)
                  throw new Exception("Missing ANUM3 value");
              }
              else  if (_isTexasOTLS)
              {
                MER = "";
                MER = GetColumnValue(r, "CC3");
                if (MER == null)
                  MER = "";

                TWN = GetColumnValue(r, "BLK3");
                if (TWN == null)
                  throw new Exception("Missing BLK3 value");

                RNG = GetColumnValue(r, "SURVEY3");
                if (RNG == null)
                  RNG = "";

                SEC = GetColumnValue(r, "SECT3");
                if (SEC == null)
                  throw new Exception("Missing SECT3 value");
              }
              else
              {
                MER = GetColumnValue(r, "Mer3");
                if (MER == null)
                  throw new Exception("Missing Mer3 value");

                TWN = GetColumnValue(r, "Twn3");
                if (TWN == null)
                  throw new Exception("Missing Twn3 value");

                T_DIR = GetColumnValue(r, "T_Dir3");
                if (T_DIR == null)
                  throw new Exception("Missing T_Dir3 value");

                RNG = GetColumnValue(r, "Rng3");
                if (RNG == null)
                  throw new Exception("Missing Rng3 value");

                R_DIR = GetColumnValue(r, "R_Dir3");
                if (R_DIR == null)
                  throw new Exception("Missing R_Dir3 value");

                SEC = GetColumnValue(r, "Sec3");
                if (SEC == null)
                  throw new Exception("Missing Sec3 value");

                double d = double.Parse(SEC);
                SEC = d.ToString();

                d = double.Parse(TWN);
                TWN = d.ToString();

                T_DIR = T_DIR.ToUpper();
                R_DIR = R_DIR.ToUpper();
              }

              IFeature fSection = SectionData.GetSection(sectionType, fcSection,
                MER, TWN, T_DIR, RNG, R_DIR, SEC);

              if (fSection == null)
              {
                if (_isTexas == true)
                  throw new Exception("Unable to locate section for ANUM " + SEC);

                if (_isTexasOTLS == true)
                  throw new Exception("Unable to locate section for CC '" + MER + "' Section '" + SEC + "' Block '" + TWN + "'");

                throw new Exception("Unable to locate section for MER " + MER + " TWN " + TWN + T_DIR + " RNG " + RNG + R_DIR + " SEC " + SEC);
              }

              polygon = fSection.Shape as IPolygon;

              if (polygon == null)
              {
                if (_isTexas == true)
                  throw new Exception("Unable to locate section for ANUM " + SEC);

                if (_isTexasOTLS == true)
                  throw new Exception("Unable to locate section for CC '" + MER + "' Section '" + SEC + "' Block '" + TWN + "'");

                throw new Exception("Unable to locate section for MER " + MER + " TWN " + TWN + T_DIR + " RNG " + RNG + R_DIR + " SEC " + SEC);
              }

              string Point3 = GetColumnValue(r, "Point3");

              pt3 = SectionData.CalculateSectionPoint(polygon, Point3);

              if (pt3 == null)
              {
                throw new Exception("Unable to calculate location for point #3 - Location = " + Point3);
              }

              if (chkPoint3.Checked == true)
              {
                IFeature fPoint = fcOutputPt3.CreateFeature();
                fPoint.Shape = pt3;

                foreach (string origFieldName in fields)
                {
                  string fieldName = safeFieldNames[origFieldName];
                  string fieldValue = r[origFieldName].ToString();

                  int idx = fPoint.Fields.FindField(fieldName);
                  if (idx != -1)
                  {
                    IField f = fPoint.Fields.get_Field(idx);
                    fPoint.set_Value(idx, fieldValue);
                  }
                }

                fPoint.Store();
              }
            }

            // Both pt1 and pt2 are set by this point. chkLine turns on the point 1 and point 2
            // blocks above, and each block throws rather than leave its point null.
            if (chkLine.Checked == true)
            {
              IFeature fLine = fcOutputLine.CreateFeature();

              object missingType = Type.Missing;

              IPointCollection polyline = new PolylineClass();
              // Type.Missing leaves the before and after positions unset, so each point is
              // appended. The line gets exactly two vertices, point 1 then point 2.
              polyline.AddPoint(pt1, ref missingType, ref missingType);
              polyline.AddPoint(pt2, ref missingType, ref missingType);
              // A new polyline has no spatial reference of its own: it takes its points', so Store
              // projects it into the output's system as it does the points.
              ((IGeometry)polyline).SpatialReference = pt1.SpatialReference;

              fLine.Shape = polyline as IGeometry;

              // Attributes are copied the same way as for the point features, so a line carries
              // the whole row.
              foreach (string origFieldName in fields)
              {
                string fieldName = safeFieldNames[origFieldName];
                string fieldValue = r[origFieldName].ToString();

                int idx = fLine.Fields.FindField(fieldName);
                if (idx != -1)
                {
                  IField f = fLine.Fields.get_Field(idx);
                  fLine.set_Value(idx, fieldValue);
                }
              }

              fLine.Store();
            }

            // The point 2 and point 3 blocks both run when chkLine2 is checked, so pt2 and pt3 are
            // set here.
            if (chkLine2.Checked == true)
            {
              IFeature fLine = fcOutputLine2.CreateFeature();

              object missingType = Type.Missing;

              IPointCollection polyline = new PolylineClass();
              polyline.AddPoint(pt2, ref missingType, ref missingType);
              polyline.AddPoint(pt3, ref missingType, ref missingType);
              ((IGeometry)polyline).SpatialReference = pt2.SpatialReference;

              fLine.Shape = polyline as IGeometry;

              foreach (string origFieldName in fields)
              {
                string fieldName = safeFieldNames[origFieldName];
                string fieldValue = r[origFieldName].ToString();

                int idx = fLine.Fields.FindField(fieldName);
                if (idx != -1)
                {
                  IField f = fLine.Fields.get_Field(idx);
                  fLine.set_Value(idx, fieldValue);
                }
              }

              fLine.Store();
            }

          }
          catch (Exception exIter)
          {
            // Marks the run so that the closing message offers to open the log.
            bFoundError = true;

            logfile.WriteLine("Exception: Row #" + row.ToString() + ": " + exIter.Message);
          }
          finally
          {
            // Releases the COM object behind this row's last section polygon, whether or not the
            // row failed.
            if (polygon != null)
            {
              if (System.Runtime.InteropServices.Marshal.IsComObject(polygon))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(polygon);
              polygon = null;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Failures outside the row loop end the export with a message box. Examples are a sheet
        // that cannot be read or an output that cannot be created.
        bFoundError = true;
        logfile.WriteLine("Exception: " + ex.Message);

        System.Windows.Forms.MessageBox.Show("Unable to complete. \r\n" + ex.Message);
      }
      finally
      {
        // Runs after both success and failure of the main try block.
        progress.Close();

        // Close the shapefiles
        if (radioFile.Checked == true)
        {
          // Only a section shapefile opened by DoExport is released. A map layer's class stays
          // with its layer.
          if (fcSection != null)
          {
            Utility.ReleaseShapefileLayer(ref fcSection);
            fcSection = null;
          }
        }

        // Every output created is released in the same way, whether it is a shapefile or a
        // geodatabase class.
        if (fcOutputPt1 != null)
        {
          Utility.ReleaseShapefileLayer(ref fcOutputPt1);
          fcOutputPt1 = null;
        }

        if (fcOutputPt2 != null)
        {
          Utility.ReleaseShapefileLayer(ref fcOutputPt2);
          fcOutputPt2 = null;
        }

        if (fcOutputPt3 != null)
        {
          Utility.ReleaseShapefileLayer(ref fcOutputPt3);
          fcOutputPt3 = null;
        }

        if (fcOutputLine != null)
        {
          Utility.ReleaseShapefileLayer(ref fcOutputLine);
          fcOutputLine = null;
        }

        if (fcOutputLine2 != null)
        {
          Utility.ReleaseShapefileLayer(ref fcOutputLine2);
          fcOutputLine2 = null;
        }

        // Drops the workspace and forces a collection so the runtime can free the COM references
        // to the geodatabase.
        if (gdbWorkspace != null)
        {
          gdbWorkspace = null;
          System.GC.Collect();
        }

        logfile.WriteLine("Processing completed. " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());

        logfile.Close();

        // The log can be opened from here because it was closed just above.
        if (bFoundError == true)
        {
          System.Windows.Forms.DialogResult dlgresult = System.Windows.Forms.MessageBox.Show("Done processing! There were some errors during processing. Would you like to view the log file?", "", MessageBoxButtons.YesNo);

          if (dlgresult == DialogResult.Yes)
          {
            // Opens the log with the program the shell associates with .log files.
            System.Diagnostics.Process.Start(LogfileName);
          }
        }
        else
        {
          System.Windows.Forms.MessageBox.Show("Done processing!");
        }
      }
    }
    /// <summary>
    /// Each link handler opens a fixed web address with the shell's default handler.
    /// </summary>
    private void lnkSampleWellFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.toolvendor.example/docs/samplewellfile.xls");
    }
    private void lnkBLM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.toolvendor.example/redirects/blm_data.html");
    }
    private void lnkFGDC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.toolvendor.example/redirects/fgdc_data.html");
    }
    private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.toolvendor.example/redirects/contact_vendor.html");
    }
    /// <summary>
    /// Enables only the controls of the chosen section source. Both radio buttons call it when they
    /// change.
    /// </summary>
    private void UpdateControlStates()
    {
      if (radioFile.Checked == true)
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
    /// Fills the layer list with the polygon feature layers of the focused map and selects the
    /// first one, if any. Called once, on load.
    /// </summary>
    private void LoadProjectLayers()
    {
      cmbLayer.Items.Clear();

      // Requires Application to be set, because it reads the open document.
      IMxDocument mxd = (IMxDocument)Application.Document;
      IActiveView av = mxd.ActiveView;
      IMap map = av.FocusMap;

      UID uid = new UIDClass();
      // The UID restricts get_Layers to one layer type. Passing false keeps the enumeration out of
      // group layers.
      uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";

      IEnumLayer layers = map.get_Layers(uid, false);

      layers.Reset();

      IFeatureLayer rlayer = null;

      rlayer = (IFeatureLayer)layers.Next();

      // Next returns null after the last layer, which ends the loop.
      while (rlayer != null)
      {
        IFeatureClass fc = rlayer.FeatureClass;

        // Layers whose class is null or not made of polygons are left out, matching the polygon
        // check in the section validators.
        if (fc != null && fc.ShapeType == esriGeometryType.esriGeometryPolygon)
        {
          LayerListItem item = new LayerListItem(rlayer);

          cmbLayer.Items.Add(item);
        }

        rlayer = (IFeatureLayer)layers.Next();
      }


      // With no polygon layers, the list stays empty. Choosing Use Project Layer then fails
      // validation with "No layer is selected."
      if (cmbLayer.Items.Count > 0)
      {
        cmbLayer.SelectedIndex = 0;
      }
    }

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
      // DoModalCreate shows the coordinate system dialog, parented to this form's window handle.
      ISpatialReferenceDialog2 pSRDiag = new SpatialReferenceDialogClass();
      ISpatialReference spatialReference = pSRDiag.DoModalCreate(true, false, false, this.Handle.ToInt32());

      // A null result, such as when the dialog is cancelled, keeps the current system and its
      // description.
      if (spatialReference != null)
      {
        _spatialReference = spatialReference;
        txtCoordSystemDescription.Text = _spatialReference.Name;
      }
    }
  }
}
