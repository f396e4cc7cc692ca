namespace VallaVio.AdminData {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.landmaps.example/", ConfigurationName="AdminData.AdminDataServiceSoap")]
    public interface AdminDataServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/UpdateLayerBounds", ReplyAction="*")]
        UpdateLayerBoundsResponse UpdateLayerBounds(UpdateLayerBoundsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/UpdateLayerFeatureCount", ReplyAction="*")]
        UpdateLayerFeatureCountResponse UpdateLayerFeatureCount(UpdateLayerFeatureCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/SetLayerAutoUpdate", ReplyAction="*")]
        SetLayerAutoUpdateResponse SetLayerAutoUpdate(SetLayerAutoUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryLayers", ReplyAction="*")]
        QueryLayersResponse QueryLayers(QueryLayersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/AddLayer", ReplyAction="*")]
        AddLayerResponse AddLayer(AddLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteLayer", ReplyAction="*")]
        DeleteLayerResponse DeleteLayer(DeleteLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/UpdateLayer", ReplyAction="*")]
        UpdateLayerResponse UpdateLayer(UpdateLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryLayerCategory", ReplyAction="*")]
        QueryLayerCategoryResponse QueryLayerCategory(QueryLayerCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/AddLayerCategory", ReplyAction="*")]
        AddLayerCategoryResponse AddLayerCategory(AddLayerCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteLayerCategory", ReplyAction="*")]
        DeleteLayerCategoryResponse DeleteLayerCategory(DeleteLayerCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/QueryCategories", ReplyAction="*")]
        QueryCategoriesResponse QueryCategories(QueryCategoriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/DeleteCategory", ReplyAction="*")]
        DeleteCategoryResponse DeleteCategory(DeleteCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/AddCategory", ReplyAction="*")]
        AddCategoryResponse AddCategory(AddCategoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.landmaps.example/UpdateCategory", ReplyAction="*")]
        UpdateCategoryResponse UpdateCategory(UpdateCategoryRequest request);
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
