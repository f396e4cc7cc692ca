// Stand-in for ArcObjects (ESRI.ArcGIS.Controls): "ESRI Snapping", its point snapper and snapping feedback.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Controls
{
    public interface ISnappingResult
    {
        IPoint Location { get; }
    }

    public interface IPointSnapper
    {
        ISnappingResult Snap(IPoint point);
    }

    public interface ISnappingEnvironment
    {
        bool Enabled { get; set; }
        double Tolerance { get; set; }
        IPointSnapper PointSnapper { get; }
    }

    public interface ISnappingFeedback
    {
        void Initialize(object hook, ISnappingEnvironment snappingEnv, bool displaySnapTips);
        void Update(ISnappingResult snapResult, int hdc);
        void Refresh(int hdc);
    }

    [ComImport, Guid("5A1E4C0B-2F6B-4D57-9D4B-3E7C1C2A0400"), CoClass(typeof(SnappingFeedbackClass))]
    public interface SnappingFeedback : ISnappingFeedback { }
}
