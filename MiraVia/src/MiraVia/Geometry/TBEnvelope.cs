/*
 * Holds an axis-aligned bounding box with Y growing upward, since the upper corners use YMax. Each
 * corner property builds a new point on every call. If the bounds are NaN, as TBComplexPolygon
 * leaves them for empty input, Width, Height and the corners are NaN too.
 */
namespace MiraVia.Geometry
{
    public class TBEnvelope
    {
        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }

        public TBPoint UpperLeft
        {
            get
            {
                return new TBPoint(XMin, YMax);
            }
        }
        public TBPoint UpperRight
        {
            get
            {
                return new TBPoint(XMax, YMax);
            }
        }
        public TBPoint LowerLeft
        {
            get
            {
                return new TBPoint(XMin, YMin);
            }
        }
        public TBPoint LowerRight
        {
            get
            {
                return new TBPoint(XMax, YMin);
            }
        }
        public double Width
        {
            get
            {
                return XMax - XMin;
            }
        }
        public double Height
        {
            get
            {
                return YMax - YMin;
            }
        }
    }
}
