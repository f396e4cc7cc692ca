using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using MiraVia.Geometry;

namespace ArcMiraViaTools
{
    /// <summary>
    /// A line of call text that no call type could read. It keeps the text so the list can be
    /// written back unchanged, and gives no points.
    /// </summary>
    public class ErrorCall : IMetesBoundsCall
    {
        private string _text = "";

        public string CallTypeName { get { return "Error"; } }

        public bool Hidden { get; set; }

        public bool CallToString(ref string resultText)
        {
            resultText = _text;
            return true;
        }

        public bool CallToFullLegalString(ref string resultText)
        {
            return false;
        }

        public bool CallFromString(string callText)
        {
            _text = callText ?? "";
            return true;
        }

        public bool CallToPoints(TBPoint ptStart, ref double initialCompassBearing, ref TBPointCollection ptResultCallPoints, IProjectedCoordinateSystem ccs)
        {
            return false;
        }

        public DialogResult ShowUI()
        {
            return DialogResult.Cancel;
        }
    }
}
