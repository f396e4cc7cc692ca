using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VallaVio.Data2 {
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18034")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="DataServiceSoap", Namespace="http://services.landmaps.example/")]
    public class DataService : SoapHttpClientProtocol {
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/GetLayerAttributes", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public GetAttributesResult GetLayerAttributes(string sid, string lid) {
            object[] results = this.Invoke("GetLayerAttributes", new object[] {sid, lid});
            return ((GetAttributesResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/GetLayer", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public GetLayerResult GetLayer(string sid, string lid) {
            object[] results = this.Invoke("GetLayer", new object[] {sid, lid});
            return ((GetLayerResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/GetLayers", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public GetLayerResult GetLayers(string sid) {
            object[] results = this.Invoke("GetLayers", new object[] {sid});
            return ((GetLayerResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/QueryLayer", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public QueryLayerResult QueryLayer(string sid, string lid, string query, int startId, int maxResults) {
            object[] results = this.Invoke("QueryLayer", new object[] {sid, lid, query, startId, maxResults});
            return ((QueryLayerResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/ReadLayer", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ReadLayerResult ReadLayer(string sid, string lid, int[] fid_list) {
            object[] results = this.Invoke("ReadLayer", new object[] {sid, lid, fid_list});
            return ((ReadLayerResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/ReadQueryLayer", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ReadLayerResult ReadQueryLayer(string sid, string lid, string query, int startId, int maxResults) {
            object[] results = this.Invoke("ReadQueryLayer", new object[] {sid, lid, query, startId, maxResults});
            return ((ReadLayerResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/DeleteFeatures", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public OperationResult DeleteFeatures(string sid, string lid, int[] fid_list) {
            object[] results = this.Invoke("DeleteFeatures", new object[] {sid, lid, fid_list});
            return ((OperationResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/UpdateFeatures", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public OperationResult UpdateFeatures(string sid, string lid, Feature[] feature_list) {
            object[] results = this.Invoke("UpdateFeatures", new object[] {sid, lid, feature_list});
            return ((OperationResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/AppendFeatures", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public OperationResult AppendFeatures(string sid, string lid, Feature[] feature_list) {
            object[] results = this.Invoke("AppendFeatures", new object[] {sid, lid, feature_list});
            return ((OperationResult)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://services.landmaps.example/ReadTile", RequestNamespace="http://services.landmaps.example/", ResponseNamespace="http://services.landmaps.example/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ReadLayerResult ReadTile(string sid, string lid, string quadkey) {
            object[] results = this.Invoke("ReadTile", new object[] {sid, lid, quadkey});
            return ((ReadLayerResult)(results[0]));
        }
    }
    
    /// <remarks/>
    [XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public enum Status {
        
        /// <remarks/>
        Success,
        
        /// <remarks/>
        Fail,
    }
    
    /// <remarks/>
    [XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class OperationResult {
        
        /// <remarks/>
        public Status Status { get; set; }
        
        /// <remarks/>
        public string Message { get; set; }
    }
    
    /// <remarks/>
    [XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class GetAttributesResult {
        
        /// <remarks/>
        public Status Status { get; set; }
        
        /// <remarks/>
        public string Message { get; set; }
        
        /// <remarks/>
        public Attribute[] Attributes { get; set; }
    }
    
    /// <remarks/>
    [XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class Attribute {
        
        /// <remarks/>
        public string Name { get; set; }
        
        /// <remarks/>
        public string Value { get; set; }
        
        /// <remarks/>
        public string Type { get; set; }
    }
    
    /// <remarks/>
    [XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class Feature {
        
        /// <remarks/>
        public int Id { get; set; }
        
        /// <remarks/>
        public string Geometry { get; set; }
        
        /// <remarks/>
        public Attribute[] Attributes { get; set; }
    }
}
