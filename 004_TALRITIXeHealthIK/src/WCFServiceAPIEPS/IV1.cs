using System;

namespace WCFServiceAPIEPS
{
    #region Requests and Responses

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BookReservationRequest
    {
        private string medicalFacilityCodeField;

        private string medicalProcedureCodeField;

        private string hOSIdentifierField;

        private string bookerIdentifierField;

        private string urgencyTypeCodeField;

        private string referralUniqueIdentifierField;

        private string referralDiagnosisField;

        private string patientUniqueIdentifierField;

        private string patientInsuranceIdentifierField;

        private string patientNameField;

        private string patientSurnameField;

        private System.DateTime patientBirthDateField;

        private string patientSexField;

        private string streetNameField;

        private string streetNumberField;

        private string cityNameField;

        private string cityPostalCodeField;

        private string districtCodeField;

        private string patientEMailField;

        private string patientPhoneField;

        private string patientMobileField;

        private string officePhoneField;

        private string officeNotesField;

        private bool controlExamField;

        private bool requestedByPatientField;

        private bool medicallyConditionedField;

        private System.DateTime bookedDateField;

        private string responseCodeField;

        private string apiKeyField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityCode
        {
            get
            {
                return this.medicalFacilityCodeField;
            }
            set
            {
                this.medicalFacilityCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode
        {
            get
            {
                return this.medicalProcedureCodeField;
            }
            set
            {
                this.medicalProcedureCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HOSIdentifier
        {
            get
            {
                return this.hOSIdentifierField;
            }
            set
            {
                this.hOSIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BookerIdentifier
        {
            get
            {
                return this.bookerIdentifierField;
            }
            set
            {
                this.bookerIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UrgencyTypeCode
        {
            get
            {
                return this.urgencyTypeCodeField;
            }
            set
            {
                this.urgencyTypeCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier
        {
            get
            {
                return this.referralUniqueIdentifierField;
            }
            set
            {
                this.referralUniqueIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralDiagnosis
        {
            get
            {
                return this.referralDiagnosisField;
            }
            set
            {
                this.referralDiagnosisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)]
        public string PatientUniqueIdentifier
        {
            get
            {
                return this.patientUniqueIdentifierField;
            }
            set
            {
                this.patientUniqueIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientInsuranceIdentifier
        {
            get
            {
                return this.patientInsuranceIdentifierField;
            }
            set
            {
                this.patientInsuranceIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientName
        {
            get
            {
                return this.patientNameField;
            }
            set
            {
                this.patientNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientSurname
        {
            get
            {
                return this.patientSurnameField;
            }
            set
            {
                this.patientSurnameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime PatientBirthDate
        {
            get
            {
                return this.patientBirthDateField;
            }
            set
            {
                this.patientBirthDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientSex
        {
            get
            {
                return this.patientSexField;
            }
            set
            {
                this.patientSexField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StreetName
        {
            get
            {
                return this.streetNameField;
            }
            set
            {
                this.streetNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StreetNumber
        {
            get
            {
                return this.streetNumberField;
            }
            set
            {
                this.streetNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CityName
        {
            get
            {
                return this.cityNameField;
            }
            set
            {
                this.cityNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CityPostalCode
        {
            get
            {
                return this.cityPostalCodeField;
            }
            set
            {
                this.cityPostalCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistrictCode
        {
            get
            {
                return this.districtCodeField;
            }
            set
            {
                this.districtCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientEMail
        {
            get
            {
                return this.patientEMailField;
            }
            set
            {
                this.patientEMailField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientPhone
        {
            get
            {
                return this.patientPhoneField;
            }
            set
            {
                this.patientPhoneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PatientMobile
        {
            get
            {
                return this.patientMobileField;
            }
            set
            {
                this.patientMobileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OfficePhone
        {
            get
            {
                return this.officePhoneField;
            }
            set
            {
                this.officePhoneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OfficeNotes
        {
            get
            {
                return this.officeNotesField;
            }
            set
            {
                this.officeNotesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ControlExam
        {
            get
            {
                return this.controlExamField;
            }
            set
            {
                this.controlExamField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool RequestedByPatient
        {
            get
            {
                return this.requestedByPatientField;
            }
            set
            {
                this.requestedByPatientField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool MedicallyConditioned
        {
            get
            {
                return this.medicallyConditionedField;
            }
            set
            {
                this.medicallyConditionedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime BookedDate
        {
            get
            {
                return this.bookedDateField;
            }
            set
            {
                this.bookedDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResponseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey
        {
            get
            {
                return this.apiKeyField;
            }
            set
            {
                this.apiKeyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilitySpecificCode { get; set; }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BookReservationResponse
    {
        private string medicalFacilityCodeField;

        private string medicalProcedureCodeField;

        private string apointmentUniqueIdentifierField;

        private string hOSIdentifierField;

        private string medicalFacilityNotesField;

        private string siteDescriptionField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityCode
        {
            get
            {
                return this.medicalFacilityCodeField;
            }
            set
            {
                this.medicalFacilityCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalProcedureCode
        {
            get
            {
                return this.medicalProcedureCodeField;
            }
            set
            {
                this.medicalProcedureCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApointmentUniqueIdentifier
        {
            get
            {
                return this.apointmentUniqueIdentifierField;
            }
            set
            {
                this.apointmentUniqueIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HOSIdentifier
        {
            get
            {
                return this.hOSIdentifierField;
            }
            set
            {
                this.hOSIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilityNotes
        {
            get
            {
                return this.medicalFacilityNotesField;
            }
            set
            {
                this.medicalFacilityNotesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SiteDescription
        {
            get
            {
                return this.siteDescriptionField;
            }
            set
            {
                this.siteDescriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MedicalFacilitySpecificCode { get; set; }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CancelAdmissionRequest
    {
        string referralUniqueIdentifier;
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferralUniqueIdentifier
        {
            get
            {
                return referralUniqueIdentifier;
            }
            set
            {
                referralUniqueIdentifier = value;
            }
        }

        string cancelledBy;
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CancelledBy
        {
            get
            {
                return cancelledBy;
            }
            set
            {
                cancelledBy = value;
            }
        }

        private string apiKeyField;
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApiKey
        {
            get
            {
                return this.apiKeyField;
            }
            set
            {
                this.apiKeyField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderIndex { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HealthcareProviderSpecificIndex { get; set; }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CancelAdmissionResponse
    {
        private string failureReasonField;

        private bool isSuccessfulField;

        private string errorCodeField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FailureReason
        {
            get
            {
                return this.failureReasonField;
            }
            set
            {
                this.failureReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IsSuccessful
        {
            get
            {
                return this.isSuccessfulField;
            }
            set
            {
                this.isSuccessfulField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ErrorCode
        {
            get
            {
                return this.errorCodeField;
            }
            set
            {
                this.errorCodeField = value;
            }
        }
    }
    #endregion
}
