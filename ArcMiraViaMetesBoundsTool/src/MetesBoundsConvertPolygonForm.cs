using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Converts a selected polygon (or polyline) feature to calls with the user's options: the
    /// vertex to start at, the direction to walk the boundary, whether to look for curves, and a
    /// rotation in degrees. OK leaves the calls in ResultFeature.
    /// </summary>
    public class MetesBoundsConvertPolygonForm : CallDialog
    {
        private IFeature _feature;
        private NumericUpDown numStart;
        private CheckBox chkForward;
        private CheckBox chkCurves;
        private TextBox txtRotation;

        public MetesBoundsConvertPolygonForm(IFeature feature) : base("Convert Feature to Metes & Bounds")
        {
            _feature = feature;
            numStart = AddRow("Start at vertex", new NumericUpDown());
            chkForward = AddRow("Forward", new CheckBox());
            chkCurves = AddRow("Find curves", new CheckBox());
            txtRotation = AddRow("Rotation (deg)", new TextBox());
            AddButtons();

            IPointCollection points = feature.Shape as IPointCollection;
            numStart.Maximum = points == null ? 0 : System.Math.Max(0, points.PointCount - 2);
            chkForward.Checked = true;
            chkCurves.Checked = true;
            txtRotation.Text = "0";
        }

        public MetesBoundsFeature ResultFeature { get; private set; }

        protected override bool ValidateData()
        {
            double rotation;
            if (!Check(txtRotation, double.TryParse(txtRotation.Text, out rotation), "Please enter a rotation in degrees"))
            {
                return false;
            }
            // The factories change the shape they are given (Simplify), so they get a copy.
            IGeometry shape = Utility.ArcClone(_feature.Shape) as IGeometry;
            if (shape is IPolygon)
            {
                ResultFeature = MetesBoundsFeature.FromPolygon((IPolygon)shape, (int)numStart.Value, chkForward.Checked, chkCurves.Checked, rotation);
            }
            else if (shape is IPolyline)
            {
                ResultFeature = MetesBoundsFeature.FromPolyline((IPolyline)shape, (int)numStart.Value, chkForward.Checked, chkCurves.Checked, rotation);
            }
            return Check(numStart, ResultFeature != null, "The feature could not be converted");
        }
    }
}
