namespace TALRITIX.eHealth.IK.Model.External.Messages.V3 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetReferralListRequest {
        
        private string patientInsuranceIdentifierField;
        
        private string requestorDocIdentifierField;
        
        private System.DateTime datetimeFromField;

        private bool datetimeFromFieldSpecified;

        private System.DateTime datetimeToField;

        private bool datetimeToFieldSpecified;

        private ReferralStatusType[] statusesField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier {
            get {
                return this.patientInsuranceIdentifierField;
            }
            set {
                this.patientInsuranceIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RequestorDocIdentifier {
            get {
                return this.requestorDocIdentifierField;
            }
            set {
                this.requestorDocIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DatetimeFrom {
            get {
                return this.datetimeFromField;
            }
            set {
                this.datetimeFromField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatetimeFromSpecified {
            get {
                return this.datetimeFromFieldSpecified;
            }
            set {
                this.datetimeFromFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DatetimeTo {
            get {
                return this.datetimeToField;
            }
            set {
                this.datetimeToField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatetimeToSpecified {
            get {
                return this.datetimeToFieldSpecified;
            }
            set {
                this.datetimeToFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ReferralStatusType[] Statuses {
            get {
                return this.statusesField;
            }
            set {
                this.statusesField = value;
            }
        }
    }
}
