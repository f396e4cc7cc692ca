using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VallaVio.Authentication {
    [MessageContractAttribute(IsWrapped=false)]
    public class LoginRequest {
        [MessageBodyMemberAttribute(Name="Login", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.Authentication.LoginRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class LoginRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pwd;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LoginResponse {
        [MessageBodyMemberAttribute(Name="LoginResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.Authentication.LoginResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class LoginResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LoginResult;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LogoutRequest {
        [MessageBodyMemberAttribute(Name="Logout", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.Authentication.LogoutRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class LogoutRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LogoutResponse {
        [MessageBodyMemberAttribute(Name="LogoutResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.Authentication.LogoutResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class LogoutResponseBody {
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class IsSessionValidRequest {
        [MessageBodyMemberAttribute(Name="IsSessionValid", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.Authentication.IsSessionValidRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class IsSessionValidRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class IsSessionValidResponse {
        [MessageBodyMemberAttribute(Name="IsSessionValidResponse", Namespace="http://services.landmaps.example/", Order=0)]
        public VallaVio.Authentication.IsSessionValidResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://services.landmaps.example/")]
    public class IsSessionValidResponseBody {
        [DataMemberAttribute(Order=0)]
        public bool IsSessionValidResult;
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AuthenticationServiceSoapClient : ClientBase<VallaVio.Authentication.AuthenticationServiceSoap>, VallaVio.Authentication.AuthenticationServiceSoap {
        
        public AuthenticationServiceSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        VallaVio.Authentication.LoginResponse VallaVio.Authentication.AuthenticationServiceSoap.Login(VallaVio.Authentication.LoginRequest request) {
            return base.Channel.Login(request);
        }
        
        public string Login(string uid, string pwd) {
            VallaVio.Authentication.LoginRequest inValue = new VallaVio.Authentication.LoginRequest();
            inValue.Body = new VallaVio.Authentication.LoginRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            VallaVio.Authentication.LoginResponse retVal = ((VallaVio.Authentication.AuthenticationServiceSoap)(this)).Login(inValue);
            return retVal.Body.LoginResult;
        }
        
        VallaVio.Authentication.LogoutResponse VallaVio.Authentication.AuthenticationServiceSoap.Logout(VallaVio.Authentication.LogoutRequest request) {
            return base.Channel.Logout(request);
        }
        
        public void Logout(string sid) {
            VallaVio.Authentication.LogoutRequest inValue = new VallaVio.Authentication.LogoutRequest();
            inValue.Body = new VallaVio.Authentication.LogoutRequestBody();
            inValue.Body.sid = sid;
            ((VallaVio.Authentication.AuthenticationServiceSoap)(this)).Logout(inValue);
        }
        
        VallaVio.Authentication.IsSessionValidResponse VallaVio.Authentication.AuthenticationServiceSoap.IsSessionValid(VallaVio.Authentication.IsSessionValidRequest request) {
            return base.Channel.IsSessionValid(request);
        }
        
        public bool IsSessionValid(string sid) {
            VallaVio.Authentication.IsSessionValidRequest inValue = new VallaVio.Authentication.IsSessionValidRequest();
            inValue.Body = new VallaVio.Authentication.IsSessionValidRequestBody();
            inValue.Body.sid = sid;
            VallaVio.Authentication.IsSessionValidResponse retVal = ((VallaVio.Authentication.AuthenticationServiceSoap)(this)).IsSessionValid(inValue);
            return retVal.Body.IsSessionValidResult;
        }
    }
}
