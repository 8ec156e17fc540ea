namespace TALRITIX.eHealth.IK.Model.External.Messages.V3 {
    using System.Xml.Serialization;
    using TALRITIX.eHealth.IK.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetReferralResponse {
        
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private System.DateTime firstAdmissionDateField;
        
        private bool firstAdmissionDateFieldSpecified;
        
        private System.DateTime dateValidToField;
        
        private bool dateValidToFieldSpecified;
        
        private string latestMedicalProcedureField;
        
        private ReferralStatusType referralStatusCodeField;
        
        private bool referralStatusCodeFieldSpecified;
        
        private ReferralCancellationReasonType cancelReferralCodeField;
        
        private bool cancelReferralCodeFieldSpecified;
        
        private string cancelReferralDescriptionField;
        
        private string cancelledByField;
        
        private bool controlNotNeededField;
        
        private bool controlNotNeededFieldSpecified;
        
        private string oldReferralUniqueIdentifierField;
        
        private bool allowOrderingPatientField;
        
        private bool allowOrderingPatientFieldSpecified;
        
        private System.DateTime dateOrderingDeadlinePatientField;
        
        private bool dateOrderingDeadlinePatientFieldSpecified;
        
        private bool allowOrderingFacilityField;
        
        private bool allowOrderingFacilityFieldSpecified;
        
        private System.DateTime dateOrderingDeadlineFacilityField;
        
        private bool dateOrderingDeadlineFacilityFieldSpecified;
        
        private System.DateTime cancellationDateTimeField;
        
        private bool cancellationDateTimeFieldSpecified;
        
        private System.Nullable<DocumentType> documentTypeCodeField;
        
        private bool documentTypeCodeFieldSpecified;
        
        private string reasonForChangingUrgencyTypeField;
        
        private UrgencyTypeForRefType urgencyTypeField;
        
        private bool urgencyTypeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Error[] ErrorList {
            get {
                return this.errorListField;
            }
            set {
                this.errorListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime FirstAdmissionDate {
            get {
                return this.firstAdmissionDateField;
            }
            set {
                this.firstAdmissionDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirstAdmissionDateSpecified {
            get {
                return this.firstAdmissionDateFieldSpecified;
            }
            set {
                this.firstAdmissionDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateValidTo {
            get {
                return this.dateValidToField;
            }
            set {
                this.dateValidToField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateValidToSpecified {
            get {
                return this.dateValidToFieldSpecified;
            }
            set {
                this.dateValidToFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LatestMedicalProcedure {
            get {
                return this.latestMedicalProcedureField;
            }
            set {
                this.latestMedicalProcedureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReferralStatusType ReferralStatusCode {
            get {
                return this.referralStatusCodeField;
            }
            set {
                this.referralStatusCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferralStatusCodeSpecified {
            get {
                return this.referralStatusCodeFieldSpecified;
            }
            set {
                this.referralStatusCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReferralCancellationReasonType CancelReferralCode {
            get {
                return this.cancelReferralCodeField;
            }
            set {
                this.cancelReferralCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CancelReferralCodeSpecified {
            get {
                return this.cancelReferralCodeFieldSpecified;
            }
            set {
                this.cancelReferralCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelReferralDescription {
            get {
                return this.cancelReferralDescriptionField;
            }
            set {
                this.cancelReferralDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelledBy {
            get {
                return this.cancelledByField;
            }
            set {
                this.cancelledByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ControlNotNeeded {
            get {
                return this.controlNotNeededField;
            }
            set {
                this.controlNotNeededField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ControlNotNeededSpecified {
            get {
                return this.controlNotNeededFieldSpecified;
            }
            set {
                this.controlNotNeededFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OldReferralUniqueIdentifier {
            get {
                return this.oldReferralUniqueIdentifierField;
            }
            set {
                this.oldReferralUniqueIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowOrderingPatient {
            get {
                return this.allowOrderingPatientField;
            }
            set {
                this.allowOrderingPatientField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowOrderingPatientSpecified {
            get {
                return this.allowOrderingPatientFieldSpecified;
            }
            set {
                this.allowOrderingPatientFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateOrderingDeadlinePatient {
            get {
                return this.dateOrderingDeadlinePatientField;
            }
            set {
                this.dateOrderingDeadlinePatientField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateOrderingDeadlinePatientSpecified {
            get {
                return this.dateOrderingDeadlinePatientFieldSpecified;
            }
            set {
                this.dateOrderingDeadlinePatientFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowOrderingFacility {
            get {
                return this.allowOrderingFacilityField;
            }
            set {
                this.allowOrderingFacilityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowOrderingFacilitySpecified {
            get {
                return this.allowOrderingFacilityFieldSpecified;
            }
            set {
                this.allowOrderingFacilityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateOrderingDeadlineFacility {
            get {
                return this.dateOrderingDeadlineFacilityField;
            }
            set {
                this.dateOrderingDeadlineFacilityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateOrderingDeadlineFacilitySpecified {
            get {
                return this.dateOrderingDeadlineFacilityFieldSpecified;
            }
            set {
                this.dateOrderingDeadlineFacilityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime CancellationDateTime {
            get {
                return this.cancellationDateTimeField;
            }
            set {
                this.cancellationDateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CancellationDateTimeSpecified {
            get {
                return this.cancellationDateTimeFieldSpecified;
            }
            set {
                this.cancellationDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<DocumentType> DocumentTypeCode {
            get {
                return this.documentTypeCodeField;
            }
            set {
                this.documentTypeCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocumentTypeCodeSpecified {
            get {
                return this.documentTypeCodeFieldSpecified;
            }
            set {
                this.documentTypeCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReasonForChangingUrgencyType {
            get {
                return this.reasonForChangingUrgencyTypeField;
            }
            set {
                this.reasonForChangingUrgencyTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UrgencyTypeForRefType UrgencyType {
            get {
                return this.urgencyTypeField;
            }
            set {
                this.urgencyTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UrgencyTypeSpecified {
            get {
                return this.urgencyTypeFieldSpecified;
            }
            set {
                this.urgencyTypeFieldSpecified = value;
            }
        }
    }
}
