/*
 * Tests two doubles for near-equality, strictly inside a tolerance; the two-argument overload uses
 * 0.00001.
 */
using System;

namespace MiraVia
{
    public class MathUtil
    {
        public static bool Equal(double A, double B)
        {
            return Equal(A, B, 0.00001);
        }

        public static bool Equal(double A, double B, double dTol)
        {
            if (Math.Abs(A - B) < dTol)
                return true;
            return false;
        }
    }
}
