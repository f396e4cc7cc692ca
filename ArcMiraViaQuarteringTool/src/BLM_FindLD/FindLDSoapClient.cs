using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace ArcMiraViaTools.BLM_FindLD {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="eInputFormat", Namespace="http://www.esri.com/")]
    public enum eInputFormat : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurveyPlat = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AliquotPart = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eShort = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ePolygonFormat", Namespace="http://www.esri.com/")]
    public enum ePolygonFormat : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WKT = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeoRSS = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GML = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        eVertices = 3
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.esri.com/")]
    public partial class Result : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string conveyanceIDField;

        private string statusField;

        private string errorMessageField;

        private string landDescriptionField;

        private string wKTPolygonField;

        private double areaField;

        private int polysField;

        private int totalVertsField;

        private double minXField;

        private double minYField;

        private double maxXField;

        private double maxYField;

        private int pLSSMeridianIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ConveyanceID {
            get {
                return this.conveyanceIDField;
            }
            set {
                this.conveyanceIDField = value;
                this.RaisePropertyChanged("ConveyanceID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
                this.RaisePropertyChanged("ErrorMessage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string LandDescription {
            get {
                return this.landDescriptionField;
            }
            set {
                this.landDescriptionField = value;
                this.RaisePropertyChanged("LandDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string WKTPolygon {
            get {
                return this.wKTPolygonField;
            }
            set {
                this.wKTPolygonField = value;
                this.RaisePropertyChanged("WKTPolygon");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double Area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
                this.RaisePropertyChanged("Area");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int Polys {
            get {
                return this.polysField;
            }
            set {
                this.polysField = value;
                this.RaisePropertyChanged("Polys");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int TotalVerts {
            get {
                return this.totalVertsField;
            }
            set {
                this.totalVertsField = value;
                this.RaisePropertyChanged("TotalVerts");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public double MinX {
            get {
                return this.minXField;
            }
            set {
                this.minXField = value;
                this.RaisePropertyChanged("MinX");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double MinY {
            get {
                return this.minYField;
            }
            set {
                this.minYField = value;
                this.RaisePropertyChanged("MinY");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public double MaxX {
            get {
                return this.maxXField;
            }
            set {
                this.maxXField = value;
                this.RaisePropertyChanged("MaxX");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public double MaxY {
            get {
                return this.maxYField;
            }
            set {
                this.maxYField = value;
                this.RaisePropertyChanged("MaxY");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int PLSSMeridianID {
            get {
                return this.pLSSMeridianIDField;
            }
            set {
                this.pLSSMeridianIDField = value;
                this.RaisePropertyChanged("PLSSMeridianID");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindLD", WrapperNamespace="http://www.esri.com/", IsWrapped=true)]
    public class FindLDRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.esri.com/", Order=0)]
        public string LegalDescription;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.esri.com/", Order=1)]
        public ePolygonFormat PolygonFormat;
        
        public FindLDRequest() {
        }
        
        public FindLDRequest(string LegalDescription, ePolygonFormat PolygonFormat) {
            this.LegalDescription = LegalDescription;
            this.PolygonFormat = PolygonFormat;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindLD2", WrapperNamespace="http://www.esri.com/", IsWrapped=true)]
    public class FindLD2Request {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.esri.com/", Order=0)]
        public string LegalDescription;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.esri.com/", Order=1)]
        public ePolygonFormat PolygonFormat;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.esri.com/", Order=2)]
        public eInputFormat InputFormat;
        
        public FindLD2Request() {
        }
        
        public FindLD2Request(string LegalDescription, ePolygonFormat PolygonFormat, eInputFormat InputFormat) {
            this.LegalDescription = LegalDescription;
            this.PolygonFormat = PolygonFormat;
            this.InputFormat = InputFormat;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindLDResponse", WrapperNamespace="http://www.esri.com/", IsWrapped=true)]
    public class FindLDResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.esri.com/", Order=0)]
        public ArcMiraViaTools.BLM_FindLD.Result LDResult;
        
        public FindLDResponse() {
        }
        
        public FindLDResponse(ArcMiraViaTools.BLM_FindLD.Result LDResult) {
            this.LDResult = LDResult;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindLD2Response", WrapperNamespace="http://www.esri.com/", IsWrapped=true)]
    public class FindLD2Response {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.esri.com/", Order=0)]
        public ArcMiraViaTools.BLM_FindLD.Result LDResult;
        
        public FindLD2Response() {
        }
        
        public FindLD2Response(ArcMiraViaTools.BLM_FindLD.Result LDResult) {
            this.LDResult = LDResult;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FindLDSoapClient : System.ServiceModel.ClientBase<FindLDSoap>, FindLDSoap {
        
        public FindLDSoapClient() {
        }

        public FindLDSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FindLDSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FindLDSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FindLDSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public void LDToGeoRSS3(string LandDescription)
        {
            base.Channel.LDToGeoRSS3(LandDescription);
        }

        public void LDToGeoRSS2(string LandDescription)
        {
            base.Channel.LDToGeoRSS2(LandDescription);
        }

        public string LDToGeoRSS(string LandDescription)
        {
            return base.Channel.LDToGeoRSS(LandDescription);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArcMiraViaTools.BLM_FindLD.FindLDResponse ArcMiraViaTools.BLM_FindLD.FindLDSoap.FindLD(ArcMiraViaTools.BLM_FindLD.FindLDRequest request) {
            return base.Channel.FindLD(request);
        }
        
        public ArcMiraViaTools.BLM_FindLD.Result FindLD(string LegalDescription, ePolygonFormat PolygonFormat) {
            ArcMiraViaTools.BLM_FindLD.FindLDRequest inValue = new ArcMiraViaTools.BLM_FindLD.FindLDRequest();
            inValue.LegalDescription = LegalDescription;
            inValue.PolygonFormat = PolygonFormat;
            ArcMiraViaTools.BLM_FindLD.FindLDResponse retVal = ((ArcMiraViaTools.BLM_FindLD.FindLDSoap)(this)).FindLD(inValue);
            return retVal.LDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ArcMiraViaTools.BLM_FindLD.FindLD2Response ArcMiraViaTools.BLM_FindLD.FindLDSoap.FindLD2(ArcMiraViaTools.BLM_FindLD.FindLD2Request request) {
            return base.Channel.FindLD2(request);
        }
        
        public ArcMiraViaTools.BLM_FindLD.Result FindLD2(string LegalDescription, ePolygonFormat PolygonFormat, eInputFormat InputFormat) {
            ArcMiraViaTools.BLM_FindLD.FindLD2Request inValue = new ArcMiraViaTools.BLM_FindLD.FindLD2Request();
            inValue.LegalDescription = LegalDescription;
            inValue.PolygonFormat = PolygonFormat;
            inValue.InputFormat = InputFormat;
            ArcMiraViaTools.BLM_FindLD.FindLD2Response retVal = ((ArcMiraViaTools.BLM_FindLD.FindLDSoap)(this)).FindLD2(inValue);
            return retVal.LDResult;
        }
    }
}
