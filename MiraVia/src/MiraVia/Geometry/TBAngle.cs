/*
 * Converts between math angles in degrees (counterclockwise from +X, as TBPoint.NewPtPolar uses
 * them) and bearings (clockwise from +Y) with the reflection 90 − x, then wraps into 0–360.
 */
using System.Runtime.InteropServices;

namespace MiraVia.Geometry
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TBAngle
    {
        public const double PI_TIMES_2 = System.Math.PI * 2.0;

        public static double 
        ToBearing(double dAngle)
        {
            double dBearing;
            // Example: angle 120 gives −30, which wraps to bearing 330; both loops use strict
            // comparisons, so exactly 0 and 360 are left as they are.
            dBearing = -dAngle + 90;
            while(dBearing < 0.0)
            dBearing += 360.0;
            while(dBearing > 360.0)
            dBearing -= 360;
            return dBearing;
       }
        public static double 
        FromBearing(double dBearing)
        {
            return TBBearing.ToAngle(dBearing);
        }
    }
}
