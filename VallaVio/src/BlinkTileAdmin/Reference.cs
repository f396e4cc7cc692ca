namespace VallaVio.BlinkTileAdmin {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.tileserver.example/", ConfigurationName="BlinkTileAdmin.TileAdminServiceSoap")]
    public interface TileAdminServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/Login", ReplyAction="*")]
        LoginResponse Login(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/Logout", ReplyAction="*")]
        LogoutResponse Logout(LogoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/IsSessionValid", ReplyAction="*")]
        IsSessionValidResponse IsSessionValid(IsSessionValidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetUser", ReplyAction="*")]
        GetUserResponse GetUser(GetUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetUsers", ReplyAction="*")]
        GetUsersResponse GetUsers(GetUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/InsertUser", ReplyAction="*")]
        InsertUserResponse InsertUser(InsertUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/DeleteUser", ReplyAction="*")]
        DeleteUserResponse DeleteUser(DeleteUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/UpdateUser", ReplyAction="*")]
        UpdateUserResponse UpdateUser(UpdateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetEntitlements", ReplyAction="*")]
        GetEntitlementsResponse GetEntitlements(GetEntitlementsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetEntitlementsByUser", ReplyAction="*")]
        GetEntitlementsByUserResponse GetEntitlementsByUser(GetEntitlementsByUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetEntitlementsByLayer", ReplyAction="*")]
        GetEntitlementsByLayerResponse GetEntitlementsByLayer(GetEntitlementsByLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/InsertEntitlement", ReplyAction="*")]
        InsertEntitlementResponse InsertEntitlement(InsertEntitlementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/DeleteEntitlement", ReplyAction="*")]
        DeleteEntitlementResponse DeleteEntitlement(DeleteEntitlementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/UpdateEntitlement", ReplyAction="*")]
        UpdateEntitlementResponse UpdateEntitlement(UpdateEntitlementRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Status", Namespace="http://www.tileserver.example/")]
    public enum Status : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 1,
    }
}
