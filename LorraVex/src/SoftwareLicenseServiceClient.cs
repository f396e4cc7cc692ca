/*
 * Wraps the generated SOAP client behind a class that holds one service URL and passes each
 * licensing call straight through. The default constructor joins a fixed root URL with the service
 * page name, and the other constructor takes a full URL. CreateSoapClient turns the held URL into
 * an endpoint and builds a new inner client, so every later call goes to whatever URL was current
 * when it last ran.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using LorraVex.SoftwareLicenseService;

namespace LorraVex
{
    class Settings
    {
        public static String GetServiceRootURL()
        {
            
            // The trailing slash lets a page name be appended directly to form the full service
            // address.
            return "http://services.licensing.example/lic/services/";


        }
    }
    class SoftwareLicenseServiceClient
    {
        SoftwareLicenseServiceSoapClient _client;
        String _urlService;
        
        public SoftwareLicenseServiceClient()
        {
            _urlService = Settings.GetServiceRootURL() + "SoftwareLicenseService.asmx";
            CreateSoapClient();
        }
        public SoftwareLicenseServiceClient(String urlService)
        {
            _urlService = urlService;
            CreateSoapClient();
        }
        /// <summary>
        /// Must run after _urlService is set, because the endpoint is built from it; new Uri throws
        /// on a malformed or relative string, and in a constructor that leaves _client null.
        /// </summary>
        private void CreateSoapClient()
        {
            EndpointAddressBuilder endpointAddress = new EndpointAddressBuilder();
            endpointAddress.Uri = new Uri(_urlService);
            _client = new SoftwareLicenseServiceSoapClient(new DefaultBinding(),endpointAddress.ToEndpointAddress());
        }
        public String ServiceURL
        {
            get { return _urlService; }
            set
            {
                // An identical URL keeps the existing client; any other value replaces it with one
                // built for the new address.
                if (_urlService == value) return;
                _urlService = value;
                CreateSoapClient();
            }
        }

        public String CreateLicense(String uid, String pwd, String keystring, String reference) 
        {
            return _client.CreateLicense(uid, pwd, keystring, reference);
        }
        public String ExchangeLicense(String webactkey, String user, String mid) 
        {
            return _client.ExchangeLicense(webactkey, user, mid);
        }
        public void DeactivateLicense(String mid, String uninstallcode) 
        {
            _client.DeactivateLicense(mid, uninstallcode);
        }
        public String TransferLicense(String mid, String uninstallcode)
        {
            return _client.TransferLicense(mid, uninstallcode);
        }
        public String PostUsage(String user, String mid, String key, String extra)
        {
            return _client.PostUsage(user, mid, key, extra);
        }
        /// <summary>
        /// The computer argument fills the request's machinename field, as it also does in
        /// CheckoutLicense and GetLicenseStatus.
        /// </summary>
        public SoftwareLicenseService.Result CheckinLicense(String mid, String user, String computer, String key, String module)
        {
            return _client.CheckinLicense(mid, user, computer, key, module);
        }
        public SoftwareLicenseService.LicenseResult CheckoutLicense(String mid, String user, String computer, String key, String module, int minutes)
        {
            return _client.CheckoutLicense(mid, user, computer, key, module, minutes);
        }
        public SoftwareLicenseService.LicenseStatusResult  GetLicenseStatus(String mid, String user, String computer, String key, String module)
        {
            return _client.GetLicenseStatus(mid, user, computer, key, module);
        }
    }

}
