namespace TALRITIX.eHealth.IK.QueryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="queryBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public class queryService : System.Web.Services.Protocols.SoapHttpClientProtocol, TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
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
        public queryService(TALRITIX.eHealth.IK.VarnostnaShema.IVarnostnaShema varnostnaShema)
        {
            this.Url = TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe;
            this.securityTokenHeader = new TALRITIX.eHealth.IK.Services.SecurityToken();
            varnostnaShema.OnAuthenticated += new TALRITIX.eHealth.IK.VarnostnaShema.VarnostnaShema.Authenticated(this.VarnostnaShema_OnAuthenticated);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryPrescriptionById", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public PrescriptionInfo queryPrescriptionById([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest) {
            object[] results = this.Invoke("queryPrescriptionById", new object[] {
                        queryRequest});
            return ((PrescriptionInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryPrescriptionByGeneratedId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public PrescriptionInfo queryPrescriptionByGeneratedId([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest) {
            object[] results = this.Invoke("queryPrescriptionByGeneratedId", new object[] {
                        queryRequest});
            return ((PrescriptionInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryDispenseById", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public PrescriptionInfo queryDispenseById([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest) {
            object[] results = this.Invoke("queryDispenseById", new object[] {
                        queryRequest});
            return ((PrescriptionInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryDispenseByItemId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public PrescriptionInfo queryDispenseByItemId([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest) {
            object[] results = this.Invoke("queryDispenseByItemId", new object[] {
                        queryRequest});
            return ((PrescriptionInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#queryPrescriptionByItemId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public PrescriptionInfo queryPrescriptionByItemId([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest) {
            object[] results = this.Invoke("queryPrescriptionByItemId", new object[] {
                        queryRequest});
            return ((PrescriptionInfo)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#customQuery", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("customQueryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string customQuery([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest) {
            object[] results = this.Invoke("customQuery", new object[] {
                        queryRequest});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#customQueryExtended", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("customQueryResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string customQueryExtended([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string queryRequest) {
            object[] results = this.Invoke("customQueryExtended", new object[] {
                        queryRequest});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#ping", RequestNamespace="http://www.mz.gov.si/eprescription", ResponseNamespace="http://www.mz.gov.si/eprescription", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ping() {
            object[] results = this.Invoke("ping", new object[0]);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#cbzData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("cbzDataResp", Namespace="http://www.mz.gov.si/eprescription")]
        public string cbzData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string cbzDataReq) {
            object[] results = this.Invoke("cbzData", new object[] {
                        cbzDataReq});
            return ((string)(results[0]));
        }
    }
}
