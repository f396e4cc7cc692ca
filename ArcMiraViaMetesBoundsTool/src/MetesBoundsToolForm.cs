/*
 * Keeps a text box of calls and the tool's call collection in step in both directions. Typing
 * parses each non-blank line into a new collection and hands it to the tool, while the tool's
 * CallsChanged and ToolCleared events rewrite the text. The _applying flag stops each direction
 * from setting off the other. After every change the preview and the closure, perimeter and area
 * labels are rebuilt from the tool's calls, and the output combo follows the tool's OutputMode.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ArcMiraViaTools
{
    /// <summary>
    /// The tool's window: the calls as text, one call a line in the forms CallUtil reads, their
    /// preview with closure error, area and perimeter, the output type, and the tool's actions.
    /// A call's own dialog opens from the Edit button (the call at the caret) or its numbered
    /// marker in the preview.
    /// </summary>
    public class MetesBoundsToolForm : Form
    {
        private MetesBoundsTool _tool;
        private TextBox txtCalls;
        private MetesBoundsPreviewControl preview;
        private Label lblClosure;
        private Label lblArea;
        private Label lblPerimeter;
        private ComboBox cmbOutput;
        /// <summary>
        /// Set while the text is being read into the tool or written from it, so neither
        /// direction echoes back.
        /// </summary>
        private bool _applying;

        public MetesBoundsToolForm(MetesBoundsTool tool)
        {
            _tool = tool;
            InitializeComponent();
            _tool.CallsChanged += new EventHandler(this.tool_CallsChanged);
            _tool.ToolCleared += new EventHandler(this.tool_CallsChanged);
            _tool.SourceLayerChanged += new EventHandler(this.tool_SourceLayerChanged);
            tool_SourceLayerChanged(this, EventArgs.Empty);
            tool_CallsChanged(this, EventArgs.Empty);
        }

        private void tool_CallsChanged(object sender, EventArgs e)
        {
            if (!_applying)
            {
                _applying = true;
                // Skipped when the change came from the text box, so what the user is typing is
                // not replaced with the tool's own text; the preview still refreshes.
                txtCalls.Text = _tool.Calls.ToCallString();
                _applying = false;
            }
            UpdatePreview();
        }

        private void tool_SourceLayerChanged(object sender, EventArgs e)
        {
            cmbOutput.SelectedIndex = (int)_tool.OutputMode;
        }

        private void txtCalls_TextChanged(object sender, EventArgs e)
        {
            if (_applying)
                return;
            MetesBoundsCallCollection calls = new MetesBoundsCallCollection();
            foreach (string line in txtCalls.Lines)
            {
                // Blank lines are dropped, so line positions in the box differ from call indexes;
                // btnEdit_Click allows for this.
                if (line.Trim().Length > 0)
                    calls.Add(CallUtil.StringToCall(line.Trim()));
            }
            // The flag keeps the tool's CallsChanged from writing the text back. The finally block
            // clears it even if the setter throws.
            _applying = true;
            try
            {
                _tool.Calls = calls;
            }
            finally
            {
                _applying = false;
            }
        }

        private void UpdatePreview()
        {
            MetesBoundsFeature feat = null;
            try
            {
                // Any exception leaves feat null, and the labels then show "-".
                feat = MetesBoundsFeature.FromCalls(_tool.Calls, _tool.CallCoordinatesEPSG);
            }
            catch
            {
            }
            preview.OutputMode = _tool.OutputMode;
            preview.Feature = feat;
            lblClosure.Text = "Closure error: " + Length(feat == null ? double.NaN : feat.ClosureErrorMeter);
            lblPerimeter.Text = "Perimeter: " + Length(feat == null ? double.NaN : feat.PerimeterMeter);
            double sqm = feat == null ? double.NaN : feat.AreaSqMeter;
            lblArea.Text = "Area: " + (double.IsNaN(sqm) ? "-" :
                (sqm / MiraViaCommon.AreaUnit.GetAreaUnitByName("Acres").ToSqMeter).ToString("0.000") + " Acres");
        }

        private static string Length(double meters)
        {
            if (double.IsNaN(meters))
                return "-";
            return (meters / MiraViaCommon.LinearUnit.GetLinearUnitByName("Feet").ToMeter).ToString("0.00") + " Feet";
        }

        /// <summary>
        /// Opens the call's own dialog; an OK is given back to the tool so it redraws.
        /// </summary>
        private void EditCall(int index)
        {
            if (index < 0 || index >= _tool.Calls.Count)
                return;
            if (_tool.Calls[index].ShowUI() == DialogResult.OK)
                _tool.Calls = _tool.Calls;
        }

        /// <summary>
        /// Counts the call lines above the caret. A start the tool added in front of typed calls
        /// is not in the text, so the difference is added.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Example: lines "A", "", "B", "C" with the caret on the blank line give caretLine 1,
            // index 0 (the last call line at or above the caret) and callLines 3. If the tool
            // holds 4 calls, the call edited is 0 + 4 - 3 = 1. A caret above every call gives
            // index -1.
            int caretLine = txtCalls.Text.Substring(0, txtCalls.SelectionStart).Split('\n').Length - 1;
            string[] lines = txtCalls.Lines;
            int callLines = 0, index = -1;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                    continue;
                if (i <= caretLine)
                    index = callLines;
                callLines++;
            }
            EditCall(index + _tool.Calls.Count - callLines);
        }

        private void cmbOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo positions are cast straight to OutputType, so the items must stay in the
            // enum's order. The early return skips a redraw when tool_SourceLayerChanged sets the
            // index the tool already has.
            if (_tool.OutputMode == (MetesBoundsTool.OutputType)cmbOutput.SelectedIndex)
                return;
            _tool.OutputMode = (MetesBoundsTool.OutputType)cmbOutput.SelectedIndex;
            UpdatePreview();
            _tool.DrawPreview();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            string legal = _tool.Calls.ToLegalString();
            // Clipboard.SetText rejects an empty string, so nothing is copied when no legal text
            // was produced.
            if (legal.Length > 0)
                Clipboard.SetText(legal);
        }

        private void OpenMiraVia(object sender, EventArgs e)
        {
            Process.Start(Resource.MiraViaURL);
        }

        /// <summary>
        /// Closing only hides the window; the tool shows it again while it is current.
        /// </summary>
        private void MetesBoundsToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into hiding; closes for any other reason go
            // through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }

        private Button AddButton(string name, string text, int x, int y, EventHandler click)
        {
            Button btn = new Button();
            btn.Name = name;
            btn.Text = text;
            btn.Location = new Point(x, y);
            btn.Click += click;
            this.Controls.Add(btn);
            return btn;
        }

        private Label AddLabel(string text, int x, int y)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.AutoSize = true;
            lbl.Location = new Point(x, y);
            this.Controls.Add(lbl);
            return lbl;
        }

        private void InitializeComponent()
        {
            AddLabel("Calls (one call a line)", 12, 9);
            txtCalls = CallDialog.NewCallsBox();
            txtCalls.Location = new Point(12, 28);
            txtCalls.Size = new Size(300, 260);
            txtCalls.TextChanged += new EventHandler(this.txtCalls_TextChanged);
            this.Controls.Add(txtCalls);

            preview = new MetesBoundsPreviewControl();
            preview.Name = "preview";
            preview.BackColor = Color.White;
            preview.Location = new Point(324, 28);
            preview.Size = new Size(300, 260);
            preview.MouseUpLabel += new MetesBoundsPreviewControl.MouseLabelEvent(this.EditCall);
            this.Controls.Add(preview);

            AddButton("btnEdit", "Edit call...", 12, 296, this.btnEdit_Click);
            Button btnCopy = AddButton("btnCopy", "", 93, 296, this.btnCopy_Click);
            btnCopy.Image = Resource.Copy;
            btnCopy.Width = 30;
            lblClosure = AddLabel("", 324, 296);
            lblClosure.Name = "lblClosure";
            lblArea = AddLabel("", 324, 316);
            lblArea.Name = "lblArea";
            lblPerimeter = AddLabel("", 324, 336);

            AddLabel("Output", 12, 331);
            cmbOutput = new ComboBox();
            cmbOutput.Name = "cmbOutput";
            cmbOutput.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOutput.Items.AddRange(new object[] { "Polygon", "Polyline", "Point" });
            cmbOutput.Location = new Point(60, 328);
            cmbOutput.SelectedIndexChanged += new EventHandler(this.cmbOutput_SelectedIndexChanged);
            this.Controls.Add(cmbOutput);

            AddButton("btnSave", "Save", 12, 362, delegate { _tool.SaveFeature(); });
            AddButton("btnClear", "Clear", 93, 362, delegate { _tool.Clear(); });
            AddButton("btnZoom", "Zoom", 174, 362, delegate { _tool.ZoomTo(); });
            AddButton("btnAutoClose", "Auto-close", 255, 362, delegate { _tool.AutoClose(); });

            LinkLabel lnkLearn = new LinkLabel();
            lnkLearn.Text = Resource.MetesBoundsLearnClickDrag;
            lnkLearn.UseMnemonic = false;
            lnkLearn.AutoSize = true;
            lnkLearn.Location = new Point(12, 398);
            lnkLearn.LinkClicked += delegate { OpenMiraVia(null, null); };
            this.Controls.Add(lnkLearn);
            Label lblHelp = AddLabel(Resource.MetesBoundsNeedHelpDrafting.Replace("<br />", Environment.NewLine).Trim(), 12, 420);
            lblHelp.MaximumSize = new Size(520, 0);
            AddButton("btnSend", "Send", 549, 420, this.OpenMiraVia);

            this.ClientSize = new Size(636, 480);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Text = "Metes & Bounds";
            this.FormClosing += new FormClosingEventHandler(this.MetesBoundsToolForm_FormClosing);
        }
    }
}
