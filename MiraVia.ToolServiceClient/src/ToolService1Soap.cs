namespace MiraVia.ToolServiceClient.ToolServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.miravia.com/", ConfigurationName="ToolServiceReference.ToolService1Soap")]
    public interface ToolService1Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.miravia.com/U_ConvertWKBToPolygon", ReplyAction="*")]
        MiraVia.ToolServiceClient.ToolServiceReference.U_ConvertWKBToPolygonResponse U_ConvertWKBToPolygon(MiraVia.ToolServiceClient.ToolServiceReference.U_ConvertWKBToPolygonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.miravia.com/LG_GetMeridians", ReplyAction="*")]
        MiraVia.ToolServiceClient.ToolServiceReference.LG_GetMeridiansResponse LG_GetMeridians(MiraVia.ToolServiceClient.ToolServiceReference.LG_GetMeridiansRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.miravia.com/LG_GetCounties", ReplyAction="*")]
        MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesResponse LG_GetCounties(MiraVia.ToolServiceClient.ToolServiceReference.LG_GetCountiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.miravia.com/QT_QuerySections", ReplyAction="*")]
        MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsResponse QT_QuerySections(MiraVia.ToolServiceClient.ToolServiceReference.QT_QuerySectionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.miravia.com/QT_LegalToShape", ReplyAction="*")]
        MiraVia.ToolServiceClient.ToolServiceReference.QT_LegalToShapeResponse QT_LegalToShape(MiraVia.ToolServiceClient.ToolServiceReference.QT_LegalToShapeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.miravia.com/MBT_LegalToShape", ReplyAction="*")]
        MiraVia.ToolServiceClient.ToolServiceReference.MBT_LegalToShapeResponse MBT_LegalToShape(MiraVia.ToolServiceClient.ToolServiceReference.MBT_LegalToShapeRequest request);
    }
}
