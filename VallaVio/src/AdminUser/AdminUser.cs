using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VallaVio.AdminUser {
    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUsersRequest {
        [MessageBodyMemberAttribute(Name="QueryUsers", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.QueryUsersRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUsersRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string query;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryUsersResponse {
        [MessageBodyMemberAttribute(Name="QueryUsersResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.QueryUsersResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryUsersResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryUsersResult QueryUsersResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserRequest {
        [MessageBodyMemberAttribute(Name="DeleteUser", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.DeleteUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteUserResponse {
        [MessageBodyMemberAttribute(Name="DeleteUserResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.DeleteUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddUserRequest {
        [MessageBodyMemberAttribute(Name="AddUser", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.AddUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public User user;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class AddUserResponse {
        [MessageBodyMemberAttribute(Name="AddUserResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.AddUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class AddUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult AddUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateUserRequest {
        [MessageBodyMemberAttribute(Name="UpdateUser", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.UpdateUserRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateUserRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public User user;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateUserResponse {
        [MessageBodyMemberAttribute(Name="UpdateUserResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.UpdateUserResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class UpdateUserResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult UpdateUserResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryErrorsRequest {
        [MessageBodyMemberAttribute(Name="QueryErrors", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.QueryErrorsRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryErrorsRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string query;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QueryErrorsResponse {
        [MessageBodyMemberAttribute(Name="QueryErrorsResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.QueryErrorsResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryErrorsResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QueryErrorsResult QueryErrorsResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteErrorRequest {
        [MessageBodyMemberAttribute(Name="DeleteError", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.DeleteErrorRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteErrorRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(Order=1)]
        public int errorId;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteErrorResponse {
        [MessageBodyMemberAttribute(Name="DeleteErrorResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.DeleteErrorResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteErrorResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteErrorResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QuerySessionsRequest {
        [MessageBodyMemberAttribute(Name="QuerySessions", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.QuerySessionsRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QuerySessionsRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string query;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class QuerySessionsResponse {
        [MessageBodyMemberAttribute(Name="QuerySessionsResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.QuerySessionsResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class QuerySessionsResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuerySessionsResult QuerySessionsResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteSessionRequest {
        [MessageBodyMemberAttribute(Name="DeleteSession", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.DeleteSessionRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteSessionRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid_delete;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteSessionResponse {
        [MessageBodyMemberAttribute(Name="DeleteSessionResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.AdminUser.DeleteSessionResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class DeleteSessionResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public OperationResult DeleteSessionResult;
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AdminUserServiceSoapClient : ClientBase<VallaVio.AdminUser.AdminUserServiceSoap>, VallaVio.AdminUser.AdminUserServiceSoap {
        
        public AdminUserServiceSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        VallaVio.AdminUser.QueryUsersResponse VallaVio.AdminUser.AdminUserServiceSoap.QueryUsers(VallaVio.AdminUser.QueryUsersRequest request) {
            return base.Channel.QueryUsers(request);
        }
        
        public QueryUsersResult QueryUsers(string sid, string query) {
            VallaVio.AdminUser.QueryUsersRequest inValue = new VallaVio.AdminUser.QueryUsersRequest();
            inValue.Body = new VallaVio.AdminUser.QueryUsersRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.query = query;
            VallaVio.AdminUser.QueryUsersResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).QueryUsers(inValue);
            return retVal.Body.QueryUsersResult;
        }
        
        VallaVio.AdminUser.DeleteUserResponse VallaVio.AdminUser.AdminUserServiceSoap.DeleteUser(VallaVio.AdminUser.DeleteUserRequest request) {
            return base.Channel.DeleteUser(request);
        }
        
        public OperationResult DeleteUser(string sid, string uid) {
            VallaVio.AdminUser.DeleteUserRequest inValue = new VallaVio.AdminUser.DeleteUserRequest();
            inValue.Body = new VallaVio.AdminUser.DeleteUserRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.uid = uid;
            VallaVio.AdminUser.DeleteUserResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).DeleteUser(inValue);
            return retVal.Body.DeleteUserResult;
        }
        
        VallaVio.AdminUser.AddUserResponse VallaVio.AdminUser.AdminUserServiceSoap.AddUser(VallaVio.AdminUser.AddUserRequest request) {
            return base.Channel.AddUser(request);
        }
        
        public OperationResult AddUser(string sid, User user) {
            VallaVio.AdminUser.AddUserRequest inValue = new VallaVio.AdminUser.AddUserRequest();
            inValue.Body = new VallaVio.AdminUser.AddUserRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.user = user;
            VallaVio.AdminUser.AddUserResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).AddUser(inValue);
            return retVal.Body.AddUserResult;
        }
        
        VallaVio.AdminUser.UpdateUserResponse VallaVio.AdminUser.AdminUserServiceSoap.UpdateUser(VallaVio.AdminUser.UpdateUserRequest request) {
            return base.Channel.UpdateUser(request);
        }
        
        public OperationResult UpdateUser(string sid, User user) {
            VallaVio.AdminUser.UpdateUserRequest inValue = new VallaVio.AdminUser.UpdateUserRequest();
            inValue.Body = new VallaVio.AdminUser.UpdateUserRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.user = user;
            VallaVio.AdminUser.UpdateUserResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).UpdateUser(inValue);
            return retVal.Body.UpdateUserResult;
        }
        
        VallaVio.AdminUser.QueryErrorsResponse VallaVio.AdminUser.AdminUserServiceSoap.QueryErrors(VallaVio.AdminUser.QueryErrorsRequest request) {
            return base.Channel.QueryErrors(request);
        }
        
        public QueryErrorsResult QueryErrors(string sid, string query) {
            VallaVio.AdminUser.QueryErrorsRequest inValue = new VallaVio.AdminUser.QueryErrorsRequest();
            inValue.Body = new VallaVio.AdminUser.QueryErrorsRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.query = query;
            VallaVio.AdminUser.QueryErrorsResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).QueryErrors(inValue);
            return retVal.Body.QueryErrorsResult;
        }
        
        VallaVio.AdminUser.DeleteErrorResponse VallaVio.AdminUser.AdminUserServiceSoap.DeleteError(VallaVio.AdminUser.DeleteErrorRequest request) {
            return base.Channel.DeleteError(request);
        }
        
        public OperationResult DeleteError(string sid, int errorId) {
            VallaVio.AdminUser.DeleteErrorRequest inValue = new VallaVio.AdminUser.DeleteErrorRequest();
            inValue.Body = new VallaVio.AdminUser.DeleteErrorRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.errorId = errorId;
            VallaVio.AdminUser.DeleteErrorResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).DeleteError(inValue);
            return retVal.Body.DeleteErrorResult;
        }
        
        VallaVio.AdminUser.QuerySessionsResponse VallaVio.AdminUser.AdminUserServiceSoap.QuerySessions(VallaVio.AdminUser.QuerySessionsRequest request) {
            return base.Channel.QuerySessions(request);
        }
        
        public QuerySessionsResult QuerySessions(string sid, string query) {
            VallaVio.AdminUser.QuerySessionsRequest inValue = new VallaVio.AdminUser.QuerySessionsRequest();
            inValue.Body = new VallaVio.AdminUser.QuerySessionsRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.query = query;
            VallaVio.AdminUser.QuerySessionsResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).QuerySessions(inValue);
            return retVal.Body.QuerySessionsResult;
        }
        
        VallaVio.AdminUser.DeleteSessionResponse VallaVio.AdminUser.AdminUserServiceSoap.DeleteSession(VallaVio.AdminUser.DeleteSessionRequest request) {
            return base.Channel.DeleteSession(request);
        }
        
        public OperationResult DeleteSession(string sid, string sid_delete) {
            VallaVio.AdminUser.DeleteSessionRequest inValue = new VallaVio.AdminUser.DeleteSessionRequest();
            inValue.Body = new VallaVio.AdminUser.DeleteSessionRequestBody();
            inValue.Body.sid = sid;
            inValue.Body.sid_delete = sid_delete;
            VallaVio.AdminUser.DeleteSessionResponse retVal = ((VallaVio.AdminUser.AdminUserServiceSoap)(this)).DeleteSession(inValue);
            return retVal.Body.DeleteSessionResult;
        }
    }

    [DataContractAttribute(Name="OperationResult", Namespace="http://services.landmaps.example/")]
    public class OperationResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
    }

    [DataContractAttribute(Name="QueryUsersResult", Namespace="http://services.landmaps.example/")]
    public class QueryUsersResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public User[] Users { get; set; }
    }

    [DataContractAttribute(Name="QueryErrorsResult", Namespace="http://services.landmaps.example/")]
    public class QueryErrorsResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Error[] Errors { get; set; }
    }

    [DataContractAttribute(Name="QuerySessionsResult", Namespace="http://services.landmaps.example/")]
    public class QuerySessionsResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Session[] Sessions { get; set; }
    }

    [DataContractAttribute(Name="User", Namespace="http://services.landmaps.example/")]
    public class User {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Name { get; set; }
    }

    [DataContractAttribute(Name="Error", Namespace="http://services.landmaps.example/")]
    public class Error {
        [DataMemberAttribute(Order=0)]
        public int Id { get; set; }
        [DataMemberAttribute(Order=1)]
        public System.DateTime Time { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string UserId { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Message { get; set; }
    }

    [DataContractAttribute(Name="Session", Namespace="http://services.landmaps.example/")]
    public class Session {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UserId { get; set; }
        [DataMemberAttribute(Order=2)]
        public System.DateTime Started { get; set; }
    }
}
