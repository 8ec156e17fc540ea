using System;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class AppointmentCreatedForReferralRequest {
    
    private string apiKeyField;
    
    private string healthcareProviderIndexField;
    
    private string appointmentUniqueIdentifierField;
    
    private System.DateTime appointmentDateField;
    
    private string bookerIdentifierField;
    
    private string medicalFacilityCodeField;
    
    private string medicalFacilityNotesField;
    
    private string medicalProcedureCodeField;
    
    private string urgencyTypeCodeField;
    
    private string referralUniqueIdentifierField;
    
    private string hOSIdentifierField;
    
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
    
    private string siteDescriptionField;
    
    private string responseCodeField;
    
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
    public string BookerIdentifier {
        get {
            return this.bookerIdentifierField;
        }
        set {
            this.bookerIdentifierField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string MedicalFacilityCode {
        get {
            return this.medicalFacilityCodeField;
        }
        set {
            this.medicalFacilityCodeField = value;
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
    public string UrgencyTypeCode {
        get {
            return this.urgencyTypeCodeField;
        }
        set {
            this.urgencyTypeCodeField = value;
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
    public string ReferralDiagnosis {
        get {
            return this.referralDiagnosisField;
        }
        set {
            this.referralDiagnosisField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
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
    public string PatientSex {
        get {
            return this.patientSexField;
        }
        set {
            this.patientSexField = value;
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
    public bool RequestedByPatient {
        get {
            return this.requestedByPatientField;
        }
        set {
            this.requestedByPatientField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public bool MedicallyConditioned {
        get {
            return this.medicallyConditionedField;
        }
        set {
            this.medicallyConditionedField = value;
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
    public string ResponseCode {
        get {
            return this.responseCodeField;
        }
        set {
            this.responseCodeField = value;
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
