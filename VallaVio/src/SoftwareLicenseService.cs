/*
 * Wraps a SOAP client for the license service, built from a URL that is the configured service
 * root plus the service's page name. Changing the URL rebuilds the client, so checkout and checkin
 * calls always go to the current address.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using VallaVio.SoftwareLicense;

namespace VallaVio
{
    public class SoftwareLicenseService
    {
        private SoftwareLicenseServiceSoapClient _client;

        private string _urlService = Settings.GetServiceRootURL() + "SoftwareLicenseService.asmx";

        public SoftwareLicenseService()
        {
            CreateSoapClient();
        }

        public SoftwareLicenseService(string urlService)
        {
            _urlService = urlService;
            CreateSoapClient();
        }

        /// <summary>
        /// Both constructors and the ServiceURL setter call this, so _client never points at an
        /// older address.
        /// </summary>
        private void CreateSoapClient()
        {
            EndpointAddressBuilder eab = new EndpointAddressBuilder();
            eab.Uri = new System.Uri(_urlService);
            _client = new SoftwareLicenseServiceSoapClient(new DefaultBinding(), eab.ToEndpointAddress());
        }

        /* Property: ServiceURL */
        public string ServiceURL
        {
            get { return _urlService; }
            set
            {
                // An unchanged URL keeps the existing client instead of building a new one.
                if (_urlService == value)
                    return;
                _urlService = value;
                CreateSoapClient();
            }
        }

        public LicenseResult CheckoutLicense(string mid, string user, string computer, string key, string module, int minutes)
        {
            return _client.CheckoutLicense(mid, user, computer, key, module, minutes);
        }

        public Result CheckinLicense(string mid, string user, string computer, string key, string module)
        {
            return _client.CheckinLicense(mid, user, computer, key, module);
        }
    }
}
