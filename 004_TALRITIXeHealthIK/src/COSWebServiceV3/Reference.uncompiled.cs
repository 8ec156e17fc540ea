#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.COSWebServiceV3 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CosWebServicePublicV3Soap", Namespace="http://IN2.Ordering.org/")]
    public class CosWebServicePublicV3 : System.Web.Services.Protocols.SoapHttpClientProtocol, TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.eNarocanje.SecurityTokenCosV3>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {

        private TALRITIX.eHealth.IK.Services.eNarocanje.SecurityTokenCosV3 securityTokenHeader;

        private TALRITIX.eHealth.IK.Helpers.XmlWriterSpy writer;
        
        private System.Threading.SendOrPostCallback RegisterConcessionerOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterProceduresForConcessionerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAEUCandidatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppointmentRealisationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelAppointmentRealisationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralChangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGuidelineForProcedureOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelAdmissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFreeSlotForProcedureCOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAppointmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAppointmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelAppointmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralPdfOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppointmentPDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewReferralIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitCrossborderSlotOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralTimelineOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAdmissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralAttachmentListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppointmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppointmentsForPatientOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrereservationForProcedureCOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback BookReservationCOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelReservationCOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloseTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTasksListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUrgencyTypeCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePatientContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReferralValidityOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppointmentsForReorderingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotificationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReferralTerminationWarningOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReferralTerminationOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
                
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <remarks/>
        public TALRITIX.eHealth.IK.Services.eNarocanje.SecurityTokenCosV3 SecurityTokenHeader {
            get {
                return this.securityTokenHeader;
            }
            set {
                this.securityTokenHeader = value;
            }
        }

        /// <remarks>
        /// 
        /// Initializes Service connection and must be called prior to any operation call.
        /// 
        /// </remarks>
        public void InitConnection(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Net.CookieContainer cookieContainer)
        {
            Log.Debug("Entering method (CosWebServicePublicV3)...");
            this.ClientCertificates.Clear();
            if (certificate != null)
            {
                this.ClientCertificates.Add(certificate);
            }
            this.CookieContainer = cookieContainer;
        }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);

            Log.Debug("URI = " + uri.AbsoluteUri);
            var sp = System.Net.ServicePointManager.FindServicePoint(uri);
            if (sp != null ) { Log.Debug("SP1.HC = " + sp.GetHashCode()); }

            Log.Debug("SP1.HC = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.GetHashCode());
            Log.Debug("SPM.MSPIT = " + System.Net.ServicePointManager.MaxServicePointIdleTime);
            Log.Debug("SP.MIT = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.MaxIdleTime);
            Log.Debug("SP.CLT = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.ConnectionLeaseTimeout);
            Log.Debug("REQ.KA = " + (webRequest as System.Net.HttpWebRequest).KeepAlive);
            Log.Debug("SP.E1C = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.Expect100Continue);
            (webRequest as System.Net.HttpWebRequest).ServicePoint.MaxIdleTime = (int)TimeSpan.FromHours(4).TotalMilliseconds;
            (webRequest as System.Net.HttpWebRequest).KeepAlive = (bool)true;
            (webRequest as System.Net.HttpWebRequest).ServicePoint.SetTcpKeepAlive(true, 3 * 60 * 1000, 3 * 60 * 1000); // 3 min

            return webRequest;
        }

        void VarnostnaShema_OnAuthenticated(TALRITIX.eHealth.IK.Model.Application application, System.Security.SecureString samlTokenSignature, string samlTokenWOSignature, string idBPI, string idBPIOrganization, string organizationName, string connectionGroupName)
        {
            if (application == TALRITIX.eHealth.IK.Model.Application.ENarocanje)
            {
                securityTokenHeader.TokenSignature = samlTokenSignature;
                securityTokenHeader.TokenWithoutSignature = samlTokenWOSignature;
                securityTokenHeader.IdBPI = idBPI;
                securityTokenHeader.IdBPIOrganization = idBPIOrganization;
                securityTokenHeader.OrganizationName = organizationName;
                this.ConnectionGroupName = connectionGroupName;
            }
        }

        public CosWebServicePublicV3(TALRITIX.eHealth.IK.VarnostnaShema.IVarnostnaShema varnostnaShema) {
            this.Url = TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaNapotnice.UrlNapotnice;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
            this.securityTokenHeader = new TALRITIX.eHealth.IK.Services.eNarocanje.SecurityTokenCosV3();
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
        
        /// <remarks/>
        public event RegisterConcessionerCompletedEventHandler RegisterConcessionerCompleted;
        
        /// <remarks/>
        public event RegisterProceduresForConcessionerCompletedEventHandler RegisterProceduresForConcessionerCompleted;
        
        /// <remarks/>
        public event GetAEUCandidatesCompletedEventHandler GetAEUCandidatesCompleted;
        
        /// <remarks/>
        public event AppointmentRealisationCompletedEventHandler AppointmentRealisationCompleted;
        
        /// <remarks/>
        public event CancelAppointmentRealisationCompletedEventHandler CancelAppointmentRealisationCompleted;
        
        /// <remarks/>
        public event GetReferralChangesCompletedEventHandler GetReferralChangesCompleted;
        
        /// <remarks/>
        public event GetGuidelineForProcedureCompletedEventHandler GetGuidelineForProcedureCompleted;
        
        /// <remarks/>
        public event CancelAdmissionCompletedEventHandler CancelAdmissionCompleted;
        
        /// <remarks/>
        public event SendMessageCompletedEventHandler SendMessageCompleted;
        
        /// <remarks/>
        public event GetFreeSlotForProcedureCOSCompletedEventHandler GetFreeSlotForProcedureCOSCompleted;
        
        /// <remarks/>
        public event CreateAppointmentsCompletedEventHandler CreateAppointmentsCompleted;
        
        /// <remarks/>
        public event UpdateAppointmentsCompletedEventHandler UpdateAppointmentsCompleted;
        
        /// <remarks/>
        public event CancelAppointmentsCompletedEventHandler CancelAppointmentsCompleted;
        
        /// <remarks/>
        public event CreateReferralAttachmentCompletedEventHandler CreateReferralAttachmentCompleted;
        
        /// <remarks/>
        public event GetReferralCompletedEventHandler GetReferralCompleted;
        
        /// <remarks/>
        public event GetReferralListCompletedEventHandler GetReferralListCompleted;
        
        /// <remarks/>
        public event GetReferralPdfCompletedEventHandler GetReferralPdfCompleted;
        
        /// <remarks/>
        public event GetAppointmentPDFCompletedEventHandler GetAppointmentPDFCompleted;
        
        /// <remarks/>
        public event GetNewReferralIdCompletedEventHandler GetNewReferralIdCompleted;
        
        /// <remarks/>
        public event SubmitCrossborderSlotCompletedEventHandler SubmitCrossborderSlotCompleted;
        
        /// <remarks/>
        public event GetReferralTimelineCompletedEventHandler GetReferralTimelineCompleted;
        
        /// <remarks/>
        public event SubmitReferralCompletedEventHandler SubmitReferralCompleted;
        
        /// <remarks/>
        public event CreateAdmissionCompletedEventHandler CreateAdmissionCompleted;
        
        /// <remarks/>
        public event GetReferralAttachmentCompletedEventHandler GetReferralAttachmentCompleted;
        
        /// <remarks/>
        public event GetReferralAttachmentListCompletedEventHandler GetReferralAttachmentListCompleted;
        
        /// <remarks/>
        public event UpdateReferralAttachmentCompletedEventHandler UpdateReferralAttachmentCompleted;
        
        /// <remarks/>
        public event DeleteReferralAttachmentCompletedEventHandler DeleteReferralAttachmentCompleted;
        
        /// <remarks/>
        public event GetAppointmentCompletedEventHandler GetAppointmentCompleted;
        
        /// <remarks/>
        public event GetAppointmentsForPatientCompletedEventHandler GetAppointmentsForPatientCompleted;
        
        /// <remarks/>
        public event GetPrereservationForProcedureCOSCompletedEventHandler GetPrereservationForProcedureCOSCompleted;
        
        /// <remarks/>
        public event BookReservationCOSCompletedEventHandler BookReservationCOSCompleted;
        
        /// <remarks/>
        public event CancelReservationCOSCompletedEventHandler CancelReservationCOSCompleted;
        
        /// <remarks/>
        public event CreateTaskCompletedEventHandler CreateTaskCompleted;
        
        /// <remarks/>
        public event CloseTaskCompletedEventHandler CloseTaskCompleted;
        
        /// <remarks/>
        public event GetTasksListCompletedEventHandler GetTasksListCompleted;
        
        /// <remarks/>
        public event UpdateUrgencyTypeCodeCompletedEventHandler UpdateUrgencyTypeCodeCompleted;
        
        /// <remarks/>
        public event UpdatePatientContactCompletedEventHandler UpdatePatientContactCompleted;
        
        /// <remarks/>
        public event UpdateReferralValidityCompletedEventHandler UpdateReferralValidityCompleted;
        
        /// <remarks/>
        public event GetAppointmentsForReorderingCompletedEventHandler GetAppointmentsForReorderingCompleted;
        
        /// <remarks/>
        public event GetNotificationsCompletedEventHandler GetNotificationsCompleted;
        
        /// <remarks/>
        public event ReferralTerminationWarningCompletedEventHandler ReferralTerminationWarningCompleted;
        
        /// <remarks/>
        public event ReferralTerminationCompletedEventHandler ReferralTerminationCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/RegisterConcessioner", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterConcessioner(int version, string request) {
            object[] results = this.Invoke("RegisterConcessioner", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterConcessionerAsync(int version, string request) {
            this.RegisterConcessionerAsync(version, request, null);
        }
        
        /// <remarks/>
        public void RegisterConcessionerAsync(int version, string request, object userState) {
            if ((this.RegisterConcessionerOperationCompleted == null)) {
                this.RegisterConcessionerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterConcessionerOperationCompleted);
            }
            this.InvokeAsync("RegisterConcessioner", new object[] {
                        version,
                        request}, this.RegisterConcessionerOperationCompleted, userState);
        }
        
        private void OnRegisterConcessionerOperationCompleted(object arg) {
            if ((this.RegisterConcessionerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterConcessionerCompleted(this, new RegisterConcessionerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/RegisterProceduresForConcessioner", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterProceduresForConcessioner(int version, string request) {
            object[] results = this.Invoke("RegisterProceduresForConcessioner", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterProceduresForConcessionerAsync(int version, string request) {
            this.RegisterProceduresForConcessionerAsync(version, request, null);
        }
        
        /// <remarks/>
        public void RegisterProceduresForConcessionerAsync(int version, string request, object userState) {
            if ((this.RegisterProceduresForConcessionerOperationCompleted == null)) {
                this.RegisterProceduresForConcessionerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterProceduresForConcessionerOperationCompleted);
            }
            this.InvokeAsync("RegisterProceduresForConcessioner", new object[] {
                        version,
                        request}, this.RegisterProceduresForConcessionerOperationCompleted, userState);
        }
        
        private void OnRegisterProceduresForConcessionerOperationCompleted(object arg) {
            if ((this.RegisterProceduresForConcessionerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterProceduresForConcessionerCompleted(this, new RegisterProceduresForConcessionerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetAEUCandidates", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAEUCandidates(int version, string request) {
            object[] results = this.Invoke("GetAEUCandidates", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetAEUCandidatesAsync(int version, string request) {
            this.GetAEUCandidatesAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetAEUCandidatesAsync(int version, string request, object userState) {
            if ((this.GetAEUCandidatesOperationCompleted == null)) {
                this.GetAEUCandidatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAEUCandidatesOperationCompleted);
            }
            this.InvokeAsync("GetAEUCandidates", new object[] {
                        version,
                        request}, this.GetAEUCandidatesOperationCompleted, userState);
        }
        
        private void OnGetAEUCandidatesOperationCompleted(object arg) {
            if ((this.GetAEUCandidatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAEUCandidatesCompleted(this, new GetAEUCandidatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/AppointmentRealisation", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AppointmentRealisation(int version, string request) {
            object[] results = this.Invoke("AppointmentRealisation", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AppointmentRealisationAsync(int version, string request) {
            this.AppointmentRealisationAsync(version, request, null);
        }
        
        /// <remarks/>
        public void AppointmentRealisationAsync(int version, string request, object userState) {
            if ((this.AppointmentRealisationOperationCompleted == null)) {
                this.AppointmentRealisationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppointmentRealisationOperationCompleted);
            }
            this.InvokeAsync("AppointmentRealisation", new object[] {
                        version,
                        request}, this.AppointmentRealisationOperationCompleted, userState);
        }
        
        private void OnAppointmentRealisationOperationCompleted(object arg) {
            if ((this.AppointmentRealisationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppointmentRealisationCompleted(this, new AppointmentRealisationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CancelAppointmentRealisation", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelAppointmentRealisation(int version, string request) {
            object[] results = this.Invoke("CancelAppointmentRealisation", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CancelAppointmentRealisationAsync(int version, string request) {
            this.CancelAppointmentRealisationAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CancelAppointmentRealisationAsync(int version, string request, object userState) {
            if ((this.CancelAppointmentRealisationOperationCompleted == null)) {
                this.CancelAppointmentRealisationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelAppointmentRealisationOperationCompleted);
            }
            this.InvokeAsync("CancelAppointmentRealisation", new object[] {
                        version,
                        request}, this.CancelAppointmentRealisationOperationCompleted, userState);
        }
        
        private void OnCancelAppointmentRealisationOperationCompleted(object arg) {
            if ((this.CancelAppointmentRealisationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelAppointmentRealisationCompleted(this, new CancelAppointmentRealisationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetReferralChanges", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralChanges(int version, string request) {
            object[] results = this.Invoke("GetReferralChanges", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralChangesAsync(int version, string request) {
            this.GetReferralChangesAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetReferralChangesAsync(int version, string request, object userState) {
            if ((this.GetReferralChangesOperationCompleted == null)) {
                this.GetReferralChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralChangesOperationCompleted);
            }
            this.InvokeAsync("GetReferralChanges", new object[] {
                        version,
                        request}, this.GetReferralChangesOperationCompleted, userState);
        }
        
        private void OnGetReferralChangesOperationCompleted(object arg) {
            if ((this.GetReferralChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralChangesCompleted(this, new GetReferralChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetGuidelineForProcedure", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetGuidelineForProcedure(int version, string request) {
            object[] results = this.Invoke("GetGuidelineForProcedure", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetGuidelineForProcedureAsync(int version, string request) {
            this.GetGuidelineForProcedureAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetGuidelineForProcedureAsync(int version, string request, object userState) {
            if ((this.GetGuidelineForProcedureOperationCompleted == null)) {
                this.GetGuidelineForProcedureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGuidelineForProcedureOperationCompleted);
            }
            this.InvokeAsync("GetGuidelineForProcedure", new object[] {
                        version,
                        request}, this.GetGuidelineForProcedureOperationCompleted, userState);
        }
        
        private void OnGetGuidelineForProcedureOperationCompleted(object arg) {
            if ((this.GetGuidelineForProcedureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGuidelineForProcedureCompleted(this, new GetGuidelineForProcedureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CancelAdmission", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelAdmission(int version, string request) {
            object[] results = this.Invoke("CancelAdmission", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CancelAdmissionAsync(int version, string request) {
            this.CancelAdmissionAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CancelAdmissionAsync(int version, string request, object userState) {
            if ((this.CancelAdmissionOperationCompleted == null)) {
                this.CancelAdmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelAdmissionOperationCompleted);
            }
            this.InvokeAsync("CancelAdmission", new object[] {
                        version,
                        request}, this.CancelAdmissionOperationCompleted, userState);
        }
        
        private void OnCancelAdmissionOperationCompleted(object arg) {
            if ((this.CancelAdmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelAdmissionCompleted(this, new CancelAdmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/SendMessage", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendMessage(int version, string request) {
            object[] results = this.Invoke("SendMessage", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SendMessageAsync(int version, string request) {
            this.SendMessageAsync(version, request, null);
        }
        
        /// <remarks/>
        public void SendMessageAsync(int version, string request, object userState) {
            if ((this.SendMessageOperationCompleted == null)) {
                this.SendMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendMessageOperationCompleted);
            }
            this.InvokeAsync("SendMessage", new object[] {
                        version,
                        request}, this.SendMessageOperationCompleted, userState);
        }
        
        private void OnSendMessageOperationCompleted(object arg) {
            if ((this.SendMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendMessageCompleted(this, new SendMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetFreeSlotForProcedureCOS", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFreeSlotForProcedureCOS(int version, string request) {
            object[] results = this.Invoke("GetFreeSlotForProcedureCOS", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFreeSlotForProcedureCOSAsync(int version, string request) {
            this.GetFreeSlotForProcedureCOSAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetFreeSlotForProcedureCOSAsync(int version, string request, object userState) {
            if ((this.GetFreeSlotForProcedureCOSOperationCompleted == null)) {
                this.GetFreeSlotForProcedureCOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFreeSlotForProcedureCOSOperationCompleted);
            }
            this.InvokeAsync("GetFreeSlotForProcedureCOS", new object[] {
                        version,
                        request}, this.GetFreeSlotForProcedureCOSOperationCompleted, userState);
        }
        
        private void OnGetFreeSlotForProcedureCOSOperationCompleted(object arg) {
            if ((this.GetFreeSlotForProcedureCOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFreeSlotForProcedureCOSCompleted(this, new GetFreeSlotForProcedureCOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CreateAppointments", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateAppointments(int version, string request) {
            object[] results = this.Invoke("CreateAppointments", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateAppointmentsAsync(int version, string request) {
            this.CreateAppointmentsAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CreateAppointmentsAsync(int version, string request, object userState) {
            if ((this.CreateAppointmentsOperationCompleted == null)) {
                this.CreateAppointmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAppointmentsOperationCompleted);
            }
            this.InvokeAsync("CreateAppointments", new object[] {
                        version,
                        request}, this.CreateAppointmentsOperationCompleted, userState);
        }
        
        private void OnCreateAppointmentsOperationCompleted(object arg) {
            if ((this.CreateAppointmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateAppointmentsCompleted(this, new CreateAppointmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/UpdateAppointments", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateAppointments(int version, string request) {
            object[] results = this.Invoke("UpdateAppointments", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateAppointmentsAsync(int version, string request) {
            this.UpdateAppointmentsAsync(version, request, null);
        }
        
        /// <remarks/>
        public void UpdateAppointmentsAsync(int version, string request, object userState) {
            if ((this.UpdateAppointmentsOperationCompleted == null)) {
                this.UpdateAppointmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAppointmentsOperationCompleted);
            }
            this.InvokeAsync("UpdateAppointments", new object[] {
                        version,
                        request}, this.UpdateAppointmentsOperationCompleted, userState);
        }
        
        private void OnUpdateAppointmentsOperationCompleted(object arg) {
            if ((this.UpdateAppointmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAppointmentsCompleted(this, new UpdateAppointmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CancelAppointments", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelAppointments(int version, string request) {
            object[] results = this.Invoke("CancelAppointments", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CancelAppointmentsAsync(int version, string request) {
            this.CancelAppointmentsAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CancelAppointmentsAsync(int version, string request, object userState) {
            if ((this.CancelAppointmentsOperationCompleted == null)) {
                this.CancelAppointmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelAppointmentsOperationCompleted);
            }
            this.InvokeAsync("CancelAppointments", new object[] {
                        version,
                        request}, this.CancelAppointmentsOperationCompleted, userState);
        }
        
        private void OnCancelAppointmentsOperationCompleted(object arg) {
            if ((this.CancelAppointmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelAppointmentsCompleted(this, new CancelAppointmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CreateReferralAttachment", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateReferralAttachment(int version, string request) {
            object[] results = this.Invoke("CreateReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateReferralAttachmentAsync(int version, string request) {
            this.CreateReferralAttachmentAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CreateReferralAttachmentAsync(int version, string request, object userState) {
            if ((this.CreateReferralAttachmentOperationCompleted == null)) {
                this.CreateReferralAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateReferralAttachmentOperationCompleted);
            }
            this.InvokeAsync("CreateReferralAttachment", new object[] {
                        version,
                        request}, this.CreateReferralAttachmentOperationCompleted, userState);
        }
        
        private void OnCreateReferralAttachmentOperationCompleted(object arg) {
            if ((this.CreateReferralAttachmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateReferralAttachmentCompleted(this, new CreateReferralAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetReferral", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferral(int version, string request, out string referralXml) {
            object[] results = this.Invoke("GetReferral", new object[] {
                        version,
                        request});
            referralXml = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralAsync(int version, string request) {
            this.GetReferralAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetReferralAsync(int version, string request, object userState) {
            if ((this.GetReferralOperationCompleted == null)) {
                this.GetReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralOperationCompleted);
            }
            this.InvokeAsync("GetReferral", new object[] {
                        version,
                        request}, this.GetReferralOperationCompleted, userState);
        }
        
        private void OnGetReferralOperationCompleted(object arg) {
            if ((this.GetReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralCompleted(this, new GetReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetReferralList", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralList(int version, string request) {
            object[] results = this.Invoke("GetReferralList", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralListAsync(int version, string request) {
            this.GetReferralListAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetReferralListAsync(int version, string request, object userState) {
            if ((this.GetReferralListOperationCompleted == null)) {
                this.GetReferralListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralListOperationCompleted);
            }
            this.InvokeAsync("GetReferralList", new object[] {
                        version,
                        request}, this.GetReferralListOperationCompleted, userState);
        }
        
        private void OnGetReferralListOperationCompleted(object arg) {
            if ((this.GetReferralListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralListCompleted(this, new GetReferralListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetReferralPdf", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralPdf(int version, string request) {
            object[] results = this.Invoke("GetReferralPdf", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralPdfAsync(int version, string request) {
            this.GetReferralPdfAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetReferralPdfAsync(int version, string request, object userState) {
            if ((this.GetReferralPdfOperationCompleted == null)) {
                this.GetReferralPdfOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralPdfOperationCompleted);
            }
            this.InvokeAsync("GetReferralPdf", new object[] {
                        version,
                        request}, this.GetReferralPdfOperationCompleted, userState);
        }
        
        private void OnGetReferralPdfOperationCompleted(object arg) {
            if ((this.GetReferralPdfCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralPdfCompleted(this, new GetReferralPdfCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetAppointmentPDF", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppointmentPDF(int version, string request) {
            object[] results = this.Invoke("GetAppointmentPDF", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetAppointmentPDFAsync(int version, string request) {
            this.GetAppointmentPDFAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetAppointmentPDFAsync(int version, string request, object userState) {
            if ((this.GetAppointmentPDFOperationCompleted == null)) {
                this.GetAppointmentPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppointmentPDFOperationCompleted);
            }
            this.InvokeAsync("GetAppointmentPDF", new object[] {
                        version,
                        request}, this.GetAppointmentPDFOperationCompleted, userState);
        }
        
        private void OnGetAppointmentPDFOperationCompleted(object arg) {
            if ((this.GetAppointmentPDFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppointmentPDFCompleted(this, new GetAppointmentPDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetNewReferralId", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewReferralId(int version, string request) {
            object[] results = this.Invoke("GetNewReferralId", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetNewReferralIdAsync(int version, string request) {
            this.GetNewReferralIdAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetNewReferralIdAsync(int version, string request, object userState) {
            if ((this.GetNewReferralIdOperationCompleted == null)) {
                this.GetNewReferralIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewReferralIdOperationCompleted);
            }
            this.InvokeAsync("GetNewReferralId", new object[] {
                        version,
                        request}, this.GetNewReferralIdOperationCompleted, userState);
        }
        
        private void OnGetNewReferralIdOperationCompleted(object arg) {
            if ((this.GetNewReferralIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNewReferralIdCompleted(this, new GetNewReferralIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/SubmitCrossborderSlot", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SubmitCrossborderSlot(string request) {
            object[] results = this.Invoke("SubmitCrossborderSlot", new object[] {
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SubmitCrossborderSlotAsync(string request) {
            this.SubmitCrossborderSlotAsync(request, null);
        }
        
        /// <remarks/>
        public void SubmitCrossborderSlotAsync(string request, object userState) {
            if ((this.SubmitCrossborderSlotOperationCompleted == null)) {
                this.SubmitCrossborderSlotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitCrossborderSlotOperationCompleted);
            }
            this.InvokeAsync("SubmitCrossborderSlot", new object[] {
                        request}, this.SubmitCrossborderSlotOperationCompleted, userState);
        }
        
        private void OnSubmitCrossborderSlotOperationCompleted(object arg) {
            if ((this.SubmitCrossborderSlotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitCrossborderSlotCompleted(this, new SubmitCrossborderSlotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetReferralTimeline", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralTimeline(string request) {
            object[] results = this.Invoke("GetReferralTimeline", new object[] {
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralTimelineAsync(string request) {
            this.GetReferralTimelineAsync(request, null);
        }
        
        /// <remarks/>
        public void GetReferralTimelineAsync(string request, object userState) {
            if ((this.GetReferralTimelineOperationCompleted == null)) {
                this.GetReferralTimelineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralTimelineOperationCompleted);
            }
            this.InvokeAsync("GetReferralTimeline", new object[] {
                        request}, this.GetReferralTimelineOperationCompleted, userState);
        }
        
        private void OnGetReferralTimelineOperationCompleted(object arg) {
            if ((this.GetReferralTimelineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralTimelineCompleted(this, new GetReferralTimelineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/SubmitReferral", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SubmitReferral(int version, string request, string referral, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] signature) {
            object[] results = this.Invoke("SubmitReferral", new object[] {
                        version,
                        request,
                        referral,
                        signature});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SubmitReferralAsync(int version, string request, string referral, byte[] signature) {
            this.SubmitReferralAsync(version, request, referral, signature, null);
        }
        
        /// <remarks/>
        public void SubmitReferralAsync(int version, string request, string referral, byte[] signature, object userState) {
            if ((this.SubmitReferralOperationCompleted == null)) {
                this.SubmitReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitReferralOperationCompleted);
            }
            this.InvokeAsync("SubmitReferral", new object[] {
                        version,
                        request,
                        referral,
                        signature}, this.SubmitReferralOperationCompleted, userState);
        }
        
        private void OnSubmitReferralOperationCompleted(object arg) {
            if ((this.SubmitReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitReferralCompleted(this, new SubmitReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CreateAdmission", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateAdmission(int version, string request) {
            object[] results = this.Invoke("CreateAdmission", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateAdmissionAsync(int version, string request) {
            this.CreateAdmissionAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CreateAdmissionAsync(int version, string request, object userState) {
            if ((this.CreateAdmissionOperationCompleted == null)) {
                this.CreateAdmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAdmissionOperationCompleted);
            }
            this.InvokeAsync("CreateAdmission", new object[] {
                        version,
                        request}, this.CreateAdmissionOperationCompleted, userState);
        }
        
        private void OnCreateAdmissionOperationCompleted(object arg) {
            if ((this.CreateAdmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateAdmissionCompleted(this, new CreateAdmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetReferralAttachment", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralAttachment(int version, string request) {
            object[] results = this.Invoke("GetReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralAttachmentAsync(int version, string request) {
            this.GetReferralAttachmentAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetReferralAttachmentAsync(int version, string request, object userState) {
            if ((this.GetReferralAttachmentOperationCompleted == null)) {
                this.GetReferralAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralAttachmentOperationCompleted);
            }
            this.InvokeAsync("GetReferralAttachment", new object[] {
                        version,
                        request}, this.GetReferralAttachmentOperationCompleted, userState);
        }
        
        private void OnGetReferralAttachmentOperationCompleted(object arg) {
            if ((this.GetReferralAttachmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralAttachmentCompleted(this, new GetReferralAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetReferralAttachmentList", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralAttachmentList(int version, string request) {
            object[] results = this.Invoke("GetReferralAttachmentList", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralAttachmentListAsync(int version, string request) {
            this.GetReferralAttachmentListAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetReferralAttachmentListAsync(int version, string request, object userState) {
            if ((this.GetReferralAttachmentListOperationCompleted == null)) {
                this.GetReferralAttachmentListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralAttachmentListOperationCompleted);
            }
            this.InvokeAsync("GetReferralAttachmentList", new object[] {
                        version,
                        request}, this.GetReferralAttachmentListOperationCompleted, userState);
        }
        
        private void OnGetReferralAttachmentListOperationCompleted(object arg) {
            if ((this.GetReferralAttachmentListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralAttachmentListCompleted(this, new GetReferralAttachmentListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/UpdateReferralAttachment", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateReferralAttachment(int version, string request) {
            object[] results = this.Invoke("UpdateReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateReferralAttachmentAsync(int version, string request) {
            this.UpdateReferralAttachmentAsync(version, request, null);
        }
        
        /// <remarks/>
        public void UpdateReferralAttachmentAsync(int version, string request, object userState) {
            if ((this.UpdateReferralAttachmentOperationCompleted == null)) {
                this.UpdateReferralAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReferralAttachmentOperationCompleted);
            }
            this.InvokeAsync("UpdateReferralAttachment", new object[] {
                        version,
                        request}, this.UpdateReferralAttachmentOperationCompleted, userState);
        }
        
        private void OnUpdateReferralAttachmentOperationCompleted(object arg) {
            if ((this.UpdateReferralAttachmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReferralAttachmentCompleted(this, new UpdateReferralAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/DeleteReferralAttachment", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteReferralAttachment(int version, string request) {
            object[] results = this.Invoke("DeleteReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteReferralAttachmentAsync(int version, string request) {
            this.DeleteReferralAttachmentAsync(version, request, null);
        }
        
        /// <remarks/>
        public void DeleteReferralAttachmentAsync(int version, string request, object userState) {
            if ((this.DeleteReferralAttachmentOperationCompleted == null)) {
                this.DeleteReferralAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteReferralAttachmentOperationCompleted);
            }
            this.InvokeAsync("DeleteReferralAttachment", new object[] {
                        version,
                        request}, this.DeleteReferralAttachmentOperationCompleted, userState);
        }
        
        private void OnDeleteReferralAttachmentOperationCompleted(object arg) {
            if ((this.DeleteReferralAttachmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteReferralAttachmentCompleted(this, new DeleteReferralAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetAppointment", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppointment(int version, string request) {
            object[] results = this.Invoke("GetAppointment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetAppointmentAsync(int version, string request) {
            this.GetAppointmentAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetAppointmentAsync(int version, string request, object userState) {
            if ((this.GetAppointmentOperationCompleted == null)) {
                this.GetAppointmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppointmentOperationCompleted);
            }
            this.InvokeAsync("GetAppointment", new object[] {
                        version,
                        request}, this.GetAppointmentOperationCompleted, userState);
        }
        
        private void OnGetAppointmentOperationCompleted(object arg) {
            if ((this.GetAppointmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppointmentCompleted(this, new GetAppointmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetAppointmentsForPatient", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppointmentsForPatient(int version, string request) {
            object[] results = this.Invoke("GetAppointmentsForPatient", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetAppointmentsForPatientAsync(int version, string request) {
            this.GetAppointmentsForPatientAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetAppointmentsForPatientAsync(int version, string request, object userState) {
            if ((this.GetAppointmentsForPatientOperationCompleted == null)) {
                this.GetAppointmentsForPatientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppointmentsForPatientOperationCompleted);
            }
            this.InvokeAsync("GetAppointmentsForPatient", new object[] {
                        version,
                        request}, this.GetAppointmentsForPatientOperationCompleted, userState);
        }
        
        private void OnGetAppointmentsForPatientOperationCompleted(object arg) {
            if ((this.GetAppointmentsForPatientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppointmentsForPatientCompleted(this, new GetAppointmentsForPatientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetPrereservationForProcedureCOS", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrereservationForProcedureCOS(int version, string request) {
            object[] results = this.Invoke("GetPrereservationForProcedureCOS", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetPrereservationForProcedureCOSAsync(int version, string request) {
            this.GetPrereservationForProcedureCOSAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetPrereservationForProcedureCOSAsync(int version, string request, object userState) {
            if ((this.GetPrereservationForProcedureCOSOperationCompleted == null)) {
                this.GetPrereservationForProcedureCOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrereservationForProcedureCOSOperationCompleted);
            }
            this.InvokeAsync("GetPrereservationForProcedureCOS", new object[] {
                        version,
                        request}, this.GetPrereservationForProcedureCOSOperationCompleted, userState);
        }
        
        private void OnGetPrereservationForProcedureCOSOperationCompleted(object arg) {
            if ((this.GetPrereservationForProcedureCOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrereservationForProcedureCOSCompleted(this, new GetPrereservationForProcedureCOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/BookReservationCOS", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BookReservationCOS(int version, string request) {
            object[] results = this.Invoke("BookReservationCOS", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void BookReservationCOSAsync(int version, string request) {
            this.BookReservationCOSAsync(version, request, null);
        }
        
        /// <remarks/>
        public void BookReservationCOSAsync(int version, string request, object userState) {
            if ((this.BookReservationCOSOperationCompleted == null)) {
                this.BookReservationCOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBookReservationCOSOperationCompleted);
            }
            this.InvokeAsync("BookReservationCOS", new object[] {
                        version,
                        request}, this.BookReservationCOSOperationCompleted, userState);
        }
        
        private void OnBookReservationCOSOperationCompleted(object arg) {
            if ((this.BookReservationCOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BookReservationCOSCompleted(this, new BookReservationCOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CancelReservationCOS", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelReservationCOS(int version, string request) {
            object[] results = this.Invoke("CancelReservationCOS", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CancelReservationCOSAsync(int version, string request) {
            this.CancelReservationCOSAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CancelReservationCOSAsync(int version, string request, object userState) {
            if ((this.CancelReservationCOSOperationCompleted == null)) {
                this.CancelReservationCOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelReservationCOSOperationCompleted);
            }
            this.InvokeAsync("CancelReservationCOS", new object[] {
                        version,
                        request}, this.CancelReservationCOSOperationCompleted, userState);
        }
        
        private void OnCancelReservationCOSOperationCompleted(object arg) {
            if ((this.CancelReservationCOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelReservationCOSCompleted(this, new CancelReservationCOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CreateTask", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateTask(int version, string request) {
            object[] results = this.Invoke("CreateTask", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateTaskAsync(int version, string request) {
            this.CreateTaskAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CreateTaskAsync(int version, string request, object userState) {
            if ((this.CreateTaskOperationCompleted == null)) {
                this.CreateTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTaskOperationCompleted);
            }
            this.InvokeAsync("CreateTask", new object[] {
                        version,
                        request}, this.CreateTaskOperationCompleted, userState);
        }
        
        private void OnCreateTaskOperationCompleted(object arg) {
            if ((this.CreateTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateTaskCompleted(this, new CreateTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/CloseTask", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CloseTask(int version, string request) {
            object[] results = this.Invoke("CloseTask", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CloseTaskAsync(int version, string request) {
            this.CloseTaskAsync(version, request, null);
        }
        
        /// <remarks/>
        public void CloseTaskAsync(int version, string request, object userState) {
            if ((this.CloseTaskOperationCompleted == null)) {
                this.CloseTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloseTaskOperationCompleted);
            }
            this.InvokeAsync("CloseTask", new object[] {
                        version,
                        request}, this.CloseTaskOperationCompleted, userState);
        }
        
        private void OnCloseTaskOperationCompleted(object arg) {
            if ((this.CloseTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloseTaskCompleted(this, new CloseTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetTasksList", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTasksList(int version, string request) {
            object[] results = this.Invoke("GetTasksList", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetTasksListAsync(int version, string request) {
            this.GetTasksListAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetTasksListAsync(int version, string request, object userState) {
            if ((this.GetTasksListOperationCompleted == null)) {
                this.GetTasksListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTasksListOperationCompleted);
            }
            this.InvokeAsync("GetTasksList", new object[] {
                        version,
                        request}, this.GetTasksListOperationCompleted, userState);
        }
        
        private void OnGetTasksListOperationCompleted(object arg) {
            if ((this.GetTasksListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTasksListCompleted(this, new GetTasksListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/UpdateUrgencyTypeCode", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateUrgencyTypeCode(int version, string request) {
            object[] results = this.Invoke("UpdateUrgencyTypeCode", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUrgencyTypeCodeAsync(int version, string request) {
            this.UpdateUrgencyTypeCodeAsync(version, request, null);
        }
        
        /// <remarks/>
        public void UpdateUrgencyTypeCodeAsync(int version, string request, object userState) {
            if ((this.UpdateUrgencyTypeCodeOperationCompleted == null)) {
                this.UpdateUrgencyTypeCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUrgencyTypeCodeOperationCompleted);
            }
            this.InvokeAsync("UpdateUrgencyTypeCode", new object[] {
                        version,
                        request}, this.UpdateUrgencyTypeCodeOperationCompleted, userState);
        }
        
        private void OnUpdateUrgencyTypeCodeOperationCompleted(object arg) {
            if ((this.UpdateUrgencyTypeCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUrgencyTypeCodeCompleted(this, new UpdateUrgencyTypeCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/UpdatePatientContact", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePatientContact(int version, string request) {
            object[] results = this.Invoke("UpdatePatientContact", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePatientContactAsync(int version, string request) {
            this.UpdatePatientContactAsync(version, request, null);
        }
        
        /// <remarks/>
        public void UpdatePatientContactAsync(int version, string request, object userState) {
            if ((this.UpdatePatientContactOperationCompleted == null)) {
                this.UpdatePatientContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePatientContactOperationCompleted);
            }
            this.InvokeAsync("UpdatePatientContact", new object[] {
                        version,
                        request}, this.UpdatePatientContactOperationCompleted, userState);
        }
        
        private void OnUpdatePatientContactOperationCompleted(object arg) {
            if ((this.UpdatePatientContactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePatientContactCompleted(this, new UpdatePatientContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/UpdateReferralValidity", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateReferralValidity(int version, string request) {
            object[] results = this.Invoke("UpdateReferralValidity", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateReferralValidityAsync(int version, string request) {
            this.UpdateReferralValidityAsync(version, request, null);
        }
        
        /// <remarks/>
        public void UpdateReferralValidityAsync(int version, string request, object userState) {
            if ((this.UpdateReferralValidityOperationCompleted == null)) {
                this.UpdateReferralValidityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReferralValidityOperationCompleted);
            }
            this.InvokeAsync("UpdateReferralValidity", new object[] {
                        version,
                        request}, this.UpdateReferralValidityOperationCompleted, userState);
        }
        
        private void OnUpdateReferralValidityOperationCompleted(object arg) {
            if ((this.UpdateReferralValidityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReferralValidityCompleted(this, new UpdateReferralValidityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetAppointmentsForReordering", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppointmentsForReordering(int version, string request) {
            object[] results = this.Invoke("GetAppointmentsForReordering", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetAppointmentsForReorderingAsync(int version, string request) {
            this.GetAppointmentsForReorderingAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetAppointmentsForReorderingAsync(int version, string request, object userState) {
            if ((this.GetAppointmentsForReorderingOperationCompleted == null)) {
                this.GetAppointmentsForReorderingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppointmentsForReorderingOperationCompleted);
            }
            this.InvokeAsync("GetAppointmentsForReordering", new object[] {
                        version,
                        request}, this.GetAppointmentsForReorderingOperationCompleted, userState);
        }
        
        private void OnGetAppointmentsForReorderingOperationCompleted(object arg) {
            if ((this.GetAppointmentsForReorderingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppointmentsForReorderingCompleted(this, new GetAppointmentsForReorderingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/GetNotifications", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNotifications(int version, string request) {
            object[] results = this.Invoke("GetNotifications", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetNotificationsAsync(int version, string request) {
            this.GetNotificationsAsync(version, request, null);
        }
        
        /// <remarks/>
        public void GetNotificationsAsync(int version, string request, object userState) {
            if ((this.GetNotificationsOperationCompleted == null)) {
                this.GetNotificationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNotificationsOperationCompleted);
            }
            this.InvokeAsync("GetNotifications", new object[] {
                        version,
                        request}, this.GetNotificationsOperationCompleted, userState);
        }
        
        private void OnGetNotificationsOperationCompleted(object arg) {
            if ((this.GetNotificationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNotificationsCompleted(this, new GetNotificationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/ReferralTerminationWarning", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReferralTerminationWarning(int version, string request) {
            object[] results = this.Invoke("ReferralTerminationWarning", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ReferralTerminationWarningAsync(int version, string request) {
            this.ReferralTerminationWarningAsync(version, request, null);
        }
        
        /// <remarks/>
        public void ReferralTerminationWarningAsync(int version, string request, object userState) {
            if ((this.ReferralTerminationWarningOperationCompleted == null)) {
                this.ReferralTerminationWarningOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReferralTerminationWarningOperationCompleted);
            }
            this.InvokeAsync("ReferralTerminationWarning", new object[] {
                        version,
                        request}, this.ReferralTerminationWarningOperationCompleted, userState);
        }
        
        private void OnReferralTerminationWarningOperationCompleted(object arg) {
            if ((this.ReferralTerminationWarningCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReferralTerminationWarningCompleted(this, new ReferralTerminationWarningCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.Ordering.org/ReferralTermination", RequestNamespace="http://IN2.Ordering.org/", ResponseNamespace="http://IN2.Ordering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReferralTermination(int version, string request) {
            object[] results = this.Invoke("ReferralTermination", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ReferralTerminationAsync(int version, string request) {
            this.ReferralTerminationAsync(version, request, null);
        }
        
        /// <remarks/>
        public void ReferralTerminationAsync(int version, string request, object userState) {
            if ((this.ReferralTerminationOperationCompleted == null)) {
                this.ReferralTerminationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReferralTerminationOperationCompleted);
            }
            this.InvokeAsync("ReferralTermination", new object[] {
                        version,
                        request}, this.ReferralTerminationOperationCompleted, userState);
        }
        
        private void OnReferralTerminationOperationCompleted(object arg) {
            if ((this.ReferralTerminationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReferralTerminationCompleted(this, new ReferralTerminationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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

#pragma warning restore 1591
