using TALRITIX.eHealth.IK.conversationService;

namespace TALRITIX.eHealth.IK.PrescribeService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class ConversationSearchType {
        
        private string idPacientaField;
        
        private string idPredpisaField;
        
        private string bpiOsebaField;
        
        private string bpiOrganizacijaField;
        
        private System.DateTime datumOdField;
        
        private bool datumOdFieldSpecified;
        
        private System.DateTime datumDoField;
        
        private bool datumDoFieldSpecified;
        
        private System.DateTime datumCasOdField;
        
        private bool datumCasOdFieldSpecified;
        
        private System.DateTime datumCasDoField;
        
        private bool datumCasDoFieldSpecified;
        
        private ConversationSearchTypeStatus statusField;
        
        private bool statusFieldSpecified;
        
        public string idPacienta {
            get {
                return this.idPacientaField;
            }
            set {
                this.idPacientaField = value;
            }
        }
        
        public string idPredpisa {
            get {
                return this.idPredpisaField;
            }
            set {
                this.idPredpisaField = value;
            }
        }
        
        public string bpiOseba {
            get {
                return this.bpiOsebaField;
            }
            set {
                this.bpiOsebaField = value;
            }
        }
        
        public string bpiOrganizacija {
            get {
                return this.bpiOrganizacijaField;
            }
            set {
                this.bpiOrganizacijaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime datumOd {
            get {
                return this.datumOdField;
            }
            set {
                this.datumOdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datumOdSpecified {
            get {
                return this.datumOdFieldSpecified;
            }
            set {
                this.datumOdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime datumDo {
            get {
                return this.datumDoField;
            }
            set {
                this.datumDoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datumDoSpecified {
            get {
                return this.datumDoFieldSpecified;
            }
            set {
                this.datumDoFieldSpecified = value;
            }
        }
        
        public System.DateTime datumCasOd {
            get {
                return this.datumCasOdField;
            }
            set {
                this.datumCasOdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datumCasOdSpecified {
            get {
                return this.datumCasOdFieldSpecified;
            }
            set {
                this.datumCasOdFieldSpecified = value;
            }
        }
        
        public System.DateTime datumCasDo {
            get {
                return this.datumCasDoField;
            }
            set {
                this.datumCasDoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datumCasDoSpecified {
            get {
                return this.datumCasDoFieldSpecified;
            }
            set {
                this.datumCasDoFieldSpecified = value;
            }
        }
        
        public ConversationSearchTypeStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class ConversationRequestType {
        
        private string idPredpisaField;
        
        private ConversationRequestTypeTipPosiljatelja tipPosiljateljaField;
        
        private string bpiOsebaField;
        
        private string osebaImeField;
        
        private string bpiOrganizacijaField;
        
        private string organizacijaImeField;
        
        private System.DateTime datumField;
        
        private string sporociloField;
        
        public string idPredpisa {
            get {
                return this.idPredpisaField;
            }
            set {
                this.idPredpisaField = value;
            }
        }
        
        public ConversationRequestTypeTipPosiljatelja tipPosiljatelja {
            get {
                return this.tipPosiljateljaField;
            }
            set {
                this.tipPosiljateljaField = value;
            }
        }
        
        public string bpiOseba {
            get {
                return this.bpiOsebaField;
            }
            set {
                this.bpiOsebaField = value;
            }
        }
        
        public string osebaIme {
            get {
                return this.osebaImeField;
            }
            set {
                this.osebaImeField = value;
            }
        }
        
        public string bpiOrganizacija {
            get {
                return this.bpiOrganizacijaField;
            }
            set {
                this.bpiOrganizacijaField = value;
            }
        }
        
        public string organizacijaIme {
            get {
                return this.organizacijaImeField;
            }
            set {
                this.organizacijaImeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime datum {
            get {
                return this.datumField;
            }
            set {
                this.datumField = value;
            }
        }
        
        public string sporocilo {
            get {
                return this.sporociloField;
            }
            set {
                this.sporociloField = value;
            }
        }
    }
}
namespace TALRITIX.eHealth.IK {
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class MetadataType {
        
        private string statusPredpisaZdravilaField;
        
        private string steviloPreostalihPonovitevField;
        
        private string steviloPreostalihIzdajField;
        
        private System.DateTime datumVeljavnostiField;
        
        private bool datumVeljavnostiFieldSpecified;
        
        private string razlogRazveljavitveField;
        
        private string idBPIRazveljaviteljaField;
        
        private string nazivRazveljaviteljaField;
        
        private string idBPIInstitucijaRazveljaviteljaField;
        
        private string nazivInstitucijeRazveljaviteljaField;
        
        private string idField;
        
        public string StatusPredpisaZdravila {
            get {
                return this.statusPredpisaZdravilaField;
            }
            set {
                this.statusPredpisaZdravilaField = value;
            }
        }
        
        public string SteviloPreostalihPonovitev {
            get {
                return this.steviloPreostalihPonovitevField;
            }
            set {
                this.steviloPreostalihPonovitevField = value;
            }
        }
        
        public string SteviloPreostalihIzdaj {
            get {
                return this.steviloPreostalihIzdajField;
            }
            set {
                this.steviloPreostalihIzdajField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DatumVeljavnosti {
            get {
                return this.datumVeljavnostiField;
            }
            set {
                this.datumVeljavnostiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumVeljavnostiSpecified {
            get {
                return this.datumVeljavnostiFieldSpecified;
            }
            set {
                this.datumVeljavnostiFieldSpecified = value;
            }
        }
        
        public string RazlogRazveljavitve {
            get {
                return this.razlogRazveljavitveField;
            }
            set {
                this.razlogRazveljavitveField = value;
            }
        }
        
        public string IdBPIRazveljavitelja {
            get {
                return this.idBPIRazveljaviteljaField;
            }
            set {
                this.idBPIRazveljaviteljaField = value;
            }
        }
        
        public string NazivRazveljavitelja {
            get {
                return this.nazivRazveljaviteljaField;
            }
            set {
                this.nazivRazveljaviteljaField = value;
            }
        }
        
        public string IdBPIInstitucijaRazveljavitelja {
            get {
                return this.idBPIInstitucijaRazveljaviteljaField;
            }
            set {
                this.idBPIInstitucijaRazveljaviteljaField = value;
            }
        }
        
        public string NazivInstitucijeRazveljavitelja {
            get {
                return this.nazivInstitucijeRazveljaviteljaField;
            }
            set {
                this.nazivInstitucijeRazveljaviteljaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
namespace TALRITIX.eHealth.IK.QueryService {
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class PrescriptionInfo {
        
        private string cdaField;
        
        private MetadataType[] prescriptionMetadataField;
        
        private string cdaSignatureField;
        
        public string cda {
            get {
                return this.cdaField;
            }
            set {
                this.cdaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("prescription", IsNullable=false)]
        public MetadataType[] PrescriptionMetadata {
            get {
                return this.prescriptionMetadataField;
            }
            set {
                this.prescriptionMetadataField = value;
            }
        }
        
        public string cdaSignature {
            get {
                return this.cdaSignatureField;
            }
            set {
                this.cdaSignatureField = value;
            }
        }
    }
}
namespace TALRITIX.eHealth.IK.auditLogQueryService {
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class auditItemType {
        
        private string doctor_pharm_idField;
        
        private string institution_idField;
        
        private System.DateTime timeField;
        
        private auditItemTypeOperation operationField;
        
        private string messageField;
        
        public string doctor_pharm_id {
            get {
                return this.doctor_pharm_idField;
            }
            set {
                this.doctor_pharm_idField = value;
            }
        }
        
        public string institution_id {
            get {
                return this.institution_idField;
            }
            set {
                this.institution_idField = value;
            }
        }
        
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        public auditItemTypeOperation operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
        
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
}
namespace TALRITIX.eHealth.IK {
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class pingResponseType {
        
        private string returnField;
        
        public string @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class pingType {
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class WarningType {
        
        private string faultcodeField;
        
        private WarningTypeFaulttype faulttypeField;
        
        private object medicineidField;
        
        private string faultstringField;
        
        public string faultcode {
            get {
                return this.faultcodeField;
            }
            set {
                this.faultcodeField = value;
            }
        }
        
        public WarningTypeFaulttype faulttype {
            get {
                return this.faulttypeField;
            }
            set {
                this.faulttypeField = value;
            }
        }
        
        public object medicineid {
            get {
                return this.medicineidField;
            }
            set {
                this.medicineidField = value;
            }
        }
        
        public string faultstring {
            get {
                return this.faultstringField;
            }
            set {
                this.faultstringField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class CDAWrapper {
        
        private string cdadocumentField;
        
        private WarningType[] warningField;
        
        public string cdadocument {
            get {
                return this.cdadocumentField;
            }
            set {
                this.cdadocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warning")]
        public WarningType[] warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public class DocWithSignatureParamsType {
        
        private string cdaDocumentField;
        
        private byte[] signatureField;
        
        public string cdaDocument {
            get {
                return this.cdaDocumentField;
            }
            set {
                this.cdaDocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
    }
}
