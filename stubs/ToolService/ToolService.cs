// Stand-in for the MiraVia online tool service (ToolService1Soap): finds PLSS sections in a section shapefile.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using MiraVia.ToolServiceClient.ToolServiceReference;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;

namespace ToolServiceStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ToolService : ToolService1Soap
    {
        // The plain-field PLSS layouts of ArcMiraViaQuarteringTool SectionData (WhiteStar, Tobin): meridian, township, its direction,
        // range, its direction, section.
        static readonly string[][] PlainFields = {
            new[] { "MERIDIAN", "TOWNSHIP", "TOWNS_DIR", "RANGE", "RANGE_DIR", "SECTION" },
            new[] { "MERIDIAN", "TWP", "TDIR", "RNG", "RDIR", "SECT" } };

        readonly List<KeyValuePair<Dictionary<string, object>, Geometry>> _sections =
            new List<KeyValuePair<Dictionary<string, object>, Geometry>>();
        readonly string[] _layout;
        readonly int _epsg;
        readonly string _prj;

        public ToolService(string shpPath)
        {
            foreach (var f in Shapefile.ReadAllFeatures(shpPath))
            {
                var attrs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (string name in f.Attributes.GetNames()) attrs[name] = f.Attributes[name];
                _sections.Add(new KeyValuePair<Dictionary<string, object>, Geometry>(attrs, f.Geometry));
            }
            _layout = _sections.Count > 0 ? Layout(_sections[0].Key) : null;
            if (_sections.Count > 0 && _layout == null)
                throw new InvalidDataException(shpPath + " has none of the PLSS field sets of a section layer");
            string prjPath = Path.ChangeExtension(shpPath, ".prj");
            _prj = File.Exists(prjPath) ? File.ReadAllText(prjPath).Trim() : null;
            _epsg = EpsgOf(_prj);
        }

        public static ServiceHost Start(string shpPath, int port)
        {
            ServiceHost host = new ServiceHost(new ToolService(shpPath));
            host.AddServiceEndpoint(typeof(ToolService1Soap), new BasicHttpBinding(), "http://127.0.0.1:" + port + "/ToolService1.asmx");
            host.Open();
            return host;
        }

        public LG_GetCountiesResponse LG_GetCounties(LG_GetCountiesRequest request)
        {
            CountiesResult res = new CountiesResult { Message = Refusal(request.Body.apiKey) };
            res.Success = res.Message == null;
            if (res.Success) res.Message = _sections.Count + " sections";
            return new LG_GetCountiesResponse { Body = new LG_GetCountiesResponseBody { LG_GetCountiesResult = res } };
        }

        public QT_QuerySectionsResponse QT_QuerySections(QT_QuerySectionsRequest request)
        {
            SectionsQuery q = request.Body.query;
            SectionsResult res = new SectionsResult { Message = Refusal(request.Body.apiKey) };
            res.Success = res.Message == null;
            res.Sections = res.Success
                ? _sections.Where(s => Matches(s.Key, q)).Select(s => new Section { Polygon = ToPolygon(s.Value) }).ToArray()
                : null;
            return new QT_QuerySectionsResponse { Body = new QT_QuerySectionsResponseBody { QT_QuerySectionsResult = res } };
        }

        public U_ConvertWKBToPolygonResponse U_ConvertWKBToPolygon(U_ConvertWKBToPolygonRequest request) { throw NotServed(); }
        public LG_GetMeridiansResponse LG_GetMeridians(LG_GetMeridiansRequest request) { throw NotServed(); }
        public QT_LegalToShapeResponse QT_LegalToShape(QT_LegalToShapeRequest request) { throw NotServed(); }
        public MBT_LegalToShapeResponse MBT_LegalToShape(MBT_LegalToShapeRequest request) { throw NotServed(); }

        static Exception NotServed() { return new FaultException("The tool service stand-in serves only LG_GetCounties and QT_QuerySections."); }

        string Refusal(string apiKey)
        {
            if (String.IsNullOrEmpty(apiKey)) return "No API key was given.";
            if (_sections.Count == 0) return "No section data.";
            return null;
        }

        static string[] Layout(Dictionary<string, object> a)
        {
            if (a.ContainsKey("LNDKEY") && a.ContainsKey("SECTIONKEY")) return new[] { "LNDKEY", "SECTIONKEY" };
            if (a.ContainsKey("PLSSID") && a.ContainsKey("FRSTDIVNO")) return new[] { "PLSSID", "FRSTDIVNO" };
            return PlainFields.FirstOrDefault(names => names.All(a.ContainsKey));
        }

        bool Matches(Dictionary<string, object> a, SectionsQuery q)
        {
            string[] f = _layout;
            string mer = Pad(q.MeridianId, 2), twn = Pad(q.Township, 3), rng = Pad(q.Range, 3);
            string tdir = Char.ToUpperInvariant(q.TownshipDirection).ToString(), rdir = Char.ToUpperInvariant(q.RangeDirection).ToString();
            // BLM and FGDC keys are built the way ArcMiraViaQuarteringTool SectionData queries them.
            if (f[0] == "LNDKEY")
                return Text(a[f[0]]).EndsWith(mer + "T" + twn + "0" + tdir + rng + "0" + rdir) && Same(a[f[1]], q.SectionNumber);
            if (f[0] == "PLSSID")
                return Text(a[f[0]]).Contains(mer + twn + "0" + tdir + rng + "0" + rdir + "0") && Same(a[f[1]], q.SectionNumber);
            return Same(a[f[0]], q.MeridianId) && Same(a[f[1]], q.Township) && Text(a[f[2]]).StartsWith(tdir)
                && Same(a[f[3]], q.Range) && Text(a[f[4]]).StartsWith(rdir) && Same(a[f[5]], q.SectionNumber);
        }

        static string Text(object v) { return Convert.ToString(v, CultureInfo.InvariantCulture).Trim().ToUpperInvariant(); }

        static string Pad(string s, int width) { return s.Trim().PadLeft(width, '0'); }

        // Numbers compare by value ("06" is 6), anything else as text.
        static bool Same(object value, string wanted)
        {
            double x, y;
            string s = Text(value);
            if (Double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && Double.TryParse(wanted, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                return x == y;
            return s == wanted.Trim().ToUpperInvariant();
        }

        MiraVia.ToolServiceClient.ToolServiceReference.TBComplexPolygon ToPolygon(Geometry g)
        {
            var rings = new List<TBExteriorRing>();
            for (int i = 0; i < g.NumGeometries; i++)
            {
                Polygon p = (Polygon)g.GetGeometryN(i);
                rings.Add(new TBExteriorRing { Points = p.ExteriorRing.Coordinates.Select(c => new TBPoint { X = c.X, Y = c.Y, Z = c.Z }).ToArray() });
            }
            return new MiraVia.ToolServiceClient.ToolServiceReference.TBComplexPolygon { EPSG = _epsg, PROJCS = _prj, ExteriorRings = rings.ToArray() };
        }

        // The EPSG code of a .prj: its outermost AUTHORITY, else the Esri names of the common NAD27/NAD83/WGS84
        // systems; 0 when unknown.
        static int EpsgOf(string wkt)
        {
            if (wkt == null) return 0;
            var auth = Regex.Matches(wkt, @"AUTHORITY\[""EPSG"",\s*""?(\d+)");
            if (auth.Count > 0) return int.Parse(auth[auth.Count - 1].Groups[1].Value);
            Match utm = Regex.Match(wkt, @"^PROJCS\[""(NAD_1927|NAD_1983|WGS_1984)_UTM_Zone_(\d+)([NS])""");
            if (utm.Success)
            {
                int zone = int.Parse(utm.Groups[2].Value);
                if (utm.Groups[1].Value == "WGS_1984") return (utm.Groups[3].Value == "N" ? 32600 : 32700) + zone;
                return (utm.Groups[1].Value == "NAD_1927" ? 26700 : 26900) + zone;
            }
            if (wkt.StartsWith("GEOGCS[\"GCS_WGS_1984\"")) return 4326;
            if (wkt.StartsWith("GEOGCS[\"GCS_North_American_1983\"")) return 4269;
            if (wkt.StartsWith("GEOGCS[\"GCS_North_American_1927\"")) return 4267;
            return 0;
        }
    }
}
