namespace TALRITIX.eHealth.IK.Model.External.Messages.V3 {
    using System.Xml.Serialization;
    using TALRITIX.eHealth.IK.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetReferralListResponse {
        
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private ReferralSummary[] referralsField;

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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ReferralSummary", IsNullable=false)]
        public ReferralSummary[] Referrals {
            get {
                return this.referralsField;
            }
            set {
                this.referralsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class ReferralSummary {
        
        private string referralUniqueIdentifierField;
        
        private string oldReferralUniqueIdentifierField;
        
        private string patientUniqueIdentifierField;
        
        private string patientInsuranceIdentifierField;
        
        private string requestorDocIdentifierField;
        
        private string requestorDocNameField;
        
        private string requestorDocSurnameField;
        
        private System.DateTime referralCreationDatetimeField;
        
        private ReferralStatusType referralStatusCodeField;

        private string medicalDiagnosisField;

        private string medicalProcedureField;

        private string lastAdmissionFacilityField;

        private string lastAdmissionFacilityCodeField;

        private string lastAdmissionFacilitySpecificCodeField;

        private System.DateTime earliestControlDateField;

        private bool earliestControlDateFieldSpecified;

        private System.DateTime dateValidFromField;

        private bool dateValidFromFieldSpecified;

        private System.DateTime dateValidToField;

        private bool dateValidToFieldSpecified;

        private UrgencyTypeForRefType urgencyTypeField;

        private bool urgencyTypeFieldSpecified;

        private ReferralCancellationReasonType cancelReferralCodeField;

        private bool cancelReferralCodeFieldSpecified;

        private string cancelReferralDescriptionField;

        private string cancelledByField;

        private bool controlNotNeededField;

        private bool controlNotNeededFieldSpecified;

        private string lastAppointmentFacilityNameField;

        private string lastAppointmentFacilityCodeField;

        private string lastAppointmentFacilitySpecificCodeField;

        private bool allowOrderingFacilityField;

        private bool allowOrderingFacilityFieldSpecified;

        private System.DateTime dateOrderingDeadlineFacilityField;

        private bool dateOrderingDeadlineFacilityFieldSpecified;

        private bool allowOrderingPatientField;

        private bool allowOrderingPatientFieldSpecified;

        private System.DateTime dateOrderingDeadlinePatientField;

        private bool dateOrderingDeadlinePatientFieldSpecified;

        private System.DateTime cancellationDateTimeField;

        private bool cancellationDateTimeFieldSpecified;

        private System.Nullable<DocumentType> documentTypeCodeField;

        private bool documentTypeCodeFieldSpecified;

        private string reasonForChangingUrgencyTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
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
        public string PatientUniqueIdentifier {
            get {
                return this.patientUniqueIdentifierField;
            }
            set {
                this.patientUniqueIdentifierField = value;
            }
        }
        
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
        public string RequestorDocName {
            get {
                return this.requestorDocNameField;
            }
            set {
                this.requestorDocNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RequestorDocSurname {
            get {
                return this.requestorDocSurnameField;
            }
            set {
                this.requestorDocSurnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime ReferralCreationDatetime {
            get {
                return this.referralCreationDatetimeField;
            }
            set {
                this.referralCreationDatetimeField = value;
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

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalDiagnosis {
            get {
                return this.medicalDiagnosisField;
            }
            set {
                this.medicalDiagnosisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedure {
            get {
                return this.medicalProcedureField;
            }
            set {
                this.medicalProcedureField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastAdmissionFacility {
            get {
                return this.lastAdmissionFacilityField;
            }
            set {
                this.lastAdmissionFacilityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastAdmissionFacilityCode {
            get {
                return this.lastAdmissionFacilityCodeField;
            }
            set {
                this.lastAdmissionFacilityCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastAdmissionFacilitySpecificCode {
            get {
                return this.lastAdmissionFacilitySpecificCodeField;
            }
            set {
                this.lastAdmissionFacilitySpecificCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime EarliestControlDate {
            get {
                return this.earliestControlDateField;
            }
            set {
                this.earliestControlDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EarliestControlDateSpecified {
            get {
                return this.earliestControlDateFieldSpecified;
            }
            set {
                this.earliestControlDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateValidFrom {
            get {
                return this.dateValidFromField;
            }
            set {
                this.dateValidFromField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateValidFromSpecified {
            get {
                return this.dateValidFromFieldSpecified;
            }
            set {
                this.dateValidFromFieldSpecified = value;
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
        public string LastAppointmentFacilityName {
            get {
                return this.lastAppointmentFacilityNameField;
            }
            set {
                this.lastAppointmentFacilityNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastAppointmentFacilityCode {
            get {
                return this.lastAppointmentFacilityCodeField;
            }
            set {
                this.lastAppointmentFacilityCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastAppointmentFacilitySpecificCode {
            get {
                return this.lastAppointmentFacilitySpecificCodeField;
            }
            set {
                this.lastAppointmentFacilitySpecificCodeField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Referrals {

        private ReferralSummary[] referralSummaryField;

        [System.Xml.Serialization.XmlElementAttribute("ReferralSummary")]
        public ReferralSummary[] ReferralSummary {
            get {
                return this.referralSummaryField;
            }
            set {
                this.referralSummaryField = value;
            }
        }
    }
}
