// Stand-in for ArcObjects (ESRI.ArcGIS.Geometry): the spatial reference environment (factory codes), geographic
// systems, UTM systems (through ProjNET) and the custom azimuthal equidistant system the MiraVia tools define
// (projection 43032 centred by parameters 100010/100020), whose formulas are computed here on the WGS84 ellipsoid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.esriSystem;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class SpatialReferenceBase : ISpatialReference, ISpatialReferenceResolution, ISpatialReferenceTolerance, IClone
    {
        public string Name { get; protected set; }
        public int FactoryCode { get; protected set; }
        public double XYTolerance { get; set; } = 0.001;
        /// <summary>The coordinate grid: a tenth of a millimetre, or 1e-9 degrees.</summary>
        internal virtual double XYResolution => 1e-9;
        /// <summary>
        /// Both methods do nothing in this stub; the tolerance keeps its default and the resolution
        /// comes from XYResolution. In ArcObjects, ConstructFromHorizon sets the XY domain from the
        /// system's horizon, and SetDefaultXYResolution sets the resolution to its default.
        /// </summary>
        public void ConstructFromHorizon() { }
        public void SetDefaultXYResolution() { }

        /// <summary>Longitude/latitude (degrees) of a coordinate in this system.</summary>
        internal abstract void ToGeographic(double x, double y, out double lon, out double lat);
        internal abstract void FromGeographic(double lon, double lat, out double x, out double y);
        /// <summary>The system as WKT, as written to a .prj file.</summary>
        internal abstract string Wkt { get; }

        internal virtual bool IsSame(SpatialReferenceBase other) =>
            ReferenceEquals(this, other) || (FactoryCode != 0 && FactoryCode == other.FactoryCode);

        internal static void Transform(SpatialReferenceBase from, SpatialReferenceBase to, double x, double y, out double ox, out double oy)
        {
            from.ToGeographic(x, y, out double lon, out double lat);
            to.FromGeographic(lon, lat, out ox, out oy);
        }

        public IClone Clone() => (IClone)MemberwiseClone();
    }

    /// <summary>A geographic system; coordinates are longitude/latitude in degrees (no datum shifts are made).</summary>
    public class GeographicCoordinateSystemClass : SpatialReferenceBase, IGeographicCoordinateSystem
    {
        internal readonly GeographicCoordinateSystem Gcs;

        internal GeographicCoordinateSystemClass(int code, string name, GeographicCoordinateSystem gcs)
        {
            FactoryCode = code; Name = name; Gcs = gcs;
            XYTolerance = 0.0000000089831528;
        }

        internal override void ToGeographic(double x, double y, out double lon, out double lat) { lon = x; lat = y; }
        internal override void FromGeographic(double lon, double lat, out double x, out double y) { x = lon; y = lat; }
        internal override string Wkt => Gcs.WKT;
    }

    public class ProjectedCoordinateSystemClass : SpatialReferenceBase, IProjectedCoordinateSystem, IProjectedCoordinateSystemEdit
    {
        private ProjectedCoordinateSystem _pcs;
        private MathTransform _toProjected, _toGeographic;
        private double _centerLon, _centerLat;
        private bool _custom;

        public IGeographicCoordinateSystem GeographicCoordinateSystem { get; private set; }
        internal override double XYResolution => 0.0001 / CoordinateUnit.MetersPerUnit;
        public ILinearUnit CoordinateUnit { get; private set; }

        public ProjectedCoordinateSystemClass() { }

        internal ProjectedCoordinateSystemClass(int code, ProjectedCoordinateSystem pcs, GeographicCoordinateSystemClass gcs)
        {
            FactoryCode = code; Name = pcs.Name; _pcs = pcs; GeographicCoordinateSystem = gcs;
            CoordinateUnit = new LinearUnitClass(9001, "Meter", 1.0);
            ICoordinateTransformation t = new CoordinateTransformationFactory().CreateFromCoordinateSystems(pcs.GeographicCoordinateSystem, pcs);
            _toProjected = t.MathTransform;
            _toGeographic = t.MathTransform.Inverse();
        }

        /// <summary>
        /// Defines the tools' custom system: an azimuthal equidistant projection (43032) centred on the central
        /// meridian (100010) and latitude (100020) parameters, in the given linear unit.
        /// </summary>
        public void Define(ref object Name, ref object Alias, ref object Abbreviation, ref object Remarks, ref object Usage,
            ref object GeographicCoordinateSystem, ref object ProjectedUnit, ref object Projection, ref object Parameters)
        {
            IProjection projection = (IProjection)Projection;
            // Only the azimuthal equidistant projection can be defined here, and any other
            // projection code throws. ArcObjects Define accepts any projection with its
            // parameters.
            if (projection.FactoryCode != SpatialReferenceEnvironmentClass.AzimuthalEquidistant)
                throw new NotSupportedException("Projection " + projection.FactoryCode + " is not supported.");
            this.Name = Convert.ToString(Name);
            this.GeographicCoordinateSystem = (IGeographicCoordinateSystem)GeographicCoordinateSystem;
            CoordinateUnit = (ILinearUnit)ProjectedUnit;
            // Only the central meridian and the latitude (codes 100010, 100020 or 100021) are read
            // from the parameters, and all other parameters are skipped. So false easting and
            // northing are never applied: x and y are always measured from the centre, and Wkt
            // writes both as 0.0. When the latitude is given under both 100020 and 100021, the
            // later one in the array wins.
            foreach (IParameter p in (IParameter[])Parameters)
            {
                if (p == null) continue;
                if (p.FactoryCode == (int)esriSRParameterType.esriSRParameter_CentralMeridian) _centerLon = p.Value;
                else if (p.FactoryCode == 100020 || p.FactoryCode == (int)esriSRParameterType.esriSRParameter_LatitudeOfOrigin) _centerLat = p.Value;
            }
            _custom = true;
            FactoryCode = 0;
        }

        internal override bool IsSame(SpatialReferenceBase other) =>
            base.IsSame(other) || (_custom && other is ProjectedCoordinateSystemClass o && o._custom && o._centerLon == _centerLon
                && o._centerLat == _centerLat && o.CoordinateUnit.MetersPerUnit == CoordinateUnit.MetersPerUnit);

        internal override void ToGeographic(double x, double y, out double lon, out double lat)
        {
            if (_custom)
            {
                double m = CoordinateUnit.MetersPerUnit;
                // The custom system always computes on the WGS84 ellipsoid through Geodesy,
                // whatever geographic system Define was given. So a NAD27 system set here still
                // uses WGS84 constants, not the Clarke 1866 spheroid ArcObjects would take from
                // that system.
                Geodesy.Direct(_centerLat, _centerLon, Math.Atan2(x, y), Math.Sqrt(x * x + y * y) * m, out lat, out lon);
                return;
            }
            double[] r = _toGeographic.Transform(new[] { x, y });
            lon = r[0]; lat = r[1];
        }

        internal override void FromGeographic(double lon, double lat, out double x, out double y)
        {
            if (_custom)
            {
                Geodesy.Inverse(_centerLat, _centerLon, lat, lon, out double s, out double az);
                double d = s / CoordinateUnit.MetersPerUnit;
                x = d * Math.Sin(az); y = d * Math.Cos(az);
                return;
            }
            double[] r = _toProjected.Transform(new[] { lon, lat });
            x = r[0]; y = r[1];
        }

        internal override string Wkt => _custom
            ? string.Format(CultureInfo.InvariantCulture,
                "PROJCS[\"{0}\",{1},PROJECTION[\"Azimuthal_Equidistant\"],PARAMETER[\"False_Easting\",0.0],PARAMETER[\"False_Northing\",0.0]," +
                "PARAMETER[\"Central_Meridian\",{2}],PARAMETER[\"Latitude_Of_Origin\",{3}],UNIT[\"{4}\",{5}]]",
                Name, ((SpatialReferenceBase)GeographicCoordinateSystem).Wkt, _centerLon, _centerLat, CoordinateUnit.Name, CoordinateUnit.MetersPerUnit)
            : _pcs.WKT;

        internal static ProjectedCoordinateSystemClass Custom(string name, GeographicCoordinateSystemClass gcs, ILinearUnit unit, double lon, double lat) =>
            new ProjectedCoordinateSystemClass { Name = name, GeographicCoordinateSystem = gcs, CoordinateUnit = unit, _centerLon = lon, _centerLat = lat, _custom = true };
    }

    public class LinearUnitClass : ILinearUnit
    {
        internal LinearUnitClass(int code, string name, double metersPerUnit) { FactoryCode = code; Name = name; MetersPerUnit = metersPerUnit; }
        public string Name { get; }
        public int FactoryCode { get; }
        public double MetersPerUnit { get; }
    }

    public class ProjectionClass : IProjectionGEN
    {
        internal ProjectionClass(int code, string name) { FactoryCode = code; Name = name; }
        public string Name { get; }
        public int FactoryCode { get; }
    }

    public class ParameterClass : IParameter
    {
        internal ParameterClass(int code, string name) { FactoryCode = code; Name = name; }
        public string Name { get; }
        public int FactoryCode { get; }
        public double Value { get; set; }
    }

    /// <summary>Creates spatial references, projections, units and parameters by factory code.</summary>
    public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory3
    {
        internal const int AzimuthalEquidistant = 43032;

        /// <summary>
        /// Only three codes are known here: the geographic codes 4326, 4269 and 4267, and the UTM
        /// zone codes that TryProjected builds from them. Any other code throws ArgumentException,
        /// while ArcObjects knows a great many more systems.
        /// </summary>
        public ISpatialReference CreateSpatialReference(int srID)
        {
            ISpatialReference sr = (ISpatialReference)TryGeographic(srID) ?? TryProjected(srID);
            if (sr == null) throw new ArgumentException("Unknown spatial reference factory code " + srID);
            return sr;
        }

        public IGeographicCoordinateSystem CreateGeographicCoordinateSystem(int gcsType) =>
            TryGeographic(gcsType) ?? throw new ArgumentException("Unknown geographic coordinate system " + gcsType);

        public IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType) =>
            TryProjected(pcsType) ?? throw new ArgumentException("Unknown projected coordinate system " + pcsType);

        /// <summary>Reads a .prj (WKT) definition: the geographic and UTM systems above and the tools' custom system.</summary>
        public void CreateESRISpatialReference(string buffer, out ISpatialReference spatialReference, out int bytesRead)
        {
            // Any WKT that FromWkt cannot match throws NotSupportedException instead of giving a
            // spatial reference. bytesRead is always the whole buffer length.
            spatialReference = FromWkt(buffer);
            bytesRead = buffer.Length;
        }

        /// <summary>
        /// A system from its WKT: the EPSG authority when given, else geographic systems by datum, UTM zones by
        /// central meridian and false northing, and the azimuthal equidistant system by its centre and unit.
        /// </summary>
        internal static ISpatialReference FromWkt(string wkt)
        {
            Match authority = Regex.Match(wkt, @"AUTHORITY\[""EPSG"",\s*""?(\d+)""?\]\]\s*$");
            if (authority.Success && int.TryParse(authority.Groups[1].Value, out int epsg) && (TryGeographic(epsg) ?? (ISpatialReference)TryProjected(epsg)) is ISpatialReference known)
                return known;
            string datum = Regex.Match(wkt, @"DATUM\[""([^""]*)""").Groups[1].Value;
            // Only the datum name is checked. A name containing 1983 maps to NAD83, one containing
            // 1927 maps to NAD27, and any other datum is read as WGS 1984 even when its spheroid
            // differs.
            int gcsCode = datum.Contains("1983") ? 4269 : datum.Contains("1927") ? 4267 : 4326;
            if (!wkt.TrimStart().StartsWith("PROJCS", StringComparison.OrdinalIgnoreCase)) return TryGeographic(gcsCode);
            string projection = Regex.Match(wkt, @"PROJECTION\[""([^""]*)""").Groups[1].Value;
            double cm = Parameter(wkt, "Central_Meridian"), lat = Parameter(wkt, "Latitude_Of_Origin");
            if (projection.Equals("Azimuthal_Equidistant", StringComparison.OrdinalIgnoreCase))
            {
                Match unit = Regex.Matches(wkt, @"UNIT\[""([^""]*)"",\s*([-0-9.eE+]+)").Cast<Match>().Last();
                double perUnit = double.Parse(unit.Groups[2].Value, CultureInfo.InvariantCulture);
                ILinearUnit linear = Math.Abs(perUnit - 0.3048) < 1e-9 ? new SpatialReferenceEnvironmentClass().CreateUnit(9002) : new LinearUnitClass(0, unit.Groups[1].Value, perUnit);
                string name = Regex.Match(wkt, @"PROJCS\[""([^""]*)""").Groups[1].Value;
                return ProjectedCoordinateSystemClass.Custom(name, TryGeographic(gcsCode), linear, cm, lat);
            }
            if (projection.Equals("Transverse_Mercator", StringComparison.OrdinalIgnoreCase))
            {
                // Only the central meridian and false northing pick the zone; the scale factor and
                // false easting in the WKT are not checked. A non-UTM central meridian is rounded
                // to a zone. For example, -90 gives (-90 + 183) / 6 = 15.5, which Math.Round takes
                // to the even value 16, whose meridian is -87.
                int zone = (int)Math.Round((cm + 183) / 6);
                bool south = Parameter(wkt, "False_Northing") > 0;
                int code = gcsCode == 4269 ? 26900 : gcsCode == 4267 ? 26700 : south ? 32700 : 32600;
                if (TryProjected(code + zone) is ProjectedCoordinateSystemClass utm) return utm;
            }
            throw new NotSupportedException("Unsupported coordinate system: " + wkt);
        }

        private static double Parameter(string wkt, string name)
        {
            Match m = Regex.Match(wkt, @"PARAMETER\[""" + name + @""",\s*([-0-9.eE+]+)", RegexOptions.IgnoreCase);
            return m.Success ? double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
        }

        public IProjection CreateProjection(int projectionType)
        {
            if (projectionType != AzimuthalEquidistant) throw new ArgumentException("Unknown projection " + projectionType);
            return new ProjectionClass(projectionType, "Azimuthal_Equidistant");
        }

        /// <summary>
        /// Only metres, international feet and US survey feet exist here, and any other unit code
        /// throws. CreateProjection and CreateParameter below are limited in the same way, to
        /// projection 43032 and parameters 100010, 100020 and 100021.
        /// </summary>
        public ILinearUnit CreateUnit(int unitType)
        {
            switch (unitType)
            {
                case 9001: return new LinearUnitClass(9001, "Meter", 1.0);
                case 9002: return new LinearUnitClass(9002, "Foot", 0.3048);
                case 9003: return new LinearUnitClass(9003, "Foot_US", 1200.0 / 3937.0);
                default: throw new ArgumentException("Unknown unit " + unitType);
            }
        }

        public IParameter CreateParameter(int parameterType)
        {
            switch (parameterType)
            {
                case 100010: return new ParameterClass(parameterType, "Central_Meridian");
                case 100020: return new ParameterClass(parameterType, "Latitude_Of_Center");
                case 100021: return new ParameterClass(parameterType, "Latitude_Of_Origin");
                default: throw new ArgumentException("Unknown parameter " + parameterType);
            }
        }

        private static readonly Dictionary<int, string[]> Datums = new Dictionary<int, string[]>
        {
            // code: name, datum, ellipsoid, semi-major axis, inverse flattening
            { 4326, new[] { "GCS_WGS_1984", "D_WGS_1984", "WGS_1984", "6378137.0", "298.257223563" } },
            { 4269, new[] { "GCS_North_American_1983", "D_North_American_1983", "GRS_1980", "6378137.0", "298.257222101" } },
            { 4267, new[] { "GCS_North_American_1927", "D_North_American_1927", "Clarke_1866", "6378206.4", "294.9786982" } },
        };

        internal static GeographicCoordinateSystemClass TryGeographic(int code)
        {
            if (!Datums.TryGetValue(code, out string[] d)) return null;
            string wkt = "GEOGCS[\"" + d[0] + "\",DATUM[\"" + d[1] + "\",SPHEROID[\"" + d[2] + "\"," + d[3] + "," + d[4] + "]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433],AUTHORITY[\"EPSG\",\"" + code + "\"]]";
            return new GeographicCoordinateSystemClass(code, d[0], (GeographicCoordinateSystem)new CoordinateSystemFactory().CreateFromWkt(wkt));
        }

        /// <summary>UTM zones: 326zz/327zz on WGS84, 269zz on NAD83, 267zz on NAD27.</summary>
        internal static ProjectedCoordinateSystemClass TryProjected(int code)
        {
            int zone = code % 100, baseCode = code - zone;
            int gcsCode = baseCode == 32600 || baseCode == 32700 ? 4326 : baseCode == 26900 ? 4269 : baseCode == 26700 ? 4267 : 0;
            if (gcsCode == 0 || zone < 1 || zone > 60) return null;
            GeographicCoordinateSystemClass gcs = TryGeographic(gcsCode);
            bool south = baseCode == 32700;
            string name = gcs.Name.Replace("GCS_", "") + "_UTM_Zone_" + zone + (south ? "S" : "N");
            string wkt = string.Format(CultureInfo.InvariantCulture,
                "PROJCS[\"{0}\",{1},PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\",{2}]," +
                "PARAMETER[\"Central_Meridian\",{3}],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0],AUTHORITY[\"EPSG\",\"{4}\"]]",
                name, gcs.Wkt, south ? 10000000.0 : 0.0, zone * 6 - 183, code);
            return new ProjectedCoordinateSystemClass(code, (ProjectedCoordinateSystem)new CoordinateSystemFactory().CreateFromWkt(wkt), gcs);
        }
    }

    /// <summary>Vincenty's direct and inverse solutions on the WGS84 ellipsoid (distances in metres, azimuths in radians).</summary>
    internal static class Geodesy
    {
        private const double A = 6378137.0, F = 1 / 298.257223563, B = A * (1 - F);
        private const double D2R = Math.PI / 180;

        public static void Inverse(double lat1, double lon1, double lat2, double lon2, out double s, out double az)
        {
            double L = (lon2 - lon1) * D2R;
            double U1 = Math.Atan((1 - F) * Math.Tan(lat1 * D2R)), U2 = Math.Atan((1 - F) * Math.Tan(lat2 * D2R));
            double sinU1 = Math.Sin(U1), cosU1 = Math.Cos(U1), sinU2 = Math.Sin(U2), cosU2 = Math.Cos(U2);
            double lambda = L, sinSigma = 0, cosSigma = 1, sigma = 0, cos2Alpha = 1, cos2SigmaM = 0, sinLambda = 0, cosLambda = 1;
            for (int i = 0; i < 200; i++)
            {
                sinLambda = Math.Sin(lambda); cosLambda = Math.Cos(lambda);
                sinSigma = Math.Sqrt(Math.Pow(cosU2 * sinLambda, 2) + Math.Pow(cosU1 * sinU2 - sinU1 * cosU2 * cosLambda, 2));
                if (sinSigma == 0) { s = 0; az = 0; return; }
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cos2Alpha = 1 - sinAlpha * sinAlpha;
                cos2SigmaM = cos2Alpha != 0 ? cosSigma - 2 * sinU1 * sinU2 / cos2Alpha : 0;
                double C = F / 16 * cos2Alpha * (4 + F * (4 - 3 * cos2Alpha));
                double prev = lambda;
                lambda = L + (1 - C) * F * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                if (Math.Abs(lambda - prev) < 1e-13) break;
            }
            double u2 = cos2Alpha * (A * A - B * B) / (B * B);
            double Ak = 1 + u2 / 16384 * (4096 + u2 * (-768 + u2 * (320 - 175 * u2)));
            double Bk = u2 / 1024 * (256 + u2 * (-128 + u2 * (74 - 47 * u2)));
            double dSigma = Bk * sinSigma * (cos2SigmaM + Bk / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                - Bk / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
            s = B * Ak * (sigma - dSigma);
            az = Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda);
        }

        public static void Direct(double lat1, double lon1, double az, double s, out double lat2, out double lon2)
        {
            double sinAz = Math.Sin(az), cosAz = Math.Cos(az);
            double tanU1 = (1 - F) * Math.Tan(lat1 * D2R), cosU1 = 1 / Math.Sqrt(1 + tanU1 * tanU1), sinU1 = tanU1 * cosU1;
            double sigma1 = Math.Atan2(tanU1, cosAz);
            double sinAlpha = cosU1 * sinAz, cos2Alpha = 1 - sinAlpha * sinAlpha;
            double u2 = cos2Alpha * (A * A - B * B) / (B * B);
            double Ak = 1 + u2 / 16384 * (4096 + u2 * (-768 + u2 * (320 - 175 * u2)));
            double Bk = u2 / 1024 * (256 + u2 * (-128 + u2 * (74 - 47 * u2)));
            double sigma = s / (B * Ak), sinSigma = 0, cosSigma = 1, cos2SigmaM = 0;
            for (int i = 0; i < 200; i++)
            {
                cos2SigmaM = Math.Cos(2 * sigma1 + sigma);
                sinSigma = Math.Sin(sigma); cosSigma = Math.Cos(sigma);
                double dSigma = Bk * sinSigma * (cos2SigmaM + Bk / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                    - Bk / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
                double prev = sigma;
                sigma = s / (B * Ak) + dSigma;
                if (Math.Abs(sigma - prev) < 1e-14) break;
            }
            sinSigma = Math.Sin(sigma); cosSigma = Math.Cos(sigma); cos2SigmaM = Math.Cos(2 * sigma1 + sigma);
            double tmp = sinU1 * sinSigma - cosU1 * cosSigma * cosAz;
            lat2 = Math.Atan2(sinU1 * cosSigma + cosU1 * sinSigma * cosAz, (1 - F) * Math.Sqrt(sinAlpha * sinAlpha + tmp * tmp)) / D2R;
            double lambda = Math.Atan2(sinSigma * sinAz, cosU1 * cosSigma - sinU1 * sinSigma * cosAz);
            double C = F / 16 * cos2Alpha * (4 + F * (4 - 3 * cos2Alpha));
            double L = lambda - (1 - C) * F * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
            lon2 = lon1 + L / D2R;
        }
    }
}
