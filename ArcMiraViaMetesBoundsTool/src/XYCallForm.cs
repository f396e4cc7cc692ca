using System.Windows.Forms;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Edits an XY call in place: the coordinate and the EPSG code it is given in (4326 for
    /// longitude and latitude). The call changes only on OK.
    /// </summary>
    public class XYCallForm : CallDialog
    {
        private XYCall _call;
        private TextBox txtX;
        private TextBox txtY;
        private TextBox txtEPSG;
        private CheckBox chkHidden;

        public XYCallForm(XYCall call) : base("XY Call")
        {
            _call = call;
            txtX = AddRow("X / Longitude", new TextBox());
            txtY = AddRow("Y / Latitude", new TextBox());
            txtEPSG = AddRow("EPSG", new TextBox());
            chkHidden = AddRow("Hidden", new CheckBox());
            AddButtons();

            txtX.Text = call.X.ToString();
            txtY.Text = call.Y.ToString();
            txtEPSG.Text = call.EPSG.ToString();
            chkHidden.Checked = call.Hidden;
        }

        protected override bool ValidateData()
        {
            double v;
            int epsg;
            bool ok = Check(txtX, double.TryParse(txtX.Text, out v), "Please enter a number");
            ok &= Check(txtY, double.TryParse(txtY.Text, out v), "Please enter a number");
            ok &= Check(txtEPSG, int.TryParse(txtEPSG.Text, out epsg) && epsg > 0, "Please enter an EPSG code");
            return ok;
        }

        /// <summary>
        /// PRJString is set as CallFromString sets it from "{code}", since CallToPoints uses the
        /// code only when PRJString is not empty.
        /// </summary>
        protected override void SaveValues()
        {
            _call.X = double.Parse(txtX.Text);
            _call.Y = double.Parse(txtY.Text);
            _call.EPSG = int.Parse(txtEPSG.Text);
            _call.PRJString = _call.EPSG == 4326 ? "" : _call.EPSG.ToString();
            _call.Hidden = chkHidden.Checked;
        }
    }
}
