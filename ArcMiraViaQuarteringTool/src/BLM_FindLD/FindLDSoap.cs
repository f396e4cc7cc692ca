using System.ServiceModel;

namespace ArcMiraViaTools.BLM_FindLD {
    
    /// <summary>
    /// The SOAP contract of the BLM FindLD service (findld.asmx) that FindLDSoapClient calls.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.esri.com/", ConfigurationName="BLM_FindLD.FindLDSoap")]
    public interface FindLDSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.esri.com/LDToGeoRSS3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LDToGeoRSS3(string LandDescription);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.esri.com/LDToGeoRSS2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LDToGeoRSS2(string LandDescription);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.esri.com/LDToGeoRSS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LDToGeoRSS(string LandDescription);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.esri.com/FindLD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FindLDResponse FindLD(FindLDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.esri.com/FindLD2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        FindLD2Response FindLD2(FindLD2Request request);
    }
    
    /// <summary>
    /// The parts of a FindLD result that the auto-quartering fallback reads: whether the lookup
    /// completed, the service's message, and each polygon as comma-separated X,Y,Z vertices.
    /// </summary>
    public partial class Result {
        
        private bool completionStatusField;
        
        private string messageField;
        
        private string[] polygonsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool CompletionStatus {
            get {
                return this.completionStatusField;
            }
            set {
                this.completionStatusField = value;
                this.RaisePropertyChanged("CompletionStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("Message");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=15)]
        public string[] Polygons {
            get {
                return this.polygonsField;
            }
            set {
                this.polygonsField = value;
                this.RaisePropertyChanged("Polygons");
            }
        }
    }
}
