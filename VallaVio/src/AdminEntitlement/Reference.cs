namespace VallaVio.AdminEntitlement {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.landmaps.example/", ConfigurationName="AdminEntitlement.AdminEntitlementServiceSoap")]
    public interface AdminEntitlementServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryUserLayers", ReplyAction="*")]
        QueryUserLayersResponse QueryUserLayers(QueryUserLayersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryUserCategories", ReplyAction="*")]
        QueryUserCategoriesResponse QueryUserCategories(QueryUserCategoriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/AddUserLayer", ReplyAction="*")]
        AddUserLayerResponse AddUserLayer(AddUserLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteUserLayer", ReplyAction="*")]
        DeleteUserLayerResponse DeleteUserLayer(DeleteUserLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/AddUserCategory", ReplyAction="*")]
        AddUserCategoryResponse AddUserCategory(AddUserCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteUserCategory", ReplyAction="*")]
        DeleteUserCategoryResponse DeleteUserCategory(DeleteUserCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryUserLayersEffective", ReplyAction="*")]
        QueryUserLayersEffectiveResponse QueryUserLayersEffective(QueryUserLayersEffectiveRequest request);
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
