/*
 * Lets a user place a well as distances from the north/south and east/west lines of a selected
 * section, preview the resulting point through the WellSpottingTool, and create it with attribute
 * values. Each change to a side, unit or amount calls ShowPreview, which builds a call string in
 * feet, hands it to the tool, draws the preview and reads back the centroid for display. The
 * Attributes tab lists the editable fields of the editor's current layer, checks typed values
 * against each field's type, and pushes the filled ones to the tool as a name/value collection.
 * The tool's AfterComputation and SourceLayerChanged events refresh the coordinates and the
 * attribute grid.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using System.Collections.Specialized;
using MiraViaCommon;
using ESRI.ArcGIS.Editor;
using System.Reflection;
using System.ComponentModel;
using ESRI.ArcGIS.Geometry;

namespace ArcMiraViaTools
{
    public partial class WellSpottingToolForm : Form
    {
        /// <summary>
        /// Win32 class style that disables the window's close button; it is OR-ed into the class
        /// style in the CreateParams override.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x0200;
        private WellSpottingTool _tool;

        /// <summary>
        /// Sides and units are loaded before _tool is set, so any SelectedIndexChanged they raise
        /// reaches ShowPreview while _tool is null, and ShowPreview returns false without
        /// previewing.
        /// </summary>
        public WellSpottingToolForm(WellSpottingTool tool)
        {
            InitializeComponent();
            LoadSides();
            LoadUnits();

            _tool = tool;
            // Nothing else is subscribed to these three events, so this subscription is what ties
            // preview, coordinate and attribute refreshes to the tool's activity.
            _tool.BeforeComputation += new EventHandler(_tool_BeforeComputation);
            _tool.AfterComputation += new EventHandler(_tool_AfterComputation);
            _tool.SourceLayerChanged += new EventHandler(_tool_SourceLayerChanged);

            LorraVex.LicenseManager license = new LorraVex.LicenseManager();

            if (license.IsTrial())
            {
                // The title shows trial status only. The license manager is not consulted again
                // while the form is open.
                this.Text = this.Text + " - Trial (" + license.DaysLeft + " days left)";
            }

            // Both labels start blank; the first preview below fills them.
            this.lblDescription.Text = "";
            this.lblCoords.Text = "";

            // Setting the amounts raises TextChanged and so ShowPreview. At this point the
            // east-west box is still empty, so GetDescription fails to parse it and the first
            // preview gets an empty description. The second assignment then yields a full one.
            this.txtNSAmount.Text = "2640";
            this.txtEWAmount.Text = "2640";
        }

        /// <summary>
        /// The grid is rebuilt only while the form is shown. A hidden form catches up when the
        /// Attributes tab is entered.
        /// </summary>
        void _tool_SourceLayerChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                UpdateAttributes();
            }
        }

        /// <summary>
        /// Field name to field type for each row in the attribute grid. UpdateAttributes refills
        /// it, and dataGrid_CellEndEdit reads it to check typed values.
        /// </summary>
        private Dictionary<string, esriFieldType> _dictFieldTypes = new Dictionary<string, esriFieldType>();
        /// <summary>
        /// Set while UpdateCoords runs so that a nested call, such as one coming through
        /// AfterComputation, returns at once instead of recursing.
        /// </summary>
        private bool _inComputation = false;
        void _tool_AfterComputation(object sender, EventArgs e)
        {
            UpdateCoords();
        }

        void _tool_BeforeComputation(object sender, EventArgs e)
        {

        }

        #region Helper Methods
        /// <summary>
        /// Builds the call string from both distances converted to feet and the first letter of
        /// each side. For example, 2640 feet North and 2640 feet East give "2640 FNL 2640 FEL". Any
        /// failure, such as an empty or non-numeric amount or no unit selected, returns an empty
        /// string.
        /// </summary>
        private string GetDescription()
        {
            string description = "";

            try
            {
                double dNSDistance = 0;
                double dEWDistance = 0;

                LinearUnit nsUnit = LinearUnit.GetLinearUnitByName(lstNSUnits.SelectedItem.ToString());
                nsUnit.Value = double.Parse(this.txtNSAmount.Text);
                dNSDistance = nsUnit.ConvertTo("FEET").Value;

                LinearUnit ewUnit = LinearUnit.GetLinearUnitByName(lstEWUnits.SelectedItem.ToString());
                ewUnit.Value = double.Parse(this.txtEWAmount.Text);
                dEWDistance = ewUnit.ConvertTo("FEET").Value;

                // Substring(0, 1) takes "N", "S", "E" or "W" from the side items loaded in
                // LoadSides.
                description = dNSDistance.ToString() + " F" + listNSSide.SelectedItem.ToString().Substring(0, 1) + "L ";
                description += dEWDistance.ToString() + " F" + listEWSide.SelectedItem.ToString().Substring(0, 1) + "L";
            }
            catch
            {
            }

            return description;
        }

        /// <summary>
        /// Asks the tool to compute the feature from the selection and the current description,
        /// then shows its centroid. An empty label means the tool reported failure or gave no
        /// point.
        /// </summary>
        private void UpdateCoords()
        {
            if (_inComputation)
                return;

            if (_tool == null)
                return;

            _inComputation = true;

            try
            {
                IPoint centroid = null;

                if (_tool.CreateFeatureFromSelection(GetDescription(), out centroid) && centroid != null)
                {
                    // The "###.#####" format keeps at most five decimals, so -97.123456 is shown
                    // as "-97.12346".
                    this.lblCoords.Text = centroid.X.ToString("###.#####") + ", " + centroid.Y.ToString("###.#####");
                }
                else
                {
                    this.lblCoords.Text = "";
                }

                this.lblDescription.Text = GetDescription();
            }
            catch
            {

            }

            // This is reset after the catch so that an exception does not leave the guard set and
            // block every later update.
            _inComputation = false;
        }

        public bool ShowPreview()
        {
            if (_tool == null)
                return false;

            // The tool's Legal value is set before DrawPreview, so the preview uses the
            // description now in the boxes.
            this.lblDescription.Text = _tool.Legal = GetDescription();
            _tool.DrawPreview();

            UpdateCoords();

            return true;
        }
        #endregion

        /// <summary>
        /// FillControl is passed "Feet" for both lists, which matches the feet conversion in
        /// GetDescription.
        /// </summary>
        private void LoadUnits()
        {
            lstNSUnits.Items.Clear();
            LinearUnit.FillControl(lstNSUnits, "Feet");

            lstEWUnits.Items.Clear();
            LinearUnit.FillControl(lstEWUnits, "Feet");            
        }

        private void LoadSides()
        {
            listNSSide.Items.Clear();
            listNSSide.Items.Add("North");
            listNSSide.Items.Add("South");
            // Selecting index 0 makes North and East the defaults, so GetDescription always finds
            // a selected side.
            this.listNSSide.SelectedIndex = 0;

            listEWSide.Items.Clear();
            listEWSide.Items.Add("East");
            listEWSide.Items.Add("West");
            this.listEWSide.SelectedIndex = 0;
        }

        /// <summary>
        /// Checks the amount box being left (north-south or east-west); empty text passes.
        /// Cancelling keeps focus in the box until the value parses.
        /// </summary>
        private void txtAmount_Validating(object sender, System.ComponentModel.CancelEventArgs ce)
        {
            try
            {
                if (((TextBox)sender).Text != "")
                {
                    double.Parse(((TextBox)sender).Text);
                }
            }
            catch (Exception)
            {
                ce.Cancel = true;
                MessageBox.Show("Please Enter Numeric Value");
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            IPoint centroid = null;

            // A selection is required first. CreateFeatureFromSelection then recomputes the
            // centroid from the current description, and only a non-null centroid is saved with
            // that description.
            if (_tool.SelectedFeatureCount > 0)
            {
                if (_tool.CreateFeatureFromSelection(GetDescription(), out centroid))
                {
                    if (centroid == null)
                    {
                        MessageBox.Show("The current description does not create a valid feature.");
                        return;
                    }

                    _tool.SaveGeometry(centroid, GetDescription());
                }
                else
                {
                    MessageBox.Show("The current description does not create a valid feature.");
                }
            }
            else
            {
                MessageBox.Show("Please select a section to apply the description to.");
            }
        }

        private void linkWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Resource.MiraViaURL);
        }

        private void tabAbout_Click(object sender, EventArgs e)
        {

        }

        private void tabDescription_Click(object sender, EventArgs e)
        {

        }

        private void WellSpottingToolForm_Load(object sender, EventArgs e)
        {
            this.lblVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void tabAttributes_Enter(object sender, EventArgs e)
        {
            UpdateAttributes();
        }

        /// <summary>
        /// Reads the field list by creating a feature in the current edit layer and deleting it
        /// afterwards. Values already typed are carried over by field name, so switching to a layer
        /// that has the same fields keeps them.
        /// </summary>
        private void UpdateAttributes()
        {
            try
            {
                IEditLayers layers = (IEditLayers)_tool.Editor;
                IFeature feature = layers.CurrentLayer.FeatureClass.CreateFeature();

                NameValueCollection col = new NameValueCollection(this.dataGrid.RowCount);
                // Values are collected before the grid is cleared, because RowCount = 0 discards
                // them. A row whose name cell is null makes ToString throw, which ends collection
                // at that row.
                try
                {
                    for (int i = 0; i < dataGrid.RowCount; i++)
                    {
                        if (dataGrid[1, i].Value != null)
                        {
                            col.Add(dataGrid[0, i].Value.ToString(), dataGrid[1, i].Value.ToString());
                        }

                    }
                }
                catch { }

                dataGrid.RowCount = 0;
                int iTargetRow = 0;
                this._dictFieldTypes.Clear();

                for (int iFieldList = 0; iFieldList < feature.Fields.FieldCount; iFieldList++)
                {
                    IField pField = feature.Fields.get_Field(iFieldList);
                    string sFieldName = pField.Name;

                    // Only list fields the user is able to enter values into.
                    if (pField.Editable &&
                        pField.Type != esriFieldType.esriFieldTypeGeometry &&
                        pField.Type != esriFieldType.esriFieldTypeBlob &&
                        pField.Type != esriFieldType.esriFieldTypeGUID &&
                        pField.Type != esriFieldType.esriFieldTypeOID &&
                        pField.Type != esriFieldType.esriFieldTypeGlobalID &&
                        pField.Type != esriFieldType.esriFieldTypeRaster &&
                        pField.Type != esriFieldType.esriFieldTypeXML &&
                        IsUserEditableField(sFieldName))
                    {
                        this._dictFieldTypes.Add(sFieldName, pField.Type);

                        // Rows are added one at a time as fields pass the filter, so iTargetRow
                        // counts the listed fields, not the field index.
                        dataGrid.RowCount = iTargetRow + 1;

                        dataGrid[0, iTargetRow].Value = sFieldName;
                        string sValue = "";
                        if (col[sFieldName] != null)
                        {
                            sValue = col[sFieldName];
                        }
                        dataGrid[1, iTargetRow].Value = sValue;
                        iTargetRow++;
                    }
                }

                feature.Delete();

                dataGrid.AutoResizeColumn(0);

                // Go ahead and update our tool too if we have changed this stuff to a new layer
                this.UpdateToolAttributes();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only rows with a non-empty value are sent, so the tool's collection holds just the
        /// fields the user filled in. It replaces the collection held by the tool rather than
        /// merging with it.
        /// </summary>
        private void UpdateToolAttributes()
        {
            if (_tool == null)
                return;

            NameValueCollection col = new NameValueCollection(this.dataGrid.RowCount);
            for (int i = 0; i < dataGrid.RowCount; i++)
            {
                if (dataGrid[1, i].Value != null && dataGrid[1, i].Value.ToString() != "")
                {
                    col.Add(dataGrid[0, i].Value.ToString(), dataGrid[1, i].Value.ToString());
                }

            }

            _tool.AttributeValues = col;
        }

        private bool IsUserEditableField(string sFieldName)
        {
            // The name is upper-cased so the match ignores case; "fid" and "Shape" are excluded
            // too.
            sFieldName = sFieldName.ToUpper();
            if (sFieldName == "FID" || sFieldName == "SHAPE")
            {
                return false;
            }            
            else
            {
                return true;
            }
        }

        private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UpdateToolAttributes();
        }

        private void linkNeedHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Resource.QuarteringToolNeedHelpDrafting);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;
                // CP_NOCLOSE_BUTTON is added to the existing class style bits rather than
                // replacing them.
                result.ClassStyle = result.ClassStyle | CP_NOCLOSE_BUTTON;
                return result;
            }
        }

        private void btnZoomSelection_Click(object sender, EventArgs e)
        {
            _tool.ZoomTo();
        }

        private void btnRegistration_Click(object sender, EventArgs e)
        {
            LorraVex.LicenseManager manager = new LorraVex.LicenseManager(); 

            manager.ShowRegistrationDialog(); 
        }

        /// <summary>
        /// A rejected value is cleared. Clearing raises CellValueChanged, which resends the
        /// attributes, so the tool no longer holds the rejected value. A null cell or a field
        /// missing from _dictFieldTypes throws and is ignored, leaving the value unchecked.
        /// </summary>
        private void dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Test fieldtype matching.
            try
            {
                string fieldName = dataGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
                string value = dataGrid.Rows[e.RowIndex].Cells[1].Value.ToString();

                esriFieldType fieldType = this._dictFieldTypes[fieldName];

                if (ArcUtil.VerifyFieldValue(fieldType, value) == false)
                {
                    MessageBox.Show("The value [" + value + "] is not valid for the fieldtype [" + fieldType.ToString() + "]");
                    dataGrid.Rows[e.RowIndex].Cells[1].Value = "";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// All six input handlers below refresh the preview on every change, so a partly typed
        /// amount previews with an empty description until it parses.
        /// </summary>
        private void listNSSide_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void listEWSide_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void lstNSUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void lstEWUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void txtNSAmount_TextChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void txtEWAmount_TextChanged(object sender, EventArgs e)
        {
            ShowPreview();
        }
    }
}
