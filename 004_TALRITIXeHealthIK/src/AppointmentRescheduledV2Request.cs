using System;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, TypeName="AppointmentRescheduledRequest")]
[System.Xml.Serialization.XmlRootAttribute("AppointmentRescheduledRequest", Namespace="", IsNullable=false)]
public class AppointmentRescheduledV2Request {
    
    private string appointmentUniqueIdentifierField;
    
    private System.Nullable<System.DateTime> newAppointmentDateField;

    private bool newAppointmentDateFieldSpecified;

    private string requestedByPatientCodeField;
    
    private string urgencyTypeCodeField;
    
    private string medicallyConditionedCodeField;
    
    private string siteDescriptionField;
    
    private string officeNotesField;
    
    private string medicalFacilityNotesField;
    
    private string responseCodeField;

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
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public System.Nullable<System.DateTime> NewAppointmentDate {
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
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public string RequestedByPatientCode {
        get {
            return this.requestedByPatientCodeField;
        }
        set {
            this.requestedByPatientCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public string UrgencyTypeCode {
        get {
            return this.urgencyTypeCodeField;
        }
        set {
            this.urgencyTypeCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public string MedicallyConditionedCode {
        get {
            return this.medicallyConditionedCodeField;
        }
        set {
            this.medicallyConditionedCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public string SiteDescription {
        get {
            return this.siteDescriptionField;
        }
        set {
            this.siteDescriptionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public string OfficeNotes {
        get {
            return this.officeNotesField;
        }
        set {
            this.officeNotesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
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
    public string ResponseCode {
        get {
            return this.responseCodeField;
        }
        set {
            this.responseCodeField = value;
        }
    }
}
