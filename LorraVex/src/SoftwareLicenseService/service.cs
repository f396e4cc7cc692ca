namespace LorraVex.SoftwareLicenseService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.licensing.example/", ConfigurationName="SoftwareLicenseService.SoftwareLicenseServiceSoap")]
    public interface SoftwareLicenseServiceSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/CreateLicense", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.CreateLicenseResponse CreateLicense(LorraVex.SoftwareLicenseService.CreateLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/CreateLicense2", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.CreateLicense2Response CreateLicense2(LorraVex.SoftwareLicenseService.CreateLicense2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/ExchangeLicense", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.ExchangeLicenseResponse ExchangeLicense(LorraVex.SoftwareLicenseService.ExchangeLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/DeactivateLicense", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.DeactivateLicenseResponse DeactivateLicense(LorraVex.SoftwareLicenseService.DeactivateLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/TransferLicense", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.TransferLicenseResponse TransferLicense(LorraVex.SoftwareLicenseService.TransferLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/PostUsage", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.PostUsageResponse PostUsage(LorraVex.SoftwareLicenseService.PostUsageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/CheckoutLicense", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.CheckoutLicenseResponse CheckoutLicense(LorraVex.SoftwareLicenseService.CheckoutLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/CheckinLicense", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.CheckinLicenseResponse CheckinLicense(LorraVex.SoftwareLicenseService.CheckinLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.licensing.example/GetLicenseStatus", ReplyAction="*")]
        LorraVex.SoftwareLicenseService.GetLicenseStatusResponse GetLicenseStatus(LorraVex.SoftwareLicenseService.GetLicenseStatusRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusEnum", Namespace="http://services.licensing.example/")]
    public enum StatusEnum {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 1,
    }
}
