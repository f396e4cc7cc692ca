/*
 * Parses one line of call text into a concrete call by trying the curve, direction-bearing and XY
 * parsers in that order, and the first parser that accepts the text wins. Text that none of them
 * accepts becomes an ErrorCall that still holds it, so the result is never null.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using MiraVia.Geometry;
using MiraViaCommon;
using ArcTools = ArcMiraViaTools.ArcUtil;

namespace ArcMiraViaTools
{
    public class CallUtil
    {
        public static IMetesBoundsCall StringToCall(string sCallText)
        {

            CurveCall oCurveCall = new CurveCall();
            if(oCurveCall.CallFromString(sCallText))
                return oCurveCall;

            DirectionBearingCall oDirCall = new DirectionBearingCall();
            if(oDirCall.CallFromString(sCallText))
                return oDirCall;

            XYCall oXYCall = new XYCall();
            if (oXYCall.CallFromString(sCallText))
                return oXYCall;

            ErrorCall oErr = new ErrorCall();
            oErr.CallFromString(sCallText);
            return oErr;

        }

    }
}
