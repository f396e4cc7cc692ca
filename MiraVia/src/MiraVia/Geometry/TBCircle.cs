/*
 * Models a circle by its center and radius and works out arcs on it. TBPoint gives the angles:
 * Angle for math angles and Bearing for clockwise bearings. SweepAngle returns a signed sweep:
 * negative for clockwise and positive for counterclockwise. That is the same sign convention
 * PtOnCircle uses when it adds a sweep to the start's math angle, so feeding one into the other
 * walks from the start point to the end point. The static helpers first find a run of points that
 * lie on one circle (FindPointsOnCircle), then fit a circle through the first, middle and last
 * points of that run (FromPoints).
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MiraVia.Geometry
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TBCircle
    {
        public enum Direction
        {
           Clockwise,
           CounterClockwise
        };

        /// <summary>
        /// Defaults give a unit circle at the origin; the radius-only constructor keeps the origin
        /// center.
        /// </summary>
        private TBPoint _ptCenter = new TBPoint(0, 0);
        private double _radius = 1;

        public TBCircle(double radius)
        {
            _radius = radius;
        }

        public TBCircle(double radius, TBPoint ptCenter)
        {
            _radius = radius;
            // The constructor stores a copy of the center, but the Center setter below stores the
            // caller's instance itself, so later edits to that point move the circle.
            _ptCenter = ptCenter.Clone();
        }

        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        public TBPoint Center
        {
            get { return _ptCenter; }
            set { _ptCenter = value; }
        }

        public TBPoint 
        PtOnCircle(TBPoint ptStart, double dSweepAngle)
        {
            // Example: center (0,0), start (1,0) and sweep 90 give a math angle of 0 + 90, so the
            // end point is (0, radius).
            double dStartAngle = _ptCenter.Angle(ptStart);
            double dEndAngle = dStartAngle + dSweepAngle;
            TBPoint ptEnd = _ptCenter.NewPtPolar(_radius, dEndAngle);
            return ptEnd;
        }

        //Because the end of a cul-de-sac between some countries (notably
        //the US in those cases where it is a street) has to have the tangent
        //at 90 degrees, we need to make sure that any cul-de-sac conforms with
        //that requirement. This method returns the angle that represents the
        //direction of the circle at the tangent.
        public double TanAngle(TBPoint pt)
        {
            // The tangent direction is the radial math angle minus 90, taken as 270 + angle and
            // wrapped. Example: radial 45 gives tangent 315. Radial angles within 0.0001 of a
            // cardinal value are snapped to the exact cardinal result (radial 90 gives 0).
            double dAngle = _ptCenter.Angle(pt);

            //Now we need to find an angle whose left within 
            //a small tolerance. We could (as a rough approximation) just
            //see if it's greater than a cardinal angle, but there
            //are some cases in which one side of the ROW is fairly
            //horizontal and the other is nearly vertical, according
            //to the definition of the circle.
            if (Math.Abs(dAngle - 0) < 0.0001)
                dAngle = 270;
            else if (Math.Abs(dAngle - 90) < 0.0001)
                dAngle = 0;
            else if (Math.Abs(dAngle - 180) < 0.0001)
                dAngle = 90;
            else if (Math.Abs(dAngle - 270) < 0.0001)
                dAngle = 180;
            else
                dAngle = 270 + dAngle;

            while (dAngle > 360)
                dAngle -= 360;
            while (dAngle < 0)
                dAngle += 360;

            return dAngle;
        }

        //Convenience functions
        public double Circumference
        {
            get
            {
                return 2 * Math.PI * _radius;
            }
        }

        //Which direction to pt2 from pt1
        public Direction 
        PointDirection(TBPoint pt1, TBPoint pt2)
        {
            // Uses clockwise bearings. The point pt2 counts as clockwise when it lies in the
            // half-turn from pt1's bearing up to but not including pt1's bearing + 180.
            double dBeginAngle = _ptCenter.Bearing(pt1);
            double dEndAngle = _ptCenter.Bearing(pt2);
            double dThresholdAngle = dBeginAngle + 180;

            if (dEndAngle >= dBeginAngle && dEndAngle < dThresholdAngle)
                return Direction.Clockwise;
            // If the half-turn does not pass 360, any bearing outside it is counterclockwise.
            // Otherwise the threshold is wrapped. Example: begin 300 and end 10 give a threshold
            // of 480, which wraps to 120; since 10 < 300 and 10 < 120, the result is Clockwise.
            if (dThresholdAngle > 360)
                dThresholdAngle -= 360;
            else
                return Direction.CounterClockwise;
            if (dEndAngle < dBeginAngle && dEndAngle < dThresholdAngle)
                return Direction.Clockwise;
            else
                return Direction.CounterClockwise;

        }

        public static int 
        FindPointsOnCircle(List<TBPoint> points, int nStartIndex)
        {
            // The method needs at least four points from nStartIndex and returns −1 otherwise.
            int nRemain = points.Count - nStartIndex;
            if (nRemain < 4)
                return -1;

            int pointCount = 0;

            for (int i = nStartIndex; i < points.Count - 3; i++)
            {
                TBPoint pt1 = points[i];
                TBPoint pt2 = points[i + 1];
                TBPoint pt3 = points[i + 2];
                TBPoint pt4 = points[i + 3];
                double dPt12 = pt1.Distance(pt2);
                double dPt23 = pt2.Distance(pt3);
                double dPt34 = pt3.Distance(pt4);
                double dPt41 = pt4.Distance(pt1);
                double dPt13 = pt1.Distance(pt3);
                double dPt24 = pt2.Distance(pt4);

                // Ptolemy's theorem: four points taken in order around a circle satisfy AB·CD +
                // BC·DA = AC·BD. Each window of four consecutive points is tested to within
                // 0.0001.
                double dSide1 = dPt12 * dPt34 + dPt23 * dPt41;
                double dSide2 = dPt13 * dPt24;

                if (Math.Abs(dSide1 - dSide2) > 0.0001)
                    return pointCount;
                // The first passing window counts its 4 points, and each later window adds one new
                // point. Example: six points from index 0 on one circle pass windows 0, 1 and 2,
                // giving 6. If the first window fails, the method returns 0.
                if (pointCount == 0)
                    pointCount = 4;
                else
                    pointCount++;
            }
            return pointCount;
        }

        public static TBCircle
        FromPoints(List<TBPoint> points, int nStartIndex, int pointCount)
        {
            //Find three points:
            // point 0
            // point 0 + 1/2
            // point 0 + n-1
            TBPoint ptFirst = points[nStartIndex];
            // Example: a pointCount of 5 picks the offsets 0, 2 and 4.
            TBPoint ptMiddle = points[nStartIndex + (pointCount / 2)];
            TBPoint ptLast = points[nStartIndex + pointCount - 1];
            return FromPoints(ptFirst, ptMiddle, ptLast);
        }

        public static TBCircle
        FromPoints(TBPoint pt1, TBPoint pt2, TBPoint pt3)
        {
		    // Tries the six orderings of the three points until it finds one whose chords
		    // CalcCircle can handle. The result is null if all six are rejected, or if CalcCircle
		    // finds the points collinear.
		    if (IsPerpendicular(pt1,pt2,pt3) == false)
			    return CalcCircle(pt1,pt2,pt3);
		    
		    if (IsPerpendicular( pt1, pt3, pt2) == false)
			    return CalcCircle(pt1,pt3,pt2);
    		
		    if (IsPerpendicular( pt2, pt1, pt3) == false)
			    return CalcCircle(pt2,pt1,pt3);

		    if (IsPerpendicular(pt2,pt3,pt1) == false)
			    return CalcCircle(pt2,pt3,pt1);

		    if (IsPerpendicular(pt3,pt2,pt1) == false)
			    return CalcCircle(pt3,pt2,pt1);

		    if (IsPerpendicular(pt3,pt1,pt2) == false)
			    return CalcCircle(pt3,pt1,pt2);

		    return null;
        }

		private static bool
		IsPerpendicular(TBPoint pt1, TBPoint pt2, TBPoint pt3)
		{
			double	yDelta_a; 
			double	xDelta_a; 
			double	yDelta_b; 
			double	xDelta_b; 
			
			yDelta_a = pt2.Y - pt1.Y; 
			xDelta_a = pt2.X - pt1.X; 
			yDelta_b = pt3.Y - pt2.Y; 
			xDelta_b = pt3.X - pt2.X;
			
			// The pair "first chord vertical, second chord horizontal" is allowed because
			// CalcCircle handles it directly. Any other horizontal or vertical chord rejects the
			// ordering, so the slopes in CalcCircle have non-zero denominators and aSlope is
			// non-zero.
			if ( (Math.Abs(xDelta_a) <= 0.000000001 && Math.Abs(yDelta_b) <= 0.000000001)) 
				return false; // Checking whether the line of the two Points is vertical
			
			if (Math.Abs(yDelta_a) <= 0.0000001)
				return true;
			
			if (Math.Abs(yDelta_b) <= 0.0000001)
				return true;
			
			if (Math.Abs(xDelta_a) <= 0.000000001)
				return true;
			
			if (Math.Abs(xDelta_b) <= 0.000000001)
				return true;
			
			return false; 
		}
        

		private static TBCircle 
		CalcCircle(TBPoint pt1, TBPoint pt2, TBPoint pt3)
		{
            double yDelta_a = pt2.Y - pt1.Y;
            double xDelta_a = pt2.X - pt1.X;
            double yDelta_b = pt3.Y - pt2.Y;
            double xDelta_b = pt3.X - pt2.X;

            TBPoint ptCenter = new TBPoint();

            // When the first chord is vertical and the second horizontal, the center sits on both
            // perpendicular bisectors. That puts its X at the midpoint of the horizontal chord and
            // its Y at the midpoint of the vertical one.
            if ((Math.Abs(xDelta_a) <= 0.000000001 && Math.Abs(yDelta_b) <= 0.000000001))
            { // Checking whether the line of the two Points is vertical
                ptCenter.X = 0.5 * (pt2.X + pt3.X);
                ptCenter.Y = 0.5 * (pt1.Y + pt2.Y);
                ptCenter.Z = pt1.Z;
                double radius = ptCenter.Distance(pt1);
                return new TBCircle(radius, ptCenter);
            }

            double aSlope = yDelta_a / xDelta_a;
            double bSlope = yDelta_b / xDelta_b;

            // Equal slopes mean the points are collinear, so no circle passes through them.
            if (Math.Abs(aSlope - bSlope) <= 0.000000001)
            { 	// Checking whether the given Points are colinear 	
                return null;
            }

            // This is the intersection of the perpendicular bisectors of the chords pt1–pt2 and
            // pt2–pt3. Y is then read off the first bisector, which has slope −1/aSlope through
            // the chord's midpoint. Z is copied from pt1, and the radius is measured in 2D.
            ptCenter.X = (aSlope * bSlope * (pt1.Y - pt3.Y) + bSlope * (pt1.X + pt2.X)
                    - aSlope * (pt2.X + pt3.X))
                    / (2d * (bSlope - aSlope));

            ptCenter.Y = -1.0d * (ptCenter.X - (pt1.X + pt2.X) / 2d) / aSlope
                    + (pt1.Y + pt2.Y) / 2d;

            ptCenter.Z = pt1.Z;
            double radius2 = ptCenter.Distance(pt1);
            return new TBCircle(radius2, ptCenter);
        }

        public double SweepAngle(TBPoint ptStart, TBPoint ptEnd, Direction direction)
        {
		    double dAngle;
		    double dBeginAngle;
		    double dEndAngle;

		    dBeginAngle = _ptCenter.Bearing(ptStart);
		    dEndAngle = _ptCenter.Bearing(ptEnd);
		   
		    if (direction == Direction.Clockwise)
		    {
			    // For clockwise motion the bearing increases, so a smaller end bearing is lifted
			    // by 360. Example: begin 350 and end 10 give 370 − 350 = 20, returned as −20.
			    if (dEndAngle < dBeginAngle)
				    dEndAngle += 360.0;
			    dAngle = dEndAngle - dBeginAngle;
			    dAngle = -dAngle;
		    }
		    else
		    {
			    // For counterclockwise motion the begin bearing is lifted instead, so the result
			    // is always zero or positive.
			    if (dBeginAngle < dEndAngle)
				    dBeginAngle += 360.0;
			    dAngle = dBeginAngle - dEndAngle;
		    }
            return dAngle;
	    }
    }
}
