/*
 * Builds simple edit dialogs stacked top to bottom. Subclasses add rows with AddRow, AddWide or
 * AddBearingRows, then call AddButtons last, because each add moves the shared _nextRow cursor
 * down and AddButtons sizes the form from it. Values are checked through Check, which marks each
 * bad box on one ErrorProvider. OK runs ValidateData and calls SaveValues only when it passes, so
 * a subclass writes to its object only after every box has been checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ArcMiraViaTools
{
    /// <summary>
    /// The plain layout the call dialogs share: labelled rows, the quadrant bearing rows, and OK
    /// (which validates, then saves into the object being edited) and Cancel, as CurveCallForm does.
    /// </summary>
    public class CallDialog : Form
    {
        protected ErrorProvider errorProvider = new ErrorProvider();
        protected ComboBox cmbDirection;
        protected TextBox txtDegrees;
        protected TextBox txtMinutes;
        protected TextBox txtSeconds;
        protected ComboBox cmbBearing;
        /// <summary>
        /// Top of the next row in client pixels. It starts 12 from the top and only grows: by 28
        /// for each labelled row, and by a wide control's height plus 8.
        /// </summary>
        private int _nextRow = 12;

        protected CallDialog(string title)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            // Ties the provider to this form so its error icons appear beside the checked
            // controls.
            this.errorProvider.ContainerControl = this;
        }

        /// <summary>
        /// Puts the label at x 12 and the control at x 110, 150 wide, with the label 3 lower to
        /// line up with the control's text. Example: the first row puts the control at y 12 and its
        /// label at y 15, and the next row starts at y 40.
        /// </summary>
        protected T AddRow<T>(string label, T control) where T : Control
        {
            Label lbl = new Label();
            lbl.Text = label;
            lbl.AutoSize = true;
            lbl.Location = new Point(12, _nextRow + 3);
            control.Location = new Point(110, _nextRow);
            control.Width = 150;
            this.Controls.Add(lbl);
            this.Controls.Add(control);
            _nextRow += 28;
            return control;
        }

        /// <summary>
        /// A control across the whole width, such as a box of call text.
        /// </summary>
        protected T AddWide<T>(T control, int height) where T : Control
        {
            control.Location = new Point(12, _nextRow);
            control.Size = new Size(264, height);
            this.Controls.Add(control);
            // A width of 264 fills the 290 client width, leaving 12 on the left and 14 on the
            // right; the extra 8 is the gap before the next row.
            _nextRow += height + 8;
            return control;
        }

        /// <summary>
        /// A box for call text, one call a line.
        /// </summary>
        internal static TextBox NewCallsBox()
        {
            TextBox txt = new TextBox();
            txt.Name = "txtCalls";
            txt.Multiline = true;
            txt.AcceptsReturn = true;
            txt.ScrollBars = ScrollBars.Both;
            txt.WordWrap = false;
            return txt;
        }

        protected static ComboBox NewList(params string[] items)
        {
            ComboBox cmb = new ComboBox();
            // DropDownList allows only the listed items, so SelectedIndex maps straight to a
            // value. When the list has items, the first is selected, so Direction and Bearing read
            // North and East by default.
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Items.AddRange(items);
            if (items.Length > 0)
                cmb.SelectedIndex = 0;
            return cmb;
        }

        /// <summary>
        /// North/South, degrees, minutes, seconds, East/West: the parts of a quadrant bearing.
        /// </summary>
        protected void AddBearingRows()
        {
            cmbDirection = AddRow("Direction", NewList("North", "South"));
            txtDegrees = AddRow("Degrees", new TextBox());
            txtMinutes = AddRow("Minutes", new TextBox());
            txtSeconds = AddRow("Seconds", new TextBox());
            cmbBearing = AddRow("Bearing", NewList("East", "West"));
        }

        protected void LoadBearing(DirectionBearingCall.DirectionType direction, int degrees, int minutes, double seconds, DirectionBearingCall.BearingType bearing)
        {
            // Index 0 is North, and for the bearing 0 is East, in the order AddBearingRows lists
            // them; the Direction and Bearing getters read back with the same mapping.
            cmbDirection.SelectedIndex = direction == DirectionBearingCall.DirectionType.North ? 0 : 1;
            txtDegrees.Text = degrees.ToString();
            txtMinutes.Text = minutes.ToString();
            txtSeconds.Text = seconds.ToString();
            cmbBearing.SelectedIndex = bearing == DirectionBearingCall.BearingType.East ? 0 : 1;
        }

        protected DirectionBearingCall.DirectionType Direction
        {
            // Any index other than 0 reads as South (and as West below), including -1 when nothing
            // is selected.
            get { return cmbDirection.SelectedIndex == 0 ? DirectionBearingCall.DirectionType.North : DirectionBearingCall.DirectionType.South; }
        }

        protected DirectionBearingCall.BearingType Bearing
        {
            get { return cmbBearing.SelectedIndex == 0 ? DirectionBearingCall.BearingType.East : DirectionBearingCall.BearingType.West; }
        }

        /// <summary>
        /// A quadrant angle is 0 to 90 degrees, with minutes 0 to 59 and seconds below 60.
        /// </summary>
        protected bool ValidateBearing(out int degrees, out int minutes, out double seconds)
        {
            bool ok = true;
            minutes = 0;
            seconds = 0;
            // &= evaluates all three checks instead of stopping at the first failure, so one OK
            // marks every bad box.
            ok &= Check(txtDegrees, int.TryParse(txtDegrees.Text, out degrees) && degrees >= 0 && degrees <= 90, "Please enter degrees between 0 and 90");
            ok &= Check(txtMinutes, int.TryParse(txtMinutes.Text, out minutes) && minutes >= 0 && minutes < 60, "Please enter minutes between 0 and 59");
            ok &= Check(txtSeconds, double.TryParse(txtSeconds.Text, out seconds) && seconds >= 0 && seconds < 60, "Please enter seconds below 60");
            return ok;
        }

        protected bool Check(Control control, bool valid, string message)
        {
            // An empty message clears a mark left by an earlier failed OK.
            this.errorProvider.SetError(control, valid ? "" : message);
            return valid;
        }

        /// <summary>
        /// Adds OK and Cancel below the rows and sizes the form to fit them.
        /// </summary>
        protected void AddButtons()
        {
            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            // The buttons go 8 below the last row, and the client height adds 44 to make room for
            // them.
            btnOK.Location = new Point(104, _nextRow + 8);
            btnOK.Click += new EventHandler(this.btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            // Cancel closes the dialog through its DialogResult without running any check. OK has
            // no DialogResult, so its handler can keep the dialog open when validation fails.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(185, _nextRow + 8);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(290, _nextRow + 44);
        }

        protected virtual bool ValidateData()
        {
            return true;
        }

        protected virtual void SaveValues()
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SaveValues runs only after validation has passed, so it may use plain Parse on the
            // boxes; if validation fails, the dialog stays open with its marks showing.
            if (this.ValidateData())
            {
                this.SaveValues();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
