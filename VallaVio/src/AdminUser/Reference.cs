namespace VallaVio.AdminUser {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.landmaps.example/", ConfigurationName="AdminUser.AdminUserServiceSoap")]
    public interface AdminUserServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryUsers", ReplyAction="*")]
        QueryUsersResponse QueryUsers(QueryUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteUser", ReplyAction="*")]
        DeleteUserResponse DeleteUser(DeleteUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/AddUser", ReplyAction="*")]
        AddUserResponse AddUser(AddUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/UpdateUser", ReplyAction="*")]
        UpdateUserResponse UpdateUser(UpdateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryErrors", ReplyAction="*")]
        QueryErrorsResponse QueryErrors(QueryErrorsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteError", ReplyAction="*")]
        DeleteErrorResponse DeleteError(DeleteErrorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QuerySessions", ReplyAction="*")]
        QuerySessionsResponse QuerySessions(QuerySessionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteSession", ReplyAction="*")]
        DeleteSessionResponse DeleteSession(DeleteSessionRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Status", Namespace="http://services.landmaps.example/")]
    public enum Status : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 1,
    }
}
