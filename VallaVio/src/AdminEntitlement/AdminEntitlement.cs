using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VallaVio.AdminEntitlement {
    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUserLayersRequest {
        [MessageBodyMemberAttribute(Name="QueryUserLayers", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.QueryUserLayersRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUserLayersRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUserLayersResponse {
        [MessageBodyMemberAttribute(Name="QueryUserLayersResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.QueryUserLayersResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUserLayersResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryLayersResult QueryUserLayersResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUserCategoriesRequest {
        [MessageBodyMemberAttribute(Name="QueryUserCategories", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.QueryUserCategoriesRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUserCategoriesRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUserCategoriesResponse {
        [MessageBodyMemberAttribute(Name="QueryUserCategoriesResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.QueryUserCategoriesResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUserCategoriesResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryCategoriesResult QueryUserCategoriesResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddUserLayerRequest {
        [MessageBodyMemberAttribute(Name="AddUserLayer", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.AddUserLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddUserLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddUserLayerResponse {
        [MessageBodyMemberAttribute(Name="AddUserLayerResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.AddUserLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddUserLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult AddUserLayerResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserLayerRequest {
        [MessageBodyMemberAttribute(Name="DeleteUserLayer", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.DeleteUserLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteUserLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserLayerResponse {
        [MessageBodyMemberAttribute(Name="DeleteUserLayerResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.DeleteUserLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteUserLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteUserLayerResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddUserCategoryRequest {
        [MessageBodyMemberAttribute(Name="AddUserCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.AddUserCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddUserCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string cid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddUserCategoryResponse {
        [MessageBodyMemberAttribute(Name="AddUserCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.AddUserCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddUserCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult AddUserCategoryResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserCategoryRequest {
        [MessageBodyMemberAttribute(Name="DeleteUserCategory", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.DeleteUserCategoryRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteUserCategoryRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string cid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserCategoryResponse {
        [MessageBodyMemberAttribute(Name="DeleteUserCategoryResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.DeleteUserCategoryResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteUserCategoryResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteUserCategoryResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUserLayersEffectiveRequest {
        [MessageBodyMemberAttribute(Name="QueryUserLayersEffective", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.QueryUserLayersEffectiveRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUserLayersEffectiveRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUserLayersEffectiveResponse {
        [MessageBodyMemberAttribute(Name="QueryUserLayersEffectiveResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminEntitlement.QueryUserLayersEffectiveResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUserLayersEffectiveResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryLayersResult QueryUserLayersEffectiveResult;
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AdminEntitlementServiceSoapClient : ClientBase<VallaVio.AdminEntitlement.AdminEntitlementServiceSoap>, VallaVio.AdminEntitlement.AdminEntitlementServiceSoap {
        
        public AdminEntitlementServiceSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        VallaVio.AdminEntitlement.QueryUserLayersResponse VallaVio.AdminEntitlement.AdminEntitlementServiceSoap.QueryUserLayers(VallaVio.AdminEntitlement.QueryUserLayersRequest request) {
            return base.Channel.QueryUserLayers(request);
        }
        
        public QueryLayersResult QueryUserLayers(string sid, string uid) {
            VallaVio.AdminEntitlement.QueryUserLayersRequest inValue = new VallaVio.AdminEntitlement.QueryUserLayersRequest();
            inValue.Body = new VallaVio.AdminEntitlement.QueryUserLayersRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            VallaVio.AdminEntitlement.QueryUserLayersResponse retVal = ((VallaVio.AdminEntitlement.AdminEntitlementServiceSoap)(this)).QueryUserLayers(inValue);
            return retVal.Body.QueryUserLayersResult;
        }
        
        VallaVio.AdminEntitlement.QueryUserCategoriesResponse VallaVio.AdminEntitlement.AdminEntitlementServiceSoap.QueryUserCategories(VallaVio.AdminEntitlement.QueryUserCategoriesRequest request) {
            return base.Channel.QueryUserCategories(request);
        }
        
        public QueryCategoriesResult QueryUserCategories(string sid, string uid) {
            VallaVio.AdminEntitlement.QueryUserCategoriesRequest inValue = new VallaVio.AdminEntitlement.QueryUserCategoriesRequest();
            inValue.Body = new VallaVio.AdminEntitlement.QueryUserCategoriesRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            VallaVio.AdminEntitlement.QueryUserCategoriesResponse retVal = ((VallaVio.AdminEntitlement.AdminEntitlementServiceSoap)(this)).QueryUserCategories(inValue);
            return retVal.Body.QueryUserCategoriesResult;
        }
        
        VallaVio.AdminEntitlement.AddUserLayerResponse VallaVio.AdminEntitlement.AdminEntitlementServiceSoap.AddUserLayer(VallaVio.AdminEntitlement.AddUserLayerRequest request) {
            return base.Channel.AddUserLayer(request);
        }
        
        public OperationResult AddUserLayer(string sid, string uid, string lid) {
            VallaVio.AdminEntitlement.AddUserLayerRequest inValue = new VallaVio.AdminEntitlement.AddUserLayerRequest();
            inValue.Body = new VallaVio.AdminEntitlement.AddUserLayerRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            inValue.Body.lid = lid;
            VallaVio.AdminEntitlement.AddUserLayerResponse retVal = ((VallaVio.AdminEntitlement.AdminEntitlementServiceSoap)(this)).AddUserLayer(inValue);
            return retVal.Body.AddUserLayerResult;
        }
        
        VallaVio.AdminEntitlement.DeleteUserLayerResponse VallaVio.AdminEntitlement.AdminEntitlementServiceSoap.DeleteUserLayer(VallaVio.AdminEntitlement.DeleteUserLayerRequest request) {
            return base.Channel.DeleteUserLayer(request);
        }
        
        public OperationResult DeleteUserLayer(string sid, string uid, string lid) {
            VallaVio.AdminEntitlement.DeleteUserLayerRequest inValue = new VallaVio.AdminEntitlement.DeleteUserLayerRequest();
            inValue.Body = new VallaVio.AdminEntitlement.DeleteUserLayerRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            inValue.Body.lid = lid;
            VallaVio.AdminEntitlement.DeleteUserLayerResponse retVal = ((VallaVio.AdminEntitlement.AdminEntitlementServiceSoap)(this)).DeleteUserLayer(inValue);
            return retVal.Body.DeleteUserLayerResult;
        }
        
        VallaVio.AdminEntitlement.AddUserCategoryResponse VallaVio.AdminEntitlement.AdminEntitlementServiceSoap.AddUserCategory(VallaVio.AdminEntitlement.AddUserCategoryRequest request) {
            return base.Channel.AddUserCategory(request);
        }
        
        public OperationResult AddUserCategory(string sid, string uid, string cid) {
            VallaVio.AdminEntitlement.AddUserCategoryRequest inValue = new VallaVio.AdminEntitlement.AddUserCategoryRequest();
            inValue.Body = new VallaVio.AdminEntitlement.AddUserCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            inValue.Body.cid = cid;
            VallaVio.AdminEntitlement.AddUserCategoryResponse retVal = ((VallaVio.AdminEntitlement.AdminEntitlementServiceSoap)(this)).AddUserCategory(inValue);
            return retVal.Body.AddUserCategoryResult;
        }
        
        VallaVio.AdminEntitlement.DeleteUserCategoryResponse VallaVio.AdminEntitlement.AdminEntitlementServiceSoap.DeleteUserCategory(VallaVio.AdminEntitlement.DeleteUserCategoryRequest request) {
            return base.Channel.DeleteUserCategory(request);
        }
        
        public OperationResult DeleteUserCategory(string sid, string uid, string cid) {
            VallaVio.AdminEntitlement.DeleteUserCategoryRequest inValue = new VallaVio.AdminEntitlement.DeleteUserCategoryRequest();
            inValue.Body = new VallaVio.AdminEntitlement.DeleteUserCategoryRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            inValue.Body.cid = cid;
            VallaVio.AdminEntitlement.DeleteUserCategoryResponse retVal = ((VallaVio.AdminEntitlement.AdminEntitlementServiceSoap)(this)).DeleteUserCategory(inValue);
            return retVal.Body.DeleteUserCategoryResult;
        }
        
        VallaVio.AdminEntitlement.QueryUserLayersEffectiveResponse VallaVio.AdminEntitlement.AdminEntitlementServiceSoap.QueryUserLayersEffective(VallaVio.AdminEntitlement.QueryUserLayersEffectiveRequest request) {
            return base.Channel.QueryUserLayersEffective(request);
        }
        
        public QueryLayersResult QueryUserLayersEffective(string sid, string uid) {
            VallaVio.AdminEntitlement.QueryUserLayersEffectiveRequest inValue = new VallaVio.AdminEntitlement.QueryUserLayersEffectiveRequest();
            inValue.Body = new VallaVio.AdminEntitlement.QueryUserLayersEffectiveRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            VallaVio.AdminEntitlement.QueryUserLayersEffectiveResponse retVal = ((VallaVio.AdminEntitlement.AdminEntitlementServiceSoap)(this)).QueryUserLayersEffective(inValue);
            return retVal.Body.QueryUserLayersEffectiveResult;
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
    }

    [DataContractAttribute(Name="Category", Namespace="http://services.landmaps.example/")]
    public class Category {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Name { get; set; }
    }
}
