namespace VallaVio.Authentication {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.landmaps.example/", ConfigurationName="Authentication.AuthenticationServiceSoap")]
    public interface AuthenticationServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/Login", ReplyAction="*")]
        LoginResponse Login(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/Logout", ReplyAction="*")]
        LogoutResponse Logout(LogoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/IsSessionValid", ReplyAction="*")]
        IsSessionValidResponse IsSessionValid(IsSessionValidRequest request);
    }
}
