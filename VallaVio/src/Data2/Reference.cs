namespace VallaVio.Data2 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class ReadLayerResult {
        
        private Status statusField;
        
        private string messageField;
        
        private Feature[] featuresField;
        
        /// <remarks/>
        public Status Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public Feature[] Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class QueryLayerResult {
        
        private Status statusField;
        
        private string messageField;
        
        private int[] idsField;
        
        /// <remarks/>
        public Status Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public int[] Ids {
            get {
                return this.idsField;
            }
            set {
                this.idsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class Layer {
        
        private string tableField;
        
        private string idField;
        
        private string[] categoriesField;
        
        private int ePSGField;
        
        private string metadataField;
        
        private string nameField;
        
        private int typeField;
        
        private double xMinField;
        
        private double xMaxField;
        
        private double yMinField;
        
        private double yMaxField;
        
        private double zMinField;
        
        private double zMaxField;
        
        private int featureCountField;
        
        private int minZoomLevelField;
        
        private int maxZoomLevelField;
        
        /// <remarks/>
        public string Table {
            get {
                return this.tableField;
            }
            set {
                this.tableField = value;
            }
        }
        
        /// <remarks/>
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string[] Categories {
            get {
                return this.categoriesField;
            }
            set {
                this.categoriesField = value;
            }
        }
        
        /// <remarks/>
        public int EPSG {
            get {
                return this.ePSGField;
            }
            set {
                this.ePSGField = value;
            }
        }
        
        /// <remarks/>
        public string Metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public double XMin {
            get {
                return this.xMinField;
            }
            set {
                this.xMinField = value;
            }
        }
        
        /// <remarks/>
        public double XMax {
            get {
                return this.xMaxField;
            }
            set {
                this.xMaxField = value;
            }
        }
        
        /// <remarks/>
        public double YMin {
            get {
                return this.yMinField;
            }
            set {
                this.yMinField = value;
            }
        }
        
        /// <remarks/>
        public double YMax {
            get {
                return this.yMaxField;
            }
            set {
                this.yMaxField = value;
            }
        }
        
        /// <remarks/>
        public double ZMin {
            get {
                return this.zMinField;
            }
            set {
                this.zMinField = value;
            }
        }
        
        /// <remarks/>
        public double ZMax {
            get {
                return this.zMaxField;
            }
            set {
                this.zMaxField = value;
            }
        }
        
        /// <remarks/>
        public int FeatureCount {
            get {
                return this.featureCountField;
            }
            set {
                this.featureCountField = value;
            }
        }
        
        /// <remarks/>
        public int MinZoomLevel {
            get {
                return this.minZoomLevelField;
            }
            set {
                this.minZoomLevelField = value;
            }
        }
        
        /// <remarks/>
        public int MaxZoomLevel {
            get {
                return this.maxZoomLevelField;
            }
            set {
                this.maxZoomLevelField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.landmaps.example/")]
    public class GetLayerResult {
        
        private Status statusField;
        
        private string messageField;
        
        private Layer[] layersField;
        
        /// <remarks/>
        public Status Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public Layer[] Layers {
            get {
                return this.layersField;
            }
            set {
                this.layersField = value;
            }
        }
    }
}
