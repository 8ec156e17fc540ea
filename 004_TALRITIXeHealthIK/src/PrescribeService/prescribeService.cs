namespace TALRITIX.eHealth.IK.PrescribeService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="prescribeBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public class prescribeService : System.Web.Services.Protocols.SoapHttpClientProtocol, TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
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
        public prescribeService(TALRITIX.eHealth.IK.VarnostnaShema.IVarnostnaShema varnostnaShema)
        {
            this.Url = TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlPredpis;
            this.securityTokenHeader = new TALRITIX.eHealth.IK.Services.SecurityToken();
            varnostnaShema.OnAuthenticated += new TALRITIX.eHealth.IK.VarnostnaShema.VarnostnaShema.Authenticated(this.VarnostnaShema_OnAuthenticated);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#preparePrescriptionOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("preparePrescriptionResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public TALRITIX.eHealth.IK.CDAWrapper preparePrescriptionOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string preparePrescriptionRequest) {
            object[] results = this.Invoke("preparePrescriptionOperation", new object[] {
                        preparePrescriptionRequest});
            return ((TALRITIX.eHealth.IK.CDAWrapper)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#prescribeWithSignatureOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("prescribeResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string prescribeWithSignatureOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType prescribeWithSignatureRequest) {
            object[] results = this.Invoke("prescribeWithSignatureOperation", new object[] {
                        prescribeWithSignatureRequest});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#cancelPrescriptionOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("cancelPrescriptionResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string cancelPrescriptionOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType cancelPrescriptionRequest) {
            object[] results = this.Invoke("cancelPrescriptionOperation", new object[] {
                        cancelPrescriptionRequest});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#rejectPrescriptionOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("rejectPrescriptionResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string rejectPrescriptionOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType rejectPrescriptionRequest) {
            object[] results = this.Invoke("rejectPrescriptionOperation", new object[] {
                        rejectPrescriptionRequest});
            return ((string)(results[0]));
        }
    }
}

namespace TALRITIX.eHealth.IK {
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.mz.gov.si/eprescription")]
    public enum WarningTypeFaulttype {
        
        E,
        
        W,
    }
}
