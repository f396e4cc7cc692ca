using System.Diagnostics;
using System.Xml.Serialization;
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace VallaVio.BlinkTileData {
    [MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateTileLayerResponse {
        
        [MessageBodyMemberAttribute(Name="UpdateTileLayerResponse", Namespace="http://www.tilehost.example/", Order=0)]
        public VallaVio.BlinkTileData.UpdateTileLayerResponseBody Body;
        
        public UpdateTileLayerResponse() {
        }
        
        public UpdateTileLayerResponse(VallaVio.BlinkTileData.UpdateTileLayerResponseBody Body) {
            this.Body = Body;
        }
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContractAttribute(Namespace="http://www.tilehost.example/")]
    public class UpdateTileLayerResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result UpdateTileLayerResult;
        
        public UpdateTileLayerResponseBody() {
        }
        
        public UpdateTileLayerResponseBody(Result UpdateTileLayerResult) {
            this.UpdateTileLayerResult = UpdateTileLayerResult;
        }
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class TileDataServiceSoapClient : ClientBase<TileDataServiceSoap>, TileDataServiceSoap {
        public TileDataServiceSoapClient() {
        }
        
        public TileDataServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TileDataServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TileDataServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TileDataServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.LoginResponse VallaVio.BlinkTileData.TileDataServiceSoap.Login(VallaVio.BlinkTileData.LoginRequest request) {
            return base.Channel.Login(request);
        }
        
        public VallaVio.BlinkTileData.Result Login(string uid, string pwd) {
            VallaVio.BlinkTileData.LoginRequest inValue = new VallaVio.BlinkTileData.LoginRequest();
            inValue.Body = new VallaVio.BlinkTileData.LoginRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            VallaVio.BlinkTileData.LoginResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).Login(inValue);
            return retVal.Body.LoginResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.LogoutResponse VallaVio.BlinkTileData.TileDataServiceSoap.Logout(VallaVio.BlinkTileData.LogoutRequest request) {
            return base.Channel.Logout(request);
        }
        
        public VallaVio.BlinkTileData.Result Logout(string uid, string sid) {
            VallaVio.BlinkTileData.LogoutRequest inValue = new VallaVio.BlinkTileData.LogoutRequest();
            inValue.Body = new VallaVio.BlinkTileData.LogoutRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            VallaVio.BlinkTileData.LogoutResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).Logout(inValue);
            return retVal.Body.LogoutResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.IsSessionValidResponse VallaVio.BlinkTileData.TileDataServiceSoap.IsSessionValid(VallaVio.BlinkTileData.IsSessionValidRequest request) {
            return base.Channel.IsSessionValid(request);
        }
        
        public VallaVio.BlinkTileData.Result IsSessionValid(string uid, string sid) {
            VallaVio.BlinkTileData.IsSessionValidRequest inValue = new VallaVio.BlinkTileData.IsSessionValidRequest();
            inValue.Body = new VallaVio.BlinkTileData.IsSessionValidRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            VallaVio.BlinkTileData.IsSessionValidResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).IsSessionValid(inValue);
            return retVal.Body.IsSessionValidResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.InsertTileResponse VallaVio.BlinkTileData.TileDataServiceSoap.InsertTile(VallaVio.BlinkTileData.InsertTileRequest request) {
            return base.Channel.InsertTile(request);
        }
        
        public VallaVio.BlinkTileData.Result InsertTile(string uid, string sid, int lid, VallaVio.BlinkTileData.Tile tile) {
            VallaVio.BlinkTileData.InsertTileRequest inValue = new VallaVio.BlinkTileData.InsertTileRequest();
            inValue.Body = new VallaVio.BlinkTileData.InsertTileRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            inValue.Body.tile = tile;
            VallaVio.BlinkTileData.InsertTileResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).InsertTile(inValue);
            return retVal.Body.InsertTileResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.DeleteTileResponse VallaVio.BlinkTileData.TileDataServiceSoap.DeleteTile(VallaVio.BlinkTileData.DeleteTileRequest request) {
            return base.Channel.DeleteTile(request);
        }
        
        public VallaVio.BlinkTileData.Result DeleteTile(string uid, string sid, int lid, string qk) {
            VallaVio.BlinkTileData.DeleteTileRequest inValue = new VallaVio.BlinkTileData.DeleteTileRequest();
            inValue.Body = new VallaVio.BlinkTileData.DeleteTileRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            inValue.Body.qk = qk;
            VallaVio.BlinkTileData.DeleteTileResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).DeleteTile(inValue);
            return retVal.Body.DeleteTileResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.UpdateTileResponse VallaVio.BlinkTileData.TileDataServiceSoap.UpdateTile(VallaVio.BlinkTileData.UpdateTileRequest request) {
            return base.Channel.UpdateTile(request);
        }
        
        public VallaVio.BlinkTileData.Result UpdateTile(string uid, string sid, int lid, VallaVio.BlinkTileData.Tile tile) {
            VallaVio.BlinkTileData.UpdateTileRequest inValue = new VallaVio.BlinkTileData.UpdateTileRequest();
            inValue.Body = new VallaVio.BlinkTileData.UpdateTileRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            inValue.Body.tile = tile;
            VallaVio.BlinkTileData.UpdateTileResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).UpdateTile(inValue);
            return retVal.Body.UpdateTileResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.GetTileResponse VallaVio.BlinkTileData.TileDataServiceSoap.GetTile(VallaVio.BlinkTileData.GetTileRequest request) {
            return base.Channel.GetTile(request);
        }
        
        public VallaVio.BlinkTileData.TileResult GetTile(string uid, string sid, int lid, string qk) {
            VallaVio.BlinkTileData.GetTileRequest inValue = new VallaVio.BlinkTileData.GetTileRequest();
            inValue.Body = new VallaVio.BlinkTileData.GetTileRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            inValue.Body.qk = qk;
            VallaVio.BlinkTileData.GetTileResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).GetTile(inValue);
            return retVal.Body.GetTileResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.GetTileLayerResponse VallaVio.BlinkTileData.TileDataServiceSoap.GetTileLayer(VallaVio.BlinkTileData.GetTileLayerRequest request) {
            return base.Channel.GetTileLayer(request);
        }
        
        public VallaVio.BlinkTileData.LayerResult GetTileLayer(string uid, string sid, int lid) {
            VallaVio.BlinkTileData.GetTileLayerRequest inValue = new VallaVio.BlinkTileData.GetTileLayerRequest();
            inValue.Body = new VallaVio.BlinkTileData.GetTileLayerRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            VallaVio.BlinkTileData.GetTileLayerResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).GetTileLayer(inValue);
            return retVal.Body.GetTileLayerResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.GetTileLayersResponse VallaVio.BlinkTileData.TileDataServiceSoap.GetTileLayers(VallaVio.BlinkTileData.GetTileLayersRequest request) {
            return base.Channel.GetTileLayers(request);
        }
        
        public VallaVio.BlinkTileData.LayersResult GetTileLayers(string uid, string sid, string filter) {
            VallaVio.BlinkTileData.GetTileLayersRequest inValue = new VallaVio.BlinkTileData.GetTileLayersRequest();
            inValue.Body = new VallaVio.BlinkTileData.GetTileLayersRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.filter = filter;
            VallaVio.BlinkTileData.GetTileLayersResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).GetTileLayers(inValue);
            return retVal.Body.GetTileLayersResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.InsertTileLayerResponse VallaVio.BlinkTileData.TileDataServiceSoap.InsertTileLayer(VallaVio.BlinkTileData.InsertTileLayerRequest request) {
            return base.Channel.InsertTileLayer(request);
        }
        
        public VallaVio.BlinkTileData.Result InsertTileLayer(string uid, string sid, VallaVio.BlinkTileData.Layer layer) {
            VallaVio.BlinkTileData.InsertTileLayerRequest inValue = new VallaVio.BlinkTileData.InsertTileLayerRequest();
            inValue.Body = new VallaVio.BlinkTileData.InsertTileLayerRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.layer = layer;
            VallaVio.BlinkTileData.InsertTileLayerResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).InsertTileLayer(inValue);
            return retVal.Body.InsertTileLayerResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.DeleteTileLayerResponse VallaVio.BlinkTileData.TileDataServiceSoap.DeleteTileLayer(VallaVio.BlinkTileData.DeleteTileLayerRequest request) {
            return base.Channel.DeleteTileLayer(request);
        }
        
        public VallaVio.BlinkTileData.Result DeleteTileLayer(string uid, string sid, int lid) {
            VallaVio.BlinkTileData.DeleteTileLayerRequest inValue = new VallaVio.BlinkTileData.DeleteTileLayerRequest();
            inValue.Body = new VallaVio.BlinkTileData.DeleteTileLayerRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            VallaVio.BlinkTileData.DeleteTileLayerResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).DeleteTileLayer(inValue);
            return retVal.Body.DeleteTileLayerResult;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        VallaVio.BlinkTileData.UpdateTileLayerResponse VallaVio.BlinkTileData.TileDataServiceSoap.UpdateTileLayer(VallaVio.BlinkTileData.UpdateTileLayerRequest request) {
            return base.Channel.UpdateTileLayer(request);
        }
        
        public VallaVio.BlinkTileData.Result UpdateTileLayer(string uid, string sid, VallaVio.BlinkTileData.Layer layer) {
            VallaVio.BlinkTileData.UpdateTileLayerRequest inValue = new VallaVio.BlinkTileData.UpdateTileLayerRequest();
            inValue.Body = new VallaVio.BlinkTileData.UpdateTileLayerRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.layer = layer;
            VallaVio.BlinkTileData.UpdateTileLayerResponse retVal = ((VallaVio.BlinkTileData.TileDataServiceSoap)(this)).UpdateTileLayer(inValue);
            return retVal.Body.UpdateTileLayerResult;
        }
    }
}
