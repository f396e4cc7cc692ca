// Stand-in for the web services VallaVio calls: hosts the landmaps services, the tile server and the licence service on
// 127.0.0.1, and serves the ASMX DataService (XmlSerializer SOAP) through an HttpListener beside them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using VallaVio.AdminData;
using VallaVio.AdminEntitlement;
using VallaVio.AdminUser;
using VallaVio.Authentication;
using VallaVio.BlinkTileAdmin;
using VallaVio.BlinkTileData;
using VallaVio.SoftwareLicense;

namespace VallaVioServices
{
    public sealed class StandIn : IDisposable
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string DataNamespace = "http://services.landmaps.example/";
        readonly List<ServiceHost> _hosts = new List<ServiceHost>();
        readonly HttpListener _listener = new HttpListener();
        readonly Dictionary<string, XmlSerializer[]> _serializers = new Dictionary<string, XmlSerializer[]>();
        LandmapsData _data;

        /// <summary>The service root the wrappers append their .asmx names to.</summary>
        public string Root { get; private set; }

        public static StandIn Start(int port)
        {
            StandIn s = new StandIn { Root = "http://127.0.0.1:" + port + "/tb/services/" };
            Landmaps landmaps = new Landmaps();
            s._data = new LandmapsData(landmaps);
            s.Host(landmaps, typeof(AuthenticationServiceSoap), "Authentication.asmx", typeof(AdminDataServiceSoap), "AdminDataService.asmx",
                typeof(AdminEntitlementServiceSoap), "AdminEntitlementService.asmx", typeof(AdminUserServiceSoap), "AdminUserService.asmx");
            s.Host(new TileServer(), typeof(TileAdminServiceSoap), "TileAdminService.asmx", typeof(TileDataServiceSoap), "TileDataService.asmx");
            s.Host(new LicenseService(), typeof(SoftwareLicenseServiceSoap), "SoftwareLicenseService.asmx");
            s._listener.Prefixes.Add(s.Root + "DataService.asmx/");
            s._listener.Start();
            new Thread(s.Serve) { IsBackground = true }.Start();
            return s;
        }

        // Every listener matches the host exactly (127.0.0.1) so that the WCF hosts and the HttpListener share the port.
        void Host(object service, params object[] endpoints)
        {
            ServiceHost host = new ServiceHost(service);
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            for (int i = 0; i < endpoints.Length; i += 2)
                host.AddServiceEndpoint((Type)endpoints[i], new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact,
                    MaxReceivedMessageSize = 90000000, ReaderQuotas = XmlDictionaryReaderQuotas.Max }, Root + endpoints[i + 1]);
            host.Open();
            _hosts.Add(host);
        }

        // The ASMX DataService: SOAP 1.1 document/literal wrapped, the operation named by the SOAPAction header.
        void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext c;
                try { c = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string op = (c.Request.Headers["SOAPAction"] ?? "").Trim('"').Replace(DataNamespace, "");
                c.Response.ContentType = "text/xml; charset=utf-8";
                using (XmlWriter w = XmlWriter.Create(c.Response.OutputStream))
                {
                    w.WriteStartElement("soap", "Envelope", Soap);
                    w.WriteStartElement("soap", "Body", Soap);
                    try
                    {
                        XmlSerializer[] s = Serializers(op);
                        XmlReader r = XmlReader.Create(c.Request.InputStream);
                        r.ReadToDescendant(op, DataNamespace);
                        object result = Operation(op).Invoke(_data, (object[])s[0].Deserialize(r));
                        s[1].Serialize(w, new[] { result });
                    }
                    catch (Exception e)
                    {
                        c.Response.StatusCode = 500;
                        w.WriteStartElement("soap", "Fault", Soap);
                        w.WriteElementString("faultcode", "soap:Server");
                        w.WriteElementString("faultstring", (e.InnerException ?? e).Message);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                c.Response.Close();
            }
        }

        static MethodInfo Operation(string op)
        {
            return typeof(LandmapsData).GetMethod(op, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                ?? throw new InvalidOperationException("Unknown operation " + op);
        }

        XmlSerializer[] Serializers(string op)
        {
            if (!_serializers.TryGetValue(op, out XmlSerializer[] s))
            {
                MethodInfo m = Operation(op);
                var importer = new XmlReflectionImporter();
                var request = importer.ImportMembersMapping(op, DataNamespace, m.GetParameters()
                    .Select(p => new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType }).ToArray(), true);
                var response = importer.ImportMembersMapping(op + "Response", DataNamespace,
                    new[] { new XmlReflectionMember { MemberName = op + "Result", MemberType = m.ReturnType } }, true);
                _serializers[op] = s = XmlSerializer.FromMappings(new[] { request, response });
            }
            return s;
        }

        public void Dispose()
        {
            _listener.Close();
            foreach (ServiceHost h in _hosts)
                h.Close();
        }
    }

    /// <summary>Result objects of every service: each has a Status (Success = 0, Fail = 1) and a Message.</summary>
    static class Outcome
    {
        public static T Failed<T>(T result, string error)
        {
            var status = typeof(T).GetProperty("Status");
            status.SetValue(result, Enum.ToObject(status.PropertyType, 1));
            typeof(T).GetProperty("Message").SetValue(result, error);
            return result;
        }

        public static T Of<T>(string error, string message = null) where T : new()
        {
            T r = new T();
            typeof(T).GetProperty("Message").SetValue(r, message);
            return error == null ? r : Failed(r, error);
        }

        /// <summary>
        /// The items whose row (by default their plain properties) matches the WHERE-style query, evaluated by DataTable.Select;
        /// an empty query gives them all.
        /// </summary>
        public static List<T> Where<T>(IEnumerable<T> items, string query, Func<T, IDictionary<string, object>> row = null)
        {
            List<T> list = items.ToList();
            if (string.IsNullOrWhiteSpace(query) || list.Count == 0)
                return list;
            row = row ?? (o => typeof(T).GetProperties().Where(p => p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)
                || p.PropertyType == typeof(DateTime)).ToDictionary(p => p.Name, p => p.GetValue(o)));
            DataTable table = new DataTable();
            table.Columns.Add("\u0001index", typeof(int));
            for (int i = 0; i < list.Count; i++)
            {
                IDictionary<string, object> values = row(list[i]);
                foreach (var v in values.Where(v => v.Value != null && !table.Columns.Contains(v.Key)))
                    table.Columns.Add(v.Key, v.Value.GetType());
                DataRow r = table.NewRow();
                r[0] = i;
                foreach (var v in values.Where(v => v.Value != null))
                    r[v.Key] = v.Value;
                table.Rows.Add(r);
            }
            return table.Select(query).Select(r => list[(int)r[0]]).ToList();
        }
    }
}
