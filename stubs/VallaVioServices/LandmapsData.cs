// Stand-in for the landmaps ASMX DataService: the features of the landmaps layers (WKT geometry, attributes typed by the
// layer's table fields), queried with WHERE-style filters, and read by Bing-style quadkey tiles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using D2 = VallaVio.Data2;

namespace VallaVioServices
{
    public class LandmapsData
    {
        readonly Landmaps _landmaps;

        public LandmapsData(Landmaps landmaps)
        {
            _landmaps = landmaps;
        }

        static object Typed(string type, string value)
        {
            type = (type ?? "").ToLowerInvariant();
            if (value == null)
                return null;
            if (type.Contains("int"))
                return long.Parse(value, CultureInfo.InvariantCulture);
            if (new[] { "float", "double", "real", "numeric", "decimal" }.Any(type.Contains))
                return double.Parse(value, CultureInfo.InvariantCulture);
            return value;
        }

        static IDictionary<string, object> Row(Landmaps.LayerRecord l, D2.Feature f)
        {
            var row = new Dictionary<string, object> { ["Id"] = f.Id };
            foreach (D2.Attribute a in f.Attributes ?? new D2.Attribute[0])
                row[a.Name] = Typed(l.Fields.First(x => x.Name == a.Name).Type, a.Value);
            return row;
        }

        /// <summary>Why the features can't be stored in the layer (an attribute it has no field for, or a value of another type), or null.</summary>
        static string Check(Landmaps.LayerRecord l, IEnumerable<D2.Feature> features)
        {
            foreach (D2.Attribute a in features.SelectMany(f => f.Attributes ?? new D2.Attribute[0]))
            {
                D2.Attribute field = l.Fields.FirstOrDefault(x => x.Name == a.Name);
                if (field == null)
                    return "Layer " + l.Info.Id + " has no field " + a.Name;
                try { Typed(field.Type, a.Value); }
                catch (FormatException) { return a.Name + " is " + field.Type + ", not '" + a.Value + "'"; }
            }
            return null;
        }

        static void Changed(Landmaps.LayerRecord l)
        {
            if (!l.Info.AutoUpdate)
                return;
            Landmaps.UpdateBounds(l);
            l.Info.FeatureCount = l.Features.Count;
        }

        static D2.Layer ToData(Landmaps.LayerRecord l)
        {
            var i = l.Info;
            return new D2.Layer { Id = i.Id, Name = i.Name, Table = i.Table, EPSG = i.EPSG, Type = i.Type, Categories = l.Categories.ToArray(),
                XMin = i.XMin, XMax = i.XMax, YMin = i.YMin, YMax = i.YMax, FeatureCount = i.FeatureCount };
        }

        List<D2.Feature> Query(string lid, string query, int startId, int maxResults)
        {
            Landmaps.LayerRecord l = _landmaps.Layer(lid);
            List<D2.Feature> found = Outcome.Where(l.Features.Where(f => f.Id >= startId), query, f => Row(l, f));
            return maxResults > 0 ? found.Take(maxResults).ToList() : found;
        }

        public D2.GetAttributesResult GetLayerAttributes(string sid, string lid)
        {
            return _landmaps.Do<D2.GetAttributesResult>(sid, r => { r.Attributes = _landmaps.Layer(lid).Fields.ToArray(); return null; });
        }

        public D2.GetLayerResult GetLayer(string sid, string lid)
        {
            return _landmaps.Do<D2.GetLayerResult>(sid, r => { r.Layers = new[] { ToData(_landmaps.Layer(lid)) }; return null; });
        }

        public D2.GetLayerResult GetLayers(string sid)
        {
            return _landmaps.Do<D2.GetLayerResult>(sid, r => { r.Layers = _landmaps.Layers.Values.Select(ToData).ToArray(); return null; });
        }

        public D2.QueryLayerResult QueryLayer(string sid, string lid, string query, int startId, int maxResults)
        {
            return _landmaps.Do<D2.QueryLayerResult>(sid, r => { r.Ids = Query(lid, query, startId, maxResults).Select(f => f.Id).ToArray(); return null; });
        }

        public D2.ReadLayerResult ReadLayer(string sid, string lid, int[] fid_list)
        {
            return _landmaps.Do<D2.ReadLayerResult>(sid, r =>
            {
                var features = _landmaps.Layer(lid).Features;
                r.Features = (fid_list ?? new int[0]).Select(id => features.FirstOrDefault(f => f.Id == id)).Where(f => f != null).ToArray();
                return null;
            });
        }

        public D2.ReadLayerResult ReadQueryLayer(string sid, string lid, string query, int startId, int maxResults)
        {
            return _landmaps.Do<D2.ReadLayerResult>(sid, r => { r.Features = Query(lid, query, startId, maxResults).ToArray(); return null; });
        }

        public D2.OperationResult DeleteFeatures(string sid, string lid, int[] fid_list)
        {
            return _landmaps.Do<D2.OperationResult>(sid, r =>
            {
                Landmaps.LayerRecord l = _landmaps.Layer(lid);
                int n = l.Features.RemoveAll(f => (fid_list ?? new int[0]).Contains(f.Id));
                Changed(l);
                r.Message = n + " deleted";
                return n == 0 ? "No such features in layer " + lid : null;
            });
        }

        /// <summary>Each feature replaces the one with its id; none is stored unless all can be.</summary>
        public D2.OperationResult UpdateFeatures(string sid, string lid, D2.Feature[] feature_list)
        {
            return _landmaps.Do<D2.OperationResult>(sid, r =>
            {
                Landmaps.LayerRecord l = _landmaps.Layer(lid);
                feature_list = feature_list ?? new D2.Feature[0];
                D2.Feature missing = feature_list.FirstOrDefault(f => !l.Features.Any(x => x.Id == f.Id));
                string error = missing != null ? "No feature " + missing.Id + " in layer " + lid : Check(l, feature_list);
                if (error != null)
                    return error;
                foreach (D2.Feature f in feature_list)
                    l.Features[l.Features.FindIndex(x => x.Id == f.Id)] = f;
                Changed(l);
                return null;
            });
        }

        /// <summary>The features get the layer's next ids, which come back in Message (comma separated).</summary>
        public D2.OperationResult AppendFeatures(string sid, string lid, D2.Feature[] feature_list)
        {
            return _landmaps.Do<D2.OperationResult>(sid, r =>
            {
                Landmaps.LayerRecord l = _landmaps.Layer(lid);
                feature_list = feature_list ?? new D2.Feature[0];
                string error = Check(l, feature_list);
                if (error != null)
                    return error;
                foreach (D2.Feature f in feature_list)
                {
                    f.Id = l.NextFid++;
                    l.Features.Add(f);
                }
                r.Message = string.Join(",", feature_list.Select(f => f.Id));
                Changed(l);
                return null;
            });
        }

        /// <summary>The features of the layer that reach into the quadkey's tile (Web Mercator tiling of longitude/latitude).</summary>
        public D2.ReadLayerResult ReadTile(string sid, string lid, string quadkey)
        {
            return _landmaps.Do<D2.ReadLayerResult>(sid, r =>
            {
                int x = 0, y = 0;
                foreach (char c in quadkey ?? "")
                {
                    if (c < '0' || c > '3')
                        return "Bad quadkey " + quadkey;
                    x = x * 2 + ((c - '0') & 1);
                    y = y * 2 + ((c - '0') >> 1);
                }
                double n = Math.Pow(2, (quadkey ?? "").Length);
                Func<double, double> lat = t => Math.Atan(Math.Sinh(Math.PI * (1 - 2 * t))) * 180 / Math.PI;
                double west = x / n * 360 - 180, east = (x + 1) / n * 360 - 180, north = lat(y / n), south = lat((y + 1) / n);
                r.Features = _landmaps.Layer(lid).Features.Where(f =>
                {
                    double[][] xy = Landmaps.Coordinates(f.Geometry).ToArray();
                    return xy.Length > 0 && xy.Min(c => c[0]) <= east && xy.Max(c => c[0]) >= west && xy.Min(c => c[1]) <= north && xy.Max(c => c[1]) >= south;
                }).ToArray();
                return null;
            });
        }
    }
}
