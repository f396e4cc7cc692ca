namespace MiraVia.ToolServiceClient.ToolServiceReference {

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class U_ConvertWKBToPolygonRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="U_ConvertWKBToPolygon", Namespace="http://services.miravia.com/", Order=0)]
        public U_ConvertWKBToPolygonRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class U_ConvertWKBToPolygonRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class U_ConvertWKBToPolygonResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="U_ConvertWKBToPolygonResponse", Namespace="http://services.miravia.com/", Order=0)]
        public U_ConvertWKBToPolygonResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class U_ConvertWKBToPolygonResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetMeridiansRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LG_GetMeridians", Namespace="http://services.miravia.com/", Order=0)]
        public LG_GetMeridiansRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetMeridiansRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetMeridiansResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LG_GetMeridiansResponse", Namespace="http://services.miravia.com/", Order=0)]
        public LG_GetMeridiansResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetMeridiansResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetCountiesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LG_GetCounties", Namespace="http://services.miravia.com/", Order=0)]
        public LG_GetCountiesRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetCountiesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string apiKey;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string state;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetCountiesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LG_GetCountiesResponse", Namespace="http://services.miravia.com/", Order=0)]
        public LG_GetCountiesResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LG_GetCountiesResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiraVia.ToolServiceClient.ToolServiceReference.CountiesResult LG_GetCountiesResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_QuerySectionsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="QT_QuerySections", Namespace="http://services.miravia.com/", Order=0)]
        public QT_QuerySectionsRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_QuerySectionsRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string apiKey;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public MiraVia.ToolServiceClient.ToolServiceReference.SectionsQuery query;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_QuerySectionsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="QT_QuerySectionsResponse", Namespace="http://services.miravia.com/", Order=0)]
        public QT_QuerySectionsResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_QuerySectionsResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public MiraVia.ToolServiceClient.ToolServiceReference.SectionsResult QT_QuerySectionsResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_LegalToShapeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="QT_LegalToShape", Namespace="http://services.miravia.com/", Order=0)]
        public QT_LegalToShapeRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_LegalToShapeRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_LegalToShapeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="QT_LegalToShapeResponse", Namespace="http://services.miravia.com/", Order=0)]
        public QT_LegalToShapeResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QT_LegalToShapeResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MBT_LegalToShapeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MBT_LegalToShape", Namespace="http://services.miravia.com/", Order=0)]
        public MBT_LegalToShapeRequestBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MBT_LegalToShapeRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MBT_LegalToShapeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MBT_LegalToShapeResponse", Namespace="http://services.miravia.com/", Order=0)]
        public MBT_LegalToShapeResponseBody Body;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MBT_LegalToShapeResponseBody {
    }
}
