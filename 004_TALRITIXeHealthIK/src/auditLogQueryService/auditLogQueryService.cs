namespace TALRITIX.eHealth.IK.auditLogQueryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="auditLogQueryBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public class auditLogQueryService : System.Web.Services.Protocols.SoapHttpClientProtocol, TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        private TALRITIX.eHealth.IK.Services.SecurityToken securityTokenHeader;
        
        public TALRITIX.eHealth.IK.Services.SecurityToken SecurityTokenHeader {
            get {
                return this.securityTokenHeader;
            }
            set {
                this.securityTokenHeader = value;
            }
        }

        // [EXTENSION specific to webservice]
        public void InitConnection(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Net.CookieContainer cookieContainer)
        {
            this.ClientCertificates.Clear();

            if (certificate != null)
                this.ClientCertificates.Add(certificate);

            this.CookieContainer = cookieContainer;
        }

        // [EXTENSION specific to webservice]
        private void VarnostnaShema_OnAuthenticated(TALRITIX.eHealth.IK.Model.Application application, System.Security.SecureString samlTokenSignature, string samlTokenWOSignature, string idBPI, string idBPIOrganization, string organizationName, string connectionGroupName)
        {
            if (application == TALRITIX.eHealth.IK.Model.Application.ERecepti)
            {
                this.securityTokenHeader.TokenSignature = samlTokenSignature;
                this.securityTokenHeader.TokenWithoutSignature = samlTokenWOSignature;
                this.securityTokenHeader.IdBPI = idBPI;
                this.securityTokenHeader.IdBPIOrganization = idBPIOrganization;
                this.securityTokenHeader.OrganizationName = organizationName;

                this.ConnectionGroupName = connectionGroupName;
            }
        }

        // [EXTENSION specific to webservice]
        public auditLogQueryService(TALRITIX.eHealth.IK.VarnostnaShema.IVarnostnaShema varnostnaShema)
        {
            this.Url = TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlAudit;
            this.securityTokenHeader = new TALRITIX.eHealth.IK.Services.SecurityToken();
            varnostnaShema.OnAuthenticated += new TALRITIX.eHealth.IK.VarnostnaShema.VarnostnaShema.Authenticated(this.VarnostnaShema_OnAuthenticated);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryAuditLogForPatient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("auditQueryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("auditItem", IsNullable=false)]
        public auditItemType[] queryAuditLogForPatient([System.Xml.Serialization.XmlElementAttribute("auditQueryRequest", Namespace="http://www.mz.gov.si/eprescription")] string auditQueryRequest) {
            object[] results = this.Invoke("queryAuditLogForPatient", new object[] {
                        auditQueryRequest});
            return ((auditItemType[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryAuditLogForBpi", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("auditQueryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("auditItem", IsNullable=false)]
        public auditItemType[] queryAuditLogForBpi([System.Xml.Serialization.XmlElementAttribute("auditQueryBPIRequest", Namespace="http://www.mz.gov.si/eprescription")] AuditQueryBPIRequestType auditQueryBPIRequest) {
            object[] results = this.Invoke("queryAuditLogForBpi", new object[] {
                        auditQueryBPIRequest});
            return ((auditItemType[])(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class AuditQueryBPIRequestType {
        
        private string patientIdField;
        
        private string bpiInstitucijeField;
        
        private string bpiIzvajalcaField;
        
        private System.DateTime datumOdField;
        
        private bool datumOdFieldSpecified;
        
        private System.DateTime datumDoField;
        
        private bool datumDoFieldSpecified;
        
        public string patientId {
            get {
                return this.patientIdField;
            }
            set {
                this.patientIdField = value;
            }
        }
        
        public string bpiInstitucije {
            get {
                return this.bpiInstitucijeField;
            }
            set {
                this.bpiInstitucijeField = value;
            }
        }
        
        public string bpiIzvajalca {
            get {
                return this.bpiIzvajalcaField;
            }
            set {
                this.bpiIzvajalcaField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.mz.gov.si/eprescription")]
    public enum auditItemTypeOperation {
        
        PRESCRIBE,
        
        PRESCRIBE_CANCEL,
        
        PRESCRIBE_REJECT,
        
        DISPENSE,
        
        DISPENSE_CANCEL,
        
        QUERY,
    }
}
