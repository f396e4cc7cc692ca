using System;
using System.ServiceModel;
using System.Threading;
using MiraVia.ToolServiceClient.ToolServiceReference;

namespace MiraVia.ToolServiceClient
{
    class Settings
    {
        /// <summary>
        /// The environment variable MIRAVIA_TOOLSERVICE_ROOT, when set, replaces the default root
        /// (e.g. http://127.0.0.1:8085/ for the stand-in in stubs/ToolService).
        /// </summary>
        public static String GetServiceRootURL()
        {
            String root = Environment.GetEnvironmentVariable("MIRAVIA_TOOLSERVICE_ROOT");
            return String.IsNullOrEmpty(root) ? "http://services.miravia.com/services/" : root;
        }
    }
    public class ToolServiceClient
    {
        ToolService1SoapClient _client;
        String _urlService;

        public ToolServiceClient()
        {
            _urlService = Settings.GetServiceRootURL() + "ToolService1.asmx";
            CreateSoapClient();
        }
        public ToolServiceClient(String urlService)
        {
            _urlService = urlService;
            CreateSoapClient();
        }
        private void CreateSoapClient()
        {
            EndpointAddressBuilder endpointAddress = new EndpointAddressBuilder();
            endpointAddress.Uri = new Uri(_urlService);
            // Section polygons can be long, so replies may exceed the binding's 64 KB default.
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = 90000000;
            _client = new ToolService1SoapClient(binding, endpointAddress.ToEndpointAddress());
        }
        public String ServiceURL
        {
            get { return _urlService; }
            set
            {
                if (_urlService == value) return;
                _urlService = value;
                CreateSoapClient();
            }
        }

        public CountiesResult LG_GetCounties(String apiKey, String state)
        {
            return WithoutContext(() => _client.LG_GetCounties(apiKey, state));
        }
        public SectionsResult QT_QuerySections(String apiKey, SectionsQuery query)
        {
            return WithoutContext(() => _client.QT_QuerySections(apiKey, query));
        }
        /// <summary>
        /// Runs a blocking call with no SynchronizationContext on the calling thread: Mono's HttpWebRequest
        /// posts the reply's continuation to that context, which on a WinForms UI thread blocked in the call
        /// never runs, so the call would wait out its timeout.
        /// </summary>
        private static T WithoutContext<T>(Func<T> call)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
