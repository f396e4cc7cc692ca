using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VallaVio.BlinkTileAdmin {
    [MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldRequest {
        [MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.HelloWorldRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class HelloWorldRequestBody {
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldResponse {
        [MessageBodyMemberAttribute(Name="HelloWorldResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.HelloWorldResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class HelloWorldResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LoginRequest {
        [MessageBodyMemberAttribute(Name="Login", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.LoginRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LoginRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pwd;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LoginResponse {
        [MessageBodyMemberAttribute(Name="LoginResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.LoginResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LoginResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result LoginResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LogoutRequest {
        [MessageBodyMemberAttribute(Name="Logout", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.LogoutRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LogoutRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LogoutResponse {
        [MessageBodyMemberAttribute(Name="LogoutResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.LogoutResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LogoutResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result LogoutResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class IsSessionValidRequest {
        [MessageBodyMemberAttribute(Name="IsSessionValid", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.IsSessionValidRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class IsSessionValidRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class IsSessionValidResponse {
        [MessageBodyMemberAttribute(Name="IsSessionValidResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.IsSessionValidResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class IsSessionValidResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result IsSessionValidResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetUserRequest {
        [MessageBodyMemberAttribute(Name="GetUser", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string suid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetUserResponse {
        [MessageBodyMemberAttribute(Name="GetUserResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public UserResult GetUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetUsersRequest {
        [MessageBodyMemberAttribute(Name="GetUsers", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetUsersRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetUsersRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string filter;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetUsersResponse {
        [MessageBodyMemberAttribute(Name="GetUsersResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetUsersResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetUsersResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public UsersResult GetUsersResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class InsertUserRequest {
        [MessageBodyMemberAttribute(Name="InsertUser", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.InsertUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public User user;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class InsertUserResponse {
        [MessageBodyMemberAttribute(Name="InsertUserResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.InsertUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result InsertUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserRequest {
        [MessageBodyMemberAttribute(Name="DeleteUser", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.DeleteUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string duid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserResponse {
        [MessageBodyMemberAttribute(Name="DeleteUserResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.DeleteUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result DeleteUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateUserRequest {
        [MessageBodyMemberAttribute(Name="UpdateUser", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.UpdateUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class UpdateUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public User user;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateUserResponse {
        [MessageBodyMemberAttribute(Name="UpdateUserResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.UpdateUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class UpdateUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result UpdateUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetEntitlementsRequest {
        [MessageBodyMemberAttribute(Name="GetEntitlements", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetEntitlementsRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetEntitlementsRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetEntitlementsResponse {
        [MessageBodyMemberAttribute(Name="GetEntitlementsResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetEntitlementsResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetEntitlementsResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntitlementsResult GetEntitlementsResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetEntitlementsByUserRequest {
        [MessageBodyMemberAttribute(Name="GetEntitlementsByUser", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetEntitlementsByUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetEntitlementsByUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string euid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetEntitlementsByUserResponse {
        [MessageBodyMemberAttribute(Name="GetEntitlementsByUserResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetEntitlementsByUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetEntitlementsByUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntitlementsResult GetEntitlementsByUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetEntitlementsByLayerRequest {
        [MessageBodyMemberAttribute(Name="GetEntitlementsByLayer", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetEntitlementsByLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetEntitlementsByLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(Order=2)]
        public int lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetEntitlementsByLayerResponse {
        [MessageBodyMemberAttribute(Name="GetEntitlementsByLayerResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.GetEntitlementsByLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetEntitlementsByLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public EntitlementsResult GetEntitlementsByLayerResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class InsertEntitlementRequest {
        [MessageBodyMemberAttribute(Name="InsertEntitlement", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.InsertEntitlementRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertEntitlementRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Entitlement entitlement;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class InsertEntitlementResponse {
        [MessageBodyMemberAttribute(Name="InsertEntitlementResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.InsertEntitlementResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertEntitlementResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result InsertEntitlementResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteEntitlementRequest {
        [MessageBodyMemberAttribute(Name="DeleteEntitlement", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.DeleteEntitlementRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteEntitlementRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(Order=2)]
        public int eid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteEntitlementResponse {
        [MessageBodyMemberAttribute(Name="DeleteEntitlementResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.DeleteEntitlementResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteEntitlementResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result DeleteEntitlementResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateEntitlementRequest {
        [MessageBodyMemberAttribute(Name="UpdateEntitlement", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.UpdateEntitlementRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class UpdateEntitlementRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Entitlement entitlement;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateEntitlementResponse {
        [MessageBodyMemberAttribute(Name="UpdateEntitlementResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileAdmin.UpdateEntitlementResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class UpdateEntitlementResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result UpdateEntitlementResult;
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TileAdminServiceSoapClient : ClientBase<VallaVio.BlinkTileAdmin.TileAdminServiceSoap>, VallaVio.BlinkTileAdmin.TileAdminServiceSoap {
        
        public TileAdminServiceSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        VallaVio.BlinkTileAdmin.HelloWorldResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.HelloWorld(VallaVio.BlinkTileAdmin.HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            VallaVio.BlinkTileAdmin.HelloWorldRequest inValue = new VallaVio.BlinkTileAdmin.HelloWorldRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.HelloWorldRequestBody();
            VallaVio.BlinkTileAdmin.HelloWorldResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        VallaVio.BlinkTileAdmin.LoginResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.Login(VallaVio.BlinkTileAdmin.LoginRequest request) {
            return base.Channel.Login(request);
        }
        
        public Result Login(string uid, string pwd) {
            VallaVio.BlinkTileAdmin.LoginRequest inValue = new VallaVio.BlinkTileAdmin.LoginRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.LoginRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            VallaVio.BlinkTileAdmin.LoginResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).Login(inValue);
            return retVal.Body.LoginResult;
        }
        
        VallaVio.BlinkTileAdmin.LogoutResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.Logout(VallaVio.BlinkTileAdmin.LogoutRequest request) {
            return base.Channel.Logout(request);
        }
        
        public Result Logout(string uid, string sid) {
            VallaVio.BlinkTileAdmin.LogoutRequest inValue = new VallaVio.BlinkTileAdmin.LogoutRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.LogoutRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            VallaVio.BlinkTileAdmin.LogoutResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).Logout(inValue);
            return retVal.Body.LogoutResult;
        }
        
        VallaVio.BlinkTileAdmin.IsSessionValidResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.IsSessionValid(VallaVio.BlinkTileAdmin.IsSessionValidRequest request) {
            return base.Channel.IsSessionValid(request);
        }
        
        public Result IsSessionValid(string uid, string sid) {
            VallaVio.BlinkTileAdmin.IsSessionValidRequest inValue = new VallaVio.BlinkTileAdmin.IsSessionValidRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.IsSessionValidRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            VallaVio.BlinkTileAdmin.IsSessionValidResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).IsSessionValid(inValue);
            return retVal.Body.IsSessionValidResult;
        }
        
        VallaVio.BlinkTileAdmin.GetUserResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.GetUser(VallaVio.BlinkTileAdmin.GetUserRequest request) {
            return base.Channel.GetUser(request);
        }
        
        public UserResult GetUser(string uid, string sid, string suid) {
            VallaVio.BlinkTileAdmin.GetUserRequest inValue = new VallaVio.BlinkTileAdmin.GetUserRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.GetUserRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.suid = suid;
            VallaVio.BlinkTileAdmin.GetUserResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).GetUser(inValue);
            return retVal.Body.GetUserResult;
        }
        
        VallaVio.BlinkTileAdmin.GetUsersResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.GetUsers(VallaVio.BlinkTileAdmin.GetUsersRequest request) {
            return base.Channel.GetUsers(request);
        }
        
        public UsersResult GetUsers(string uid, string sid, string filter) {
            VallaVio.BlinkTileAdmin.GetUsersRequest inValue = new VallaVio.BlinkTileAdmin.GetUsersRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.GetUsersRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.filter = filter;
            VallaVio.BlinkTileAdmin.GetUsersResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).GetUsers(inValue);
            return retVal.Body.GetUsersResult;
        }
        
        VallaVio.BlinkTileAdmin.InsertUserResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.InsertUser(VallaVio.BlinkTileAdmin.InsertUserRequest request) {
            return base.Channel.InsertUser(request);
        }
        
        public Result InsertUser(string uid, string sid, User user) {
            VallaVio.BlinkTileAdmin.InsertUserRequest inValue = new VallaVio.BlinkTileAdmin.InsertUserRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.InsertUserRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.user = user;
            VallaVio.BlinkTileAdmin.InsertUserResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).InsertUser(inValue);
            return retVal.Body.InsertUserResult;
        }
        
        VallaVio.BlinkTileAdmin.DeleteUserResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.DeleteUser(VallaVio.BlinkTileAdmin.DeleteUserRequest request) {
            return base.Channel.DeleteUser(request);
        }
        
        public Result DeleteUser(string uid, string sid, string duid) {
            VallaVio.BlinkTileAdmin.DeleteUserRequest inValue = new VallaVio.BlinkTileAdmin.DeleteUserRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.DeleteUserRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.duid = duid;
            VallaVio.BlinkTileAdmin.DeleteUserResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).DeleteUser(inValue);
            return retVal.Body.DeleteUserResult;
        }
        
        VallaVio.BlinkTileAdmin.UpdateUserResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.UpdateUser(VallaVio.BlinkTileAdmin.UpdateUserRequest request) {
            return base.Channel.UpdateUser(request);
        }
        
        public Result UpdateUser(string uid, string sid, User user) {
            VallaVio.BlinkTileAdmin.UpdateUserRequest inValue = new VallaVio.BlinkTileAdmin.UpdateUserRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.UpdateUserRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.user = user;
            VallaVio.BlinkTileAdmin.UpdateUserResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).UpdateUser(inValue);
            return retVal.Body.UpdateUserResult;
        }
        
        VallaVio.BlinkTileAdmin.GetEntitlementsResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.GetEntitlements(VallaVio.BlinkTileAdmin.GetEntitlementsRequest request) {
            return base.Channel.GetEntitlements(request);
        }
        
        public EntitlementsResult GetEntitlements(string uid, string sid) {
            VallaVio.BlinkTileAdmin.GetEntitlementsRequest inValue = new VallaVio.BlinkTileAdmin.GetEntitlementsRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.GetEntitlementsRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            VallaVio.BlinkTileAdmin.GetEntitlementsResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).GetEntitlements(inValue);
            return retVal.Body.GetEntitlementsResult;
        }
        
        VallaVio.BlinkTileAdmin.GetEntitlementsByUserResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.GetEntitlementsByUser(VallaVio.BlinkTileAdmin.GetEntitlementsByUserRequest request) {
            return base.Channel.GetEntitlementsByUser(request);
        }
        
        public EntitlementsResult GetEntitlementsByUser(string uid, string sid, string euid) {
            VallaVio.BlinkTileAdmin.GetEntitlementsByUserRequest inValue = new VallaVio.BlinkTileAdmin.GetEntitlementsByUserRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.GetEntitlementsByUserRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.euid = euid;
            VallaVio.BlinkTileAdmin.GetEntitlementsByUserResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).GetEntitlementsByUser(inValue);
            return retVal.Body.GetEntitlementsByUserResult;
        }
        
        VallaVio.BlinkTileAdmin.GetEntitlementsByLayerResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.GetEntitlementsByLayer(VallaVio.BlinkTileAdmin.GetEntitlementsByLayerRequest request) {
            return base.Channel.GetEntitlementsByLayer(request);
        }
        
        public EntitlementsResult GetEntitlementsByLayer(string uid, string sid, int lid) {
            VallaVio.BlinkTileAdmin.GetEntitlementsByLayerRequest inValue = new VallaVio.BlinkTileAdmin.GetEntitlementsByLayerRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.GetEntitlementsByLayerRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.lid = lid;
            VallaVio.BlinkTileAdmin.GetEntitlementsByLayerResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).GetEntitlementsByLayer(inValue);
            return retVal.Body.GetEntitlementsByLayerResult;
        }
        
        VallaVio.BlinkTileAdmin.InsertEntitlementResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.InsertEntitlement(VallaVio.BlinkTileAdmin.InsertEntitlementRequest request) {
            return base.Channel.InsertEntitlement(request);
        }
        
        public Result InsertEntitlement(string uid, string sid, Entitlement entitlement) {
            VallaVio.BlinkTileAdmin.InsertEntitlementRequest inValue = new VallaVio.BlinkTileAdmin.InsertEntitlementRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.InsertEntitlementRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.entitlement = entitlement;
            VallaVio.BlinkTileAdmin.InsertEntitlementResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).InsertEntitlement(inValue);
            return retVal.Body.InsertEntitlementResult;
        }
        
        VallaVio.BlinkTileAdmin.DeleteEntitlementResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.DeleteEntitlement(VallaVio.BlinkTileAdmin.DeleteEntitlementRequest request) {
            return base.Channel.DeleteEntitlement(request);
        }
        
        public Result DeleteEntitlement(string uid, string sid, int eid) {
            VallaVio.BlinkTileAdmin.DeleteEntitlementRequest inValue = new VallaVio.BlinkTileAdmin.DeleteEntitlementRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.DeleteEntitlementRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.eid = eid;
            VallaVio.BlinkTileAdmin.DeleteEntitlementResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).DeleteEntitlement(inValue);
            return retVal.Body.DeleteEntitlementResult;
        }
        
        VallaVio.BlinkTileAdmin.UpdateEntitlementResponse VallaVio.BlinkTileAdmin.TileAdminServiceSoap.UpdateEntitlement(VallaVio.BlinkTileAdmin.UpdateEntitlementRequest request) {
            return base.Channel.UpdateEntitlement(request);
        }
        
        public Result UpdateEntitlement(string uid, string sid, Entitlement entitlement) {
            VallaVio.BlinkTileAdmin.UpdateEntitlementRequest inValue = new VallaVio.BlinkTileAdmin.UpdateEntitlementRequest();
            inValue.Body = new VallaVio.BlinkTileAdmin.UpdateEntitlementRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.sid = sid;
            inValue.Body.entitlement = entitlement;
            VallaVio.BlinkTileAdmin.UpdateEntitlementResponse retVal = ((VallaVio.BlinkTileAdmin.TileAdminServiceSoap)(this)).UpdateEntitlement(inValue);
            return retVal.Body.UpdateEntitlementResult;
        }
    }

    [DataContractAttribute(Name="Result", Namespace="http://www.tileserver.example/")]
    public class Result {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
    }

    [DataContractAttribute(Name="UserResult", Namespace="http://www.tileserver.example/")]
    public class UserResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public User User { get; set; }
    }

    [DataContractAttribute(Name="UsersResult", Namespace="http://www.tileserver.example/")]
    public class UsersResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public User[] Users { get; set; }
    }

    [DataContractAttribute(Name="EntitlementsResult", Namespace="http://www.tileserver.example/")]
    public class EntitlementsResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Entitlement[] Entitlements { get; set; }
    }

    [DataContractAttribute(Name="User", Namespace="http://www.tileserver.example/")]
    public class User {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Name { get; set; }
    }

    [DataContractAttribute(Name="Entitlement", Namespace="http://www.tileserver.example/")]
    public class Entitlement {
        [DataMemberAttribute(Order=0)]
        public int Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UserId { get; set; }
        [DataMemberAttribute(Order=2)]
        public int LayerId { get; set; }
    }
}
