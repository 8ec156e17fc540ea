using TALRITIX.eHealth.IK.auditLogQueryService;
using TALRITIX.eHealth.IK.conversationService;
using TALRITIX.eHealth.IK.QueryService;

namespace TALRITIX.eHealth.IK.DispenseService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="dispenseBinding", Namespace="http://www.mz.gov.si/eprescription")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AuditQueryBPIRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SystemMessagesSearchType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConversationSearchType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConversationRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PrescriptionInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(pingResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(pingType))]
    public class dispenseService : System.Web.Services.Protocols.SoapHttpClientProtocol, TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        private TALRITIX.eHealth.IK.Services.SecurityToken securityTokenHeader;
        private TALRITIX.eHealth.IK.Helpers.XmlWriterSpy writer;
        
        private System.Threading.SendOrPostCallback dispenseOperationOperationCompleted;
        
        private System.Threading.SendOrPostCallback prepareDispenseOperationOperationCompleted;
        
        private System.Threading.SendOrPostCallback nextDispenseIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback dispenseWithSignatureOperationOperationCompleted;
        
        private System.Threading.SendOrPostCallback cancelDispenseOperationOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public TALRITIX.eHealth.IK.Services.SecurityToken SecurityTokenHeader {
            get {
                return this.securityTokenHeader;
            }
            set {
                this.securityTokenHeader = value;
            }
        }

        // [EXTENSION specific to webservice]
        private static readonly log4net.ILog Log =
            Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // [EXTENSION specific to webservice]
        public void InitConnection(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Net.CookieContainer cookieContainer)
        {
            Log.Debug("Entering method (dispenseService)...");

            this.ClientCertificates.Clear();

            if (certificate != null)
                this.ClientCertificates.Add(certificate);

            this.CookieContainer = cookieContainer;
        }

        // [EXTENSION specific to webservice]
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest webRequest =
                base.GetWebRequest(uri);

            Log.Debug("URI = " + uri.AbsoluteUri);

            System.Net.ServicePoint sp =
                System.Net.ServicePointManager.FindServicePoint(uri);

            if (sp != null)
            {
                Log.Debug("SP1.HC = " + sp.GetHashCode().ToString());
            }

            Log.Debug("SP1.HC = " + ((System.Net.HttpWebRequest) webRequest).ServicePoint.GetHashCode().ToString());
            Log.Debug("SPM.MSPIT = " + System.Net.ServicePointManager.MaxServicePointIdleTime.ToString());
            Log.Debug("SP.MIT = " + ((System.Net.HttpWebRequest) webRequest).ServicePoint.MaxIdleTime.ToString());
            Log.Debug("SP.CLT = " + ((System.Net.HttpWebRequest) webRequest).ServicePoint.ConnectionLeaseTimeout.ToString());
            Log.Debug("REQ.KA = " + ((System.Net.HttpWebRequest) webRequest).KeepAlive.ToString());
            Log.Debug("SP.E1C = " + ((System.Net.HttpWebRequest) webRequest).ServicePoint.Expect100Continue.ToString());

            ((System.Net.HttpWebRequest)webRequest).ServicePoint.MaxIdleTime = 4 * 60 * 60 * 1000;
            ((System.Net.HttpWebRequest)webRequest).KeepAlive = true;

            ((System.Net.HttpWebRequest)webRequest).ServicePoint.SetTcpKeepAlive(true, 3 * 60 * 1000, 3 * 60 * 1000);

            return webRequest;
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
        public dispenseService(TALRITIX.eHealth.IK.VarnostnaShema.IVarnostnaShema varnostnaShema)
        {
            this.Url = TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlIzdaja;
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }

            // Initialize security token header.
            this.securityTokenHeader = new TALRITIX.eHealth.IK.Services.SecurityToken();
            // [EXTENSION specific to webservice]
            varnostnaShema.OnAuthenticated += new TALRITIX.eHealth.IK.VarnostnaShema.VarnostnaShema.Authenticated(this.VarnostnaShema_OnAuthenticated);
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event prepareDispenseOperationCompletedEventHandler prepareDispenseOperationCompleted;
        
        public event nextDispenseIdCompletedEventHandler nextDispenseIdCompleted;

        public event dispenseWithSignatureOperationCompletedEventHandler dispenseWithSignatureOperationCompleted;
        
        public event cancelDispenseOperationCompletedEventHandler cancelDispenseOperationCompleted;

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#prepareDispenseOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("prepareDispenseResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public TALRITIX.eHealth.IK.CDAWrapper prepareDispenseOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string prepareDispenseRequest) {
            object[] results = this.Invoke("prepareDispenseOperation", new object[] {
                        prepareDispenseRequest});
            return ((TALRITIX.eHealth.IK.CDAWrapper)(results[0]));
        }
        
        public void prepareDispenseOperationAsync(string prepareDispenseRequest) {
            this.prepareDispenseOperationAsync(prepareDispenseRequest, null);
        }
        
        public void prepareDispenseOperationAsync(string prepareDispenseRequest, object userState) {
            if ((this.prepareDispenseOperationOperationCompleted == null)) {
                this.prepareDispenseOperationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprepareDispenseOperationOperationCompleted);
            }
            this.InvokeAsync("prepareDispenseOperation", new object[] {
                        prepareDispenseRequest}, this.prepareDispenseOperationOperationCompleted, userState);
        }
        
        private void OnprepareDispenseOperationOperationCompleted(object arg) {
            if ((this.prepareDispenseOperationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.prepareDispenseOperationCompleted(this, new prepareDispenseOperationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#nextDispenseId", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("nextIdResponseElement", Namespace="http://www.mz.gov.si/eprescription")]
        public string nextDispenseId([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] string nextIdRequestElement) {
            object[] results = this.Invoke("nextDispenseId", new object[] {
                        nextIdRequestElement});
            return ((string)(results[0]));
        }

        public void nextDispenseIdAsync(string nextIdRequestElement) {
            this.nextDispenseIdAsync(nextIdRequestElement, null);
        }

        public void nextDispenseIdAsync(string nextIdRequestElement, object userState) {
            if ((this.nextDispenseIdOperationCompleted == null)) {
                this.nextDispenseIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnnextDispenseIdOperationCompleted);
            }
            this.InvokeAsync("nextDispenseId", new object[] {
                        nextIdRequestElement}, this.nextDispenseIdOperationCompleted, userState);
        }

        private void OnnextDispenseIdOperationCompleted(object arg) {
            if ((this.nextDispenseIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.nextDispenseIdCompleted(this, new nextDispenseIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#dispenseWithSignatureOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("dispenseResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string dispenseWithSignatureOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest) {
            object[] results = this.Invoke("dispenseWithSignatureOperation", new object[] {
                        dispenseWithSignatureRequest});
            return ((string)(results[0]));
        }
        
        public void dispenseWithSignatureOperationAsync(TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest) {
            this.dispenseWithSignatureOperationAsync(dispenseWithSignatureRequest, null);
        }
        
        public void dispenseWithSignatureOperationAsync(TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest, object userState) {
            if ((this.dispenseWithSignatureOperationOperationCompleted == null)) {
                this.dispenseWithSignatureOperationOperationCompleted = new System.Threading.SendOrPostCallback(this.OndispenseWithSignatureOperationOperationCompleted);
            }
            this.InvokeAsync("dispenseWithSignatureOperation", new object[] {
                        dispenseWithSignatureRequest}, this.dispenseWithSignatureOperationOperationCompleted, userState);
        }
        
        private void OndispenseWithSignatureOperationOperationCompleted(object arg) {
            if ((this.dispenseWithSignatureOperationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dispenseWithSignatureOperationCompleted(this, new dispenseWithSignatureOperationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#cancelDispenseOperation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("dispenseResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string cancelDispenseOperation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest) {
            object[] results = this.Invoke("cancelDispenseOperation", new object[] {
                        dispenseWithSignatureRequest});
            return ((string)(results[0]));
        }
        
        public void cancelDispenseOperationAsync(TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest) {
            this.cancelDispenseOperationAsync(dispenseWithSignatureRequest, null);
        }
        
        public void cancelDispenseOperationAsync(TALRITIX.eHealth.IK.DocWithSignatureParamsType dispenseWithSignatureRequest, object userState) {
            if ((this.cancelDispenseOperationOperationCompleted == null)) {
                this.cancelDispenseOperationOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelDispenseOperationOperationCompleted);
            }
            this.InvokeAsync("cancelDispenseOperation", new object[] {
                        dispenseWithSignatureRequest}, this.cancelDispenseOperationOperationCompleted, userState);
        }
        
        private void OncancelDispenseOperationOperationCompleted(object arg) {
            if ((this.cancelDispenseOperationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelDispenseOperationCompleted(this, new cancelDispenseOperationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
