namespace VallaVio.BlinkTileData {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.tileserver.example/", ConfigurationName="BlinkTileData.TileDataServiceSoap")]
    public interface TileDataServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/Login", ReplyAction="*")]
        LoginResponse Login(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/Logout", ReplyAction="*")]
        LogoutResponse Logout(LogoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/IsSessionValid", ReplyAction="*")]
        IsSessionValidResponse IsSessionValid(IsSessionValidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/InsertTile", ReplyAction="*")]
        InsertTileResponse InsertTile(InsertTileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/DeleteTile", ReplyAction="*")]
        DeleteTileResponse DeleteTile(DeleteTileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/UpdateTile", ReplyAction="*")]
        UpdateTileResponse UpdateTile(UpdateTileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetTile", ReplyAction="*")]
        GetTileResponse GetTile(GetTileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetTileLayer", ReplyAction="*")]
        GetTileLayerResponse GetTileLayer(GetTileLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/GetTileLayers", ReplyAction="*")]
        GetTileLayersResponse GetTileLayers(GetTileLayersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/InsertTileLayer", ReplyAction="*")]
        InsertTileLayerResponse InsertTileLayer(InsertTileLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/DeleteTileLayer", ReplyAction="*")]
        DeleteTileLayerResponse DeleteTileLayer(DeleteTileLayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.tileserver.example/UpdateTileLayer", ReplyAction="*")]
        UpdateTileLayerResponse UpdateTileLayer(UpdateTileLayerRequest request);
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
