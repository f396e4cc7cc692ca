using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using MiraVia.Geometry;

namespace ArcMiraViaTools
{
    /// <summary>
    /// One call of a metes and bounds description: its text form, its legal wording, its points
    /// in the shared projected system, and its edit dialog.
    /// </summary>
    public interface IMetesBoundsCall
    {
        string CallTypeName { get; }
        bool Hidden { get; set; }
        bool CallToString(ref string resultText);
        bool CallToFullLegalString(ref string resultText);
        bool CallFromString(string callText);
        bool CallToPoints(TBPoint ptStart, ref double initialCompassBearing, ref TBPointCollection ptResultCallPoints, IProjectedCoordinateSystem ccs);
        DialogResult ShowUI();
    }
}
