namespace TALRITIX.eHealth.IK.Model.External.Messages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class SubmitCrossborderSlotRequest {
        
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string appointmentUniqueIdentifierField;
        
        private System.DateTime appointmentDateField;
        
        private string[] medicalProceduresField;
        
        private StateType stateForField;
        
        private bool stateForFieldSpecified;
        
        private string appointmentResourceNameField;
        
        private string appointmentResourceDescriptionField;
        
        private SlotStatusType slotStatusField;
        
        private string additionalNotesField;
        
        private string locationDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime AppointmentDate {
            get {
                return this.appointmentDateField;
            }
            set {
                this.appointmentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] MedicalProcedures {
            get {
                return this.medicalProceduresField;
            }
            set {
                this.medicalProceduresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StateType StateFor {
            get {
                return this.stateForField;
            }
            set {
                this.stateForField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StateForSpecified {
            get {
                return this.stateForFieldSpecified;
            }
            set {
                this.stateForFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentResourceName {
            get {
                return this.appointmentResourceNameField;
            }
            set {
                this.appointmentResourceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentResourceDescription {
            get {
                return this.appointmentResourceDescriptionField;
            }
            set {
                this.appointmentResourceDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SlotStatusType SlotStatus {
            get {
                return this.slotStatusField;
            }
            set {
                this.slotStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdditionalNotes {
            get {
                return this.additionalNotesField;
            }
            set {
                this.additionalNotesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LocationDescription {
            get {
                return this.locationDescriptionField;
            }
            set {
                this.locationDescriptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class SubmitCrossborderSlotResponse {
        
        private string failureReasonField;
        
        private bool isSuccessfulField;
        
        private string errorCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FailureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IsSuccessful {
            get {
                return this.isSuccessfulField;
            }
            set {
                this.isSuccessfulField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum StateType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AT")]
        AT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BA")]
        BA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DE")]
        DE,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HR")]
        HR,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HU")]
        HU,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IT")]
        IT,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MK")]
        MK,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RS")]
        RS,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("CH")]
        CH,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("XK")]
        XK,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum SlotStatusType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }
}
