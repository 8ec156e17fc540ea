namespace TALRITIX.eHealth.IK.conversationService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Net;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using TALRITIX.eHealth.IK.Services;
    using TALRITIX.eHealth.IK.Helpers;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="conversationBinding", Namespace="http://www.mz.gov.si/eprescription")]
    public partial class conversationService : System.Web.Services.Protocols.SoapHttpClientProtocol, TALRITIX.eHealth.IK.Services.ISecurityHeader<SecurityToken>, IConnectionInitializer {
        private SecurityToken securityTokenHeader;
        private XmlWriterSpy writer;

        public SecurityToken SecurityTokenHeader {
            get {
                return this.securityTokenHeader;
            }
            set {
                this.securityTokenHeader = value;
            }
        }

        public void InitConnection(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Net.CookieContainer cookieContainer)
        {
            Log.Debug("Entering method (auditLogQueryService)...");
            ClientCertificates.Clear();
            if (null != certificate)
            {
                ClientCertificates.Add(certificate);
            }

            CookieContainer = cookieContainer;
        }

        private System.Threading.SendOrPostCallback newConversationOperationCompleted;
        private System.Threading.SendOrPostCallback searchConversationsOperationCompleted;
        private System.Threading.SendOrPostCallback searchSystemMessagesOperationCompleted;
        private System.Threading.SendOrPostCallback markSystemMessagesAsReadOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest r = base.GetWebRequest(uri);

            Log.Debug("URI = " + uri.AbsoluteUri);

            ServicePoint sp1 = System.Net.ServicePointManager.FindServicePoint(uri);
            if (null != sp1)
            {
                Log.Debug("SP1.HC = " + sp1.GetHashCode().ToString());
            }

            Log.Debug("SP1.HC = " + (r as HttpWebRequest).ServicePoint.GetHashCode().ToString());
            Log.Debug("SPM.MSPIT = " + System.Net.ServicePointManager.MaxServicePointIdleTime.ToString());
            Log.Debug("SP.MIT = " + (r as HttpWebRequest).ServicePoint.MaxIdleTime.ToString());
            Log.Debug("SP.CLT = " + (r as HttpWebRequest).ServicePoint.ConnectionLeaseTimeout.ToString());
            Log.Debug("REQ.KA = " + (r as HttpWebRequest).KeepAlive.ToString());
            Log.Debug("SP.E1C = " + (r as HttpWebRequest).ServicePoint.Expect100Continue.ToString());

            (r as HttpWebRequest).ServicePoint.MaxIdleTime = 14400 * 1000; // ms
            (r as HttpWebRequest).KeepAlive = true;
            (r as HttpWebRequest).ServicePoint.SetTcpKeepAlive(true, 180 * 1000, 180 * 1000); // Keep-Alive after 3min (Default: 2h)

            return r;
        }

        private void VarnostnaShema_OnAuthenticated(IK.Model.Application application, System.Security.SecureString samlTokenSignature, string samlTokenWOSignature, string idBPI, string idBPIOrganization,
                                                    string organizationName, string connectionGroupName) {
            if (application == IK.Model.Application.ERecepti) {
                securityTokenHeader.TokenSignature = samlTokenSignature;
                securityTokenHeader.TokenWithoutSignature = samlTokenWOSignature;
                securityTokenHeader.IdBPI = idBPI;
                securityTokenHeader.IdBPIOrganization = idBPIOrganization;
                securityTokenHeader.OrganizationName = organizationName;
                ConnectionGroupName = connectionGroupName;
            }
        }

        public conversationService(TALRITIX.eHealth.IK.VarnostnaShema.IVarnostnaShema varnostnaShema) {
            Url = TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlSporocila;
            if ((IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
            this.securityTokenHeader = new SecurityToken();
            varnostnaShema.OnAuthenticated += VarnostnaShema_OnAuthenticated;
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (IsLocalFileSystemWebService(value) == false))) {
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
        
        public event newConversationCompletedEventHandler newConversationCompleted;
        
        public event searchConversationsCompletedEventHandler searchConversationsCompleted;
        
        public event searchSystemMessagesCompletedEventHandler searchSystemMessagesCompleted;
        
        public event markSystemMessagesAsReadCompletedEventHandler markSystemMessagesAsReadCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#newConversation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("conversationResponse", Namespace="http://www.mz.gov.si/eprescription")]
        public string newConversation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] ConversationRequestType conversationRequest) {
            object[] results = this.Invoke("newConversation", new object[] {
                        conversationRequest});
            return ((string)(results[0]));
        }
        
        public void newConversationAsync(ConversationRequestType conversationRequest) {
            this.newConversationAsync(conversationRequest, null);
        }
        
        public void newConversationAsync(ConversationRequestType conversationRequest, object userState) {
            if ((this.newConversationOperationCompleted == null)) {
                this.newConversationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnnewConversationOperationCompleted);
            }
            this.InvokeAsync("newConversation", new object[] {
                        conversationRequest}, this.newConversationOperationCompleted, userState);
        }
        
        private void OnnewConversationOperationCompleted(object arg) {
            if ((this.newConversationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.newConversationCompleted(this, new newConversationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#searchConversationsConversation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("conversationSearchResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("ConversationRecords", IsNullable=false)]
        public ConversationRecordType[] searchConversations([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] ConversationSearchType conversationSearchRequest) {
            object[] results = this.Invoke("searchConversations", new object[] {
                        conversationSearchRequest});
            return ((ConversationRecordType[])(results[0]));
        }
        
        public void searchConversationsAsync(ConversationSearchType conversationSearchRequest) {
            this.searchConversationsAsync(conversationSearchRequest, null);
        }
        
        public void searchConversationsAsync(ConversationSearchType conversationSearchRequest, object userState) {
            if ((this.searchConversationsOperationCompleted == null)) {
                this.searchConversationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchConversationsOperationCompleted);
            }
            this.InvokeAsync("searchConversations", new object[] {
                        conversationSearchRequest}, this.searchConversationsOperationCompleted, userState);
        }
        
        private void OnsearchConversationsOperationCompleted(object arg) {
            if ((this.searchConversationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchConversationsCompleted(this, new searchConversationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#searchSystemMessages", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("systemMessagesSearchResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("SystemMessageRecords", IsNullable=false)]
        public SystemMessageRecordType[] searchSystemMessages([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] SystemMessagesSearchType systemMessagesSearchRequest) {
            object[] results = this.Invoke("searchSystemMessages", new object[] {
                        systemMessagesSearchRequest});
            return ((SystemMessageRecordType[])(results[0]));
        }
        
        public void searchSystemMessagesAsync(SystemMessagesSearchType systemMessagesSearchRequest) {
            this.searchSystemMessagesAsync(systemMessagesSearchRequest, null);
        }
        
        public void searchSystemMessagesAsync(SystemMessagesSearchType systemMessagesSearchRequest, object userState) {
            if ((this.searchSystemMessagesOperationCompleted == null)) {
                this.searchSystemMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchSystemMessagesOperationCompleted);
            }
            this.InvokeAsync("searchSystemMessages", new object[] {
                        systemMessagesSearchRequest}, this.searchSystemMessagesOperationCompleted, userState);
        }
        
        private void OnsearchSystemMessagesOperationCompleted(object arg) {
            if ((this.searchSystemMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchSystemMessagesCompleted(this, new searchSystemMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mz.gov.si/eprescription#markSystemMessages", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("systemMessagesSearchResponse", Namespace="http://www.mz.gov.si/eprescription")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("SystemMessageRecords", IsNullable=false)]
        public SystemMessageRecordType[] markSystemMessagesAsRead([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.mz.gov.si/eprescription")] SystemMessagesSearchType systemMessagesSearchRequest) {
            object[] results = this.Invoke("markSystemMessagesAsRead", new object[] {
                        systemMessagesSearchRequest});
            return ((SystemMessageRecordType[])(results[0]));
        }
        
        public void markSystemMessagesAsReadAsync(SystemMessagesSearchType systemMessagesSearchRequest) {
            this.markSystemMessagesAsReadAsync(systemMessagesSearchRequest, null);
        }
        
        public void markSystemMessagesAsReadAsync(SystemMessagesSearchType systemMessagesSearchRequest, object userState) {
            if ((this.markSystemMessagesAsReadOperationCompleted == null)) {
                this.markSystemMessagesAsReadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmarkSystemMessagesAsReadOperationCompleted);
            }
            this.InvokeAsync("markSystemMessagesAsRead", new object[] {
                        systemMessagesSearchRequest}, this.markSystemMessagesAsReadOperationCompleted, userState);
        }
        
        private void OnmarkSystemMessagesAsReadOperationCompleted(object arg) {
            if ((this.markSystemMessagesAsReadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.markSystemMessagesAsReadCompleted(this, new markSystemMessagesAsReadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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

        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class SystemMessageRecordType {
        
        private string sporociloField;
        
        private string bpiOsebaField;
        
        private string imeOsebaField;
        
        private string bpiOrganizacijaField;
        
        private string imeOrganizacijaField;
        
        private System.DateTime datumField;
        
        private System.DateTime datumInCasField;
        
        private bool datumInCasFieldSpecified;
        
        private string idPredpisaField;
        
        private string idPacientaField;
        
        private string imePacientField;
        
        private SystemMessageRecordTypeFlag flagField;
        
        private bool flagFieldSpecified;
        
        public string sporocilo {
            get {
                return this.sporociloField;
            }
            set {
                this.sporociloField = value;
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
        
        public string imeOseba {
            get {
                return this.imeOsebaField;
            }
            set {
                this.imeOsebaField = value;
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
        
        public string imeOrganizacija {
            get {
                return this.imeOrganizacijaField;
            }
            set {
                this.imeOrganizacijaField = value;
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
        
        public System.DateTime datumInCas {
            get {
                return this.datumInCasField;
            }
            set {
                this.datumInCasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datumInCasSpecified {
            get {
                return this.datumInCasFieldSpecified;
            }
            set {
                this.datumInCasFieldSpecified = value;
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
        
        public string idPacienta {
            get {
                return this.idPacientaField;
            }
            set {
                this.idPacientaField = value;
            }
        }
        
        public string imePacient {
            get {
                return this.imePacientField;
            }
            set {
                this.imePacientField = value;
            }
        }
        
        public SystemMessageRecordTypeFlag flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flagSpecified {
            get {
                return this.flagFieldSpecified;
            }
            set {
                this.flagFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class SystemMessagesSearchType {
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class ConversationRecordType {
        
        private string sporociloField;
        
        private string bpiOsebaField;
        
        private string imeOsebaField;
        
        private string bpiOrganizacijaField;
        
        private string imeOrganizacijaField;
        
        private System.DateTime datumField;
        
        private System.DateTime datumInCasField;
        
        private bool datumInCasFieldSpecified;
        
        private string idPredpisaField;
        
        private string idPacientaField;
        
        private string imePacientField;
        
        private ConversationRecordTypeFlag flagField;
        
        private bool flagFieldSpecified;
        
        public string sporocilo {
            get {
                return this.sporociloField;
            }
            set {
                this.sporociloField = value;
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
        
        public string imeOseba {
            get {
                return this.imeOsebaField;
            }
            set {
                this.imeOsebaField = value;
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
        
        public string imeOrganizacija {
            get {
                return this.imeOrganizacijaField;
            }
            set {
                this.imeOrganizacijaField = value;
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
        
        public System.DateTime datumInCas {
            get {
                return this.datumInCasField;
            }
            set {
                this.datumInCasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool datumInCasSpecified {
            get {
                return this.datumInCasFieldSpecified;
            }
            set {
                this.datumInCasFieldSpecified = value;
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
        
        public string idPacienta {
            get {
                return this.idPacientaField;
            }
            set {
                this.idPacientaField = value;
            }
        }
        
        public string imePacient {
            get {
                return this.imePacientField;
            }
            set {
                this.imePacientField = value;
            }
        }
        
        public ConversationRecordTypeFlag flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flagSpecified {
            get {
                return this.flagFieldSpecified;
            }
            set {
                this.flagFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class ConversationSearchType {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mz.gov.si/eprescription")]
    public partial class ConversationRequestType {
        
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
