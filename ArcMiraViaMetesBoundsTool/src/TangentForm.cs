/*
 * Edits a Tangent using the shared bearing rows plus a Forward box. The constructor loads the
 * tangent's values, and OK checks the bearing before SaveValues writes it, with Forward, back to
 * the same object.
 */
using System.Windows.Forms;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Edits a curve's tangent bearing in place; the tangent changes only on OK.
    /// </summary>
    public class TangentForm : CallDialog
    {
        private Tangent _tangent;
        private CheckBox chkForward;

        public TangentForm(Tangent tangent) : base("Tangent")
        {
            _tangent = tangent;
            AddBearingRows();
            chkForward = AddRow("Forward", new CheckBox());
            AddButtons();

            LoadBearing(tangent.Direction, tangent.Degrees, tangent.Minutes, tangent.Seconds, tangent.Bearing);
            chkForward.Checked = tangent.Forward;
        }

        protected override bool ValidateData()
        {
            int degrees, minutes;
            double seconds;
            return ValidateBearing(out degrees, out minutes, out seconds);
        }

        protected override void SaveValues()
        {
            int degrees, minutes;
            double seconds;
            // Parses the bearing again to get its numbers; ValidateData has already found them in
            // range.
            ValidateBearing(out degrees, out minutes, out seconds);
            _tangent.Direction = Direction;
            _tangent.Degrees = degrees;
            _tangent.Minutes = minutes;
            _tangent.Seconds = seconds;
            _tangent.Bearing = Bearing;
            _tangent.Forward = chkForward.Checked;
        }
    }
}
