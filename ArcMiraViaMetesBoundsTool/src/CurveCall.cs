/*
 * Represents one curved course of a metes-and-bounds description, defined by a turn direction and
 * a radius plus one of arc length, central angle or chord, with an optional tangent bearing. Text
 * flows both ways: CallFromString tries the arc, delta and chord patterns in turn and fills the
 * fields from the first that matches. CallToString writes the same short form back, and
 * CallToFullLegalString appends deed-style prose. CallToPoints turns the call into a run of points
 * on a circle starting at a given point and leaves the bearing at the curve's end in its ref
 * argument. FromPoints goes the other way and fits a chord-type call to a run of points.
 */
using System;

using System.Windows.Forms;
using System.Text.RegularExpressions;
using MiraVia.Geometry;
using MiraViaCommon;


namespace ArcMiraViaTools
{
    public class CurveCall : IMetesBoundsCall
    {
        /// <summary>
        /// Which way the curve turns. It also decides which side of the start the circle's centre
        /// lies on and the sign of the sweep when points are generated.
        /// </summary>
        public enum DirectionType : int
        {
            Left = 0,
            Right = 1
        };
        /// <summary>
        /// Which third quantity, besides the radius, fixes the curve's extent; the string,
        /// legal-text and point methods all switch on it.
        /// </summary>
        public enum CurveType : int
        {
            ArcLength = 0,
            Delta = 1,
            Chord = 2
        };

        private DirectionType _direction = DirectionType.Left; // this is the direction that the curve is heading from its start point to end point.
        /// <summary>
        /// Changed only by a successful parse or the Curve property. It decides which of
        /// _arcLength, _delta or _chord the output and point methods read, so the other two may
        /// hold values left over from earlier.
        /// </summary>
        private CurveType _curve = CurveType.ArcLength;
        /// <summary>
        /// Optional. When its Forward flag is set it gives the bearing at the curve's end,
        /// otherwise the bearing at its start. Null means the incoming bearing passed to
        /// CallToPoints is used unchanged as the start bearing.
        /// </summary>
        private Tangent _tangent;

        Double _radius = 1.0;
        string _units = "Feet";

        double _arcLength = 1.0;
        string _arcUnits = "Feet";
        DirectionBearingCall _chord;

        /// <summary>
        /// Central angle in decimal degrees; delta text written in DMS form is converted when
        /// parsed.
        /// </summary>
        Double _delta = 1.0;

        /// <summary>
        /// Target spacing between generated points in feet. CallToPoints picks the point count by
        /// dividing the arc length by this value.
        /// </summary>
        Double _curveFitLengthFt = 1.0;

        public CurveCall()
        {
           
            Hidden = false;
        }
        /// <summary>
        /// When true, CallToString puts a leading "-" on the text, and each parse strips that
        /// prefix and sets the flag again, so the flag survives a round trip.
        /// </summary>
        public bool Hidden
        {
            get;
            set;

        }
        public Double CurveFitLengthFt
        {
            get { return _curveFitLengthFt; }
            set { _curveFitLengthFt = value; }
        }
        public Double ArcLength
        {
            get { return _arcLength; }
            set { _arcLength = value; }
        }

        public string ArcUnits
        {
            get { return _arcUnits; }
            set { _arcUnits = value; }
        }

        public Double Delta
        {
            get { return _delta; }
            set { _delta = value; }
        }

        public DirectionBearingCall Chord
        {
            get { return _chord; }
            set { _chord = value; }
        }

        public DirectionType Direction
        {
            set { _direction = value; }
            get { return _direction; }

        }
        public CurveType Curve
        {
            set { _curve = value; }
            get { return _curve; }

        }
        public Tangent Tangent
        {
            set { _tangent = value; }
            get
            {
                return _tangent;
            }

        }

        public Double Radius
        {
            set { _radius = value; }
            get { return _radius; }

        }
        public string Units
        {
            set { _units = value; }
            get { return _units; }

        }
        #region IMetesBoundsCall Members

        public string CallTypeName
        {
            get
            {
                return "Curve";
            }
        }

        /// <summary>
        /// Gives the short, parseable form. Unlike the legal-text methods, it replaces resultText
        /// instead of appending to it.
        /// </summary>
        public bool CallToString(ref string resultText)
        {
            switch (_curve)
            {
                case CurveType.ArcLength:
                    return CallToString_ArcLength(ref resultText);
                case CurveType.Delta:
                    return CallToString_Delta(ref resultText);
                case CurveType.Chord:
                    return CallToString_Chord(ref resultText);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Appends deed-style wording for the current curve type to whatever resultText already
        /// holds; an unknown type adds nothing and returns false.
        /// </summary>
        public bool CallToFullLegalString(ref string resultText)
        {
            switch (_curve)
            {
                case CurveType.ArcLength:
                    return CallToFullLegalString_ArcLength(ref resultText);
                case CurveType.Delta:
                    return CallToFullLegalString_Delta(ref resultText);
                case CurveType.Chord:
                    return CallToFullLegalString_Chord(ref resultText);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Produces text such as "Thence a curve to the left with a radius of 100 Feet and an arc
        /// length of 157.08 Feet and a forward tangent bearing North 45 degrees 30 minutes East;",
        /// where the tangent clause appears only when a tangent is set.
        /// </summary>
        private bool CallToFullLegalString_ArcLength(ref string resultText)
        {
            resultText += "Thence a curve to the ";
            if (Direction == DirectionType.Left)
                resultText += "left";
            else
                resultText += "right";

            resultText += " with a radius of " + Radius.ToString() + " " + Units;
            resultText += " and an arc length of " + ArcLength.ToString() + " " + ArcUnits;
            if (Tangent != null)
            {
                resultText += " and a ";
                if (Tangent.Forward) resultText += "forward ";

                resultText += "tangent bearing ";
                if (Tangent.Direction == DirectionBearingCall.DirectionType.North)
                    resultText += "North ";
                else
                    resultText += "South ";
                resultText += Tangent.Degrees.ToString() + " degrees";
                // Zero minutes and zero seconds are left out, so a bearing of exactly 45 degrees
                // reads "North 45 degrees East".
                if (Tangent.Minutes != 0)
                {
                    resultText += " ";
                    resultText += Tangent.Minutes.ToString() + " minutes";
                }
                if (Tangent.Seconds != 0.0)
                {
                    resultText += " ";
                    resultText += Tangent.Seconds.ToString() + " seconds";
                }
                if (Tangent.Bearing == DirectionBearingCall.BearingType.East)
                    resultText += " East";
                else
                    resultText += " West";


            }
            resultText += ";";

            return true;
        }
        private bool CallToFullLegalString_Delta(ref string resultText)
        {
            resultText += "Thence a curve to the ";
            if (Direction == DirectionType.Left)
                resultText += "left";
            else
                resultText += "right";

            resultText += " with a radius of " + Radius.ToString() + " " + Units;
            // The central angle is written in decimal degrees, as _delta is stored, not in
            // degrees, minutes and seconds.
            resultText += " with a central angle of " + Delta.ToString() + " degrees";
            if (Tangent != null)
            {
                resultText += " and a ";
                if (Tangent.Forward) resultText += "forward ";

                resultText += "tangent bearing ";
                if (Tangent.Direction == DirectionBearingCall.DirectionType.North)
                    resultText += "North ";
                else
                    resultText += "South ";
                resultText += Tangent.Degrees.ToString() + " degrees";
                if (Tangent.Minutes != 0)
                {
                    resultText += " ";
                    resultText += Tangent.Minutes.ToString() + " minutes";
                }
                if (Tangent.Seconds != 0.0)
                {
                    resultText += " ";
                    resultText += Tangent.Seconds.ToString() + " seconds";
                }
                if (Tangent.Bearing == DirectionBearingCall.BearingType.East)
                    resultText += " East";
                else
                    resultText += " West";


            }
            resultText += ";";

            return true;
        }
        private bool CallToFullLegalString_Chord(ref string resultText)
        {
            resultText += "Thence a curve to the ";
            if (Direction == DirectionType.Left)
                resultText += "left";
            else
                resultText += "right";

            resultText += " with a radius of " + Radius.ToString() + " " + Units;
            // With a chord set this reads "and a chord bearing North 10 degrees East 120 Feet;",
            // built from the chord call's own direction, angle, bearing, distance and units.
            resultText += " and a chord bearing ";
            if (Chord != null)
            {
                if (Chord.Direction == DirectionBearingCall.DirectionType.North)
                    resultText += "North ";
                else
                    resultText += "South ";
                resultText += Chord.Degrees.ToString() + " degrees";
                if (Chord.Minutes != 0)
                {
                    resultText += " ";
                    resultText += Chord.Minutes.ToString() + " minutes";
                }
                if (Chord.Seconds != 0.0)
                {
                    resultText += " ";
                    resultText += Chord.Seconds.ToString() + " seconds";
                }
                if (Chord.Bearing == DirectionBearingCall.BearingType.East)
                    resultText += " East ";
                else
                    resultText += " West ";
                resultText += Chord.Distance.ToString() + " " + Chord.Units;
            }
            resultText += ";";


            return true;
        }

        /// <summary>
        /// Gives text such as "Left  Radius=100 Feet Arc=157.08 Feet". The two spaces after the
        /// direction come from both pieces adding one, and the parse patterns accept them because
        /// they match \s+.
        /// </summary>
        public bool CallToString_ArcLength(ref string resultText)
        {
            resultText = "";
            if (Hidden) resultText += "-";
            resultText += (_direction == DirectionType.Left) ? "Left " : "Right ";
            resultText += " Radius=" + _radius.ToString() + " " + _units;
            resultText += " Arc=" + _arcLength.ToString() + " " + _arcUnits;
            if (_tangent != null)
                resultText += " Tangent=" + _tangent.ToString();

            return true;

        }
        public bool CallToString_Delta(ref string resultText)
        {
            resultText = "";
            if (Hidden) resultText += "-";
            resultText += (_direction == DirectionType.Left) ? "Left " : "Right ";
            resultText += " Radius=" + _radius.ToString() + " " + _units;
            resultText += " Delta=" + _delta.ToString();
            if (_tangent != null)
                resultText += " Tangent=" + _tangent.ToString();

            return true;

        }
        /// <summary>
        /// Fails when no chord is set or the chord cannot write itself, which leaves resultText
        /// partly built.
        /// </summary>
        public bool CallToString_Chord(ref string resultText)
        {
            resultText = "";
            if (Hidden) resultText += "-";
            resultText += (_direction == DirectionType.Left) ? "Left " : "Right ";
            resultText += " Radius=" + _radius.ToString() + " " + _units;
            if (_chord != null)
            {
                string theCallText = "";
                if (!_chord.CallToString(ref theCallText))
                    return false;
                resultText += " Chord=" + theCallText;
            }
            else
                return false;

            return true;

        }

        /// <summary>
        /// Tries the three forms in a fixed order, and the first match wins. Each pattern needs its
        /// own keyword, Arc=, Delta= or Chord=, right after the radius units.
        /// </summary>
        public bool CallFromString(string callText)
        {
            if (CallFromString_Arc(callText))
                return true;
            if (CallFromString_Delta(callText))
                return true;
            if (CallFromString_Chord(callText))
                return true;

            return false;

        }

        /// <summary>
        /// Parses the arc-length form. Numbers must be unsigned decimals such as 12, 12.5 or .5,
        /// and the tangent text is everything after "Tangent=". Fields are written as they are
        /// read, so a failure after the first assignments, such as a bad tangent, leaves those new
        /// values in place while _curve keeps its old setting.
        /// </summary>
        private bool CallFromString_Arc(string callText)
        {
            // callText should be in the format ("LEFT" || "RIGHT") + " Radius=" + szRadius + " " + _units + " Arc=" + szArcLength + " " + _arcUnits + " Tangent=" + tangentText;

            try
            {
                bool bHidden = false;
                // A leading "-" marks a hidden call. It is removed before matching, and the flag
                // is applied only once the rest of the parse has succeeded.
                if (callText.StartsWith("-"))
                {
                    callText = callText.Substring(1);
                    bHidden = true;
                }
                const string regexPattern = @"(Left|Right)\s+Radius=([0-9]*\.?[0-9]+)\s+(\w+)\s+Arc=([0-9]*\.?[0-9]+)\s+(\w+)(\s+Tangent=([\w\W]+))?";
                Regex regex = new Regex(regexPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Match match = regex.Match(callText);
                if (!match.Success) return false;
                // Group 0 plus seven capture groups. The optional tangent clause keeps its groups
                // even when it is absent, so the count stays 8 and group 7 is simply empty.
                if (match.Groups.Count != 8) return false;

                _direction = (match.Groups[1].Value.ToUpper() == "LEFT") ? DirectionType.Left : DirectionType.Right;
                // Double.Parse uses the current culture. Any exception here lands in the catch,
                // and the parse reports failure.
                _radius = Double.Parse(match.Groups[2].Value);
                _units = match.Groups[3].Value;
                _arcLength = Double.Parse(match.Groups[4].Value);
                _arcUnits = match.Groups[5].Value;

                _tangent = null;
                if (match.Groups[7].Value.Length > 0)
                {
                    _tangent = new Tangent();
                    string tangentText = match.Groups[7].Value;
                    if (!_tangent.FromString(tangentText))
                    {
                        _tangent = null;
                        return false;
                    }
                }
                Hidden = bHidden;
            }
            catch
            {
                return false;
            }

            // Reached only on success, so a failed parse leaves the curve type unchanged.
            _curve = CurveType.ArcLength;
            return true;

        }
        private bool CallFromString_Delta(string callText)
        {
            // callText should be in the format ("LEFT" || "RIGHT") + " Radius=" + szRadius + " " + _units + " Delta=" + delta + " Tangent=" + tangentText;

            try
            {
                bool bHidden = false;
                if (callText.StartsWith("-"))
                {
                    callText = callText.Substring(1);
                    bHidden = true;
                }
                // Unlike the numbers before it, the delta is a single non-blank token that may be
                // in decimal or DMS form.
                const string regexPattern = @"(Left|Right)\s+Radius=([0-9]*\.?[0-9]+)\s+(\w+)\s+Delta=(\S+)(\s+Tangent=(.+))?";
                Regex regex = new Regex(regexPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Match match = regex.Match(callText);
                if (!match.Success) return false;
                // Group 0 plus six capture groups, counted the same way as in the arc form.
                if (match.Groups.Count != 7) return false;

                _direction = (match.Groups[1].Value.ToUpper() == "LEFT") ? DirectionType.Left : DirectionType.Right;
                _radius = Double.Parse(match.Groups[2].Value);
                _units = match.Groups[3].Value;
                string szDelta = match.Groups[4].Value;
                // DMS text goes through Utility.DMS2Decimal and a plain number is used as it is.
                // Anything else becomes 0 without failing the parse.
                if (Utility.isDMS(szDelta))
                {
                    _delta = Utility.DMS2Decimal(szDelta);
                }
                else
                {
                    double dDecimalDelta = 0.0;
                    if (Double.TryParse(szDelta, out dDecimalDelta))
                        _delta = dDecimalDelta;
                    else
                        _delta = 0.0;

                }

                _tangent = null;
                if (match.Groups[6].Value.Length > 0)
                {
                    _tangent = new Tangent();
                    string tangentText = match.Groups[6].Value;
                    if (!_tangent.FromString(tangentText))
                    {
                        _tangent = null;
                        return false;
                    }
                }
                Hidden = bHidden;
            }
            catch
            {
                return false;
            }

            _curve = CurveType.Delta;
            return true;

        }
        private bool CallFromString_Chord(string callText)
        {
            // callText should be in the format ("LEFT" || "RIGHT") + " Radius=" + szRadius + " " + _units + " Chord=" + chord;

            try
            {
                bool bHidden = false;
                if (callText.StartsWith("-"))
                {
                    callText = callText.Substring(1);
                    bHidden = true;
                }
                // The chord clause takes all remaining text, which is then handed to a
                // direction-bearing parser.
                const string regexPattern = @"(Left|Right)\s+Radius=([0-9]*\.?[0-9]+)\s+(\w+)\s+Chord=([\w\W]+)";
                Regex regex = new Regex(regexPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Match match = regex.Match(callText);
                if (!match.Success) return false;
                if (match.Groups.Count != 5) return false;

                _direction = (match.Groups[1].Value.ToUpper() == "LEFT") ? DirectionType.Left : DirectionType.Right;
                _radius = Double.Parse(match.Groups[2].Value);
                _units = match.Groups[3].Value;

                _tangent = null;
                if (match.Groups[4].Value.Length > 0)
                {
                    // The chord carries its own bearing, distance and units. If it will not parse,
                    // the chord is cleared and the whole call fails.
                    _chord = new DirectionBearingCall();
                    if (!_chord.CallFromString(match.Groups[4].Value))
                    {
                        _chord = null;
                        return false;
                    }
                }
                Hidden = bHidden;
            }
            catch
            {
                return false;
            }

            _curve = CurveType.Chord;
            return true;

        }
        /// <summary>
        /// Appends the curve's points to ptResultCallPoints, the first lying on ptStart. On
        /// success, initialCompassBearing holds the bearing at the curve's end. A null start point
        /// fails at once.
        /// </summary>
        public bool CallToPoints(TBPoint ptStart, ref double initialAngle, ref TBPointCollection ptResultCallPoints, ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem ccs)
        {
            if (ptStart == null) return false;
            switch (_curve)
            {
                case CurveType.ArcLength:
                    return CallToPoints_Arc(ptStart, ref initialAngle, ref ptResultCallPoints);
                case CurveType.Delta:
                    return CallToPoints_Delta(ptStart, ref initialAngle, ref ptResultCallPoints, _delta);
                case CurveType.Chord:
                    return CallToPoints_Chord(ptStart, ref initialAngle, ref ptResultCallPoints);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Radius converted to feet through LinearUnit each time it is read, so all point math runs
        /// in feet whatever the stated units are.
        /// </summary>
        private Double Radius_Ft
        {
            get
            {
                LinearUnit lu = LinearUnit.GetLinearUnitByName(_units);
                lu.Value = _radius;
                LinearUnit lu2 = lu.ConvertTo("Feet");
                return lu2.Value;
            }
        }
        /// <summary>
        /// Arc length in feet, converted from _arcUnits in the same way.
        /// </summary>
        private Double Arc_Ft
        {
            get
            {
                LinearUnit lu = LinearUnit.GetLinearUnitByName(_arcUnits);
                lu.Value = _arcLength;
                LinearUnit lu2 = lu.ConvertTo("Feet");
                return lu2.Value;
            }
        }
        /// <summary>
        /// Turns the arc length into a central angle and reuses the delta path. Example: a radius
        /// of 100 ft gives a circumference of 628.32 ft, and an arc of 157.08 ft is a quarter of
        /// it, so delta is 90 degrees. An arc longer than the full circumference is rejected.
        /// </summary>
        private bool CallToPoints_Arc(TBPoint ptStart, ref double initialCompassBearing, ref TBPointCollection ptResultCallPoints)
        {
            double circumference = TBAngle.PI_TIMES_2 * Radius_Ft;

            if (Arc_Ft > circumference)
                return false;


            Double dDeltaAngle = (Arc_Ft / circumference) * 360.0;


            return CallToPoints_Delta(ptStart, ref initialCompassBearing, ref ptResultCallPoints, dDeltaAngle);
        }
        /// <summary>
        /// Generates points for a given central angle. The start bearing fixes the tangent at
        /// ptStart, the centre lies one radius away at right angles to it, and points are stepped
        /// around the centre from the start by equal angles.
        /// </summary>
        private bool CallToPoints_Delta(TBPoint ptStart, ref double initialCompassBearing, ref TBPointCollection ptResultCallPoints, double delta)
        {
            double c = TBAngle.PI_TIMES_2 * Radius_Ft;

            if (delta > 360)
                return false;


            // A non-forward tangent is the start bearing itself. A forward one is the bearing at
            // the end, so the turn is backed out: a left turn lowers the bearing along the way, so
            // delta is added back, and a right turn's delta is subtracted. Example: a forward
            // tangent of 90 on a right curve of 30 gives a start bearing of 60.
            if (_tangent != null)
            {
                double tangentDegrees = _tangent.CompassBearing;

                if (!_tangent.Forward)
                    initialCompassBearing = tangentDegrees;
                else if (_direction == DirectionType.Left)
                {
                    initialCompassBearing = tangentDegrees + delta;
                }
                else
                {
                    initialCompassBearing = tangentDegrees - delta;
                }
            }

            TBPoint ptCircleCenter = null;

            // A bearing minus 90 points to the left of travel and plus 90 points to the right, so
            // the centre falls on the side the curve turns toward.
            if (_direction == DirectionType.Left)
                ptCircleCenter = ptStart.NewPtPolar(Radius_Ft, TBAngle.FromBearing(initialCompassBearing - 90.0));
            else
                ptCircleCenter = ptStart.NewPtPolar(Radius_Ft, TBAngle.FromBearing(initialCompassBearing + 90.0));

            // The sweep is signed so that stepping runs the right way round the centre: right
            // curves step by negative angles.
            Double theApproxDelta = delta;
            if (_direction == DirectionType.Right)
                theApproxDelta = -theApproxDelta;


            TBPoint ptObservationalTangent = null;
            Double startAngle = ptCircleCenter.Angle(ptStart);

            TBCircle oCircle = new TBCircle(Radius_Ft, ptCircleCenter);
            // The arc's end point is found first, so its tangent can give the outgoing bearing.
            // For left curves that tangent is turned by 180 degrees, and a single subtraction
            // brings a value just above 360 back into range.
            ptObservationalTangent = oCircle.PtOnCircle(ptStart, theApproxDelta);
            initialCompassBearing = TBAngle.ToBearing(oCircle.TanAngle(ptObservationalTangent));
            if (_direction == DirectionType.Left)
                initialCompassBearing += 180.0;
            if (initialCompassBearing > 360.0)
                initialCompassBearing -= 360.0;


            // The arc length divided by the fit length, rounded to the nearest whole number, then
            // raised by one. Example: radius 100 ft, delta 90 and fit 1 ft give an arc of 157.08,
            // which becomes 157 and then 158 steps of 90/158 degrees, and the loop adds 159 points
            // including both ends. A delta of 0 gives one step and two points, both on the start.
            Int64 numFixes = (Int64)(( c*(delta/360) ) / _curveFitLengthFt + 0.5);
          
            numFixes++; // numfixes is right now the number of fixes that are going to be the curve fit length or less

            Double fixDelta = theApproxDelta / numFixes;



            for (Int64 i = 0; i <= numFixes; ++i) //we start capturing points right on the start point.
            {

                // The angle is taken from the centre, offset from the start's angle by i steps, so
                // i equal to numFixes lands on the end of the arc.
                Double currentFixAngle = startAngle + (i * fixDelta);

                ptResultCallPoints.Add(ptCircleCenter.NewPtPolar(Radius_Ft, currentFixAngle));

            }

            return true;
        }

        /// <summary>
        /// Solves the circle from the chord. The chord call gives the end point, the chord's
        /// perpendicular bisector gives the centre, and the arc from start to end is then sampled
        /// as in CallToPoints_Delta.
        /// </summary>
        private bool CallToPoints_Chord(TBPoint ptStart, ref double initialCompassBearing, ref TBPointCollection ptResultCallPoints)
        {
            if (_chord == null) return false;

            double c = TBAngle.PI_TIMES_2 * Radius_Ft;

            double dChordDist_Ft = _chord.Distance_Ft;

            double dRadius_Ft = Radius_Ft;

            // A chord longer than the diameter fits no circle of this radius, and the square root
            // below would go negative.
            if (dChordDist_Ft > dRadius_Ft * 2)
                return false;


            TBPointCollection chordResult = new TBPointCollection();
            // The chord call is run from the start to find the end point and must yield exactly
            // one point. The bearing it leaves in initialCompassBearing is replaced further down.
            if (!_chord.CallToPoints(ptStart, ref initialCompassBearing, ref chordResult, null))
                return false;

            if (chordResult.Count != 1) return false;

            TBPoint ptChord = chordResult[0];

            double a = ptStart.Angle(ptChord);
            TBPoint ptH = ptStart.NewPtPolar(dChordDist_Ft / 2, a);

            // Distance from the chord's midpoint to the centre, by Pythagoras. Example: radius 100
            // and chord 120 give a half chord of 60 and sqrt(10000 - 3600) = 80.
            double theH = Math.Sqrt(dRadius_Ft * dRadius_Ft - (dChordDist_Ft / 2) * (dChordDist_Ft / 2));

            TBPoint ptCircleCenter = null;


            // The centre is offset from the chord's midpoint at a right angle to the chord, on the
            // side set by the curve's direction.
            if (_direction == DirectionType.Left)
                ptCircleCenter = ptH.NewPtPolar(theH, a + 90);
            else
                ptCircleCenter = ptH.NewPtPolar(theH, a - 90);

            double theApproxDelta = 0.0;
            TBCircle oCircle = new TBCircle(dRadius_Ft, ptCircleCenter);
            // A right curve turns clockwise about its centre on the right, a left one counterclockwise,
            // as in CallToPoints_Delta; the sign carries into fixDelta.
            theApproxDelta = oCircle.SweepAngle(ptStart, ptChord, _direction == DirectionType.Right ? TBCircle.Direction.Clockwise : TBCircle.Direction.CounterClockwise);
            Double startAngle = ptCircleCenter.Angle(ptStart);




            // The outgoing bearing is the tangent at the chord's end point, with the same
            // 180-degree turn for left curves and the same single wrap as in CallToPoints_Delta.
            initialCompassBearing = TBAngle.ToBearing(oCircle.TanAngle(ptChord));
            if (_direction == DirectionType.Left)
                initialCompassBearing += 180.0;
            if (initialCompassBearing > 360.0)
                initialCompassBearing -= 360.0;


            // SweepAngle is signed, so its magnitude sets the point count while its sign sets the
            // stepping direction through fixDelta.
            Int64 numFixes = (Int64)(( c*(Math.Abs(theApproxDelta)/360) ) / _curveFitLengthFt + 0.5);
            numFixes++; // numfixes is right now the number of fixes that are going to be the curve fit length or less

            Double fixDelta = theApproxDelta / numFixes;


            for (Int64 i = 0; i <= numFixes; ++i) //we start capturing points right on the start point.
            {

                Double currentFixAngle = startAngle + (i * fixDelta);

                ptResultCallPoints.Add(ptCircleCenter.NewPtPolar(Radius_Ft, currentFixAngle));

            }

            return true;
        }
        public bool CallFromPoints(TBPointCollection ptCallPoints)
        {
            return false;

        }

        /// <summary>
        /// Opens the curve form modally on this call and returns how it was closed. The using
        /// declaration disposes the form afterwards.
        /// </summary>
        public DialogResult ShowUI()
        {
            using CurveCallForm theForm = new CurveCallForm(this);
            return theForm.ShowDialog();

        }
        #endregion

        /// <summary>
        /// Fits a chord-type curve to pointCount points starting at startIndex. The radius comes
        /// from a circle fit, the chord runs from the first to the last point, and the direction
        /// comes from the order in which the fitted circle passes those points. Returns null when
        /// no circle can be fitted.
        /// </summary>
        public static CurveCall FromPoints(TBPointCollection tbPoints, int startIndex, int pointCount)
        {
            TBPoint start = tbPoints[startIndex];
            TBPoint end = tbPoints[startIndex + pointCount - 1];


            tbPoints.Length(startIndex, pointCount);
            TBCircle theCircle = TBCircle.FromPoints(tbPoints, startIndex, pointCount);
            if (theCircle == null) return null;

            CurveCall result = new CurveCall();
            double newradius1 = theCircle.Radius;
            // The radius is cut, not rounded, to hundredths: 123.4567 becomes 12345.67, floors to
            // 12345 and ends as 123.45.
            newradius1 *= 100.0;
            newradius1 = Math.Floor(newradius1);
            newradius1 /= 100.0;
            result.Radius = newradius1;

            // The radius is labelled Feet, and the chord is built straight from the raw point
            // coordinates.
            result.Units = "Feet";
            DirectionBearingCall chord = new DirectionBearingCall();
            chord.FromPoints(start.X, start.Y, end.X, end.Y);
            result.Chord = chord;
            result.Curve = CurveCall.CurveType.Chord;

            TBCircle.Direction theDirection = theCircle.PointDirection(start, end);

            // A clockwise run of points maps to Right, following the same convention as
            // CallToPoints_Chord.
            if (theDirection == TBCircle.Direction.Clockwise)
                result.Direction = DirectionType.Right;
            else
                result.Direction = DirectionType.Left;



            return result;
        }
    }
}
