using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VallaVio.AdminData {
    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateLayerBoundsRequest {
        [MessageBodyMemberAttribute(Name="UpdateLayerBounds", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateLayerBoundsRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateLayerBoundsRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateLayerBoundsResponse {
        [MessageBodyMemberAttribute(Name="UpdateLayerBoundsResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateLayerBoundsResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateLayerBoundsResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult UpdateLayerBoundsResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateLayerFeatureCountRequest {
        [MessageBodyMemberAttribute(Name="UpdateLayerFeatureCount", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateLayerFeatureCountRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateLayerFeatureCountRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateLayerFeatureCountResponse {
        [MessageBodyMemberAttribute(Name="UpdateLayerFeatureCountResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateLayerFeatureCountResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateLayerFeatureCountResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult UpdateLayerFeatureCountResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class SetLayerAutoUpdateRequest {
        [MessageBodyMemberAttribute(Name="SetLayerAutoUpdate", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.SetLayerAutoUpdateRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class SetLayerAutoUpdateRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lid;
        [DataMemberAttribute(Order=2)]
        public bool autoUpdate;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class SetLayerAutoUpdateResponse {
        [MessageBodyMemberAttribute(Name="SetLayerAutoUpdateResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.SetLayerAutoUpdateResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class SetLayerAutoUpdateResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult SetLayerAutoUpdateResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryLayersRequest {
        [MessageBodyMemberAttribute(Name="QueryLayers", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.QueryLayersRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryLayersRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string query;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryLayersResponse {
        [MessageBodyMemberAttribute(Name="QueryLayersResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.QueryLayersResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryLayersResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryLayersResult QueryLayersResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddLayerRequest {
        [MessageBodyMemberAttribute(Name="AddLayer", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.AddLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Layer layer;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string tableInfo;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddLayerResponse {
        [MessageBodyMemberAttribute(Name="AddLayerResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.AddLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult AddLayerResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteLayerRequest {
        [MessageBodyMemberAttribute(Name="DeleteLayer", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.DeleteLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteLayerResponse {
        [MessageBodyMemberAttribute(Name="DeleteLayerResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.DeleteLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteLayerResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateLayerRequest {
        [MessageBodyMemberAttribute(Name="UpdateLayer", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Layer layer;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateLayerResponse {
        [MessageBodyMemberAttribute(Name="UpdateLayerResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult UpdateLayerResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryLayerCategoryRequest {
        [MessageBodyMemberAttribute(Name="QueryLayerCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.QueryLayerCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryLayerCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryLayerCategoryResponse {
        [MessageBodyMemberAttribute(Name="QueryLayerCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.QueryLayerCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryLayerCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryCategoriesResult QueryLayerCategoryResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddLayerCategoryRequest {
        [MessageBodyMemberAttribute(Name="AddLayerCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.AddLayerCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddLayerCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string cid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddLayerCategoryResponse {
        [MessageBodyMemberAttribute(Name="AddLayerCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.AddLayerCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddLayerCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult AddLayerCategoryResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteLayerCategoryRequest {
        [MessageBodyMemberAttribute(Name="DeleteLayerCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.DeleteLayerCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteLayerCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string lid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string cid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteLayerCategoryResponse {
        [MessageBodyMemberAttribute(Name="DeleteLayerCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.DeleteLayerCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteLayerCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteLayerCategoryResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryCategoriesRequest {
        [MessageBodyMemberAttribute(Name="QueryCategories", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.QueryCategoriesRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryCategoriesRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string query;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryCategoriesResponse {
        [MessageBodyMemberAttribute(Name="QueryCategoriesResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.QueryCategoriesResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryCategoriesResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryCategoriesResult QueryCategoriesResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteCategoryRequest {
        [MessageBodyMemberAttribute(Name="DeleteCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.DeleteCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string cid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteCategoryResponse {
        [MessageBodyMemberAttribute(Name="DeleteCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.DeleteCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteCategoryResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddCategoryRequest {
        [MessageBodyMemberAttribute(Name="AddCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.AddCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Category category;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddCategoryResponse {
        [MessageBodyMemberAttribute(Name="AddCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.AddCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult AddCategoryResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateCategoryRequest {
        [MessageBodyMemberAttribute(Name="UpdateCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Category category;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateCategoryResponse {
        [MessageBodyMemberAttribute(Name="UpdateCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminData.UpdateCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult UpdateCategoryResult;
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AdminDataServiceSoapClient : ClientBase<VallaVio.AdminData.AdminDataServiceSoap>, VallaVio.AdminData.AdminDataServiceSoap {
        
        public AdminDataServiceSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        VallaVio.AdminData.UpdateLayerBoundsResponse VallaVio.AdminData.AdminDataServiceSoap.UpdateLayerBounds(VallaVio.AdminData.UpdateLayerBoundsRequest request) {
            return base.Channel.UpdateLayerBounds(request);
        }
        
        public OperationResult UpdateLayerBounds(string sid, string lid) {
            VallaVio.AdminData.UpdateLayerBoundsRequest inValue = new VallaVio.AdminData.UpdateLayerBoundsRequest();
            inValue.Body = new VallaVio.AdminData.UpdateLayerBoundsRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            VallaVio.AdminData.UpdateLayerBoundsResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).UpdateLayerBounds(inValue);
            return retVal.Body.UpdateLayerBoundsResult;
        }
        
        VallaVio.AdminData.UpdateLayerFeatureCountResponse VallaVio.AdminData.AdminDataServiceSoap.UpdateLayerFeatureCount(VallaVio.AdminData.UpdateLayerFeatureCountRequest request) {
            return base.Channel.UpdateLayerFeatureCount(request);
        }
        
        public OperationResult UpdateLayerFeatureCount(string sid, string lid) {
            VallaVio.AdminData.UpdateLayerFeatureCountRequest inValue = new VallaVio.AdminData.UpdateLayerFeatureCountRequest();
            inValue.Body = new VallaVio.AdminData.UpdateLayerFeatureCountRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            VallaVio.AdminData.UpdateLayerFeatureCountResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).UpdateLayerFeatureCount(inValue);
            return retVal.Body.UpdateLayerFeatureCountResult;
        }
        
        VallaVio.AdminData.SetLayerAutoUpdateResponse VallaVio.AdminData.AdminDataServiceSoap.SetLayerAutoUpdate(VallaVio.AdminData.SetLayerAutoUpdateRequest request) {
            return base.Channel.SetLayerAutoUpdate(request);
        }
        
        public OperationResult SetLayerAutoUpdate(string sid, string lid, bool autoUpdate) {
            VallaVio.AdminData.SetLayerAutoUpdateRequest inValue = new VallaVio.AdminData.SetLayerAutoUpdateRequest();
            inValue.Body = new VallaVio.AdminData.SetLayerAutoUpdateRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            inValue.Body.autoUpdate = autoUpdate;
            VallaVio.AdminData.SetLayerAutoUpdateResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).SetLayerAutoUpdate(inValue);
            return retVal.Body.SetLayerAutoUpdateResult;
        }
        
        VallaVio.AdminData.QueryLayersResponse VallaVio.AdminData.AdminDataServiceSoap.QueryLayers(VallaVio.AdminData.QueryLayersRequest request) {
            return base.Channel.QueryLayers(request);
        }
        
        public QueryLayersResult QueryLayers(string sid, string query) {
            VallaVio.AdminData.QueryLayersRequest inValue = new VallaVio.AdminData.QueryLayersRequest();
            inValue.Body = new VallaVio.AdminData.QueryLayersRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.query = query;
            VallaVio.AdminData.QueryLayersResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).QueryLayers(inValue);
            return retVal.Body.QueryLayersResult;
        }
        
        VallaVio.AdminData.AddLayerResponse VallaVio.AdminData.AdminDataServiceSoap.AddLayer(VallaVio.AdminData.AddLayerRequest request) {
            return base.Channel.AddLayer(request);
        }
        
        public OperationResult AddLayer(string sid, Layer layer, string tableInfo) {
            VallaVio.AdminData.AddLayerRequest inValue = new VallaVio.AdminData.AddLayerRequest();
            inValue.Body = new VallaVio.AdminData.AddLayerRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.layer = layer;
            inValue.Body.tableInfo = tableInfo;
            VallaVio.AdminData.AddLayerResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).AddLayer(inValue);
            return retVal.Body.AddLayerResult;
        }
        
        VallaVio.AdminData.DeleteLayerResponse VallaVio.AdminData.AdminDataServiceSoap.DeleteLayer(VallaVio.AdminData.DeleteLayerRequest request) {
            return base.Channel.DeleteLayer(request);
        }
        
        public OperationResult DeleteLayer(string sid, string lid) {
            VallaVio.AdminData.DeleteLayerRequest inValue = new VallaVio.AdminData.DeleteLayerRequest();
            inValue.Body = new VallaVio.AdminData.DeleteLayerRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            VallaVio.AdminData.DeleteLayerResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).DeleteLayer(inValue);
            return retVal.Body.DeleteLayerResult;
        }
        
        VallaVio.AdminData.UpdateLayerResponse VallaVio.AdminData.AdminDataServiceSoap.UpdateLayer(VallaVio.AdminData.UpdateLayerRequest request) {
            return base.Channel.UpdateLayer(request);
        }
        
        public OperationResult UpdateLayer(string sid, Layer layer) {
            VallaVio.AdminData.UpdateLayerRequest inValue = new VallaVio.AdminData.UpdateLayerRequest();
            inValue.Body = new VallaVio.AdminData.UpdateLayerRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.layer = layer;
            VallaVio.AdminData.UpdateLayerResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).UpdateLayer(inValue);
            return retVal.Body.UpdateLayerResult;
        }
        
        VallaVio.AdminData.QueryLayerCategoryResponse VallaVio.AdminData.AdminDataServiceSoap.QueryLayerCategory(VallaVio.AdminData.QueryLayerCategoryRequest request) {
            return base.Channel.QueryLayerCategory(request);
        }
        
        public QueryCategoriesResult QueryLayerCategory(string sid, string lid) {
            VallaVio.AdminData.QueryLayerCategoryRequest inValue = new VallaVio.AdminData.QueryLayerCategoryRequest();
            inValue.Body = new VallaVio.AdminData.QueryLayerCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            VallaVio.AdminData.QueryLayerCategoryResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).QueryLayerCategory(inValue);
            return retVal.Body.QueryLayerCategoryResult;
        }
        
        VallaVio.AdminData.AddLayerCategoryResponse VallaVio.AdminData.AdminDataServiceSoap.AddLayerCategory(VallaVio.AdminData.AddLayerCategoryRequest request) {
            return base.Channel.AddLayerCategory(request);
        }
        
        public OperationResult AddLayerCategory(string sid, string lid, string cid) {
            VallaVio.AdminData.AddLayerCategoryRequest inValue = new VallaVio.AdminData.AddLayerCategoryRequest();
            inValue.Body = new VallaVio.AdminData.AddLayerCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            inValue.Body.cid = cid;
            VallaVio.AdminData.AddLayerCategoryResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).AddLayerCategory(inValue);
            return retVal.Body.AddLayerCategoryResult;
        }
        
        VallaVio.AdminData.DeleteLayerCategoryResponse VallaVio.AdminData.AdminDataServiceSoap.DeleteLayerCategory(VallaVio.AdminData.DeleteLayerCategoryRequest request) {
            return base.Channel.DeleteLayerCategory(request);
        }
        
        public OperationResult DeleteLayerCategory(string sid, string lid, string cid) {
            VallaVio.AdminData.DeleteLayerCategoryRequest inValue = new VallaVio.AdminData.DeleteLayerCategoryRequest();
            inValue.Body = new VallaVio.AdminData.DeleteLayerCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            inValue.Body.cid = cid;
            VallaVio.AdminData.DeleteLayerCategoryResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).DeleteLayerCategory(inValue);
            return retVal.Body.DeleteLayerCategoryResult;
        }
        
        VallaVio.AdminData.QueryCategoriesResponse VallaVio.AdminData.AdminDataServiceSoap.QueryCategories(VallaVio.AdminData.QueryCategoriesRequest request) {
            return base.Channel.QueryCategories(request);
        }
        
        public QueryCategoriesResult QueryCategories(string sid, string query) {
            VallaVio.AdminData.QueryCategoriesRequest inValue = new VallaVio.AdminData.QueryCategoriesRequest();
            inValue.Body = new VallaVio.AdminData.QueryCategoriesRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.query = query;
            VallaVio.AdminData.QueryCategoriesResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).QueryCategories(inValue);
            return retVal.Body.QueryCategoriesResult;
        }
        
        VallaVio.AdminData.DeleteCategoryResponse VallaVio.AdminData.AdminDataServiceSoap.DeleteCategory(VallaVio.AdminData.DeleteCategoryRequest request) {
            return base.Channel.DeleteCategory(request);
        }
        
        public OperationResult DeleteCategory(string sid, string cid) {
            VallaVio.AdminData.DeleteCategoryRequest inValue = new VallaVio.AdminData.DeleteCategoryRequest();
            inValue.Body = new VallaVio.AdminData.DeleteCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.cid = cid;
            VallaVio.AdminData.DeleteCategoryResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).DeleteCategory(inValue);
            return retVal.Body.DeleteCategoryResult;
        }
        
        VallaVio.AdminData.AddCategoryResponse VallaVio.AdminData.AdminDataServiceSoap.AddCategory(VallaVio.AdminData.AddCategoryRequest request) {
            return base.Channel.AddCategory(request);
        }
        
        public OperationResult AddCategory(string sid, Category category) {
            VallaVio.AdminData.AddCategoryRequest inValue = new VallaVio.AdminData.AddCategoryRequest();
            inValue.Body = new VallaVio.AdminData.AddCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.category = category;
            VallaVio.AdminData.AddCategoryResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).AddCategory(inValue);
            return retVal.Body.AddCategoryResult;
        }
        
        VallaVio.AdminData.UpdateCategoryResponse VallaVio.AdminData.AdminDataServiceSoap.UpdateCategory(VallaVio.AdminData.UpdateCategoryRequest request) {
            return base.Channel.UpdateCategory(request);
        }
        
        public OperationResult UpdateCategory(string sid, Category category) {
            VallaVio.AdminData.UpdateCategoryRequest inValue = new VallaVio.AdminData.UpdateCategoryRequest();
            inValue.Body = new VallaVio.AdminData.UpdateCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.category = category;
            VallaVio.AdminData.UpdateCategoryResponse retVal = ((VallaVio.AdminData.AdminDataServiceSoap)(this)).UpdateCategory(inValue);
            return retVal.Body.UpdateCategoryResult;
        }
    }

    [DataContractAttribute(Name="OperationResult", Namespace="http://services.landmaps.example/")]
    public class OperationResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
    }

    [DataContractAttribute(Name="QueryLayersResult", Namespace="http://services.landmaps.example/")]
    public class QueryLayersResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Layer[] Layers { get; set; }
    }

    [DataContractAttribute(Name="QueryCategoriesResult", Namespace="http://services.landmaps.example/")]
    public class QueryCategoriesResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Category[] Categories { get; set; }
    }

    [DataContractAttribute(Name="Layer", Namespace="http://services.landmaps.example/")]
    public class Layer {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Name { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Table { get; set; }
        [DataMemberAttribute(Order=3)]
        public int EPSG { get; set; }
        [DataMemberAttribute(Order=4)]
        public int Type { get; set; }
        [DataMemberAttribute(Order=5)]
        public double XMin { get; set; }
        [DataMemberAttribute(Order=6)]
        public double XMax { get; set; }
        [DataMemberAttribute(Order=7)]
        public double YMin { get; set; }
        [DataMemberAttribute(Order=8)]
        public double YMax { get; set; }
        [DataMemberAttribute(Order=9)]
        public int FeatureCount { get; set; }
        [DataMemberAttribute(Order=10)]
        public bool AutoUpdate { get; set; }
    }

    [DataContractAttribute(Name="Category", Namespace="http://services.landmaps.example/")]
    public class Category {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Name { get; set; }
    }
}
