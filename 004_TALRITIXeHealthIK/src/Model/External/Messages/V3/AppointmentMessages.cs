namespace TALRITIX.eHealth.IK.Model.External.Messages.V3 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CreateAppointmentsRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string bookerIdentifierField;
        
        private NewAppointment[] newAppointmentsListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BookerIdentifier {
            get {
                return this.bookerIdentifierField;
            }
            set {
                this.bookerIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NewAppointment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public NewAppointment[] NewAppointmentsList {
            get {
                return this.newAppointmentsListField;
            }
            set {
                this.newAppointmentsListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class NewAppointment {
        private string appointmentUniqueIdentifierField;
        
        private System.DateTime appointmentDateField;
        
        private System.DateTime appointmentRequestedDateField;
        
        private string medicalFacilityNotesField;
        
        private string medicalProcedureCodeField;
        
        private string hOSIdentifierField;
        
        private string officePhoneField;
        
        private string officeNotesField;
        
        private string officeAddressField;
        
        private bool controlExamField;
        
        private RequestedByPatientType requestedByPatientField;
        
        private bool requestedByPatientFieldSpecified;
        
        private MedicallyConditionedType medicallyConditionedField;
        
        private bool medicallyConditionedFieldSpecified;
        
        private string siteDescriptionField;
        
        private ResponseCodeType responseCodeField;
        
        private bool wantsSpecificDoctorField;
        
        private bool wasInformedOfOthersField;
        
        private UrgencyTypeForAppType urgencyTypeField;
        
        private string referralUniqueIdentifierField;
        
        private string referralDiagnosisField;
        
        private string patientUniqueIdentifierField;
        
        private string patientInsuranceIdentifierField;
        
        private string patientNameField;
        
        private string patientSurnameField;
        
        private System.DateTime patientBirthDateField;
        
        private PatientGenderType patientGenderField;
        
        private string streetNameField;
        
        private string streetNumberField;
        
        private string cityNameField;
        
        private string cityPostalCodeField;
        
        private string districtCodeField;
        
        private string patientEMailField;
        
        private string patientPhoneField;
        
        private string patientMobileField;
        
        private bool awareOfExpirationField;
        
        private bool awareOfExpirationFieldSpecified;
        
        private string specificDoctorField;
        
        private string careTeamIdentifierField;
        
        private MedicalActivityType[] medicalActivityListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime AppointmentDate {
            get {
                return this.appointmentDateField;
            }
            set {
                this.appointmentDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime AppointmentRequestedDate {
            get {
                return this.appointmentRequestedDateField;
            }
            set {
                this.appointmentRequestedDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityNotes {
            get {
                return this.medicalFacilityNotesField;
            }
            set {
                this.medicalFacilityNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode {
            get {
                return this.medicalProcedureCodeField;
            }
            set {
                this.medicalProcedureCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HOSIdentifier {
            get {
                return this.hOSIdentifierField;
            }
            set {
                this.hOSIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OfficePhone {
            get {
                return this.officePhoneField;
            }
            set {
                this.officePhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OfficeNotes {
            get {
                return this.officeNotesField;
            }
            set {
                this.officeNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OfficeAddress {
            get {
                return this.officeAddressField;
            }
            set {
                this.officeAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ControlExam {
            get {
                return this.controlExamField;
            }
            set {
                this.controlExamField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RequestedByPatientType RequestedByPatient {
            get {
                return this.requestedByPatientField;
            }
            set {
                this.requestedByPatientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestedByPatientSpecified {
            get {
                return this.requestedByPatientFieldSpecified;
            }
            set {
                this.requestedByPatientFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MedicallyConditionedType MedicallyConditioned {
            get {
                return this.medicallyConditionedField;
            }
            set {
                this.medicallyConditionedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MedicallyConditionedSpecified {
            get {
                return this.medicallyConditionedFieldSpecified;
            }
            set {
                this.medicallyConditionedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SiteDescription {
            get {
                return this.siteDescriptionField;
            }
            set {
                this.siteDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ResponseCodeType ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WantsSpecificDoctor {
            get {
                return this.wantsSpecificDoctorField;
            }
            set {
                this.wantsSpecificDoctorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WasInformedOfOthers {
            get {
                return this.wasInformedOfOthersField;
            }
            set {
                this.wasInformedOfOthersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UrgencyTypeForAppType UrgencyType {
            get {
                return this.urgencyTypeField;
            }
            set {
                this.urgencyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralDiagnosis {
            get {
                return this.referralDiagnosisField;
            }
            set {
                this.referralDiagnosisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientUniqueIdentifier {
            get {
                return this.patientUniqueIdentifierField;
            }
            set {
                this.patientUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier {
            get {
                return this.patientInsuranceIdentifierField;
            }
            set {
                this.patientInsuranceIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientName {
            get {
                return this.patientNameField;
            }
            set {
                this.patientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientSurname {
            get {
                return this.patientSurnameField;
            }
            set {
                this.patientSurnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime PatientBirthDate {
            get {
                return this.patientBirthDateField;
            }
            set {
                this.patientBirthDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PatientGenderType PatientGender {
            get {
                return this.patientGenderField;
            }
            set {
                this.patientGenderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StreetName {
            get {
                return this.streetNameField;
            }
            set {
                this.streetNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StreetNumber {
            get {
                return this.streetNumberField;
            }
            set {
                this.streetNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CityName {
            get {
                return this.cityNameField;
            }
            set {
                this.cityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CityPostalCode {
            get {
                return this.cityPostalCodeField;
            }
            set {
                this.cityPostalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistrictCode {
            get {
                return this.districtCodeField;
            }
            set {
                this.districtCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientEMail {
            get {
                return this.patientEMailField;
            }
            set {
                this.patientEMailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientPhone {
            get {
                return this.patientPhoneField;
            }
            set {
                this.patientPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientMobile {
            get {
                return this.patientMobileField;
            }
            set {
                this.patientMobileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AwareOfExpiration {
            get {
                return this.awareOfExpirationField;
            }
            set {
                this.awareOfExpirationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AwareOfExpirationSpecified {
            get {
                return this.awareOfExpirationFieldSpecified;
            }
            set {
                this.awareOfExpirationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SpecificDoctor {
            get {
                return this.specificDoctorField;
            }
            set {
                this.specificDoctorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CareTeamIdentifier {
            get {
                return this.careTeamIdentifierField;
            }
            set {
                this.careTeamIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("MedicalActivity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public MedicalActivityType[] MedicalActivityList {
            get {
                return this.medicalActivityListField;
            }
            set {
                this.medicalActivityListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class MedicalActivityType {
        private string codeField;
        
        private string codeSecondField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodeSecond {
            get {
                return this.codeSecondField;
            }
            set {
                this.codeSecondField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CreateAppointmentsResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class UpdateAppointmentsRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private AppointmentUpdate[] updatedAppointmentsListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AppointmentUpdate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AppointmentUpdate[] UpdatedAppointmentsList {
            get {
                return this.updatedAppointmentsListField;
            }
            set {
                this.updatedAppointmentsListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AppointmentUpdate {
        private string appointmentUniqueIdentifierField;
        
        private System.DateTime newAppointmentDateField;
        
        private bool newAppointmentDateFieldSpecified;
        
        private string newReferralUniqueIdentifierField;
        
        private string patientEMailField;
        
        private string patientMobileField;
        
        private string requestedByPatientCodeField;
        
        private string medicallyConditionedCodeField;
        
        private string siteDescriptionField;
        
        private string officeNotesField;
        
        private string medicalFacilityNotesField;
        
        private ResponseCodeType responseCodeField;
        
        private bool responseCodeFieldSpecified;
        
        private bool controlExamField;
        
        private bool controlExamFieldSpecified;
        
        private bool wantsSpecificDoctorField;
        
        private bool wantsSpecificDoctorFieldSpecified;
        
        private bool wasInformedOfOthersField;
        
        private bool wasInformedOfOthersFieldSpecified;
        
        private string medicalProcedureCodeField;
        
        private double reorderingCoefficientField;
        
        private bool reorderingCoefficientFieldSpecified;
        
        private ReorderingReasonTypeCode reorderingReasonCodeField;
        
        private bool reorderingReasonCodeFieldSpecified;
        
        private UrgencyTypeForAppType urgencyTypeField;
        
        private bool urgencyTypeFieldSpecified;
        
        private string specificDoctorField;
        
        private string reasonForChangingUrgencyTypeField;
        
        private string careTeamIdentifierField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime NewAppointmentDate {
            get {
                return this.newAppointmentDateField;
            }
            set {
                this.newAppointmentDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NewAppointmentDateSpecified {
            get {
                return this.newAppointmentDateFieldSpecified;
            }
            set {
                this.newAppointmentDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NewReferralUniqueIdentifier {
            get {
                return this.newReferralUniqueIdentifierField;
            }
            set {
                this.newReferralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientEMail {
            get {
                return this.patientEMailField;
            }
            set {
                this.patientEMailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientMobile {
            get {
                return this.patientMobileField;
            }
            set {
                this.patientMobileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RequestedByPatientCode {
            get {
                return this.requestedByPatientCodeField;
            }
            set {
                this.requestedByPatientCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicallyConditionedCode {
            get {
                return this.medicallyConditionedCodeField;
            }
            set {
                this.medicallyConditionedCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SiteDescription {
            get {
                return this.siteDescriptionField;
            }
            set {
                this.siteDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OfficeNotes {
            get {
                return this.officeNotesField;
            }
            set {
                this.officeNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityNotes {
            get {
                return this.medicalFacilityNotesField;
            }
            set {
                this.medicalFacilityNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ResponseCodeType ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponseCodeSpecified {
            get {
                return this.responseCodeFieldSpecified;
            }
            set {
                this.responseCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ControlExam {
            get {
                return this.controlExamField;
            }
            set {
                this.controlExamField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ControlExamSpecified {
            get {
                return this.controlExamFieldSpecified;
            }
            set {
                this.controlExamFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WantsSpecificDoctor {
            get {
                return this.wantsSpecificDoctorField;
            }
            set {
                this.wantsSpecificDoctorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WantsSpecificDoctorSpecified {
            get {
                return this.wantsSpecificDoctorFieldSpecified;
            }
            set {
                this.wantsSpecificDoctorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WasInformedOfOthers {
            get {
                return this.wasInformedOfOthersField;
            }
            set {
                this.wasInformedOfOthersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WasInformedOfOthersSpecified {
            get {
                return this.wasInformedOfOthersFieldSpecified;
            }
            set {
                this.wasInformedOfOthersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode {
            get {
                return this.medicalProcedureCodeField;
            }
            set {
                this.medicalProcedureCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ReorderingCoefficient {
            get {
                return this.reorderingCoefficientField;
            }
            set {
                this.reorderingCoefficientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReorderingCoefficientSpecified {
            get {
                return this.reorderingCoefficientFieldSpecified;
            }
            set {
                this.reorderingCoefficientFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReorderingReasonTypeCode ReorderingReasonCode {
            get {
                return this.reorderingReasonCodeField;
            }
            set {
                this.reorderingReasonCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReorderingReasonCodeSpecified {
            get {
                return this.reorderingReasonCodeFieldSpecified;
            }
            set {
                this.reorderingReasonCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public UrgencyTypeForAppType UrgencyType {
            get {
                return this.urgencyTypeField;
            }
            set {
                this.urgencyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UrgencyTypeSpecified {
            get {
                return this.urgencyTypeFieldSpecified;
            }
            set {
                this.urgencyTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SpecificDoctor {
            get {
                return this.specificDoctorField;
            }
            set {
                this.specificDoctorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReasonForChangingUrgencyType {
            get {
                return this.reasonForChangingUrgencyTypeField;
            }
            set {
                this.reasonForChangingUrgencyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CareTeamIdentifier {
            get {
                return this.careTeamIdentifierField;
            }
            set {
                this.careTeamIdentifierField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class UpdateAppointmentsResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CancelAppointmentsRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private CancelAppoitmentDetails[] cancelAppoitmentDetailsListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CancelAppoitmentDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public CancelAppoitmentDetails[] CancelAppoitmentDetailsList {
            get {
                return this.cancelAppoitmentDetailsListField;
            }
            set {
                this.cancelAppoitmentDetailsListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class CancelAppoitmentDetails {
        private string appointmentUniqueIdentifierField;
        
        private string referralUniqueIdentifierField;
        
        private string cancelledByField;
        
        private AppointmentCancellationReasonType cancellationReasonCodeField;
        
        private string cancellationReasonDescriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelledBy {
            get {
                return this.cancelledByField;
            }
            set {
                this.cancelledByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AppointmentCancellationReasonType CancellationReasonCode {
            get {
                return this.cancellationReasonCodeField;
            }
            set {
                this.cancellationReasonCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancellationReasonDescription {
            get {
                return this.cancellationReasonDescriptionField;
            }
            set {
                this.cancellationReasonDescriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CancelAppointmentsResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CreateAdmissionRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string referralUniqueIdentifierField;
        
        private string appointmentUniqueIdentifierField;
        
        private string admissionOrgIdentifierField;
        
        private string admissionOrgNameField;
        
        private string admissionOrgDepartmentIden1Field;
        
        private string admissionOrgDepartmentIden2Field;
        
        private string admissionDocIdentifierField;
        
        private string admissionDocGivenNameField;
        
        private string admissionDocFamilyNameField;
        
        private bool admissionOrgInPublicHealthField;
        
        private System.DateTime admissionDatetimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdmissionOrgIdentifier {
            get {
                return this.admissionOrgIdentifierField;
            }
            set {
                this.admissionOrgIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdmissionOrgName {
            get {
                return this.admissionOrgNameField;
            }
            set {
                this.admissionOrgNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdmissionOrgDepartmentIden1 {
            get {
                return this.admissionOrgDepartmentIden1Field;
            }
            set {
                this.admissionOrgDepartmentIden1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdmissionOrgDepartmentIden2 {
            get {
                return this.admissionOrgDepartmentIden2Field;
            }
            set {
                this.admissionOrgDepartmentIden2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdmissionDocIdentifier {
            get {
                return this.admissionDocIdentifierField;
            }
            set {
                this.admissionDocIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdmissionDocGivenName {
            get {
                return this.admissionDocGivenNameField;
            }
            set {
                this.admissionDocGivenNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AdmissionDocFamilyName {
            get {
                return this.admissionDocFamilyNameField;
            }
            set {
                this.admissionDocFamilyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AdmissionOrgInPublicHealth {
            get {
                return this.admissionOrgInPublicHealthField;
            }
            set {
                this.admissionOrgInPublicHealthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime AdmissionDatetime {
            get {
                return this.admissionDatetimeField;
            }
            set {
                this.admissionDatetimeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CreateAdmissionResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CancelAdmissionRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string referralUniqueIdentifierField;
        
        private string appointmentUniqueIdentifierField;
        
        private string cancelledByField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelledBy {
            get {
                return this.cancelledByField;
            }
            set {
                this.cancelledByField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CancelAdmissionResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class AppointmentRealisationRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string referralUniqueIdentifierField;
        
        private string appointmentUniqueIdentifierField;
        
        private string realisationDocIdentifierField;
        
        private System.DateTime realisationDateTimeField;
        
        private string medicalProcedureCodeField;
        
        private System.DateTime earliestControlDateField;
        
        private bool earliestControlDateFieldSpecified;
        
        private bool controlNotNeededField;
        
        private bool startTreatmentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RealisationDocIdentifier {
            get {
                return this.realisationDocIdentifierField;
            }
            set {
                this.realisationDocIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime RealisationDateTime {
            get {
                return this.realisationDateTimeField;
            }
            set {
                this.realisationDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode {
            get {
                return this.medicalProcedureCodeField;
            }
            set {
                this.medicalProcedureCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime EarliestControlDate {
            get {
                return this.earliestControlDateField;
            }
            set {
                this.earliestControlDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EarliestControlDateSpecified {
            get {
                return this.earliestControlDateFieldSpecified;
            }
            set {
                this.earliestControlDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ControlNotNeeded {
            get {
                return this.controlNotNeededField;
            }
            set {
                this.controlNotNeededField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool StartTreatment {
            get {
                return this.startTreatmentField;
            }
            set {
                this.startTreatmentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class AppointmentRealisationResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private Info[] infoListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Info[] InfoList {
            get {
                return this.infoListField;
            }
            set {
                this.infoListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CancelAppointmentRealisationRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string referralUniqueIdentifierField;
        
        private string appointmentUniqueIdentifierField;
        
        private string cancelledByField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelledBy {
            get {
                return this.cancelledByField;
            }
            set {
                this.cancelledByField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CancelAppointmentRealisationResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentRequest {
        private string apiKeyField;
        
        private string appointmentUniqueIdentifierField;
        
        private string patientInsuranceIdentifierField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier {
            get {
                return this.patientInsuranceIdentifierField;
            }
            set {
                this.patientInsuranceIdentifierField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private AppointmentSummary appointmentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AppointmentSummary Appointment {
            get {
                return this.appointmentField;
            }
            set {
                this.appointmentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentsForPatientRequest {
        private string apiKeyField;
        
        private string patientInsuranceIdentifierField;
        
        private string medicalProcedureCodeField;
        
        private string referralUniqueIdentifierField;
        
        private AppointmentStatusType appointmentStatusField;
        
        private bool appointmentStatusFieldSpecified;
        
        private System.DateTime dateFromField;
        
        private bool dateFromFieldSpecified;
        
        private System.DateTime dateToField;
        
        private bool dateToFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier {
            get {
                return this.patientInsuranceIdentifierField;
            }
            set {
                this.patientInsuranceIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode {
            get {
                return this.medicalProcedureCodeField;
            }
            set {
                this.medicalProcedureCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AppointmentStatusType AppointmentStatus {
            get {
                return this.appointmentStatusField;
            }
            set {
                this.appointmentStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AppointmentStatusSpecified {
            get {
                return this.appointmentStatusFieldSpecified;
            }
            set {
                this.appointmentStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateFrom {
            get {
                return this.dateFromField;
            }
            set {
                this.dateFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateFromSpecified {
            get {
                return this.dateFromFieldSpecified;
            }
            set {
                this.dateFromFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateTo {
            get {
                return this.dateToField;
            }
            set {
                this.dateToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateToSpecified {
            get {
                return this.dateToFieldSpecified;
            }
            set {
                this.dateToFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentsForPatientResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private AppointmentSummary[] appointmentsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AppointmentSummary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AppointmentSummary[] Appointments {
            get {
                return this.appointmentsField;
            }
            set {
                this.appointmentsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AppointmentSummary {
        private string appointmentUniqueIdentifierField;
        
        private string referralUniqueIdentifierField;
        
        private string oldReferralUniqueIdentifierField;
        
        private string hOSIdentifierField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string medicalFacilityNameField;
        
        private string medicalFacilityAddressField;
        
        private string medicalFacilityWebAddressField;
        
        private string medicalFacilityPhoneField;
        
        private string medicalFacilityEMailField;
        
        private string medicalFacilityFaxField;
        
        private string medicalFacilityNotesField;
        
        private string officeAddressField;
        
        private string siteDescriptionField;
        
        private string patientUniqueIdentifierField;
        
        private string patientInsuranceIdentifierField;
        
        private string patientNameAndSurnameField;
        
        private string streetNameField;
        
        private string streetNumberField;
        
        private string cityNameField;
        
        private string cityPostalCodeField;
        
        private string districtCodeField;
        
        private string patientEmailField;
        
        private string patientPhoneField;
        
        private string patientMobileField;
        
        private ResponseCodeType responseCodeField;
        
        private AppointmentStatusType appointmentStatusField;
        
        private System.DateTime appointmentDateTimeField;
        
        private bool appointmentDateTimeFieldSpecified;
        
        private string medicalProcedureCodeField;
        
        private string medicalProcedureNameField;
        
        private bool medicalProcedureIsNRField;
        
        private bool medicalProcedureIsNRFieldSpecified;
        
        private string urgencyTypeField;
        
        private System.Nullable<DocumentType> documentTypeCodeField;
        
        private bool documentTypeCodeFieldSpecified;
        
        private string reasonForChangingUrgencyTypeField;
        
        private bool controlExamField;
        
        private bool wantsSpecificDoctorField;
        
        private bool wasInformedOfOthersField;
        
        private MedicallyConditionedType medicallyConditionedField;
        
        private bool medicallyConditionedFieldSpecified;
        
        private bool requestedByPatientField;
        
        private bool requestedByPatientFieldSpecified;
        
        private RequestedByPatientType requestedByPatientCodeField;
        
        private bool requestedByPatientCodeFieldSpecified;
        
        private string cancelledByField;
        
        private AppointmentCancellationReasonType cancellationReasonCodeField;
        
        private bool cancellationReasonCodeFieldSpecified;
        
        private string cancellationReasonDescriptionField;
        
        private string cancelReferralFacilityCodeField;
        
        private string cancelReferralFacilitySpecificCodeField;
        
        private System.DateTime cancellationDateTimeField;
        
        private bool cancellationDateTimeFieldSpecified;
        
        private System.DateTime realisationDateTimeField;
        
        private bool realisationDateTimeFieldSpecified;
        
        private GetMedicalActivityType[] medicalActivityListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OldReferralUniqueIdentifier {
            get {
                return this.oldReferralUniqueIdentifierField;
            }
            set {
                this.oldReferralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HOSIdentifier {
            get {
                return this.hOSIdentifierField;
            }
            set {
                this.hOSIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityName {
            get {
                return this.medicalFacilityNameField;
            }
            set {
                this.medicalFacilityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityAddress {
            get {
                return this.medicalFacilityAddressField;
            }
            set {
                this.medicalFacilityAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityWebAddress {
            get {
                return this.medicalFacilityWebAddressField;
            }
            set {
                this.medicalFacilityWebAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityPhone {
            get {
                return this.medicalFacilityPhoneField;
            }
            set {
                this.medicalFacilityPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityEMail {
            get {
                return this.medicalFacilityEMailField;
            }
            set {
                this.medicalFacilityEMailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityFax {
            get {
                return this.medicalFacilityFaxField;
            }
            set {
                this.medicalFacilityFaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityNotes {
            get {
                return this.medicalFacilityNotesField;
            }
            set {
                this.medicalFacilityNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OfficeAddress {
            get {
                return this.officeAddressField;
            }
            set {
                this.officeAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SiteDescription {
            get {
                return this.siteDescriptionField;
            }
            set {
                this.siteDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientUniqueIdentifier {
            get {
                return this.patientUniqueIdentifierField;
            }
            set {
                this.patientUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier {
            get {
                return this.patientInsuranceIdentifierField;
            }
            set {
                this.patientInsuranceIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientNameAndSurname {
            get {
                return this.patientNameAndSurnameField;
            }
            set {
                this.patientNameAndSurnameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StreetName {
            get {
                return this.streetNameField;
            }
            set {
                this.streetNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StreetNumber {
            get {
                return this.streetNumberField;
            }
            set {
                this.streetNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CityName {
            get {
                return this.cityNameField;
            }
            set {
                this.cityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CityPostalCode {
            get {
                return this.cityPostalCodeField;
            }
            set {
                this.cityPostalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistrictCode {
            get {
                return this.districtCodeField;
            }
            set {
                this.districtCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientEmail {
            get {
                return this.patientEmailField;
            }
            set {
                this.patientEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientPhone {
            get {
                return this.patientPhoneField;
            }
            set {
                this.patientPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientMobile {
            get {
                return this.patientMobileField;
            }
            set {
                this.patientMobileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ResponseCodeType ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AppointmentStatusType AppointmentStatus {
            get {
                return this.appointmentStatusField;
            }
            set {
                this.appointmentStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime AppointmentDateTime {
            get {
                return this.appointmentDateTimeField;
            }
            set {
                this.appointmentDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AppointmentDateTimeSpecified {
            get {
                return this.appointmentDateTimeFieldSpecified;
            }
            set {
                this.appointmentDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode {
            get {
                return this.medicalProcedureCodeField;
            }
            set {
                this.medicalProcedureCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureName {
            get {
                return this.medicalProcedureNameField;
            }
            set {
                this.medicalProcedureNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool MedicalProcedureIsNR {
            get {
                return this.medicalProcedureIsNRField;
            }
            set {
                this.medicalProcedureIsNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MedicalProcedureIsNRSpecified {
            get {
                return this.medicalProcedureIsNRFieldSpecified;
            }
            set {
                this.medicalProcedureIsNRFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UrgencyType {
            get {
                return this.urgencyTypeField;
            }
            set {
                this.urgencyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<DocumentType> DocumentTypeCode {
            get {
                return this.documentTypeCodeField;
            }
            set {
                this.documentTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocumentTypeCodeSpecified {
            get {
                return this.documentTypeCodeFieldSpecified;
            }
            set {
                this.documentTypeCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReasonForChangingUrgencyType {
            get {
                return this.reasonForChangingUrgencyTypeField;
            }
            set {
                this.reasonForChangingUrgencyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ControlExam {
            get {
                return this.controlExamField;
            }
            set {
                this.controlExamField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WantsSpecificDoctor {
            get {
                return this.wantsSpecificDoctorField;
            }
            set {
                this.wantsSpecificDoctorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WasInformedOfOthers {
            get {
                return this.wasInformedOfOthersField;
            }
            set {
                this.wasInformedOfOthersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MedicallyConditionedType MedicallyConditioned {
            get {
                return this.medicallyConditionedField;
            }
            set {
                this.medicallyConditionedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MedicallyConditionedSpecified {
            get {
                return this.medicallyConditionedFieldSpecified;
            }
            set {
                this.medicallyConditionedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool RequestedByPatient {
            get {
                return this.requestedByPatientField;
            }
            set {
                this.requestedByPatientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestedByPatientSpecified {
            get {
                return this.requestedByPatientFieldSpecified;
            }
            set {
                this.requestedByPatientFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RequestedByPatientType RequestedByPatientCode {
            get {
                return this.requestedByPatientCodeField;
            }
            set {
                this.requestedByPatientCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequestedByPatientCodeSpecified {
            get {
                return this.requestedByPatientCodeFieldSpecified;
            }
            set {
                this.requestedByPatientCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelledBy {
            get {
                return this.cancelledByField;
            }
            set {
                this.cancelledByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AppointmentCancellationReasonType CancellationReasonCode {
            get {
                return this.cancellationReasonCodeField;
            }
            set {
                this.cancellationReasonCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CancellationReasonCodeSpecified {
            get {
                return this.cancellationReasonCodeFieldSpecified;
            }
            set {
                this.cancellationReasonCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancellationReasonDescription {
            get {
                return this.cancellationReasonDescriptionField;
            }
            set {
                this.cancellationReasonDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelReferralFacilityCode {
            get {
                return this.cancelReferralFacilityCodeField;
            }
            set {
                this.cancelReferralFacilityCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelReferralFacilitySpecificCode {
            get {
                return this.cancelReferralFacilitySpecificCodeField;
            }
            set {
                this.cancelReferralFacilitySpecificCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime CancellationDateTime {
            get {
                return this.cancellationDateTimeField;
            }
            set {
                this.cancellationDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CancellationDateTimeSpecified {
            get {
                return this.cancellationDateTimeFieldSpecified;
            }
            set {
                this.cancellationDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime RealisationDateTime {
            get {
                return this.realisationDateTimeField;
            }
            set {
                this.realisationDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RealisationDateTimeSpecified {
            get {
                return this.realisationDateTimeFieldSpecified;
            }
            set {
                this.realisationDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("MedicalActivity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetMedicalActivityType[] MedicalActivityList {
            get {
                return this.medicalActivityListField;
            }
            set {
                this.medicalActivityListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class GetMedicalActivityType {
        private string codeField;
        
        private string codeSecondField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodeSecond {
            get {
                return this.codeSecondField;
            }
            set {
                this.codeSecondField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentPdfRequest {
        private string apiKeyField;
        
        private string appointmentUniqueIdentifierField;
        
        private PageSizeType pageSizeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PageSizeType PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentPdfResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private string appointmentUniqueIdentifierField;
        
        private byte[] appointmentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] Appointment {
            get {
                return this.appointmentField;
            }
            set {
                this.appointmentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAEUCandidatesRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAEUCandidatesResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private AEUCandidate[] aEUCandidatesAppointmentsListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AEUCandidate", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AEUCandidate[] AEUCandidatesAppointmentsList {
            get {
                return this.aEUCandidatesAppointmentsListField;
            }
            set {
                this.aEUCandidatesAppointmentsListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AEUCandidate {
        private string referralUniqueIdentifierField;
        
        private string appointmentUniqueIdentifierField;
        
        private System.DateTime appointmentExpirationDateField;
        
        private string[] linkedAppointmentsListField;
        
        private string patientInsuranceIdentifierField;
        
        private string patientUniqueIdentifierField;
        
        private System.DateTime dateConfirmedField;
        
        private System.DateTime dateCreatedField;
        
        private string medicalProcedureCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime AppointmentExpirationDate {
            get {
                return this.appointmentExpirationDateField;
            }
            set {
                this.appointmentExpirationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AppointmentUniqueIdentifier", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] LinkedAppointmentsList {
            get {
                return this.linkedAppointmentsListField;
            }
            set {
                this.linkedAppointmentsListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier {
            get {
                return this.patientInsuranceIdentifierField;
            }
            set {
                this.patientInsuranceIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientUniqueIdentifier {
            get {
                return this.patientUniqueIdentifierField;
            }
            set {
                this.patientUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateConfirmed {
            get {
                return this.dateConfirmedField;
            }
            set {
                this.dateConfirmedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime DateCreated {
            get {
                return this.dateCreatedField;
            }
            set {
                this.dateCreatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode {
            get {
                return this.medicalProcedureCodeField;
            }
            set {
                this.medicalProcedureCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentsForReorderingRequest {
        private string apiKeyField;
        
        private string healthcareProviderIndexField;
        
        private string healthcareProviderSpecificIndexField;
        
        private string medicalProcedureCodeField;
        
        private string appointmentUniqueIdentifierField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex {
            get {
                return this.healthcareProviderIndexField;
            }
            set {
                this.healthcareProviderIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex {
            get {
                return this.healthcareProviderSpecificIndexField;
            }
            set {
                this.healthcareProviderSpecificIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode {
            get {
                return this.medicalProcedureCodeField;
            }
            set {
                this.medicalProcedureCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class GetAppointmentsForReorderingResponse {
        private SuccessStatusType successStatusField;
        
        private Error[] errorListField;
        
        private ReorderingAppointment[] reorderingAppointmentsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuccessStatusType SuccessStatus {
            get {
                return this.successStatusField;
            }
            set {
                this.successStatusField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ReorderingAppointment", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ReorderingAppointment[] ReorderingAppointments {
            get {
                return this.reorderingAppointmentsField;
            }
            set {
                this.reorderingAppointmentsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ReorderingAppointment {
        private string appointmentUniqueIdentifierField;
        
        private string referralUniqueIdentifierField;
        
        private string patientInsuranceIdentifierField;
        
        private System.DateTime entryDateField;
        
        private System.DateTime appointmentDateField;
        
        private double reorderingCoefficientField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AppointmentUniqueIdentifier {
            get {
                return this.appointmentUniqueIdentifierField;
            }
            set {
                this.appointmentUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier {
            get {
                return this.referralUniqueIdentifierField;
            }
            set {
                this.referralUniqueIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier {
            get {
                return this.patientInsuranceIdentifierField;
            }
            set {
                this.patientInsuranceIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime EntryDate {
            get {
                return this.entryDateField;
            }
            set {
                this.entryDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime AppointmentDate {
            get {
                return this.appointmentDateField;
            }
            set {
                this.appointmentDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ReorderingCoefficient {
            get {
                return this.reorderingCoefficientField;
            }
            set {
                this.reorderingCoefficientField = value;
            }
        }
    }
}
