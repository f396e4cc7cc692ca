/*
 * Edits one DirectionBearingCall. The constructor lays out the rows and then loads the call's
 * values into them. OK checks the bearing and distance, and SaveValues writes every field back to
 * the same call object.
 */
using System.Windows.Forms;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Edits a bearing and distance call in place; the call changes only on OK.
    /// </summary>
    public class DirectionBearingCallForm : CallDialog
    {
        private DirectionBearingCall _call;
        private TextBox txtDistance;
        private ComboBox cmbUnits;
        private CheckBox chkHidden;

        public DirectionBearingCallForm(DirectionBearingCall call) : base("Bearing Call")
        {
            _call = call;
            AddBearingRows();
            txtDistance = AddRow("Distance", new TextBox());
            cmbUnits = AddRow("Units", NewList());
            chkHidden = AddRow("Hidden", new CheckBox());
            AddButtons();

            LoadBearing(call.Direction, call.Degrees, call.Minutes, call.Seconds, call.Bearing);
            txtDistance.Text = call.Distance.ToString();
            MiraViaCommon.LinearUnit.FillControl(cmbUnits, call.Units);
            chkHidden.Checked = call.Hidden;
        }

        protected override bool ValidateData()
        {
            int degrees, minutes;
            double seconds, distance;
            bool ok = ValidateBearing(out degrees, out minutes, out seconds);
            // A distance of zero is accepted; only negative or non-numeric text is refused. Check
            // runs even when the bearing failed, so the distance box is marked too.
            ok &= Check(txtDistance, double.TryParse(txtDistance.Text, out distance) && distance >= 0, "Please enter a distance");
            return ok;
        }

        protected override void SaveValues()
        {
            int degrees, minutes;
            double seconds;
            // Parses the bearing again to get its numbers. This runs only after ValidateData has
            // passed, so they are in range, and Distance can use plain double.Parse.
            ValidateBearing(out degrees, out minutes, out seconds);
            _call.Direction = Direction;
            _call.Degrees = degrees;
            _call.Minutes = minutes;
            _call.Seconds = seconds;
            _call.Bearing = Bearing;
            _call.Distance = double.Parse(txtDistance.Text);
            _call.Units = cmbUnits.SelectedItem.ToString();
            _call.Hidden = chkHidden.Checked;
        }
    }
}
