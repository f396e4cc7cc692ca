/*
 * Mirror of TBAngle: because 90 − x is its own inverse, ToAngle runs the same reflect-and-wrap
 * steps, and FromAngle hands off to TBAngle.
 */
namespace MiraVia.Geometry
{
	public class TBBearing
	{
		public static double 
		ToAngle(double dBearing)
		{
			double dAngle;
			dAngle = -dBearing + 90;
			while(dAngle < 0.0)
				dAngle += 360.0;
			while(dAngle > 360.0)
				dAngle -= 360;
			return dAngle;
		}

		public static double 
		FromAngle(double dAngle)
		{
			return TBAngle.ToBearing(dAngle);
		}
	}
}
