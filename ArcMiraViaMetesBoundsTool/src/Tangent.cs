/*
 * Tangent holds a tangent direction as a quadrant bearing plus a forward flag. Its properties read
 * and write an inner DirectionBearingCall, and it turns the bearing into compact text and back.
 * ToString writes text of the kind FromString reads, with a leading "+" when Forward is set.
 */
#region Imports

using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

#endregion


namespace ArcMiraViaTools
{
    public class Tangent
    {

        /// <summary>
        /// Holds the direction, bearing, degrees, minutes and seconds; every property except
        /// Forward reads or writes this object.
        /// </summary>
        private DirectionBearingCall _dbcall = new DirectionBearingCall();

        private bool _forward = false;

        // TANGENTS

        public DirectionBearingCall.DirectionType Direction
        {
            get { return _dbcall.Direction; }
            set { _dbcall.Direction = value; }
        }

        public DirectionBearingCall.BearingType Bearing
        {
            get { return _dbcall.Bearing; }
            set { _dbcall.Bearing = value; }
        }

        public bool Forward
        {
            get { return _forward; }
            set { _forward = value; }
        }


        public int Degrees
        {
            get { return _dbcall.Degrees; }
            set { _dbcall.Degrees = value; }
        }

        public int Minutes
        {
            get { return _dbcall.Minutes; }
            set { _dbcall.Minutes = value; }
        }

        public double Seconds
        {
            get { return _dbcall.Seconds; }
            set { _dbcall.Seconds = value; }
        }

        public double CompassBearing
        {
            get { return _dbcall.CompassBearing; }
        }

        public override string ToString()
        {
            string s = "";

            if (_forward)
                s += "+";

            s += (Direction == DirectionBearingCall.DirectionType.North ? "N " : "S ");
            s += Degrees.ToString();

            // Minutes and seconds are added only if either is nonzero. For example, 45°30'15.5"
            // north-east gives "N 45.30155 E ", and 45°30'5" gives "N 45.3005 E ", because
            // single-digit seconds get a leading zero.
            if (Minutes != 0 || Seconds != 0)
            {
                s += "." + Minutes.ToString("00");
                if (Seconds != 0)
                {
                    string tmp = Seconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (Seconds < 10)
                        tmp = "0" + tmp;
                    if (tmp.IndexOf('.') != -1)
                        tmp = tmp.Remove(tmp.IndexOf('.'), 1);
                    s += tmp;
                }
            }

            s += (Bearing == DirectionBearingCall.BearingType.East ? " E " : " W ");
            return s;
        }

        public bool FromString(string str)
        {
            if (str.Length < 1)     // shouldn't happen
                return false;

            // A leading '+' sets Forward and is removed, as ToString writes it. Otherwise Forward
            // is cleared.
            if (str[0] == '+')
            {
                _forward = true;
                str = str.Substring(1);
            }
            else
                _forward = false;

            // A fixed distance of 1 Feet is added before parsing the string as a full call, so
            // only its direction part matters here.
            str += " 1 Feet";
            return _dbcall.CallFromString(str);
        }

    }
}
