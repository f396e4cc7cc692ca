namespace MiraVia.ToolServiceClient.ToolServiceReference {
    using System.Runtime.Serialization;

    [DataContract(Name="CountiesResult", Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class CountiesResult {
        [DataMember(Order=0)]
        public bool Success { get; set; }
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
    }

    [DataContract(Name="SectionsQuery", Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SectionsQuery {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string MeridianId { get; set; }
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Township { get; set; }
        [DataMember(Order=2)]
        public char TownshipDirection { get; set; }
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string Range { get; set; }
        [DataMember(Order=4)]
        public char RangeDirection { get; set; }
        [DataMember(EmitDefaultValue=false, Order=5)]
        public string SectionNumber { get; set; }
        [DataMember(Order=6)]
        public int CountyFIPS { get; set; }
        [DataMember(EmitDefaultValue=false, Order=7)]
        public string StateId { get; set; }
    }

    [DataContract(Name="SectionsResult", Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SectionsResult {
        [DataMember(Order=0)]
        public bool Success { get; set; }
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        [DataMember(EmitDefaultValue=false, Order=2)]
        public Section[] Sections { get; set; }
    }

    [DataContract(Name="Section", Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class Section {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TBComplexPolygon Polygon { get; set; }
    }

    [DataContract(Name="TBComplexPolygon", Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TBComplexPolygon {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TBExteriorRing[] ExteriorRings { get; set; }
        [DataMember(Order=1)]
        public int EPSG { get; set; }
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string PROJCS { get; set; }
    }

    [DataContract(Name="TBExteriorRing", Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TBExteriorRing {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public TBPoint[] Points { get; set; }
    }

    [DataContract(Name="TBPoint", Namespace="http://services.miravia.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TBPoint {
        [DataMember(Order=0)]
        public double X { get; set; }
        [DataMember(Order=1)]
        public double Y { get; set; }
        [DataMember(Order=2)]
        public double Z { get; set; }
    }
}
