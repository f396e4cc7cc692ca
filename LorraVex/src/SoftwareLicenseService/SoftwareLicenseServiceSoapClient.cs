namespace LorraVex.SoftwareLicenseService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SoftwareLicenseServiceSoapClient : System.ServiceModel.ClientBase<LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap>, LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap {
        public SoftwareLicenseServiceSoapClient() {
        }

        public SoftwareLicenseServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public SoftwareLicenseServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public SoftwareLicenseServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SoftwareLicenseServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.CreateLicenseResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.CreateLicense(LorraVex.SoftwareLicenseService.CreateLicenseRequest request) {
            return base.Channel.CreateLicense(request);
        }
        
        public string CreateLicense(string uid, string pwd, string keystring, string reference) {
            LorraVex.SoftwareLicenseService.CreateLicenseRequest inValue = new LorraVex.SoftwareLicenseService.CreateLicenseRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.CreateLicenseRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.keystring = keystring;
            inValue.Body.reference = reference;
            LorraVex.SoftwareLicenseService.CreateLicenseResponse retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).CreateLicense(inValue);
            return retVal.Body.CreateLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.CreateLicense2Response LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.CreateLicense2(LorraVex.SoftwareLicenseService.CreateLicense2Request request) {
            return base.Channel.CreateLicense2(request);
        }
        
        public string CreateLicense2(string uid, string pwd, string keystring, string reference, int numdays) {
            LorraVex.SoftwareLicenseService.CreateLicense2Request inValue = new LorraVex.SoftwareLicenseService.CreateLicense2Request();
            inValue.Body = new LorraVex.SoftwareLicenseService.CreateLicense2RequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.keystring = keystring;
            inValue.Body.reference = reference;
            inValue.Body.numdays = numdays;
            LorraVex.SoftwareLicenseService.CreateLicense2Response retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).CreateLicense2(inValue);
            return retVal.Body.CreateLicense2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.ExchangeLicenseResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.ExchangeLicense(LorraVex.SoftwareLicenseService.ExchangeLicenseRequest request) {
            return base.Channel.ExchangeLicense(request);
        }
        
        public string ExchangeLicense(string webactkey, string user, string mid) {
            LorraVex.SoftwareLicenseService.ExchangeLicenseRequest inValue = new LorraVex.SoftwareLicenseService.ExchangeLicenseRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.ExchangeLicenseRequestBody();
            inValue.Body.webactkey = webactkey;
            inValue.Body.user = user;
            inValue.Body.mid = mid;
            LorraVex.SoftwareLicenseService.ExchangeLicenseResponse retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).ExchangeLicense(inValue);
            return retVal.Body.ExchangeLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.DeactivateLicenseResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.DeactivateLicense(LorraVex.SoftwareLicenseService.DeactivateLicenseRequest request) {
            return base.Channel.DeactivateLicense(request);
        }
        
        public void DeactivateLicense(string mid, string uninstallcode) {
            LorraVex.SoftwareLicenseService.DeactivateLicenseRequest inValue = new LorraVex.SoftwareLicenseService.DeactivateLicenseRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.DeactivateLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.uninstallcode = uninstallcode;
            ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).DeactivateLicense(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.TransferLicenseResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.TransferLicense(LorraVex.SoftwareLicenseService.TransferLicenseRequest request) {
            return base.Channel.TransferLicense(request);
        }
        
        public string TransferLicense(string mid, string uninstallcode) {
            LorraVex.SoftwareLicenseService.TransferLicenseRequest inValue = new LorraVex.SoftwareLicenseService.TransferLicenseRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.TransferLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.uninstallcode = uninstallcode;
            LorraVex.SoftwareLicenseService.TransferLicenseResponse retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).TransferLicense(inValue);
            return retVal.Body.TransferLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.PostUsageResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.PostUsage(LorraVex.SoftwareLicenseService.PostUsageRequest request) {
            return base.Channel.PostUsage(request);
        }
        
        public string PostUsage(string user, string mid, string key, string extra) {
            LorraVex.SoftwareLicenseService.PostUsageRequest inValue = new LorraVex.SoftwareLicenseService.PostUsageRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.PostUsageRequestBody();
            inValue.Body.user = user;
            inValue.Body.mid = mid;
            inValue.Body.key = key;
            inValue.Body.extra = extra;
            LorraVex.SoftwareLicenseService.PostUsageResponse retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).PostUsage(inValue);
            return retVal.Body.PostUsageResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.CheckoutLicenseResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.CheckoutLicense(LorraVex.SoftwareLicenseService.CheckoutLicenseRequest request) {
            return base.Channel.CheckoutLicense(request);
        }
        
        public LorraVex.SoftwareLicenseService.LicenseResult CheckoutLicense(string mid, string user, string machinename, string key, string module, int minutes) {
            LorraVex.SoftwareLicenseService.CheckoutLicenseRequest inValue = new LorraVex.SoftwareLicenseService.CheckoutLicenseRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.CheckoutLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.user = user;
            inValue.Body.machinename = machinename;
            inValue.Body.key = key;
            inValue.Body.module = module;
            inValue.Body.minutes = minutes;
            LorraVex.SoftwareLicenseService.CheckoutLicenseResponse retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).CheckoutLicense(inValue);
            return retVal.Body.CheckoutLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.CheckinLicenseResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.CheckinLicense(LorraVex.SoftwareLicenseService.CheckinLicenseRequest request) {
            return base.Channel.CheckinLicense(request);
        }
        
        public LorraVex.SoftwareLicenseService.Result CheckinLicense(string mid, string user, string machinename, string key, string module) {
            LorraVex.SoftwareLicenseService.CheckinLicenseRequest inValue = new LorraVex.SoftwareLicenseService.CheckinLicenseRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.CheckinLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.user = user;
            inValue.Body.machinename = machinename;
            inValue.Body.key = key;
            inValue.Body.module = module;
            LorraVex.SoftwareLicenseService.CheckinLicenseResponse retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).CheckinLicense(inValue);
            return retVal.Body.CheckinLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorraVex.SoftwareLicenseService.GetLicenseStatusResponse LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap.GetLicenseStatus(LorraVex.SoftwareLicenseService.GetLicenseStatusRequest request) {
            return base.Channel.GetLicenseStatus(request);
        }
        
        public LorraVex.SoftwareLicenseService.LicenseStatusResult GetLicenseStatus(string mid, string user, string machinename, string key, string module) {
            LorraVex.SoftwareLicenseService.GetLicenseStatusRequest inValue = new LorraVex.SoftwareLicenseService.GetLicenseStatusRequest();
            inValue.Body = new LorraVex.SoftwareLicenseService.GetLicenseStatusRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.user = user;
            inValue.Body.machinename = machinename;
            inValue.Body.key = key;
            inValue.Body.module = module;
            LorraVex.SoftwareLicenseService.GetLicenseStatusResponse retVal = ((LorraVex.SoftwareLicenseService.SoftwareLicenseServiceSoap)(this)).GetLicenseStatus(inValue);
            return retVal.Body.GetLicenseStatusResult;
        }
    }
}
