namespace MiraViaCommon.MetesBounds
{
    /// <summary>
    /// A surveyor's adjustment of a call: an angle subtracted from its bearing and a factor on its
    /// distance.
    /// </summary>
    public interface ISurveyorCall
    {
        double AngleOffset { get; set; }
        double DistanceScale { get; set; }
    }
}
