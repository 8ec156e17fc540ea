namespace TALRITIX.eHealth.IK.Model.External.Messages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class MedicalProcedures {
        
        private string[] stringField;
        
        [System.Xml.Serialization.XmlElementAttribute("string", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @string {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
    }
}
