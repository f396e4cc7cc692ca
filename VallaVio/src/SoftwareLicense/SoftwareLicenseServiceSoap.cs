using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VallaVio.SoftwareLicense {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://services.licensing.example/", ConfigurationName="SoftwareLicense.SoftwareLicenseServiceSoap")]
    public interface SoftwareLicenseServiceSoap {
        
        [OperationContractAttribute(Action="http://services.licensing.example/CreateLicense", ReplyAction="*")]
        CreateLicenseResponse CreateLicense(CreateLicenseRequest request);
        
        [OperationContractAttribute(Action="http://services.licensing.example/CreateLicense2", ReplyAction="*")]
        CreateLicense2Response CreateLicense2(CreateLicense2Request request);
        
        [OperationContractAttribute(Action="http://services.licensing.example/ExchangeLicense", ReplyAction="*")]
        ExchangeLicenseResponse ExchangeLicense(ExchangeLicenseRequest request);
        
        [OperationContractAttribute(Action="http://services.licensing.example/DeactivateLicense", ReplyAction="*")]
        DeactivateLicenseResponse DeactivateLicense(DeactivateLicenseRequest request);
        
        [OperationContractAttribute(Action="http://services.licensing.example/TransferLicense", ReplyAction="*")]
        TransferLicenseResponse TransferLicense(TransferLicenseRequest request);
        
        [OperationContractAttribute(Action="http://services.licensing.example/PostUsage", ReplyAction="*")]
        PostUsageResponse PostUsage(PostUsageRequest request);
        
        [OperationContractAttribute(Action="http://services.licensing.example/CheckoutLicense", ReplyAction="*")]
        CheckoutLicenseResponse CheckoutLicense(CheckoutLicenseRequest request);
        
        [OperationContractAttribute(Action="http://services.licensing.example/CheckinLicense", ReplyAction="*")]
        CheckinLicenseResponse CheckinLicense(CheckinLicenseRequest request);
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class CreateLicenseRequest {
        [MessageBodyMemberAttribute(Name="CreateLicense", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CreateLicenseRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class CreateLicenseRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string keystring;
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string reference;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class CreateLicenseResponse {
        [MessageBodyMemberAttribute(Name="CreateLicenseResponse", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CreateLicenseResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class CreateLicenseResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CreateLicenseResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class CreateLicense2Request {
        [MessageBodyMemberAttribute(Name="CreateLicense2", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CreateLicense2RequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class CreateLicense2RequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string keystring;
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string reference;
        [DataMemberAttribute(Order=4)]
        public int numdays;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class CreateLicense2Response {
        [MessageBodyMemberAttribute(Name="CreateLicense2Response", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.CreateLicense2ResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class CreateLicense2ResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CreateLicense2Result;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class ExchangeLicenseRequest {
        [MessageBodyMemberAttribute(Name="ExchangeLicense", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.ExchangeLicenseRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class ExchangeLicenseRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string webactkey;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string user;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string mid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class ExchangeLicenseResponse {
        [MessageBodyMemberAttribute(Name="ExchangeLicenseResponse", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.ExchangeLicenseResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class ExchangeLicenseResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ExchangeLicenseResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeactivateLicenseRequest {
        [MessageBodyMemberAttribute(Name="DeactivateLicense", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.DeactivateLicenseRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class DeactivateLicenseRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uninstallcode;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeactivateLicenseResponse {
        [MessageBodyMemberAttribute(Name="DeactivateLicenseResponse", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.DeactivateLicenseResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class DeactivateLicenseResponseBody {
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class TransferLicenseRequest {
        [MessageBodyMemberAttribute(Name="TransferLicense", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.TransferLicenseRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class TransferLicenseRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string mid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uninstallcode;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class TransferLicenseResponse {
        [MessageBodyMemberAttribute(Name="TransferLicenseResponse", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.TransferLicenseResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class TransferLicenseResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TransferLicenseResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class PostUsageRequest {
        [MessageBodyMemberAttribute(Name="PostUsage", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.PostUsageRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class PostUsageRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string user;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string mid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string key;
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string extra;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class PostUsageResponse {
        [MessageBodyMemberAttribute(Name="PostUsageResponse", Namespace="http://services.licensing.example/", Order=0)]
        public VallaVio.SoftwareLicense.PostUsageResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.licensing.example/")]
    public class PostUsageResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string PostUsageResult;
    }

    [DataContractAttribute(Name="Result", Namespace="http://services.licensing.example/")]
    public class Result {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
    }

    [DataContractAttribute(Name="LicenseResult", Namespace="http://services.licensing.example/")]
    public class LicenseResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
    }

    [DataContractAttribute(Name="Status", Namespace="http://services.licensing.example/")]
    public enum Status : int {
        [EnumMemberAttribute()]
        Success = 0,
        [EnumMemberAttribute()]
        Fail = 1,
    }
}
