namespace MiraVia.ToolServiceClient.ToolServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ToolService1SoapClient : System.ServiceModel.ClientBase<MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap>, MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap {
        public ToolService1SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        MiraVia.ToolServiceClient.ToolServiceReference.U_ConvertWKBToPolygonResponse MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap.U_ConvertWKBToPolygon(MiraVia.ToolServiceClient.ToolServiceReference.U_ConvertWKBToPolygonRequest request) {
            return base.Channel.U_ConvertWKBToPolygon(request);
        }

        MiraVia.ToolServiceClient.ToolServiceReference.LG_GetMeridiansResponse MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap.LG_GetMeridians(MiraVia.ToolServiceClient.ToolServiceReference.LG_GetMeridiansRequest request) {
            return base.Channel.LG_GetMeridians(request);
        }

        MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesResponse MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap.LG_GetCounties(MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesRequest request) {
            return base.Channel.LG_GetCounties(request);
        }

        public MiraVia.ToolServiceClient.ToolServiceReference.CountiesResult LG_GetCounties(string apiKey, string state) {
            MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesRequest inValue = new MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesRequest();
            inValue.Body = new MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesRequestBody();
            inValue.Body.apiKey = apiKey;
            inValue.Body.state = state;
            MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesResponse retVal = ((MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap)(this)).LG_GetCounties(inValue);
            return retVal.Body.LG_GetCountiesResult;
        }

        MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsResponse MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap.QT_QuerySections(MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsRequest request) {
            return base.Channel.QT_QuerySections(request);
        }

        public MiraVia.ToolServiceClient.ToolServiceReference.SectionsResult QT_QuerySections(string apiKey, MiraVia.ToolServiceClient.ToolServiceReference.SectionsQuery query) {
            MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsRequest inValue = new MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsRequest();
            inValue.Body = new MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsRequestBody();
            inValue.Body.apiKey = apiKey;
            inValue.Body.query = query;
            MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsResponse retVal = ((MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap)(this)).QT_QuerySections(inValue);
            return retVal.Body.QT_QuerySectionsResult;
        }

        MiraVia.ToolServiceClient.ToolServiceReference.QT_LegalToShapeResponse MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap.QT_LegalToShape(MiraVia.ToolServiceClient.ToolServiceReference.QT_LegalToShapeRequest request) {
            return base.Channel.QT_LegalToShape(request);
        }

        MiraVia.ToolServiceClient.ToolServiceReference.MBT_LegalToShapeResponse MiraVia.ToolServiceClient.ToolServiceReference.ToolService1Soap.MBT_LegalToShape(MiraVia.ToolServiceClient.ToolServiceReference.MBT_LegalToShapeRequest request) {
            return base.Channel.MBT_LegalToShape(request);
        }
    }
}
