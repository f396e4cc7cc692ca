using System;
using MiraVia.Geometry;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;

namespace ArcMiraViaTools
{
    /// <summary>
    /// A survey call given as an absolute coordinate rather than as a bearing and distance.
    /// </summary>
    public class XYCall : IMetesBoundsCall
    {
        private double _x;
        private double _y;
        /// <summary>
        /// A default of 4326 means coordinates are read as WGS84 longitude and latitude unless a
        /// code is given.
        /// </summary>
        private int _epsg = 4326;
        private string _prjString = "";

        public XYCall()
        {
            Hidden = false;
        }

        public bool Hidden { get; set; }

        public string PRJString
        {
            get { return _prjString; }
            set { _prjString = value; }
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

        public int EPSG
        {
            get { return _epsg; }
            set { _epsg = value; }
        }

        public string CallTypeName
        {
            get
            {
                return "XY";
            }
        }


        #region IMetesBoundsCall Members

        /// <summary>
        /// Returns text representing the call. The text is suitable for storage in a persistent format so that the call can
        /// be restored from a list of tokens contained in the text.
        /// </summary>
        /// <param name="resultText">Returns the text representing the call.</param>
        /// <returns>Returns false if there was a failure while generating the text.</returns>
        public bool CallToString(ref string resultText)
        {
            // The output format is "(x,y)", with a leading "-" when the call is hidden and a
            // trailing " {code}" only when the code is neither 4326 nor 0. This is the format that
            // CallFromString parses.
            resultText = "";
            if (Hidden)
                resultText += "-";
            // Numbers are written in the invariant culture, with a point as decimal separator,
            // as CallFromString reads them back.
            resultText += "(" + _x.ToString(CultureInfo.InvariantCulture) + "," + _y.ToString(CultureInfo.InvariantCulture) + ")";
            if (_epsg != 4326 && _epsg != 0)
            {
                resultText += " {" + _epsg.ToString() + "}";
            }
            return true;
        }

        /// <summary>
        /// Returns full text of the call in a legal format suitable for a legal description.
        /// </summary>
        /// <param name="resultText">Returns the full text of the call in a legal format suitable for a legal description.</param>
        /// <returns>Returns false if there was a failure while generating the text.</returns>
        public bool CallToFullLegalString(ref string resultText)
        {
            // Appends to resultText instead of replacing it, so the caller can build up one
            // description from many calls.
            resultText += "Thence to coordinate (" + X.ToString() + ", " + Y.ToString() + ");";
            return true;
        }

        /// <summary>
        /// Restores the call from a string.
        /// </summary>
        /// <param name="callText">A string that contains the text that describes the call.</param>
        /// <returns>Returns false if there was a failure while restoring the call from the text.</returns>
        public bool CallFromString(string callText)
        {
            try
            {
                // Hidden is reset first so that reusing the object does not keep a flag from
                // earlier text.
                Hidden = false;

                if (callText.StartsWith("-"))
                {
                    callText = callText.Substring(1);
                    Hidden = true;
                }

                // Group 1 is x and group 2 is y. Group 3 is the whole optional "{...}" including
                // the braces, and group 4 is only its last character. Exponent notation is not
                // matched.
                string expression = @"\s*\(\s*([-+]?[0-9]*\.?[0-9]+)\s*,\s*([-+]?[0-9]*\.?[0-9]+)\s*\)\s*(\{(.)*\})?";
                Regex r = new Regex(expression);
                Match m = r.Match(callText);
                if (m.Success == false)
                    return false;
                // The group count is fixed by the pattern, so this check only fails if the
                // expression is changed.
                if (m.Groups.Count != 5) // should contain 5 items
                    return false;
                _x = Double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                _y = Double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                string epsg_string = m.Groups[3].Value;
                // Removes the braces from group 3. A lone "}" becomes empty.
                if (epsg_string.StartsWith("{"))
                    epsg_string = epsg_string.Substring(1);
                if (epsg_string.EndsWith("}"))
                {
                    if (epsg_string.Length > 1)
                        epsg_string = epsg_string.Substring(0, epsg_string.Length - 1);
                    else
                        epsg_string = "";
                }
                int epsg;
                // A missing or non-numeric code falls back to 4326. PRJString still keeps the raw
                // text.
                if (Int32.TryParse(epsg_string, out epsg))
                    EPSG = epsg;
                else
                    EPSG = 4326;
                // PRJString holds the text between the braces, and is empty when there are none.
                // CallToPoints uses this to decide whether EPSG applies.
                _prjString = epsg_string;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a collection of points designating the location for the call that can be displayed on a map. The points define the end point of each
        /// call, with the starting corner of the tract given by the parameter ptStart, which will have an empty call. When this method is called sequentially
        /// for a calls of calls, the points are initialized with the value of ptStart with an empty call. When the method returns, the value of ptStart will 
        /// have a value representing the end point of this call which typically will be the starting point of the next call, and so forth until the end of the 
        /// set of calls.
        /// </summary>
        /// <param name="ptStart">The starting point for this call. When the method returns, ptStart will have a value representing the end point of this call which
        /// typically will be the starting point of the next call, and so forth until the end of the set of calls.</param>
        /// <param name="initialCompassBearing">Specifies the bearing for the first segment in the array of points returned. This represents the 
        /// direction for the call. The method will set the value of this parameter before returning.</param>
        /// <param name="ptResultCallPoints">Returns a list of points that mark the feature that represents this call.</param>
        /// <returns>Returns false if there was a failure while getting the points.</returns>
        public bool CallToPoints(TBPoint ptStart, ref double initialCompassBearing, ref TBPointCollection ptResultCallPoints, ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem ccs)
        {
            try
            {
                string projText = PRJString;
                if (ccs == null)
                    return false;

                ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 fact = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;

                ESRI.ArcGIS.Geometry.ISpatialReference call_srs = null;
                // The EPSG code is used only when braces were present in the parsed text.
                // Otherwise the point is treated as WGS84.
                if (projText != "" && EPSG != 0)
                {
                    call_srs = Utility.CreateCSEPSG(EPSG);
                }
                else
                {
                    call_srs = fact.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
                }
                ESRI.ArcGIS.Geometry.IPoint callPoint = new ESRI.ArcGIS.Geometry.PointClass();
                callPoint.X = _x;
                callPoint.Y = _y;
                callPoint.SpatialReference = call_srs;
                // Points are moved into the shared local system so that every call in one tract is
                // expressed in the same units.
                callPoint.Project(ccs as ESRI.ArcGIS.Geometry.ISpatialReference);

                TBPoint newPt = new TBPoint();
                newPt.X = callPoint.X;
                newPt.Y = callPoint.Y;
                ptResultCallPoints.Add(newPt);
                // The first call has no previous point, so its bearing is 0.
                if (ptStart == null)
                {
                    initialCompassBearing = 0;
                }
                else
                {
                    // The bearing runs from the previous call's end to this point. ptStart itself
                    // is not updated here.
                    initialCompassBearing = ptStart.Bearing(newPt);
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns 0.0 on any failure, which cannot be told apart from a real zero longitude.
        /// </summary>
        public double Lon
        {
            get
            {

                try
                {
                    string projText = PRJString;
                    ESRI.ArcGIS.Geometry.ISpatialReference dst_srs = Utility.CreateCSWGS84();

                    ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 fact = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;

                    ESRI.ArcGIS.Geometry.ISpatialReference call_srs = null;
                    // PRJString holding the EPSG code (as "{code}" gives it) is read as that code;
                    // other text is passed to the spatial reference factory as a full definition.
                    if (projText == EPSG.ToString())
                        call_srs = Utility.CreateCSEPSG(EPSG);
                    else if (projText != "")
                    {
                        int success = 0;
                        fact.CreateESRISpatialReference(projText, out call_srs, out success);
                    }
                    else
                    {
                        call_srs = fact.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
                    }
                    ESRI.ArcGIS.Geometry.IPoint callPoint = new ESRI.ArcGIS.Geometry.PointClass();
                    callPoint.X = _x;
                    callPoint.Y = _y;
                    callPoint.SpatialReference = call_srs;
                    callPoint.Project(dst_srs);

                    return callPoint.X;
                }
                catch
                {
                }
                return 0.0;
            }
        }

        /// <summary>
        /// Uses the same conversion as Lon but returns Y. It also returns 0.0 on failure.
        /// </summary>
        public double Lat
        {
            get
            {
                try
                {
                    string projText = PRJString;
                    ESRI.ArcGIS.Geometry.ISpatialReference dst_srs = Utility.CreateCSWGS84();

                    ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2 fact = new ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass() as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2;

                    ESRI.ArcGIS.Geometry.ISpatialReference call_srs = null;
                    if (projText == EPSG.ToString())
                        call_srs = Utility.CreateCSEPSG(EPSG);
                    else if (projText != "")
                    {
                        int success = 0;
                        fact.CreateESRISpatialReference(projText, out call_srs, out success);
                    }
                    else
                    {
                        call_srs = fact.CreateGeographicCoordinateSystem((int)esriSRGeoCSType.esriSRGeoCS_WGS1984);
                    }
                    ESRI.ArcGIS.Geometry.IPoint callPoint = new ESRI.ArcGIS.Geometry.PointClass();
                    callPoint.X = _x;
                    callPoint.Y = _y;
                    callPoint.SpatialReference = call_srs;
                    callPoint.Project(dst_srs);
                    return callPoint.Y;
                }
                catch
                {
                }
                return 0.0;
            }
        }

        /// <summary>
        /// Creates a call object for a string of points that define a single call.
        /// </summary>
        /// <param name="ptCallPoints"></param>
        /// <returns></returns>
        public bool CallFromPoints(TBPointCollection ptCallPoints)
        {
            // Always returns false, so this call type cannot be rebuilt from points.
            return false;
        }

        /// <summary>
        /// Displays the UI for adding or adjusting values for the call.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowUI()
        {
            // Blocks until the modal form closes. The form gets this call to edit.
            using XYCallForm form = new XYCallForm(this);
            return form.ShowDialog();
        }
        #endregion
    }
}
