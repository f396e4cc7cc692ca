namespace VallaVio.SoftwareLicense {
    using System.Runtime.Serialization;

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CheckoutLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckoutLicense", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CheckoutLicenseRequestBody Body;
        
        public CheckoutLicenseRequest() {
        }
        
        public CheckoutLicenseRequest(VallaVio.SoftwareLicense.CheckoutLicenseRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.licensing.example/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CheckoutLicenseRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string user;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string machinename;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string key;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string module;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int minutes;

        public CheckoutLicenseRequestBody() {
        }
        
        public CheckoutLicenseRequestBody(string mid, string user, string machinename, string key, string module, int minutes) {
            this.mid = mid;
            this.user = user;
            this.machinename = machinename;
            this.key = key;
            this.module = module;
            this.minutes = minutes;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CheckoutLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckoutLicenseResponse", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CheckoutLicenseResponseBody Body;
        
        public CheckoutLicenseResponse() {
        }
        
        public CheckoutLicenseResponse(VallaVio.SoftwareLicense.CheckoutLicenseResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class CheckoutLicenseResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public VallaVio.SoftwareLicense.LicenseResult CheckoutLicenseResult;
        
        public CheckoutLicenseResponseBody() {
        }
        
        public CheckoutLicenseResponseBody(VallaVio.SoftwareLicense.LicenseResult CheckoutLicenseResult) {
            this.CheckoutLicenseResult = CheckoutLicenseResult;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CheckinLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckinLicense", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CheckinLicenseRequestBody Body;
        
        public CheckinLicenseRequest() {
        }
        
        public CheckinLicenseRequest(VallaVio.SoftwareLicense.CheckinLicenseRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.licensing.example/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckinLicenseRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string user;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string machinename;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string key;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string module;
        
        public CheckinLicenseRequestBody() {
        }
        
        public CheckinLicenseRequestBody(string mid, string user, string machinename, string key, string module) {
            this.mid = mid;
            this.user = user;
            this.machinename = machinename;
            this.key = key;
            this.module = module;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CheckinLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckinLicenseResponse", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CheckinLicenseResponseBody Body;
        
        public CheckinLicenseResponse() {
        }
        
        public CheckinLicenseResponse(VallaVio.SoftwareLicense.CheckinLicenseResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.licensing.example/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CheckinLicenseResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public VallaVio.SoftwareLicense.Result CheckinLicenseResult;
        
        public CheckinLicenseResponseBody() {
        }
        
        public CheckinLicenseResponseBody(VallaVio.SoftwareLicense.Result CheckinLicenseResult) {
            this.CheckinLicenseResult = CheckinLicenseResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SoftwareLicenseServiceSoapClient : System.ServiceModel.ClientBase<VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap>, VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap {
        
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
        VallaVio.SoftwareLicense.CreateLicenseResponse VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.CreateLicense(VallaVio.SoftwareLicense.CreateLicenseRequest request) {
            return base.Channel.CreateLicense(request);
        }
        
        public string CreateLicense(string uid, string pwd, string keystring, string reference) {
            VallaVio.SoftwareLicense.CreateLicenseRequest inValue = new VallaVio.SoftwareLicense.CreateLicenseRequest();
            inValue.Body = new VallaVio.SoftwareLicense.CreateLicenseRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.keystring = keystring;
            inValue.Body.reference = reference;
            VallaVio.SoftwareLicense.CreateLicenseResponse retVal = ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).CreateLicense(inValue);
            return retVal.Body.CreateLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VallaVio.SoftwareLicense.CreateLicense2Response VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.CreateLicense2(VallaVio.SoftwareLicense.CreateLicense2Request request) {
            return base.Channel.CreateLicense2(request);
        }
        
        public string CreateLicense2(string uid, string pwd, string keystring, string reference, int numdays) {
            VallaVio.SoftwareLicense.CreateLicense2Request inValue = new VallaVio.SoftwareLicense.CreateLicense2Request();
            inValue.Body = new VallaVio.SoftwareLicense.CreateLicense2RequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.keystring = keystring;
            inValue.Body.reference = reference;
            inValue.Body.numdays = numdays;
            VallaVio.SoftwareLicense.CreateLicense2Response retVal = ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).CreateLicense2(inValue);
            return retVal.Body.CreateLicense2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VallaVio.SoftwareLicense.ExchangeLicenseResponse VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.ExchangeLicense(VallaVio.SoftwareLicense.ExchangeLicenseRequest request) {
            return base.Channel.ExchangeLicense(request);
        }
        
        public string ExchangeLicense(string webactkey, string user, string mid) {
            VallaVio.SoftwareLicense.ExchangeLicenseRequest inValue = new VallaVio.SoftwareLicense.ExchangeLicenseRequest();
            inValue.Body = new VallaVio.SoftwareLicense.ExchangeLicenseRequestBody();
            inValue.Body.webactkey = webactkey;
            inValue.Body.user = user;
            inValue.Body.mid = mid;
            VallaVio.SoftwareLicense.ExchangeLicenseResponse retVal = ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).ExchangeLicense(inValue);
            return retVal.Body.ExchangeLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VallaVio.SoftwareLicense.DeactivateLicenseResponse VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.DeactivateLicense(VallaVio.SoftwareLicense.DeactivateLicenseRequest request) {
            return base.Channel.DeactivateLicense(request);
        }
        
        public void DeactivateLicense(string mid, string uninstallcode) {
            VallaVio.SoftwareLicense.DeactivateLicenseRequest inValue = new VallaVio.SoftwareLicense.DeactivateLicenseRequest();
            inValue.Body = new VallaVio.SoftwareLicense.DeactivateLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.uninstallcode = uninstallcode;
            ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).DeactivateLicense(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VallaVio.SoftwareLicense.TransferLicenseResponse VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.TransferLicense(VallaVio.SoftwareLicense.TransferLicenseRequest request) {
            return base.Channel.TransferLicense(request);
        }
        
        public string TransferLicense(string mid, string uninstallcode) {
            VallaVio.SoftwareLicense.TransferLicenseRequest inValue = new VallaVio.SoftwareLicense.TransferLicenseRequest();
            inValue.Body = new VallaVio.SoftwareLicense.TransferLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.uninstallcode = uninstallcode;
            VallaVio.SoftwareLicense.TransferLicenseResponse retVal = ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).TransferLicense(inValue);
            return retVal.Body.TransferLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VallaVio.SoftwareLicense.PostUsageResponse VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.PostUsage(VallaVio.SoftwareLicense.PostUsageRequest request) {
            return base.Channel.PostUsage(request);
        }
        
        public string PostUsage(string user, string mid, string key, string extra) {
            VallaVio.SoftwareLicense.PostUsageRequest inValue = new VallaVio.SoftwareLicense.PostUsageRequest();
            inValue.Body = new VallaVio.SoftwareLicense.PostUsageRequestBody();
            inValue.Body.user = user;
            inValue.Body.mid = mid;
            inValue.Body.key = key;
            inValue.Body.extra = extra;
            VallaVio.SoftwareLicense.PostUsageResponse retVal = ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).PostUsage(inValue);
            return retVal.Body.PostUsageResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VallaVio.SoftwareLicense.CheckoutLicenseResponse VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.CheckoutLicense(VallaVio.SoftwareLicense.CheckoutLicenseRequest request) {
            return base.Channel.CheckoutLicense(request);
        }
        
        public VallaVio.SoftwareLicense.LicenseResult CheckoutLicense(string mid, string user, string machinename, string key, string module, int minutes) {
            VallaVio.SoftwareLicense.CheckoutLicenseRequest inValue = new VallaVio.SoftwareLicense.CheckoutLicenseRequest();
            inValue.Body = new VallaVio.SoftwareLicense.CheckoutLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.user = user;
            inValue.Body.machinename = machinename;
            inValue.Body.key = key;
            inValue.Body.module = module;
            inValue.Body.minutes = minutes;
            VallaVio.SoftwareLicense.CheckoutLicenseResponse retVal = ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).CheckoutLicense(inValue);
            return retVal.Body.CheckoutLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VallaVio.SoftwareLicense.CheckinLicenseResponse VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap.CheckinLicense(VallaVio.SoftwareLicense.CheckinLicenseRequest request) {
            return base.Channel.CheckinLicense(request);
        }
        
        public VallaVio.SoftwareLicense.Result CheckinLicense(string mid, string user, string machinename, string key, string module) {
            VallaVio.SoftwareLicense.CheckinLicenseRequest inValue = new VallaVio.SoftwareLicense.CheckinLicenseRequest();
            inValue.Body = new VallaVio.SoftwareLicense.CheckinLicenseRequestBody();
            inValue.Body.mid = mid;
            inValue.Body.user = user;
            inValue.Body.machinename = machinename;
            inValue.Body.key = key;
            inValue.Body.module = module;
            VallaVio.SoftwareLicense.CheckinLicenseResponse retVal = ((VallaVio.SoftwareLicense.SoftwareLicenseServiceSoap)(this)).CheckinLicense(inValue);
            return retVal.Body.CheckinLicenseResult;
        }
    }
}
