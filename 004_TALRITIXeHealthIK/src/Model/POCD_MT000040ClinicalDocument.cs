namespace TALRITIX.eHealth.IK.Model
{
    /// <summary>
    /// HL7 CDA clinical document (urn:hl7-org:v3); only the typeId is used.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlRootAttribute("ClinicalDocument", Namespace="urn:hl7-org:v3", IsNullable=false)]
    public partial class POCD_MT000040ClinicalDocument
    {
        public POCD_MT000040InfrastructureRoottypeId typeId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class POCD_MT000040InfrastructureRoottypeId
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string root { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extension { get; set; }
    }
}
