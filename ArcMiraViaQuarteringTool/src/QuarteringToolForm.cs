/*
 * Runs a dialog in which the user builds a text description of part of a selected section, from
 * quarter and half buttons and custom distances, and hands it to a QuarteringTool that draws a
 * preview, reports areas and saves the resulting polygon. Each change to the description box
 * passes through TextChanged into _tool.Legal and _tool.DrawPreview, and the tool's
 * BeforeComputation and AfterComputation events clear and then refill the acre labels. An
 * attribute grid is rebuilt from the fields of the current edit layer, keeps values the user typed
 * by matching field name, and publishes the non-empty ones to _tool.AttributeValues. Other tabs
 * mirror the tool's corner posts and cutting mode, and the two settings checkboxes write to both
 * the tool and a persisted configuration store. The tool must be assigned before any control value
 * is set, because those setters fire handlers that use it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;
using LorraVex;

namespace ArcMiraViaTools
{
    public partial class QuarteringToolForm : Form
    {
        /// <summary>
        /// OR-ed into the window class style by the CreateParams override near the end of the
        /// class.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;
        /// <summary>
        /// Maps each field name shown in the attribute grid to its geodatabase type, so CellEndEdit
        /// can check typed values. It is filled only by UpdateAttributes.
        /// </summary>
        private Dictionary<String, esriFieldType> _dictFieldTypes = new Dictionary<string, esriFieldType>();
        
        private QuarteringTool _tool;

        public QuarteringToolForm(QuarteringTool tool)
        {
            InitializeComponent();

            // These must run after InitializeComponent, because they fill combo boxes that it
            // creates.
            LoadSides();
            LoadUnits();

            // _tool is assigned before any control value is set below. Setting Checked or Text
            // fires handlers that read or write _tool, and they would fail if it were still null.
            _tool = tool;
            _tool.BeforeComputation += new EventHandler(_tool_BeforeComputation);
            _tool.AfterComputation += new EventHandler(_tool_AfterComputation);

            _tool.CornerPostsChanged += new EventHandler(_tool_CornerPostsChanged);
            _tool.SourceLayerChanged += new EventHandler(_tool_SourceLayerChanged);
            _tool.SelectedFeatureChanged += new EventHandler(_tool_SelectedFeatureChanged);

            // If the stored value is true, this fires chkNotifySave_CheckedChanged, which writes
            // the same value back to the tool and to configuration. A false value leaves the
            // unchecked default in place and fires nothing.
            chkNotifySave.Checked = _tool.NotifySave;
            chkUseSelectedAttributes.Checked = _tool.UseSelectedAttributes;

            // Fires txtDescription_TextChanged, so the tool receives "ALL" as its legal text and
            // draws a first preview while the form is being built.
            txtDescription.Text = "ALL";

            LorraVex.LicenseManager CLicense = new LorraVex.LicenseManager();

            // For a trial license, the remaining days are appended to the window title.
            if (CLicense.IsTrial())
            {
                this.Text = this.Text + " - Trial (" + CLicense.DaysLeft + " days left)";
            }
        }

        /// <summary>
        /// Runs only when the "use selected attributes" setting is on. The grid is rebuilt first,
        /// so its rows match the current edit layer. Then each field value of the selected feature
        /// is copied into the row whose name matches.
        /// </summary>
        void _tool_SelectedFeatureChanged(object sender, EventArgs e)
        {
            if (_tool.UseSelectedAttributes)
            {
                // The event carries the selected feature as its sender. Any other sender ends the
                // handler.
                IFeature f = sender as IFeature;
                if (f == null)
                    return;

                UpdateAttributes();

                // These names are compared case-sensitively. IsUserEditableField compares in upper
                // case instead.
                List<string> tBannedFields = new List<string>();
                tBannedFields.Add("FID");
                tBannedFields.Add("Shape");

                for (int i = 0; i < f.Fields.FieldCount; i++)
                {
                    try
                    {
                        IField field = f.Fields.get_Field(i);
                        String sName = field.Name;

                        // Skip any banned fields
                        if (tBannedFields.Contains(sName))
                            continue;

                        String sValue = f.get_Value(i).ToString();

                        // Linear search for the grid row with the same field name. Fields of the
                        // feature that have no row, such as non-editable ones, are ignored.
                        for (int j = 0; j < dataGrid.RowCount; j++)
                        {
                            if (dataGrid[0, j].Value.ToString() == sName)
                            {
                                dataGrid[1, j].Value = sValue;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                // Pushes the merged grid values to the tool in a single step, after the loop ends.
                UpdateToolAttributes();
            }
        }

        void _tool_SourceLayerChanged(object sender, EventArgs e)
        {
            // Skipped while the form is hidden. The grid is rebuilt anyway when the Attributes tab
            // is entered.
            if (this.Visible)
                UpdateAttributes();
        }

        void _tool_CornerPostsChanged(object sender, EventArgs e)
        {
            UpdateCornerPosts();
        }

        void _tool_AfterComputation(object sender, EventArgs e)
        {
            UpdateArea();
        }

        void _tool_BeforeComputation(object sender, EventArgs e)
        {
            ClearArea();
        }

        /// <summary>
        /// Gives callers outside the form the same work that TextChanged does: push the text,
        /// redraw, refresh the areas. It returns true in every case.
        /// </summary>
        public bool ShowPreview()
        {
            _tool.Legal = txtDescription.Text;

            _tool.DrawPreview();

            UpdateArea();
            return true;
        }

        private void LoadUnits()
        {
            listUnits.Items.Clear();
            listUnits.Items.Add("Acres");
            listUnits.Items.Add("Feet");
            // Index 0 selects "Acres". btnCustAdd_Click appends this text directly to the
            // distance.
            listUnits.SelectedIndex = 0;
        }

        private void LoadSides()
        {
            listSide.Items.Clear();
            listSide.Items.Add("N");
            listSide.Items.Add("S");
            listSide.Items.Add("E");
            listSide.Items.Add("W");
            listSide.SelectedIndex = 0;
        }

        /// <summary>
        /// Appends one description token, with these rules. With the description at "ALL", a new
        /// area token replaces it ("ALL" + "NW4" gives "NW4"), "LESS" gives "ALL LESS", and "AND"
        /// shows a message and changes nothing. Pressing "ALL" resets any text to "ALL". Anything
        /// else is joined with one space ("NW4" + "AND" gives "NW4 AND"; an empty box + "N2" gives
        /// "N2").
        /// </summary>
        private void AddCommand(String sCommand)
        {
            String sExisting = txtDescription.Text.Trim();

            // Check for the "ALL" command, which can't be combined with anything
            // except "LESS" at the end.
            String sExistingUp = txtDescription.Text.Trim().ToUpper();
            String sCommandUp = sCommand.ToUpper();

            string sDesc;
            // The comparison uses the trimmed, upper-cased text, so " all " also counts as the
            // whole section.
            if (sExistingUp == "ALL")
            {
                if (sCommandUp != "LESS" && sCommandUp != "AND")
                {
                    sDesc = sCommand;
                    // Setting Text also fires TextChanged, which redraws the preview. The
                    // UpdateArea call after it refreshes the labels again.
                    txtDescription.Text = sDesc;
                    this.UpdateArea();
                    return;
                }

                if (sCommandUp == "AND")
                {
                    MessageBox.Show("You are trying to add an \"AND\" clause to a description that covers the entire section");
                    return;
                }

                sDesc = "ALL LESS";
                txtDescription.Text = sDesc;
                this.UpdateArea();
                return;
            }
            
            if (sCommandUp == "ALL")
            {
                sDesc = "ALL";
                txtDescription.Text = sDesc;
                this.UpdateArea();
                return;
            }

            // If there is any text, add a space before appending to it
            if (sExisting.Length != 0)
            {
                sExisting += " ";
            }

            sDesc = sExisting + sCommand;
            txtDescription.Text = sDesc;
            this.UpdateArea();
        }

        private void btnNW4_Click(object sender, EventArgs e)
        {
            AddCommand("NW4");
        }

        private void btnN2_Click(object sender, EventArgs e)
        {
            AddCommand("N2");
        }

        private void btnNE4_Click(object sender, EventArgs e)
        {
            AddCommand("NE4");
        }

        private void btnW2_Click(object sender, EventArgs e)
        {
            AddCommand("W2");
        }

        private void btnE2_Click(object sender, EventArgs e)
        {
            AddCommand("E2");
        }

        private void btnSW4_Click(object sender, EventArgs e)
        {
            AddCommand("SW4");
        }

        private void btnS2_Click(object sender, EventArgs e)
        {
            AddCommand("S2");
        }

        private void btnSE4_Click(object sender, EventArgs e)
        {
            AddCommand("SE4");
        }

        private void btnNW2_Click(object sender, EventArgs e)
        {
            AddCommand("NW2");
        }

        private void btnNE2_Click(object sender, EventArgs e)
        {
            AddCommand("NE2");
        }

        private void btnSW2_Click(object sender, EventArgs e)
        {
            AddCommand("SW2");
        }

        private void btnSE2_Click(object sender, EventArgs e)
        {
            AddCommand("SE2");
        }

        private void btnAnd_Click(object sender, EventArgs e)
        {
            AddCommand("AND");
        }

        private void btnLess_Click(object sender, EventArgs e)
        {
            AddCommand("LESS");
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            AddCommand("ALL");
        }

        /// <summary>
        /// Builds a token from side, amount and unit with no separators. Side "N", amount "10" and
        /// unit "Acres" give "N10Acres".
        /// </summary>
        private void btnCustAdd_Click(object sender, EventArgs e)
        {
            String sDir = listSide.Text;

            try
            {
                // This will throw an exception if the text is not a numeric string
                double.Parse(txtAmount.Text);

                // Catch a blank entry
                if (txtAmount.Text.Trim() == "")
                    throw null;
            }
            catch (Exception)
            {
                // Shown when the amount cannot be parsed as a double.
                MessageBox.Show("Enter a numeric value for the distance");
                return;
            }

            sDir += txtAmount.Text.Trim() + listUnits.Text;
            AddCommand(sDir);
        }

        /// <summary>
        /// Resets the description, and through TextChanged the preview. The button is hidden in the
        /// designer.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtDescription.Text = "ALL";
        }

        /// <summary>
        /// An empty box passes. Text that is not numeric cancels validation, which keeps focus in
        /// the box until it is corrected.
        /// </summary>
        private void txtAmount_Validating(object sender, CancelEventArgs ce)
        {
            try
            {
                if (txtAmount.Text != "")
                {
                    // Make sure txtAmount contains a number
                    double.Parse(txtAmount.Text);
                }
            }
            catch (Exception)
            {
                ce.Cancel = true;
                MessageBox.Show("Please Enter Numeric Value");
            }
        }

        /// <summary>
        /// Saving needs three things: at least one selected feature, a true result from
        /// CreateFeatureFromSelection, and a non-null output polygon. Each failure shows a message
        /// and leaves the description unchanged.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            IPolygon pResultPoly = null;
            if (_tool.SelectedFeatureCount > 0)
            {

                if(_tool.CreateFeatureFromSelection(txtDescription.Text, out pResultPoly))
                {
                    if (pResultPoly != null)
                    {
                        _tool.SaveGeometry(pResultPoly, txtDescription.Text);

                        // After a save, the description goes back to "ALL", and TextChanged
                        // redraws the preview for the whole section.
                        txtDescription.Text = "ALL";
                        UpdateArea();
                    }
                    else
                    {
                        MessageBox.Show("The current description does not create a valid feature.");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("The current description does not create a valid feature.");
                    return;
                }
            }
            else
            {
                MessageBox.Show("Please select a section to apply the description to.");
                return;
            }
        }

        /// <summary>
        /// The tool's areas are divided by 43560 to give acres. A result of 87120 gives 2, shown as
        /// "2 ac.". Because the "#.##" format has no leading zero, 21780 gives ".5 ac.", and 0
        /// gives " ac.".
        /// </summary>
        private void UpdateArea()
        {
            // Compute the area in acres (43560ft^2 per acre)
            double dblResulting = _tool.ResultArea / 43560;
            double dblSelected = _tool.SelectedArea / 43560;

            lblResultingArea.Text = String.Format("{0:#.##}", dblResulting) + " ac.";
            lblSelectedArea.Text = String.Format("{0:#.##}", dblSelected) + " ac.";
        }

        /// <summary>
        /// Called from BeforeComputation, so the labels stay blank until AfterComputation fills
        /// them again.
        /// </summary>
        private void ClearArea()
        {
            lblResultingArea.Text = "";
            lblSelectedArea.Text = "";
        }

        /// <summary>
        /// This is the single path by which the description reaches the tool. Each edit, whether
        /// typed or set in code, updates Legal, redraws the preview and refreshes the areas.
        /// </summary>
        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            _tool.Legal = txtDescription.Text;

            _tool.DrawPreview();
            UpdateArea();
        }

        private void linkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a string opens it through the shell's default handler.
            Process.Start(Resource.MiraViaURL);
        }

        private void tabAbout_Click(object sender, EventArgs e)
        {

        }

        private void tabDescription_Click(object sender, EventArgs e)
        {

        }

        private void QuarteringToolForm_Load(object sender, EventArgs e)
        {
            // Shows the version number of the assembly this form belongs to.
            lblVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// With auto calculation on, the corner coordinate boxes and pointer links are disabled,
        /// and with it off they are enabled. UpdateCornerPosts fires this handler whenever it
        /// changes the check state.
        /// </summary>
        private void checkAuto_CheckedChanged(object sender, EventArgs e)
        {
            bool bChecked = checkAuto.Checked;

            linkLL.Enabled = !bChecked;
            linkLR.Enabled = !bChecked;
            linkUL.Enabled = !bChecked;
            linkUR.Enabled = !bChecked;

            txtLLX.Enabled = !bChecked;
            txtLLY.Enabled = !bChecked;
            txtLRX.Enabled = !bChecked;
            txtLRY.Enabled = !bChecked;
            txtULX.Enabled = !bChecked;
            txtULY.Enabled = !bChecked;
            txtURX.Enabled = !bChecked;
            txtURY.Enabled = !bChecked;
        }

        private void linkUL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkUR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkLL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkLR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void tabCornerPosts_Click(object sender, EventArgs e)
        {

        }

        private void tabCornerPosts_Enter(object sender, EventArgs e)
        {
            UpdateCornerPosts();
        }

        /// <summary>
        /// Mirrors the tool's corner posts into the text boxes. The checkbox is always disabled
        /// here, so the user can see the tool's setting but not change it from this tab.
        /// </summary>
        private void UpdateCornerPosts()
        {
            checkAuto.Checked = _tool.AutoCalculateCornerPosts;
            checkAuto.Enabled = false;

            CornerInfo ci = _tool.CornerPosts;

            // Only LowerLeft is tested, and it decides for all four corners whether values are
            // shown.
            if (!ci.LowerLeft.IsEmpty)
            {
                // The "#.####" format keeps up to four decimals and drops trailing zeros, so
                // 1234.5 shows as "1234.5".
                txtLLX.Text = String.Format("{0:#.####}", ci.LowerLeft.X);
                txtLLY.Text = String.Format("{0:#.####}", ci.LowerLeft.Y);

                txtLRX.Text = String.Format("{0:#.####}", ci.LowerRight.X);
                txtLRY.Text = String.Format("{0:#.####}", ci.LowerRight.Y);

                txtULX.Text = String.Format("{0:#.####}", ci.UpperLeft.X);
                txtULY.Text = String.Format("{0:#.####}", ci.UpperLeft.Y);

                txtURX.Text = String.Format("{0:#.####}", ci.UpperRight.X);
                txtURY.Text = String.Format("{0:#.####}", ci.UpperRight.Y);
            }
            else
            {
                // With "#.####", a zero formats as an empty string, so this branch leaves every
                // box blank.
                txtLLX.Text = String.Format("{0:#.####}", 0);
                txtLLY.Text = String.Format("{0:#.####}", 0);
                txtLRX.Text = String.Format("{0:#.####}", 0);
                txtLRY.Text = String.Format("{0:#.####}", 0);
                txtULX.Text = String.Format("{0:#.####}", 0);
                txtULY.Text = String.Format("{0:#.####}", 0);
                txtURX.Text = String.Format("{0:#.####}", 0);
                txtURY.Text = String.Format("{0:#.####}", 0);
            }
        }

        private void tabAttributes_Enter(object sender, EventArgs e)
        {
            UpdateAttributes();
        }

        /// <summary>
        /// Restores the two designer columns whenever the grid does not have exactly two columns.
        /// </summary>
        private void InitGrid()
        {
            dataGrid.Columns.Clear();
            dataGrid.Columns.AddRange(new DataGridViewColumn[] { AttributeName, AttributeValue });
        }

        #region Attributes
        private void LogError(string message)
        {
            Log.AddEntry("QuarteringTool: " + message);
        }

        /// <summary>
        /// Rebuilds the attribute grid from the fields of the current edit layer and keeps values
        /// already typed, matched by field name. To read the field list, it creates a scratch
        /// feature in the layer's feature class and deletes it once the list is read. Any exception
        /// ends the rebuild silently.
        /// </summary>
        private void UpdateAttributes()
        {
            try
            {
                if (dataGrid == null)
                    LogError("Data grid is null");

                if (dataGrid.ColumnCount != 2)
                    InitGrid();

                _dictFieldTypes.Clear();
                // Saves the name and value of each row that has a value before the rows are
                // cleared, so switching layers or tabs does not lose input.
                NameValueCollection nvcPreserved = new NameValueCollection(dataGrid.RowCount);
                int i;
                try
                {
                    for (i = 0; i < dataGrid.RowCount; i++)
                    {
                        if (dataGrid[1, i].Value != null)
                            nvcPreserved.Add(dataGrid[0, i].Value.ToString(), dataGrid[1, i].Value.ToString());
                    }
                }
                catch { }

                IEditLayers ed = (IEditLayers)_tool.Editor;

                if (ed == null)
                    LogError("Editor return null for edit layers");

                // With no edit layer there are no fields to list: the rows and typed values stay.
                if (ed?.CurrentLayer == null)
                    return;

                // Rows are cleared only once an edit layer is known to exist.
                dataGrid.RowCount = 0;

                IFeature feat = ed.CurrentLayer.FeatureClass.CreateFeature();

                int newRowCounter = 0;

                for (int i2 = 0; i2 < feat.Fields.FieldCount; i2++)
                {
                    IField field = feat.Fields.get_Field(i2);
                    String sName = field.Name;
                    if (field.Editable == false)
                        continue;

                    // Binary, geometry, identifier, raster and XML fields cannot be typed as plain
                    // text in the grid, so they are left out.
                    if (field.Type == esriFieldType.esriFieldTypeBlob ||
                     field.Type == esriFieldType.esriFieldTypeGeometry ||
                     field.Type == esriFieldType.esriFieldTypeGlobalID ||
                     field.Type == esriFieldType.esriFieldTypeGUID ||
                     field.Type == esriFieldType.esriFieldTypeOID ||
                     field.Type == esriFieldType.esriFieldTypeRaster ||
                     field.Type == esriFieldType.esriFieldTypeXML)
                    {
                        continue;
                    }

                    if (!IsUserEditableField(sName))
                        continue;

                    try
                    {
                        // Add throws on a duplicate name. The catch then skips that row, and
                        // newRowCounter does not advance.
                        _dictFieldTypes.Add(sName, field.Type);

                        dataGrid.RowCount = newRowCounter + 1;
                        dataGrid[0, newRowCounter].Value = sName;

                        string sValue = "";
                        if (nvcPreserved[sName] != null)
                            sValue = nvcPreserved[sName];

                        dataGrid[1, newRowCounter].Value = sValue;

                        newRowCounter++;
                    }
                    catch (Exception)
                    {
                    }

                }
                // Removes the scratch feature whose only purpose was to expose the field list.
                feat.Delete();
                dataGrid.AutoResizeColumn(0);
                UpdateToolAttributes();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the tool's whole attribute collection with the rows whose value is non-empty.
        /// Cleared cells are therefore dropped, not sent as empty strings.
        /// </summary>
        private void UpdateToolAttributes()
        {
            if (_tool == null) return;
            if (dataGrid != null)
            {
                NameValueCollection nvcNew = new NameValueCollection(dataGrid.RowCount);
                for (int i = 0; i < dataGrid.RowCount; i++)
                {
                    if (dataGrid[1, i].Value != null && dataGrid[1, i].Value.ToString() != "")
                        nvcNew.Add(dataGrid[0, i].Value.ToString(), dataGrid[1, i].Value.ToString());
                }
                _tool.AttributeValues = nvcNew;
            }
        }

        /// <summary>
        /// Compares in upper case, so "fid", "Shape" and "SHAPE" are all rejected.
        /// </summary>
        private bool IsUserEditableField(String sFieldName)
        {
            sFieldName = sFieldName.ToUpper();
            if (sFieldName == "FID" ||
                sFieldName == "SHAPE")
                return false;

            return true;
        }
        #endregion Attributes

        /// <summary>
        /// Fires for each cell change, including the reset to "" in CellEndEdit, so the tool always
        /// holds the grid's current values.
        /// </summary>
        private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UpdateToolAttributes();
        }

        private void linkNeedHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Resource.QuarteringToolNeedHelpDrafting);
        }

        protected override CreateParams CreateParams
        {
            // This will cause the X in the top right to be grayed out!
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the no-close class style, which disables the title bar close button.
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                return cp;
            }
        }

        private void btnZoomSelection_Click(object sender, EventArgs e)
        {
            _tool.ZoomTo();
        }

        private void btnRegistration_Click(object sender, EventArgs e)
        {
            LorraVex.LicenseManager t = new LorraVex.LicenseManager();
            t.ShowRegistrationDialog();
        }

        /// <summary>
        /// Checks the edited value against the field type stored by UpdateAttributes. An invalid
        /// value shows a message and is cleared. A null cell or an unknown field name throws, and
        /// the catch skips the check.
        /// </summary>
        private void dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                String sFieldName = dataGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
                String sFieldValue = dataGrid.Rows[e.RowIndex].Cells[1].Value.ToString();

                esriFieldType fieldType = _dictFieldTypes[sFieldName];

                if (!ArcUtil.VerifyFieldValue(fieldType, sFieldValue))
                {
                    MessageBox.Show("The value [" + sFieldValue + "] is not valid for the fieldtype [" + fieldType.ToString() + "]");
                    dataGrid.Rows[e.RowIndex].Cells[1].Value = "";
                }
            }
            catch
            {
            }
        }

        private void tabControl1_Click(object sender, EventArgs e)
        {
            // Sets the combo from the tool's mode. The index values follow the item order in the
            // designer: 1 SE, 2 SW, 3 NE, 4 NW, 5 N, 6 S, 7 E, 8 W. Setting SelectedIndex fires
            // cmbCutMode_SelectedIndexChanged, which writes the same mode back, so the two
            // switches must stay mirror images.
            switch (_tool.CuttingMode)
            {
                case QuarteringTool.CuttingModeEnum.Equal:
                    cmbCutMode.SelectedIndex = 0;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640NE:
                    cmbCutMode.SelectedIndex = 3;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640NW:
                    cmbCutMode.SelectedIndex = 4;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640SE:
                    cmbCutMode.SelectedIndex = 1;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640SW:
                    cmbCutMode.SelectedIndex = 2;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640N:
                    cmbCutMode.SelectedIndex = 5;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640S:
                    cmbCutMode.SelectedIndex = 6;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640E:
                    cmbCutMode.SelectedIndex = 7;
                    break;
                case QuarteringTool.CuttingModeEnum.Rule2640W:
                    cmbCutMode.SelectedIndex = 8;
                    break;
            }
        }

        private void cmbCutMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iCutMode = cmbCutMode.SelectedIndex;
            // Index -1, with nothing selected, matches no case and leaves the tool's mode
            // unchanged.
            switch (iCutMode)
            {
                case 0:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Equal;
                    break;
                case 3:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640NE;
                    break;
                case 4:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640NW;
                    break;
                case 1:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640SE;
                    break;
                case 2:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640SW;
                    break;
                case 5:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640N;
                    break;
                case 6:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640S;
                    break;
                case 7:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640E;
                    break;
                case 8:
                    _tool.CuttingMode = QuarteringTool.CuttingModeEnum.Rule2640W;
                    break;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
        }

        private void chkNotifySave_CheckedChanged(object sender, EventArgs e)
        {
            // Updates the tool and persists the setting under "QT_SaveNotify". The constructor can
            // also trigger this when it loads a true value.
            _tool.NotifySave = chkNotifySave.Checked;
            MiraViaCommon.Configuration.SetValue("QT_SaveNotify", _tool.NotifySave);
        }

        private void chkUseSelectedAttributes_CheckedChanged(object sender, EventArgs e)
        {
            // Updates the tool and persists the setting under "QT_UseSelectedAttributes".
            // _tool_SelectedFeatureChanged reads this flag each time the selection changes.
            _tool.UseSelectedAttributes = chkUseSelectedAttributes.Checked;
            MiraViaCommon.Configuration.SetValue("QT_UseSelectedAttributes", _tool.UseSelectedAttributes);
        }
    }
}
