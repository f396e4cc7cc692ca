/*
 * Holds a 3D point whose 2D operations ignore Z, and a point collection with polyline and polygon
 * helpers. Bearing is the core direction routine, and Angle turns its result back into a math
 * angle through TBAngle. TBCircle and TBComplexPolygon build on these together with NewPtPolar and
 * Rotate2DAround.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MiraVia.Geometry
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TBPoint : ICloneable
    {
        private double _x;
        private double _y;
        private double _z;

        public TBPoint()
        {
            // A point built with no arguments has all coordinates NaN, and the two-argument
            // constructor leaves Z as NaN, so any math involving them yields NaN.
            _x = _y = _z = double.NaN;
        }

        public TBPoint(double x, double y)
        {
            _x = x;
            _y = y;
            _z = double.NaN;
        }

        public TBPoint(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public TBPoint Clone()
        {
            TBPoint newPt = new TBPoint();
            newPt.X = _x;
            newPt.Y = _y;
            newPt.Z = _z;
            return newPt;
        }

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
        
        public double Z
        {
            get { return _z; }
            set { _z = value; }
        }

        public double 
        Bearing(TBPoint pt)
        {
            double dAngle = 0;
            // Gives the clockwise bearing from this point to pt. A point that coincides with this
            // one returns ToBearing(0), which is 90.
            if (MathUtil.Equal(pt.X, this.X) && MathUtil.Equal(pt.Y, Y))
                return TBAngle.ToBearing(0);

		    double fromRads = Math.PI / 180.0;
		   
		    // Points on the same vertical or horizontal line skip the atan step, so there is no
		    // division by a zero X difference. Example: pt directly below gives angle 270, which
		    // is bearing 180.
		    if (MathUtil.Equal(this.X, pt.X) == true)
		    {
			    if (Y > pt.Y)
				    return TBAngle.ToBearing(270);
			    else
				    return TBAngle.ToBearing(90);
		    }
		    else if (MathUtil.Equal(Y, pt.Y))
		    {
			    if (X > pt.X)
				    return TBAngle.ToBearing(180);
			    else
				    return TBAngle.ToBearing(0);
		    }

            // This takes the acute reference angle from |atan(dy/dx)| and then places it in the
            // quadrant of pt relative to this point. Example: from (0,0) to (−1,1) the reference
            // angle is 45, the quadrant gives 180 − 45 = 135, and the bearing is 315.
            double difference = X - pt.X;
            dAngle = Math.Atan((Y - pt.Y) / difference);
            dAngle /= fromRads;
            if (dAngle < 0)
                dAngle = -dAngle;

            if ((X < pt.X || MathUtil.Equal(X, pt.X)) && Y <= pt.Y)
		    {
			    ;
		    }
		    else if (X > pt.X && Y < pt.Y)
		    {
			    dAngle = 180 - dAngle;
		    }
		    else if (X > pt.X && (Y >= pt.Y || MathUtil.Equal(Y, pt.Y)))
		    {
			    dAngle += 180;
		    }
		    else if ((X < pt.X || MathUtil.Equal(X, pt.X)) && Y > pt.Y)
		    {
			    dAngle = 360 - dAngle;
		    }
            return TBAngle.ToBearing(dAngle);
        }

        public double 
        Angle(TBPoint pt)
        {
            return TBAngle.FromBearing(Bearing(pt));
	    }

        //Angle of "this"
        public double Angle(TBPoint pt1, TBPoint pt2)
        {
            // This gives the unsigned angle at this point between the directions to pt1 and pt2,
            // in the range 0–180. Example: bearings 350 and 10 differ by 340, which is folded to
            // 20.
            double bearing1 = Bearing(pt1);
            double bearing2 = Bearing(pt2);
            double difference = Math.Abs(bearing1 - bearing2);
            if (difference > 180)
                difference = 360 - difference;
            return difference;
        }

        public double 
        Distance(TBPoint pt2)
        {
            // Distance is measured in the XY plane only, so Z is ignored.
            double dx = Math.Abs(pt2._x - _x);
		    double dy = Math.Abs(pt2._y - _y);
		    double distance = Math.Sqrt(dx * dx + dy*dy);
		    return distance;
        }

        public double 
        Distance3D(TBPoint pt2)
        {
            double dx = Math.Abs(pt2._x - _x);
            double dy = Math.Abs(pt2._y - _y);
            // If either point has a NaN Z, such as one built with the two-argument constructor,
            // the 3D distance is NaN.
            double dz = Math.Abs(pt2._z - _z);
            double distance = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            return distance;
        }
        

        public TBPoint 
        NewPtPolar(double distance, double dAngle)
        {
            TBPoint pt = new TBPoint();
            double dTrueAngle = dAngle;
            pt._x = _x;
            pt._y = _y;
            pt._z = _z;
            // A negative distance is treated as the positive distance in the opposite direction.
            // The angle is then wrapped into 0–360, and the result keeps this point's Z.
            if (distance < 0)
            {
                distance = -distance;
                dTrueAngle += 180;
            }
            while (dTrueAngle < 0)
                dTrueAngle += 360.0;
            while (dTrueAngle > 360.0)
                dTrueAngle -= 360;

            double dx, dy;
            double ToRads = Math.PI / 180.0;

            // Both offsets are taken as magnitudes, and the quadrant branches below give them
            // their signs. Example: distance 2 at 120° gives X −1 and Y about +1.732.
            dx = Math.Abs(distance * Math.Cos(dTrueAngle * ToRads));
            dy = Math.Abs(distance * Math.Sin(dTrueAngle * ToRads));

            if (dTrueAngle <= 90)
            {
                pt.X += dx;
                pt.Y += dy;
            }
            else if (dTrueAngle < 180 || MathUtil.Equal(dTrueAngle, 180))
            {
                pt.X -= dx;
                pt.Y += dy;
            }
            else if (dTrueAngle < 270 || MathUtil.Equal(dTrueAngle, 270))
            {
                pt.X -= dx;
                pt.Y -= dy;
            }
            else
            {
                pt.X += dx;
                pt.Y -= dy;
            }
            return pt;
        }

        public TBPoint 
        Rotate2DAround(double angle, TBPoint ptRotateAround)
        {
            //Rotate an angle in a plane counterclockwise around
            //another point.
            //The math is pulled from: http://www.siggraph.org/education/materials/graphpack.pdf
            //and is written in reverse.
            angle = (angle * Math.PI) / 180;
            // Rotates the point counterclockwise by an angle in degrees about the pivot point. Z
            // is copied unchanged.
            TBPoint ptNew = new TBPoint(X, Y, Z);
            ptNew.X -= ptRotateAround.X;
            ptNew.Y -= ptRotateAround.Y;
            double x = ptNew.X;
            double y = ptNew.Y;
            ptNew.X = x * Math.Cos(angle) - y * Math.Sin(angle);
            ptNew.Y = x * Math.Sin(angle) + y * Math.Cos(angle);
            ptNew.X += ptRotateAround.X;
            ptNew.Y += ptRotateAround.Y;
            return ptNew;
        }

        #region ICloneable Members

        /// <summary>
        /// Makes the same copy as the typed Clone and exists to satisfy ICloneable.
        /// </summary>
        object ICloneable.Clone()
        {
            TBPoint newPt = new TBPoint();
            newPt._x = _x;
            newPt._y = _y;
            newPt._z = _z;
            return newPt;
        }

        #endregion
    };

    [ComVisible(false)]
	public class TBPointCollection : List<TBPoint>
	{
        [ComVisible(false)]
        public void
        Simplify()
        {
            Simplify(0.0001);
        }


        [ComVisible(false)]
        public void
        Simplify(double tolerance)
        {
            int i = 0;
            // Each point is compared with the previous point that was kept, so a run of
            // near-duplicate points collapses onto its first point.
            while (i < this.Count - 1)
            {
                double distance = this[i].Distance(this[i + 1]);
                if (distance < tolerance)
                    RemoveAt(i + 1);
                else
                    i++;
            }
        }

        [ComVisible(false)]
        public double
        Length(int startIndex, int pointCount)
        {
            double len = 0;
            // Sums pointCount − 1 segments beginning at startIndex. A pointCount of 0 or 1 gives
            // 0.
            for (int i = startIndex; i < startIndex + pointCount - 1; i++)
            {
                len += this[i].Distance(this[i + 1]);
            }
            return len;
        }

        public TBPoint 
        Center()
        {
            TBPoint ptCenter = new TBPoint(0,0);
            double area = 0;
            double x0 = 0;
            double y0 = 0;
            double x1 = 0;
            double y1 = 0;
            double k = 0;

            // Shoelace centroid over the pairs i to i+1. The closing edge is counted only when the
            // collection repeats its first point at the end. A zero-area polygon makes the
            // divisions below produce NaN or infinity.
            for (int i = 0; i < this.Count - 1; i++)
            {
                x0 = this[i].X;
                y0 = this[i].Y;
                x1 = this[i + 1].X;
                y1 = this[i + 1].Y;
                k = x0 * y1 - x1 * y0;
                area += k;
                ptCenter.X += ((x0 + x1)) * k;
                ptCenter.Y += (y0 + y1) * k;
            }

            // area becomes the signed area; the sign cancels in the division, so either winding gives
            // the same centre.
            area *= 0.5;  
            ptCenter.X /= (6.0*area);
            ptCenter.Y /= (6.0*area); 

            return ptCenter;
        }

        //This is a simpler centroid calc that was originally wrong.
        //It fails to calculate centroids correctly for certain weird
        //polygons and shapes (particularly certain concave shapes), 
        //but does better than half the time for a concave polygon
        //which should have its centroid outside the polygon -- something
        //the other method mentioned above does not do. These tend to be
        //the polygons we are running into the problem with. I am
        //making this an alt.
        //I am allowing wrong approximations to occur because we haven't
        //found a way to get a correct method to calc centroids.
        public TBPoint
        CenterAlt()
        {
            // Returns the center of the bounding box rather than an area centroid. It returns null
            // for an empty collection.
            if (Count == 0)
                return null;
            double txMin = this[0].X;
            double txMax = txMin;
            double tyMin = this[0].Y;
            double tyMax = tyMin;

            for (int i = 1; i < Count; i++)
            {
                TBPoint pt = this[i];
                if (pt.X < txMin)
                    txMin = pt.X;
                if (pt.X > txMax)
                    txMax = pt.X;
                if (pt.Y < tyMin)
                    tyMin = pt.Y;
                if (pt.Y > tyMax)
                    tyMax = pt.Y;
            }
            return new TBPoint((txMin + txMax) / 2.0, (tyMin + tyMax) / 2.0);
        }
	}
}
