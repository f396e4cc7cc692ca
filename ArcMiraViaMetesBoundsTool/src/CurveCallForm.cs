/*
 * Edits one CurveCall in a modal dialog that can describe a curve by arc length, by delta angle or
 * by chord. The constructor builds the controls, sets default selections, then copies the call's
 * fields into the panel that matches its curve type. The Load handler then stacks the three panels
 * in one holder, so the type combo alone decides which one shows. On OK, ValidateData checks the
 * fields of the selected type and flags bad ones beside their labels, and only then does
 * SaveValues write them back into the same CurveCall. Tangents and chords are edited in child
 * dialogs and carried back as text in read-only boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ArcMiraViaMetesBoundsTool;

namespace ArcMiraViaTools
{
    /// <summary>
    /// The form returns nothing beyond its DialogResult; the caller reads the edited values from
    /// the CurveCall it passed in, which holds saved changes only when the result is OK.
    /// </summary>
    public class CurveCallForm : Form
    {
        /// <summary>
        /// The call being edited. LoadValues reads it, and SaveValues overwrites its fields in
        /// place rather than building a new call.
        /// </summary>
        private CurveCall _call = null;

        /// <summary>
        /// Owns the error provider, so Dispose releases it through this container.
        /// </summary>
        private IContainer components;
        private Panel pnlForm;
        private Button btnOK;
        private Button btnCancel;
        private Panel pnlCurveChord;
        /// <summary>
        /// Shows validation messages next to the field labels, not next to the text boxes.
        /// </summary>
        private ErrorProvider errorProvider;
        private Label lblType;
        private ComboBox cmbType;
        private Button btnChord;
        private TextBox txtChord;
        private Label lblChord;
        private ComboBox cmbRadiusUnitsChord;
        private TextBox txtRadiusChord;
        private Label lblRadiusChord;
        private Label lblDirectionChord;
        private ComboBox cmbCurveDirectionChord;
        private Panel pnlCurveDelta;
        private Button btnTangentDelta;
        private TextBox txtTangentDelta;
        private CheckBox cbTangentDelta;
        private TextBox txtDelta;
        private Label lblDelta;
        private ComboBox cmbRadiusUnitsDelta;
        private TextBox txtRadiusDelta;
        private Label lblRadiusDelta;
        private Label lblDirectionDelta;
        private ComboBox cmbCurveDirectionDelta;
        private Panel pnlCurveArc;
        private Button btnTangentArc;
        private TextBox txtTangentArc;
        private CheckBox cbTangentArc;
        private ComboBox cmbArcLengthUnits;
        private TextBox txtArcLength;
        private Label lblArcLength;
        private ComboBox cmbRadiusUnitsArc;
        private TextBox txtRadiusArc;
        private Label lblRadiusArc;
        private Label lblDirectionArc;
        private ComboBox cmbCurveDirectionArc;
        /// <summary>
        /// A fixed area inside pnlForm where CurveCallForm_Load stacks the three curve panels on
        /// top of one another.
        /// </summary>
        private Panel pnlHolder;
        /// <summary>
        /// Mirrors CurveCall.Hidden; it sits outside the curve panels and is loaded and saved for
        /// every curve type.
        /// </summary>
        private CheckBox chkHidden;
       
        public CurveCallForm(CurveCall call)
        {
            // _call must not be null, because LoadValues reads it right away.
            _call = call;
            // InitializeComponent must come first, because SetDefaults and LoadValues use the
            // controls it creates.
            this.InitializeComponent();
            // Defaults come before loading, so the panels of the two types the call does not use
            // still have selections if the user switches to them. SaveValues calls
            // SelectedItem.ToString() on those combos, which throws when nothing is selected.
            this.SetDefaults();
            this.LoadValues();
        }

        /// <summary>
        /// Gives every combo a selection, so a new form opens on Arc Length with the first
        /// direction and the first unit of each list chosen.
        /// </summary>
        private void SetDefaults()
        {
            MiraViaCommon.LinearUnit.FillControl(this.cmbArcLengthUnits, "Feet");
            MiraViaCommon.LinearUnit.FillControl(this.cmbRadiusUnitsArc, "Feet");
            MiraViaCommon.LinearUnit.FillControl(this.cmbRadiusUnitsChord, "Feet");
            MiraViaCommon.LinearUnit.FillControl(this.cmbRadiusUnitsDelta, "Feet");

            // Moving from no selection to index 0 raises cmbType_SelectedIndexChanged, which shows
            // the arc panel and hides the other two.
            this.cmbType.SelectedIndex = 0;
            this.cmbArcLengthUnits.SelectedIndex = 0;
            this.cmbCurveDirectionArc.SelectedIndex = 0;
            this.cmbCurveDirectionDelta.SelectedIndex = 0;
            this.cmbCurveDirectionChord.SelectedIndex = 0;
            this.cmbRadiusUnitsArc.SelectedIndex = 0;
            this.cmbRadiusUnitsChord.SelectedIndex = 0;
            this.cmbRadiusUnitsDelta.SelectedIndex = 0;
            this.chkHidden.Checked = false;
        }

        /// <summary>
        /// Fills only the panel of the call's own curve type; the other panels keep the values from
        /// SetDefaults.
        /// </summary>
        private void LoadValues()
        {
            // CheckedChanged fires only when a box's state actually changes. A tangent box that
            // stays unchecked raises no event, so this call sets the initial button state.
            this.UpdateButtons();

            // Hidden is loaded for every curve type, before the switch.
            this.chkHidden.Checked = _call.Hidden;

            // Setting cmbType.SelectedIndex raises cmbType_SelectedIndexChanged, which shows the
            // matching panel. SetDefaults already selected index 0, so re-selecting "Arc Length"
            // raises no event, but the panel was shown then.
            switch (_call.Curve)
            {
                case CurveCall.CurveType.ArcLength:
                    // The fields are filled before the type is selected, so the panel already
                    // holds the call's values when the event makes it visible.
                    this.LoadValues_ArcLength();
                    // These literals must match the cmbType items and the case labels in
                    // SaveValues, ValidateData and cmbType_SelectedIndexChanged.
                    this.cmbType.SelectedIndex = this.cmbType.FindStringExact("Arc Length");
                    break;

                case CurveCall.CurveType.Delta:
                    this.LoadValues_Delta();
                    // Delta is item 1, so this changes the selection, and the event hides the arc
                    // panel and shows the delta panel.
                    this.cmbType.SelectedIndex = this.cmbType.FindStringExact("Delta");
                    break;

                case CurveCall.CurveType.Chord:
                    this.LoadValues_Chord();
                    this.cmbType.SelectedIndex = this.cmbType.FindStringExact("Chord");
                    break;

                // An unmatched curve type loads no fields and leaves the form on its defaults,
                // showing the Arc Length panel.
                default:
                    break; 
            }
        }

        /// <summary>
        /// Numbers are shown with double.ToString, which uses the current culture, as does the
        /// double.TryParse that reads them back in SaveValues_ArcLength, so a value survives the
        /// round trip unchanged.
        /// </summary>
        private void LoadValues_ArcLength() 
        {
            // This matches the enum name against the item text, so the items must read exactly
            // "Left" and "Right".
            this.cmbCurveDirectionArc.SelectedItem = _call.Direction.ToString();
            this.txtRadiusArc.Text = _call.Radius.ToString();
            // FindStringExact returns -1 when the stored unit name is not in the list, which
            // leaves the combo with no selection.
            this.cmbRadiusUnitsArc.SelectedIndex = this.cmbRadiusUnitsArc.FindStringExact(_call.Units);
            this.txtArcLength.Text = _call.ArcLength.ToString();
            this.cmbArcLengthUnits.SelectedIndex = this.cmbArcLengthUnits.FindStringExact(_call.ArcUnits);

            // A null Tangent means the call has no tangent; the box and text are cleared to match.
            if (_call.Tangent != null)
            {
                this.cbTangentArc.Checked = true;
                this.txtTangentArc.Text = _call.Tangent.ToString();
            }
            else
            {
                this.cbTangentArc.Checked = false;
                this.txtTangentArc.Text = "";
            }
        }

        /// <summary>
        /// Delta is shown as a plain number, so an angle entered in DMS form comes back in its
        /// decimal form, for example 12.5 rather than 12 degrees 30 minutes.
        /// </summary>
        private void LoadValues_Delta()
        {
            this.cmbCurveDirectionDelta.SelectedItem = _call.Direction.ToString();
            this.txtRadiusDelta.Text = _call.Radius.ToString();
            this.cmbRadiusUnitsDelta.SelectedIndex = this.cmbRadiusUnitsArc.FindStringExact(_call.Units);
            this.txtDelta.Text = _call.Delta.ToString();

            if (_call.Tangent != null)
            {
                this.cbTangentDelta.Checked = true;
                this.txtTangentDelta.Text = _call.Tangent.ToString();
            }
            else
            {
                this.cbTangentDelta.Checked = false;
                this.txtTangentDelta.Text = "";
            }
        }

        /// <summary>
        /// The chord panel has no tangent, so only direction, radius, units and the chord text are
        /// loaded.
        /// </summary>
        private void LoadValues_Chord()
        {
            this.cmbCurveDirectionChord.SelectedItem = _call.Direction.ToString();
            this.txtRadiusChord.Text = _call.Radius.ToString();
            this.cmbRadiusUnitsChord.SelectedIndex = this.cmbRadiusUnitsArc.FindStringExact(_call.Units);
            string chord = "";
            // CallToString fills chord through its ref argument. This line needs _call.Chord to be
            // non-null, because a method is called on it.
            _call.Chord.CallToString(ref chord);

            this.txtChord.Text = chord;
        }

        /// <summary>
        /// This runs only after ValidateData passes in btnOK_Click, so the fallbacks of 0 below
        /// apply only to input that validation let through but the parse here rejects.
        /// </summary>
        private bool SaveValues()
        {
            // Any exception is shown to the user, and false keeps the dialog open.
            try
            {
                // Hidden is written before the type switch, so it is saved for every type, and it
                // stays written even if a later step throws.
                _call.Hidden = this.chkHidden.Checked;

                // The selected type decides which panel's fields are saved; fields on the other
                // two panels are not written to the call.
                switch (this.cmbType.SelectedItem.ToString())
                {
                    case "Arc Length":
                        this.SaveValues_ArcLength();
                        break;
                    case "Delta":
                        this.SaveValues_Delta();
                        break;
                    case "Chord":
                        this.SaveValues_Chord();
                        break;
                    default:
                        // ValidateData already returns false for an unmatched type, so this branch
                        // is not reached through btnOK_Click.
                        MessageBox.Show("Unknown call type");
                        break; 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
                return false;
            }
            return true;
        }

        private void SaveValues_ArcLength() 
        {
            // Writes go straight into the object given to the constructor. No copy is kept to
            // restore if saving stops partway.
            CurveCall call = _call;

            // Curve is set from the panel being saved, so picking a different type in the dialog
            // changes the type of the saved call.
            call.Curve = CurveCall.CurveType.ArcLength;
            // Any item other than "Left" is stored as Right.
            call.Direction = this.cmbCurveDirectionArc.SelectedItem.ToString() == "Left" ? CurveCall.DirectionType.Left : CurveCall.DirectionType.Right;

            double temp = 0;
            // After validation this branch takes a value of 0 or more; for example "150.25" stores
            // 150.25.
            if (double.TryParse(this.txtRadiusArc.Text, out temp))
            {
                call.Radius = temp;
            }
            else
            {
                call.Radius = 0;
            }

            if (double.TryParse(this.txtArcLength.Text, out temp))
            {
                call.ArcLength = temp;
            }
            else
            {
                call.ArcLength = 0;
            }

            // Unit names are stored as the combo's item text, which LoadValues_ArcLength matches
            // later with FindStringExact.
            call.ArcUnits = this.cmbArcLengthUnits.SelectedItem.ToString();
            call.Units = cmbRadiusUnitsArc.SelectedItem.ToString();

            // A checked box stores a new Tangent parsed from the read-only text, and an unchecked
            // box drops any tangent the call had.
            if (this.cbTangentArc.Checked)
            {
                Tangent tangent = new Tangent();
                tangent.FromString(this.txtTangentArc.Text);
                call.Tangent = tangent;

            }
            else
                call.Tangent = null;
        }

        /// <summary>
        /// Follows the same steps as SaveValues_ArcLength, with the delta angle in place of the arc
        /// length and no separate arc units.
        /// </summary>
        private void SaveValues_Delta()
        {
            CurveCall call = _call;

            call.Curve = CurveCall.CurveType.Delta;
            call.Direction = this.cmbCurveDirectionDelta.SelectedItem.ToString() == "Left" ? CurveCall.DirectionType.Left : CurveCall.DirectionType.Right;

            double temp = 0;
            if (double.TryParse(this.txtRadiusDelta.Text, out temp))
            {
                call.Radius = temp;
            }
            else
            {
                call.Radius = 0;
            }

            // DMS is tried before a plain number, in the same order as ValidateData_Delta, so the
            // saved angle is the one that was checked. 12 degrees 30 minutes is stored as 12.5.
            if (Utility.isDMS(this.txtDelta.Text))
            {
                call.Delta = Utility.DMS2Decimal(this.txtDelta.Text);
            }
            else if (double.TryParse(this.txtDelta.Text, out temp))
            {
                call.Delta = temp;
            }
            else
            {
                call.Delta = 0;
            }

            // Units is the only unit field for this type; ArcUnits is not written here.
            call.Units = cmbRadiusUnitsDelta.SelectedItem.ToString();

            // As on the arc panel, an unchecked box sets Tangent to null.
            if (this.cbTangentDelta.Checked)
            {
                Tangent tangent = new Tangent();
                tangent.FromString(this.txtTangentDelta.Text);
                call.Tangent = tangent;
            }
            else
                call.Tangent = null;
        }

        /// <summary>
        /// There is no tangent step, so a Tangent the call already had is left on it when it is
        /// saved as a chord.
        /// </summary>
        private void SaveValues_Chord() 
        {
            CurveCall call = _call;

            call.Curve = CurveCall.CurveType.Chord;
            call.Direction = this.cmbCurveDirectionChord.SelectedItem.ToString() == "Left" ? CurveCall.DirectionType.Left : CurveCall.DirectionType.Right;

            double temp = 0;
            if (double.TryParse(this.txtRadiusChord.Text, out temp))
            {
                call.Radius = temp;
            }
            else
            {
                call.Radius = 0;
            }

            // The radius unit is stored as item text, the same way as on the other two panels.
            call.Units = cmbRadiusUnitsChord.SelectedItem.ToString();

            // The as cast gives null when the text parses to some other call type.
            call.Chord = CallUtil.StringToCall(this.txtChord.Text) as DirectionBearingCall;
        }

        /// <summary>
        /// Uses the same type strings as SaveValues, so each panel is validated and saved by
        /// helpers that match.
        /// </summary>
        private bool ValidateData()
        {
            // Stays false unless a helper reports that all of its fields passed.
            bool result = false;

            switch (this.cmbType.SelectedItem.ToString())
            {
                case "Arc Length":
                    result = this.ValidateData_ArcLength();
                    break;
                case "Delta":
                    result = this.ValidateData_Delta();
                    break;
                case "Chord":
                    result = this.ValidateData_Chord();
                    break;
                default:
                    MessageBox.Show("Unknown call type");
                    result = false;
                    break; 
            }

            return result;
        }

        /// <summary>
        /// Checks the two numeric fields only; the direction, unit combos and tangent text are not
        /// checked.
        /// </summary>
        private bool ValidateData_ArcLength()
        {
            double temp = 0;
            bool outcome = false;
            bool errors = false;

            // For example "-5" parses but fails the sign test, "abc" fails the parse, and "0"
            // passes.
            outcome = double.TryParse(this.txtRadiusArc.Text, out temp);
            // Zero passes and only negatives fail. The error icon goes on the label, and the empty
            // string clears an icon left by an earlier attempt.
            if ((!outcome) || (temp < 0))
            {
                errors = true;
                this.errorProvider.SetError(this.lblRadiusArc, "Please enter a distance");
            }
            else
            {
                this.errorProvider.SetError(this.lblRadiusArc, "");
            }

            // Every field is checked even after one fails, so all bad entries are flagged at once.
            outcome = double.TryParse(this.txtArcLength.Text, out temp);
            if ((!outcome) || (temp < 0))
            {
                errors = true;
                this.errorProvider.SetError(this.lblArcLength, "Please enter an arc length");
            }
            else
            {
                this.errorProvider.SetError(this.lblArcLength, "");
            }

            // True only when neither field set errors.
            return !errors;
        }

        /// <summary>
        /// Checks the radius and the delta angle; the tangent text is not checked.
        /// </summary>
        private bool ValidateData_Delta()
        {
            double temp = 0;
            bool outcome = false;
            bool errors = false;

            outcome = double.TryParse(this.txtRadiusDelta.Text, out temp);
            if ((!outcome) || (temp < 0))
            {
                errors = true;
                this.errorProvider.SetError(this.lblRadiusDelta, "Please enter a distance");
            }
            else
            {
                this.errorProvider.SetError(this.lblRadiusDelta, "");
            }

            // DMS text is converted to decimal degrees before the range test, and any other text
            // must parse as a plain number.
            if (Utility.isDMS(this.txtDelta.Text))
            {
                temp = Utility.DMS2Decimal(this.txtDelta.Text);
                outcome = true;
            }
            else
            {
                outcome = double.TryParse(this.txtDelta.Text, out temp);
            }

            // Both ends are inclusive, so 0 and 360 are accepted.
            if ((!outcome) || (temp < 0) || temp > 360)
            {
                errors = true;
                // For example 12.5 passes, while -1 and 365 fail and flag the Delta label.
                this.errorProvider.SetError(this.lblDelta, "Please enter a delta betweeen 0 and 360");
            }
            else
            {
                this.errorProvider.SetError(this.lblDelta, "");
            }

            return !errors;
        }

        /// <summary>
        /// The radius is checked as a number, and the chord only by whether it can be read as a
        /// DirectionBearingCall.
        /// </summary>
        private bool ValidateData_Chord()
        {
            double temp = 0;
            bool outcome = false;
            bool errors = false;

            outcome = double.TryParse(this.txtRadiusChord.Text, out temp);
            if ((!outcome) || (temp < 0))
            {
                errors = true;
                this.errorProvider.SetError(this.lblRadiusChord, "Please enter a distance");
            }
            else
            {
                this.errorProvider.SetError(this.lblRadiusChord, "");
            }

            string chord = this.txtChord.Text;
            // The chord is checked by parsing it into a new DirectionBearingCall that is then
            // discarded. Nothing is written to _call here.
            DirectionBearingCall dbcall = new DirectionBearingCall();
            // CallFromString returns false when the text cannot be read as a direction or bearing
            // call.
            if (!dbcall.CallFromString(chord))
            {
                errors = true;
                this.errorProvider.SetError(this.lblChord, "Please enter a valid chord");
            }
            else
            {
                this.errorProvider.SetError(this.lblChord, "");
            }
            // True only when both the radius and the chord passed.
            return !errors;
        }

        /// <summary>
        /// btnOK has no DialogResult set, so the dialog closes only when validation and saving
        /// pass. Cancel closes through its own DialogResult without validating.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The && stops at the first false, so SaveValues runs, and _call changes, only after
            // every field of the selected type has passed.
            if (this.ValidateData() && this.SaveValues())
            {
                // Setting DialogResult on a modal form closes it already; Close is called as well.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Runs for changes made by SetDefaults, by LoadValues and by the user, and only changes
        /// which panel is visible; no field values are copied between panels.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ArcLength is the fallback when the selected text matches no case, after the message
            // is shown.
            CurveCall.CurveType type = CurveCall.CurveType.ArcLength;
            switch (this.cmbType.SelectedItem.ToString())
            {
                case "Arc Length":
                    type = CurveCall.CurveType.ArcLength;
                    break;
                case "Delta":
                    type = CurveCall.CurveType.Delta;
                    break;
                case "Chord":
                    type = CurveCall.CurveType.Chord;
                    break;
                default:
                    MessageBox.Show("Unknown call type");
                    break; 
            }

            // Exactly one panel ends up visible, since type holds a single value.
            this.pnlCurveArc.Visible = type == CurveCall.CurveType.ArcLength;
            this.pnlCurveChord.Visible = type == CurveCall.CurveType.Chord;
            this.pnlCurveDelta.Visible = type == CurveCall.CurveType.Delta;
        }

        /// <summary>
        /// Runs after the constructor, so the panels are already filled and one of them is already
        /// visible when they are moved.
        /// </summary>
        private void CurveCallForm_Load(object sender, EventArgs e)
        {
            // This shrinks the window to pnlForm's 264x312, hiding the wide design-time area where
            // the curve panels were laid out.
            this.ClientSize = new Size(this.pnlForm.Size.Width, this.pnlForm.Size.Height);

            // The curve panels sit side by side at design time. Here they move into pnlHolder and
            // stack at its origin, so the visibility set in cmbType_SelectedIndexChanged alone
            // decides which one shows.
            this.pnlCurveArc.Parent = null;
            this.pnlCurveChord.Parent = null;
            this.pnlCurveDelta.Parent = null;

            this.pnlHolder.Controls.Add(this.pnlCurveArc);
            this.pnlHolder.Controls.Add(this.pnlCurveChord);
            this.pnlHolder.Controls.Add(this.pnlCurveDelta);

            // All three share the holder's top-left corner, so they overlap exactly and the hidden
            // ones do not show around the visible one.
            this.pnlCurveArc.Location = new Point(0, 0);
            this.pnlCurveChord.Location = new Point(0, 0);
            this.pnlCurveDelta.Location = new Point(0, 0);
        }

        private void btnTangentDelta_Click(object sender, EventArgs e)
        {
            // txtTangentDelta is read-only, so this button is the only way to edit it. TangentForm
            // edits t in place, and the text changes only on OK.
            Tangent t = new Tangent();
            // The current text seeds the tangent, so the child dialog opens on the value last
            // shown.
            t.FromString(this.txtTangentDelta.Text);
            using TangentForm form = new TangentForm(t);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The text is rebuilt from t only on OK, so cancelling leaves the old text even if
                // t was changed in the child dialog.
                this.txtTangentDelta.Text = t.ToString();
            }
        }

        /// <summary>
        /// Same steps as btnTangentDelta_Click, for the arc panel's tangent box.
        /// </summary>
        private void btnTangentArc_Click(object sender, EventArgs e)
        {
            Tangent t = new Tangent();
            t.FromString(this.txtTangentArc.Text);
            using TangentForm form = new TangentForm(t);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.txtTangentArc.Text = t.ToString();
            }
        }

        private void btnChord_Click(object sender, EventArgs e)
        {
            DirectionBearingCall c = null;
            // When the text does not parse to a DirectionBearingCall, editing starts from a new
            // empty call.
            c = CallUtil.StringToCall(this.txtChord.Text) as DirectionBearingCall;
            // A fresh call is used when the text is empty or reads as another call type.
            if (c == null)
            {
                c = new DirectionBearingCall();
            }
            using DirectionBearingCallForm form = new DirectionBearingCallForm(c);
            // DirectionBearingCallForm edits c in place. txtChord is read-only and is updated only
            // on OK, and only if c converts back to text.
            if (form.ShowDialog() == DialogResult.OK)
            {
                string call = "";
                if (c.CallToString(ref call))
                {
                    this.txtChord.Text = call;
                }
            }
        }

        /// <summary>
        /// Each tangent box enables or disables its own edit button through UpdateButtons.
        /// </summary>
        private void cbTangentDelta_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();
        }

        private void cbTangentArc_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();
        }

        /// <summary>
        /// A tangent can be edited only while its box is checked.
        /// </summary>
        private void UpdateButtons()
        {
            // A button is enabled only while its own box is checked; a cleared box keeps its text,
            // but SaveValues ignores that text.
            this.btnTangentDelta.Enabled = this.cbTangentDelta.Checked;
            this.btnTangentArc.Enabled = this.cbTangentArc.Checked;
        }

        /// <summary>
        /// Disposes the components container, and with it the error provider, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog at 854x362, with pnlForm on the left and the three curve panels beside
        /// it, before CurveCallForm_Load resizes and rearranges them. Only the chord panel starts
        /// hidden; the type selection in SetDefaults sets the visibility of all three. The tangent
        /// and chord boxes are read-only, so they change only through their edit buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArcMiraViaTools.CurveCallForm));
            this.pnlForm = new System.Windows.Forms.Panel();
            this.chkHidden = new System.Windows.Forms.CheckBox();
            this.pnlHolder = new System.Windows.Forms.Panel();
            this.lblType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlCurveChord = new System.Windows.Forms.Panel();
            this.btnChord = new System.Windows.Forms.Button();
            this.txtChord = new System.Windows.Forms.TextBox();
            this.lblChord = new System.Windows.Forms.Label();
            this.cmbRadiusUnitsChord = new System.Windows.Forms.ComboBox();
            this.txtRadiusChord = new System.Windows.Forms.TextBox();
            this.lblRadiusChord = new System.Windows.Forms.Label();
            this.lblDirectionChord = new System.Windows.Forms.Label();
            this.cmbCurveDirectionChord = new System.Windows.Forms.ComboBox();
            this.pnlCurveDelta = new System.Windows.Forms.Panel();
            this.btnTangentDelta = new System.Windows.Forms.Button();
            this.txtTangentDelta = new System.Windows.Forms.TextBox();
            this.cbTangentDelta = new System.Windows.Forms.CheckBox();
            this.txtDelta = new System.Windows.Forms.TextBox();
            this.lblDelta = new System.Windows.Forms.Label();
            this.cmbRadiusUnitsDelta = new System.Windows.Forms.ComboBox();
            this.txtRadiusDelta = new System.Windows.Forms.TextBox();
            this.lblRadiusDelta = new System.Windows.Forms.Label();
            this.lblDirectionDelta = new System.Windows.Forms.Label();
            this.cmbCurveDirectionDelta = new System.Windows.Forms.ComboBox();
            this.pnlCurveArc = new System.Windows.Forms.Panel();
            this.btnTangentArc = new System.Windows.Forms.Button();
            this.txtTangentArc = new System.Windows.Forms.TextBox();
            this.cbTangentArc = new System.Windows.Forms.CheckBox();
            this.cmbArcLengthUnits = new System.Windows.Forms.ComboBox();
            this.txtArcLength = new System.Windows.Forms.TextBox();
            this.lblArcLength = new System.Windows.Forms.Label();
            this.cmbRadiusUnitsArc = new System.Windows.Forms.ComboBox();
            this.txtRadiusArc = new System.Windows.Forms.TextBox();
            this.lblRadiusArc = new System.Windows.Forms.Label();
            this.lblDirectionArc = new System.Windows.Forms.Label();
            this.cmbCurveDirectionArc = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlForm.SuspendLayout();
            this.pnlCurveChord.SuspendLayout();
            this.pnlCurveDelta.SuspendLayout();
            this.pnlCurveArc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlForm
            // 
            this.pnlForm.Controls.Add(this.chkHidden);
            this.pnlForm.Controls.Add(this.pnlHolder);
            this.pnlForm.Controls.Add(this.lblType);
            this.pnlForm.Controls.Add(this.cmbType);
            this.pnlForm.Controls.Add(this.btnOK);
            this.pnlForm.Controls.Add(this.btnCancel);
            this.pnlForm.Location = new System.Drawing.Point(1, 2);
            this.pnlForm.Name = "pnlForm";
            this.pnlForm.Size = new System.Drawing.Size(264, 312);
            this.pnlForm.TabIndex = 0;
            // 
            // chkHidden
            // 
            this.chkHidden.AutoSize = true;
            this.chkHidden.Location = new System.Drawing.Point(14, 48);
            this.chkHidden.Name = "chkHidden";
            this.chkHidden.Size = new System.Drawing.Size(60, 17);
            this.chkHidden.TabIndex = 36;
            this.chkHidden.Text = "Hidden";
            this.chkHidden.UseVisualStyleBackColor = true;
            // 
            // pnlHolder
            // 
            this.pnlHolder.Location = new System.Drawing.Point(3, 81);
            this.pnlHolder.Name = "pnlHolder";
            this.pnlHolder.Size = new System.Drawing.Size(258, 190);
            this.pnlHolder.TabIndex = 35;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(11, 24);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 34;
            this.lblType.Text = "Type";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "Arc Length",
            "Delta",
            "Chord"});
            this.cmbType.Location = new System.Drawing.Point(78, 21);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(121, 21);
            this.cmbType.TabIndex = 33;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(43, 277);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(124, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlCurveChord
            // 
            this.pnlCurveChord.Controls.Add(this.btnChord);
            this.pnlCurveChord.Controls.Add(this.txtChord);
            this.pnlCurveChord.Controls.Add(this.lblChord);
            this.pnlCurveChord.Controls.Add(this.cmbRadiusUnitsChord);
            this.pnlCurveChord.Controls.Add(this.txtRadiusChord);
            this.pnlCurveChord.Controls.Add(this.lblRadiusChord);
            this.pnlCurveChord.Controls.Add(this.lblDirectionChord);
            this.pnlCurveChord.Controls.Add(this.cmbCurveDirectionChord);
            this.pnlCurveChord.Location = new System.Drawing.Point(282, 2);
            this.pnlCurveChord.Name = "pnlCurveChord";
            this.pnlCurveChord.Size = new System.Drawing.Size(270, 153);
            this.pnlCurveChord.TabIndex = 30;
            this.pnlCurveChord.Visible = false;
            // 
            // btnChord
            // 
            this.btnChord.Location = new System.Drawing.Point(184, 97);
            this.btnChord.Name = "btnChord";
            this.btnChord.Size = new System.Drawing.Size(33, 19);
            this.btnChord.TabIndex = 27;
            this.btnChord.Text = "...";
            this.btnChord.UseVisualStyleBackColor = true;
            this.btnChord.Click += new System.EventHandler(this.btnChord_Click);
            // 
            // txtChord
            // 
            this.txtChord.Location = new System.Drawing.Point(82, 97);
            this.txtChord.Name = "txtChord";
            this.txtChord.ReadOnly = true;
            this.txtChord.Size = new System.Drawing.Size(96, 20);
            this.txtChord.TabIndex = 26;
            // 
            // lblChord
            // 
            this.lblChord.AutoSize = true;
            this.lblChord.Location = new System.Drawing.Point(15, 100);
            this.lblChord.Name = "lblChord";
            this.lblChord.Size = new System.Drawing.Size(35, 13);
            this.lblChord.TabIndex = 22;
            this.lblChord.Text = "Chord";
            // 
            // cmbRadiusUnitsChord
            // 
            this.cmbRadiusUnitsChord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRadiusUnitsChord.FormattingEnabled = true;
            this.cmbRadiusUnitsChord.Items.AddRange(new object[] {
            "Curve",
            "Direction/Bearing",
            "XY"});
            this.cmbRadiusUnitsChord.Location = new System.Drawing.Point(150, 59);
            this.cmbRadiusUnitsChord.Name = "cmbRadiusUnitsChord";
            this.cmbRadiusUnitsChord.Size = new System.Drawing.Size(93, 21);
            this.cmbRadiusUnitsChord.Sorted = true;
            this.cmbRadiusUnitsChord.TabIndex = 21;
            // 
            // txtRadiusChord
            // 
            this.txtRadiusChord.Location = new System.Drawing.Point(82, 59);
            this.txtRadiusChord.Name = "txtRadiusChord";
            this.txtRadiusChord.Size = new System.Drawing.Size(62, 20);
            this.txtRadiusChord.TabIndex = 20;
            // 
            // lblRadiusChord
            // 
            this.lblRadiusChord.AutoSize = true;
            this.lblRadiusChord.Location = new System.Drawing.Point(15, 62);
            this.lblRadiusChord.Name = "lblRadiusChord";
            this.lblRadiusChord.Size = new System.Drawing.Size(40, 13);
            this.lblRadiusChord.TabIndex = 19;
            this.lblRadiusChord.Text = "Radius";
            // 
            // lblDirectionChord
            // 
            this.lblDirectionChord.AutoSize = true;
            this.lblDirectionChord.Location = new System.Drawing.Point(15, 24);
            this.lblDirectionChord.Name = "lblDirectionChord";
            this.lblDirectionChord.Size = new System.Drawing.Size(49, 13);
            this.lblDirectionChord.TabIndex = 8;
            this.lblDirectionChord.Text = "Direction";
            // 
            // cmbCurveDirectionChord
            // 
            this.cmbCurveDirectionChord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurveDirectionChord.FormattingEnabled = true;
            this.cmbCurveDirectionChord.Items.AddRange(new object[] {
            "Left",
            "Right"});
            this.cmbCurveDirectionChord.Location = new System.Drawing.Point(82, 21);
            this.cmbCurveDirectionChord.Name = "cmbCurveDirectionChord";
            this.cmbCurveDirectionChord.Size = new System.Drawing.Size(121, 21);
            this.cmbCurveDirectionChord.TabIndex = 6;
            // 
            // pnlCurveDelta
            // 
            this.pnlCurveDelta.Controls.Add(this.btnTangentDelta);
            this.pnlCurveDelta.Controls.Add(this.txtTangentDelta);
            this.pnlCurveDelta.Controls.Add(this.cbTangentDelta);
            this.pnlCurveDelta.Controls.Add(this.txtDelta);
            this.pnlCurveDelta.Controls.Add(this.lblDelta);
            this.pnlCurveDelta.Controls.Add(this.cmbRadiusUnitsDelta);
            this.pnlCurveDelta.Controls.Add(this.txtRadiusDelta);
            this.pnlCurveDelta.Controls.Add(this.lblRadiusDelta);
            this.pnlCurveDelta.Controls.Add(this.lblDirectionDelta);
            this.pnlCurveDelta.Controls.Add(this.cmbCurveDirectionDelta);
            this.pnlCurveDelta.Location = new System.Drawing.Point(282, 161);
            this.pnlCurveDelta.Name = "pnlCurveDelta";
            this.pnlCurveDelta.Size = new System.Drawing.Size(270, 171);
            this.pnlCurveDelta.TabIndex = 31;
            // 
            // btnTangentDelta
            // 
            this.btnTangentDelta.Location = new System.Drawing.Point(184, 134);
            this.btnTangentDelta.Name = "btnTangentDelta";
            this.btnTangentDelta.Size = new System.Drawing.Size(33, 19);
            this.btnTangentDelta.TabIndex = 27;
            this.btnTangentDelta.Text = "...";
            this.btnTangentDelta.UseVisualStyleBackColor = true;
            this.btnTangentDelta.Click += new System.EventHandler(this.btnTangentDelta_Click);
            // 
            // txtTangentDelta
            // 
            this.txtTangentDelta.Location = new System.Drawing.Point(82, 134);
            this.txtTangentDelta.Name = "txtTangentDelta";
            this.txtTangentDelta.ReadOnly = true;
            this.txtTangentDelta.Size = new System.Drawing.Size(96, 20);
            this.txtTangentDelta.TabIndex = 26;
            // 
            // cbTangentDelta
            // 
            this.cbTangentDelta.AutoSize = true;
            this.cbTangentDelta.Location = new System.Drawing.Point(18, 137);
            this.cbTangentDelta.Name = "cbTangentDelta";
            this.cbTangentDelta.Size = new System.Drawing.Size(66, 17);
            this.cbTangentDelta.TabIndex = 25;
            this.cbTangentDelta.Text = "Tangent";
            this.cbTangentDelta.UseVisualStyleBackColor = true;
            this.cbTangentDelta.CheckedChanged += new System.EventHandler(this.cbTangentDelta_CheckedChanged);
            // 
            // txtDelta
            // 
            this.txtDelta.Location = new System.Drawing.Point(82, 96);
            this.txtDelta.Name = "txtDelta";
            this.txtDelta.Size = new System.Drawing.Size(135, 20);
            this.txtDelta.TabIndex = 23;
            // 
            // lblDelta
            // 
            this.lblDelta.AutoSize = true;
            this.lblDelta.Location = new System.Drawing.Point(15, 99);
            this.lblDelta.Name = "lblDelta";
            this.lblDelta.Size = new System.Drawing.Size(32, 13);
            this.lblDelta.TabIndex = 22;
            this.lblDelta.Text = "Delta";
            // 
            // cmbRadiusUnitsDelta
            // 
            this.cmbRadiusUnitsDelta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRadiusUnitsDelta.FormattingEnabled = true;
            this.cmbRadiusUnitsDelta.Items.AddRange(new object[] {
            "Curve",
            "Direction/Bearing",
            "XY"});
            this.cmbRadiusUnitsDelta.Location = new System.Drawing.Point(150, 58);
            this.cmbRadiusUnitsDelta.Name = "cmbRadiusUnitsDelta";
            this.cmbRadiusUnitsDelta.Size = new System.Drawing.Size(93, 21);
            this.cmbRadiusUnitsDelta.Sorted = true;
            this.cmbRadiusUnitsDelta.TabIndex = 21;
            // 
            // txtRadiusDelta
            // 
            this.txtRadiusDelta.Location = new System.Drawing.Point(82, 58);
            this.txtRadiusDelta.Name = "txtRadiusDelta";
            this.txtRadiusDelta.Size = new System.Drawing.Size(62, 20);
            this.txtRadiusDelta.TabIndex = 20;
            // 
            // lblRadiusDelta
            // 
            this.lblRadiusDelta.AutoSize = true;
            this.lblRadiusDelta.Location = new System.Drawing.Point(15, 61);
            this.lblRadiusDelta.Name = "lblRadiusDelta";
            this.lblRadiusDelta.Size = new System.Drawing.Size(40, 13);
            this.lblRadiusDelta.TabIndex = 19;
            this.lblRadiusDelta.Text = "Radius";
            // 
            // lblDirectionDelta
            // 
            this.lblDirectionDelta.AutoSize = true;
            this.lblDirectionDelta.Location = new System.Drawing.Point(15, 23);
            this.lblDirectionDelta.Name = "lblDirectionDelta";
            this.lblDirectionDelta.Size = new System.Drawing.Size(49, 13);
            this.lblDirectionDelta.TabIndex = 8;
            this.lblDirectionDelta.Text = "Direction";
            // 
            // cmbCurveDirectionDelta
            // 
            this.cmbCurveDirectionDelta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurveDirectionDelta.FormattingEnabled = true;
            this.cmbCurveDirectionDelta.Items.AddRange(new object[] {
            "Left",
            "Right"});
            this.cmbCurveDirectionDelta.Location = new System.Drawing.Point(82, 20);
            this.cmbCurveDirectionDelta.Name = "cmbCurveDirectionDelta";
            this.cmbCurveDirectionDelta.Size = new System.Drawing.Size(121, 21);
            this.cmbCurveDirectionDelta.TabIndex = 6;
            // 
            // pnlCurveArc
            // 
            this.pnlCurveArc.Controls.Add(this.btnTangentArc);
            this.pnlCurveArc.Controls.Add(this.txtTangentArc);
            this.pnlCurveArc.Controls.Add(this.cbTangentArc);
            this.pnlCurveArc.Controls.Add(this.cmbArcLengthUnits);
            this.pnlCurveArc.Controls.Add(this.txtArcLength);
            this.pnlCurveArc.Controls.Add(this.lblArcLength);
            this.pnlCurveArc.Controls.Add(this.cmbRadiusUnitsArc);
            this.pnlCurveArc.Controls.Add(this.txtRadiusArc);
            this.pnlCurveArc.Controls.Add(this.lblRadiusArc);
            this.pnlCurveArc.Controls.Add(this.lblDirectionArc);
            this.pnlCurveArc.Controls.Add(this.cmbCurveDirectionArc);
            this.pnlCurveArc.Location = new System.Drawing.Point(558, 2);
            this.pnlCurveArc.Name = "pnlCurveArc";
            this.pnlCurveArc.Size = new System.Drawing.Size(270, 171);
            this.pnlCurveArc.TabIndex = 32;
            // 
            // btnTangentArc
            // 
            this.btnTangentArc.Location = new System.Drawing.Point(184, 135);
            this.btnTangentArc.Name = "btnTangentArc";
            this.btnTangentArc.Size = new System.Drawing.Size(33, 19);
            this.btnTangentArc.TabIndex = 27;
            this.btnTangentArc.Text = "...";
            this.btnTangentArc.UseVisualStyleBackColor = true;
            this.btnTangentArc.Click += new System.EventHandler(this.btnTangentArc_Click);
            // 
            // txtTangentArc
            // 
            this.txtTangentArc.Location = new System.Drawing.Point(82, 135);
            this.txtTangentArc.Name = "txtTangentArc";
            this.txtTangentArc.ReadOnly = true;
            this.txtTangentArc.Size = new System.Drawing.Size(96, 20);
            this.txtTangentArc.TabIndex = 26;
            // 
            // cbTangentArc
            // 
            this.cbTangentArc.AutoSize = true;
            this.cbTangentArc.Location = new System.Drawing.Point(18, 138);
            this.cbTangentArc.Name = "cbTangentArc";
            this.cbTangentArc.Size = new System.Drawing.Size(66, 17);
            this.cbTangentArc.TabIndex = 25;
            this.cbTangentArc.Text = "Tangent";
            this.cbTangentArc.UseVisualStyleBackColor = true;
            this.cbTangentArc.CheckedChanged += new System.EventHandler(this.cbTangentArc_CheckedChanged);
            // 
            // cmbArcLengthUnits
            // 
            this.cmbArcLengthUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbArcLengthUnits.FormattingEnabled = true;
            this.cmbArcLengthUnits.Items.AddRange(new object[] {
            "Curve",
            "Direction/Bearing",
            "XY"});
            this.cmbArcLengthUnits.Location = new System.Drawing.Point(150, 96);
            this.cmbArcLengthUnits.Name = "cmbArcLengthUnits";
            this.cmbArcLengthUnits.Size = new System.Drawing.Size(93, 21);
            this.cmbArcLengthUnits.Sorted = true;
            this.cmbArcLengthUnits.TabIndex = 24;
            // 
            // txtArcLength
            // 
            this.txtArcLength.Location = new System.Drawing.Point(82, 97);
            this.txtArcLength.Name = "txtArcLength";
            this.txtArcLength.Size = new System.Drawing.Size(62, 20);
            this.txtArcLength.TabIndex = 23;
            // 
            // lblArcLength
            // 
            this.lblArcLength.AutoSize = true;
            this.lblArcLength.Location = new System.Drawing.Point(15, 100);
            this.lblArcLength.Name = "lblArcLength";
            this.lblArcLength.Size = new System.Drawing.Size(59, 13);
            this.lblArcLength.TabIndex = 22;
            this.lblArcLength.Text = "Arc Length";
            // 
            // cmbRadiusUnitsArc
            // 
            this.cmbRadiusUnitsArc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRadiusUnitsArc.FormattingEnabled = true;
            this.cmbRadiusUnitsArc.Items.AddRange(new object[] {
            "Curve",
            "Direction/Bearing",
            "XY"});
            this.cmbRadiusUnitsArc.Location = new System.Drawing.Point(150, 59);
            this.cmbRadiusUnitsArc.Name = "cmbRadiusUnitsArc";
            this.cmbRadiusUnitsArc.Size = new System.Drawing.Size(93, 21);
            this.cmbRadiusUnitsArc.Sorted = true;
            this.cmbRadiusUnitsArc.TabIndex = 21;
            // 
            // txtRadiusArc
            // 
            this.txtRadiusArc.Location = new System.Drawing.Point(82, 59);
            this.txtRadiusArc.Name = "txtRadiusArc";
            this.txtRadiusArc.Size = new System.Drawing.Size(62, 20);
            this.txtRadiusArc.TabIndex = 20;
            // 
            // lblRadiusArc
            // 
            this.lblRadiusArc.AutoSize = true;
            this.lblRadiusArc.Location = new System.Drawing.Point(15, 62);
            this.lblRadiusArc.Name = "lblRadiusArc";
            this.lblRadiusArc.Size = new System.Drawing.Size(40, 13);
            this.lblRadiusArc.TabIndex = 19;
            this.lblRadiusArc.Text = "Radius";
            // 
            // lblDirectionArc
            // 
            this.lblDirectionArc.AutoSize = true;
            this.lblDirectionArc.Location = new System.Drawing.Point(15, 24);
            this.lblDirectionArc.Name = "lblDirectionArc";
            this.lblDirectionArc.Size = new System.Drawing.Size(49, 13);
            this.lblDirectionArc.TabIndex = 8;
            this.lblDirectionArc.Text = "Direction";
            // 
            // cmbCurveDirectionArc
            // 
            this.cmbCurveDirectionArc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurveDirectionArc.FormattingEnabled = true;
            this.cmbCurveDirectionArc.Items.AddRange(new object[] {
            "Left",
            "Right"});
            this.cmbCurveDirectionArc.Location = new System.Drawing.Point(82, 21);
            this.cmbCurveDirectionArc.Name = "cmbCurveDirectionArc";
            this.cmbCurveDirectionArc.Size = new System.Drawing.Size(121, 21);
            this.cmbCurveDirectionArc.TabIndex = 6;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // CurveCallForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 362);
            this.Controls.Add(this.pnlCurveArc);
            this.Controls.Add(this.pnlCurveDelta);
            this.Controls.Add(this.pnlCurveChord);
            this.Controls.Add(this.pnlForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CurveCallForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Curve Call";
            this.Load += new System.EventHandler(this.CurveCallForm_Load);
            this.pnlForm.ResumeLayout(false);
            this.pnlForm.PerformLayout();
            this.pnlCurveChord.ResumeLayout(false);
            this.pnlCurveChord.PerformLayout();
            this.pnlCurveDelta.ResumeLayout(false);
            this.pnlCurveDelta.PerformLayout();
            this.pnlCurveArc.ResumeLayout(false);
            this.pnlCurveArc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
