namespace LorraVex.SoftwareLicenseService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result", Namespace="http://services.licensing.example/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LorraVex.SoftwareLicenseService.LicenseResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LorraVex.SoftwareLicenseService.LicenseStatusResult))]
    public class Result {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LorraVex.SoftwareLicenseService.StatusEnum Status;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseResult", Namespace="http://services.licensing.example/")]
    public class LicenseResult : LorraVex.SoftwareLicenseService.Result {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseStatusResult", Namespace="http://services.licensing.example/")]
    public class LicenseStatusResult : LorraVex.SoftwareLicenseService.Result {
    }
}
