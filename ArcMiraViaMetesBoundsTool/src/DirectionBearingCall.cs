/*
 * Holds one metes-and-bounds course as a quadrant bearing (North or South,
 * degrees-minutes-seconds, East or West) with a distance and a units name, and converts it between
 * text, a compass azimuth and points. CallFromString parses either the quadrant form or a
 * one-letter cardinal form, then reads optional angle_offset and distance_scale suffixes;
 * CallToString writes the compact form those parsers read back. CompassBearing turns the quadrant
 * fields into an azimuth, which CallToPoints combines with the offset and scale to place the next
 * point. FromPoints goes the other way, measuring a segment and filling the fields through
 * SetCompassBearing and SetDMSFromDecimal.
 */
namespace ArcMiraViaTools
{
  using System;
  using System.Collections.Generic;

  using ESRI.ArcGIS.Geometry;
  using ESRI.ArcGIS.Geodatabase;

  using MiraViaCommon;
  using MiraViaCommon.MetesBounds;
  using MiraVia.Geometry;

  public class DirectionBearingCall : IMetesBoundsCall, ISurveyorCall
  {
    #region Enumerations

    public enum DirectionType { North, South, };
    public enum BearingType { East, West, };

    #endregion

    #region Private Variables

    private DirectionType _direction;
    private BearingType _bearing;
    private int _degrees;
    private int _minutes;
    /// <summary>
    /// Seconds may be fractional; SetDMSFromDecimal truncates them to tenths.
    /// </summary>
    private double _seconds;
    /// <summary>
    /// The units name is looked up with LinearUnit.GetLinearUnitByName by both Distance_Ft and
    /// CallToPoints.
    /// </summary>
    private string _units = "Feet";
    private double _distance;

    #endregion

    #region Public Functions

    /// <summary>
    /// Offset 0 and scale 1 are the neutral values that CallToString leaves out of its text.
    /// </summary>
    public DirectionBearingCall()
    {
      AngleOffset = 0.0;
      DistanceScale = 1.0;
      Hidden = false;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Written as a leading "-" by CallToString and set again from that dash by both suffix
    /// parsers.
    /// </summary>
    public bool Hidden
    {
      get;
      set;
    }

    /// <summary>
    /// Sums D + M/60 + S/3600 into decimal degrees, then maps the quadrant to an azimuth clockwise
    /// from north: NE stays as is, NW is 360 - x, SE is 180 - x, SW is 180 + x. For example, S
    /// 30°30' E gives 30.5 and then 149.5.
    /// </summary>
    public double CompassBearing
    {
      get
      {
        double bearing;
        bearing = _degrees + (_minutes / 60.0) + (_seconds / 3600.0);
        if ((_direction != DirectionType.North) || (_bearing != BearingType.East))
        {
          if ((_direction == DirectionType.North) && (_bearing == BearingType.West))
          {
            bearing = 360 - bearing;
          }
          else if ((_direction == DirectionType.South) && (_bearing == BearingType.East))
          {
            bearing = 180 - bearing;
          }
          else if ((_direction == DirectionType.South) && (_bearing == BearingType.West))
          {
            bearing = 180 + bearing;
          }
        }
        return bearing;
      }
    }

    public DirectionType Direction
    {
      get { return _direction; }
      set { _direction = value; }
    }

    public BearingType Bearing
    {
      get { return _bearing; }
      set { _bearing = value; }
    }

    public int Degrees
    {
      get { return _degrees; }
      set { _degrees = value; }
    }

    public int Minutes
    {
      get { return _minutes; }
      set { _minutes = value; }
    }

    public double Seconds
    {
      get { return _seconds; }
      set { _seconds = value; }
    }

    public string Units
    {
      get { return _units; }
      set { _units = value; }
    }

    public double Distance
    {
      get { return _distance; }
      set { _distance = value; }
    }

    /// <summary>
    /// Gives NaN for an unknown units name; DistanceScale is not applied here, only in
    /// CallToPoints.
    /// </summary>
    public double Distance_Ft
    {
      get
      {
        LinearUnit lu = LinearUnit.GetLinearUnitByName(_units);
        if (lu == null)
          return double.NaN;
        lu.Value = _distance;
        LinearUnit luFeet = lu.ConvertTo("Feet");
        return luFeet.Value;
      }
    }

    #endregion

    #region IMetesBoundsCall Members

    public string CallTypeName { get { return "Direction/Bearing"; } }

    /// <summary>
    /// Writes degrees, then ".MM" and the seconds digits only when either is nonzero, so 45°30'5"
    /// East 100 Feet becomes "N 45.3005 E 100 Feet".
    /// </summary>
    public bool CallToString(ref string resultText)
    {
      resultText = "";

      if (Hidden)
      {
        resultText += "-";
      }

      resultText += (_direction == DirectionType.North ? "N " : "S ");
      resultText += _degrees.ToString();
      // Minutes are padded to two digits because CallFromString_Quadrant takes exactly the first
      // two digits after the dot as minutes.
      if ((_minutes != 0) || (_seconds != 0))
      {
        resultText += "." + _minutes.ToString("00");
        if (_seconds != 0)
        {
          String sSeconds = _seconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
          if (_seconds < 10)
          {
            sSeconds = "0" + sSeconds;
          }
          // The seconds text is written with its decimal point taken out so
          // CallFromString_Quadrant can read it back, e.g. seconds 5.5 becomes "05.5" and then "055".
          if (sSeconds.IndexOf('.') != -1)
          {
            sSeconds = sSeconds.Remove(sSeconds.IndexOf('.'), 1);
          }
          resultText += "" + sSeconds;
        }
      }
      resultText += (_bearing == BearingType.East ? " E " : " W ");
      resultText += _distance.ToString() + " " + _units;

      // The suffixes are written only for non-neutral values, which match the defaults the suffix
      // parsers fall back to.
      if (AngleOffset != 0)
      {
        resultText += " angle_offset=" + AngleOffset.ToString();
      }
      if (DistanceScale != 1)
      {
        resultText += " distance_scale=" + DistanceScale.ToString();
      }

      return true;
    }

    /// <summary>
    /// Builds longhand wording such as "Thence North 45 degrees 30 minutes East 100 Feet;", leaving
    /// out zero minutes or seconds. Hidden, offset and scale are not written.
    /// </summary>
    public bool CallToFullLegalString(ref string resultText)
    {
      resultText = "Thence";
      if (this.Direction == ArcMiraViaTools.DirectionBearingCall.DirectionType.North)
      {
        resultText += " North ";
      }
      else
      {
        resultText += " South ";
      }
      resultText += this.Degrees.ToString() + " degrees";
      if (this.Minutes != 0)
      {
        resultText += " ";
        resultText += this.Minutes.ToString() + " minutes";
      }
      if (this.Seconds != 0)
      {
        resultText += " ";
        resultText += this.Seconds.ToString() + " seconds";
      }
      if (this.Bearing == ArcMiraViaTools.DirectionBearingCall.BearingType.East)
      {
        resultText += " East ";
      }
      else
      {
        resultText += " West ";
      }
      resultText += this.Distance.ToString();
      resultText += " " + this.Units;
      resultText += ";";

      return true;
    }

    /// <summary>
    /// The quadrant form is tried first because the cardinal pattern also matches part of quadrant
    /// text: "N 45 E 100 Feet" would read as N with distance 45 and units "E". The suffixes are
    /// read only after a course has parsed.
    /// </summary>
    public bool CallFromString(String callText)
    {
      if (CallFromString_Quadrant(callText))
      {
        CallFromString_SurveyAngleOffset(callText);
        CallFromString_SurveyDistanceScale(callText);
        return true;
      }

      if (CallFromString_Cardinal(callText))
      {
        CallFromString_SurveyAngleOffset(callText);
        CallFromString_SurveyDistanceScale(callText);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Resets Hidden from a leading "-", then looks for a word followed by "angle_offset=" and a
    /// number, which the units name supplies in CallToString output. No match or an unparsable
    /// number gives 0. Exceptions are swallowed, leaving the earlier values.
    /// </summary>
    private void CallFromString_SurveyAngleOffset(String callText)
    {
      try
      {
        Hidden = false;
        if (callText.StartsWith("-"))
        {
          callText = callText.Substring(1);
          Hidden = true;
        }

        String sRegEx = @"(\w+)\s*(angle_offset=)s*([+|-]*[0-9]*\.?[0-9]+|[0-9]+\.?[0-9]*)";
        System.Text.RegularExpressions.Regex r;
        System.Text.RegularExpressions.Match m;

        r = new System.Text.RegularExpressions.Regex(sRegEx);
        m = r.Match(callText);

        if (!m.Success)
        {
          AngleOffset = 0;
          return;
        }

        double b;

        if (!double.TryParse(m.Groups[3].Value, out b))
        {
          AngleOffset = 0;
          return;
        }

        AngleOffset = b;
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Works like the angle-offset parser, but keeps only values from 0 to 1 inclusive:
    /// "distance_scale=0.95" gives 0.95, while "distance_scale=2" gives 1. The pattern takes no
    /// sign, so a negative value does not match and also gives 1.
    /// </summary>
    private void CallFromString_SurveyDistanceScale(String callText)
    {
      try
      {
        Hidden = false;
        if (callText.StartsWith("-"))
        {
          callText = callText.Substring(1);
          Hidden = true;
        }

        String sRegEx = @"(\w+)\s*(distance_scale=)s*([0-9]*\.?[0-9]+|[0-9]+\.?[0-9]*)";
        System.Text.RegularExpressions.Regex r;
        System.Text.RegularExpressions.Match m;

        r = new System.Text.RegularExpressions.Regex(sRegEx);
        m = r.Match(callText);

        if (!m.Success)
        {
          DistanceScale = 1;
          return;
        }

        double b;

        if (!double.TryParse(m.Groups[3].Value, out b))
        {
          DistanceScale = 1;
          return;
        }

        if ((b >=0) && (b<=1))
        {
          DistanceScale = b;
        }
        else
        {
          DistanceScale = 1;
        }
      }
      catch (System.Exception)
      {
      }
    }

    /// <summary>
    /// Expects letter, angle, letter, distance and units word, such as "N 45.3055 E 100 Feet".
    /// Direction, bearing, distance and units are stored before the angle is parsed.
    /// </summary>
    private bool CallFromString_Quadrant(String callText)
    {
      try
      {
        String sRegEx = @"([N|S])\s*([0-9]*\.?[0-9]+|[0-9]+\.?[0-9]*)\s*([E|W])\s*([0-9]*\.?[0-9]+|[0-9]+\.?[0-9]*)\s*(\w+)";
        System.Text.RegularExpressions.Regex r;
        System.Text.RegularExpressions.Match m;

        r = new System.Text.RegularExpressions.Regex(sRegEx);
        m = r.Match(callText);

        if (!m.Success)
        {
          return false;
        }

        if (m.Groups.Count != 6)
        {
          return false;
        }

        this._direction = (m.Groups[1].Value.ToUpper() == "N" ? DirectionType.North : DirectionType.South);
        this._bearing = (m.Groups[3].Value.ToUpper() == "E" ? BearingType.East : BearingType.West);
        if (!double.TryParse(m.Groups[4].Value, out _distance))
        {
          return false;
        }
        this._units = m.Groups[5].Value;

        // The angle parts are cleared first so that an angle without minutes or seconds leaves
        // them at zero.
        _degrees = 0;
        _minutes = 0;
        _seconds = 0;

        // The angle is read as DD.MMSSs: the integer part gives degrees, the first two digits
        // after the dot give minutes, the next two give whole seconds, and any further digits give
        // fractional seconds. "45.3055" reads as 45°30'55", and "45.30555" as 45°30'55.5".
        String sNumber = m.Groups[2].Value;
        int iDot = sNumber.IndexOf('.');
        if (iDot == -1)
        {
          // With no dot, the whole number is degrees.
          iDot = sNumber.Length;
        }

        if (!int.TryParse(sNumber.Substring(0, iDot), out _degrees))
        {
          return false;
        }

        if (iDot < sNumber.Length)
        {
          // A single digit after the dot is padded as a decimal, so "45.3" reads 45 degrees 30
          // minutes, the way "45.30" is written.
          sNumber = sNumber.Substring(iDot + 1).PadRight(2, '0');

          if (!int.TryParse(sNumber.Substring(0, 2), out _minutes))
          {
            return false;
          }

          if (sNumber.Length > 2)
          {
            sNumber = sNumber.Substring(2);
            if (sNumber.Length > 2)
            {
              // A dot is put back after two second digits, so "055" parses as 05.5.
              sNumber = sNumber.Substring(0, 2) + "." + sNumber.Substring(2);
            }
            if (!double.TryParse(sNumber, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _seconds))
            {
              return false;
            }
          }
        }

        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Reads a single letter with a distance and units, such as "E 120 Feet"; here the number is
    /// the distance, not an angle. N and S give 0° East, which CompassBearing turns into 0 and 180.
    /// E gives N 90 E (azimuth 90), and W gives N 90 W (azimuth 270).
    /// </summary>
    private bool CallFromString_Cardinal(String callText)
    {
      try
      {
        String sRegEx = @"([N|S|E|W])\s*([0-9]*\.?[0-9]+|[0-9]+\.?[0-9]*)\s*(\w+)";
        System.Text.RegularExpressions.Regex r;
        System.Text.RegularExpressions.Match m;

        r = new System.Text.RegularExpressions.Regex(sRegEx);
        m = r.Match(callText);

        if (!m.Success)
        {
          return false;
        }

        if (m.Groups.Count != 4)
        {
          return false;
        }

        _degrees = 0;
        _minutes = 0;
        _seconds = 0;

        String sLetter = m.Groups[1].Value.ToUpper();
        switch (sLetter)
        {
          case "N":
            this._direction = DirectionType.North;
            this._bearing = BearingType.East;
            break;
          case "S":
            this._direction = DirectionType.South;
            this._bearing = BearingType.East;
            break;
          case "E":
            this._direction = DirectionType.North;
            this._bearing = BearingType.East;
            _degrees = 90;
            break;
          case "W":
            this._direction = DirectionType.North;
            this._bearing = BearingType.West;
            _degrees = 90;
            break;
          default:
            return false;
        }

        if (!double.TryParse(m.Groups[2].Value, out _distance))
        {
          return false;
        }

        this._units = m.Groups[3].Value;

        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Converts the distance to feet, multiplies it by DistanceScale, and places one new point from
    /// ptStart at TBAngle.FromBearing(CompassBearing) minus AngleOffset. The point is appended to
    /// the caller's collection. initialCompassBearing is then measured from the start point to the
    /// new point, so it includes the offset.
    /// </summary>
    public bool CallToPoints(TBPoint ptStart, ref double initialCompassBearing, ref TBPointCollection ptResultCallPoints, IProjectedCoordinateSystem ccs)
    {
      if (ptStart == null)
      {
        return false;
      }

      LinearUnit lu = LinearUnit.GetLinearUnitByName(_units);
      // An unknown units name makes the call fail here; Distance_Ft gives NaN for it.
      if (lu == null)
      {
        return false;
      }
      lu.Value = _distance;
      LinearUnit luFeet = lu.ConvertTo("Feet");

      TBPoint ptNew;

      ptNew = ptStart.NewPtPolar(luFeet.Value * this.DistanceScale, TBAngle.FromBearing(this.CompassBearing) - this.AngleOffset);
      ptResultCallPoints.Add(ptNew);

      initialCompassBearing = ptStart.Bearing(ptNew);
      return true;
    }

    /// <summary>
    /// Passes this instance to the modal form and returns the form's dialog result.
    /// </summary>
    public System.Windows.Forms.DialogResult ShowUI()
    {
      using DirectionBearingCallForm form = new DirectionBearingCallForm(this);

      return form.ShowDialog();
    }

    /// <summary>
    /// The straight-line distance is taken in coordinate units and labelled Feet without
    /// conversion. It is floored to hundredths, so 12.3456 becomes 12.34. The bearing from start to
    /// end then sets the quadrant fields.
    /// </summary>
    public bool FromPoints(double ptStartX, double ptStartY, double ptEndX, double ptEndY)
    {
      double deltaX = Math.Abs(ptStartX - ptEndX);
      double deltaY = Math.Abs(ptStartY - ptEndY);
      _distance = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
      _units = "Feet";
      _distance *= 100;
      _distance = System.Math.Floor(_distance);
      _distance /= 100;

      TBPoint pt1 = new TBPoint(ptStartX, ptStartY);
      TBPoint pt2 = new TBPoint(ptEndX, ptEndY);

      double bearing = pt1.Bearing(pt2);

      SetCompassBearing(bearing);

      return true;
    }

    /// <summary>
    /// Splits by flooring at each step: 30.5125 gives 30°, then 0.5125 × 60 = 30.75 gives 30', then
    /// 0.75 × 60 = 45.0". Seconds are floored to tenths.
    /// </summary>
    public bool SetDMSFromDecimal(double decimalDegrees)
    {
      _degrees = (int)System.Math.Floor(decimalDegrees);
      decimalDegrees -= _degrees;
      decimalDegrees *= 60;
      _minutes = (int)System.Math.Floor(decimalDegrees);
      decimalDegrees -= _minutes;
      decimalDegrees *= 60;
      _seconds = decimalDegrees;
      _seconds = System.Math.Floor(_seconds * 10);
      _seconds /= 10;
      return true;
    }

    /// <summary>
    /// Reverses CompassBearing. Up to 90 is NE as is; up to 180 is SE as 180 - b; up to 270 is SW
    /// as b - 180; above that is NW as 360 - b. For example, 200 gives S 20° W, and exactly 180
    /// gives S 0 E.
    /// </summary>
    public bool SetCompassBearing(double bearing)
    {
      if (bearing <= 90.0)
      {
        this._direction = DirectionType.North;
        this._bearing = BearingType.East;
        SetDMSFromDecimal(bearing);
      }
      else if (bearing <= 180.0)
      {
        this._direction = DirectionType.South;
        this._bearing = BearingType.East;
        SetDMSFromDecimal(180.0 - bearing);
      }
      else if (bearing <= 270.0)
      {
        this._direction = DirectionType.South;
        this._bearing = BearingType.West;
        SetDMSFromDecimal(bearing - 180.0);
      }
      else
      {
        this._direction = DirectionType.North;
        this._bearing = BearingType.West;
        SetDMSFromDecimal(360.0 - bearing);
      }
      return true;
    }

    #endregion

    #region ISurveyorCall Members

    /// <summary>
    /// Subtracted from the converted angle in CallToPoints; the parser sets it to 0 when the text
    /// has no angle_offset.
    /// </summary>
    public double AngleOffset
    {
      get;
      set;
    }

    /// <summary>
    /// Multiplies the feet distance in CallToPoints; the parser keeps only values from 0 to 1.
    /// </summary>
    public double DistanceScale
    {
      get;
      set;
    }

    #endregion
  }
}
