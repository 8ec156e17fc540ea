namespace TALRITIX.eHealth.IK.COSWebService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CosWebServicePublicSoap", Namespace="http://IN2.MedicalOrdering.org/")]
    public class CosWebServicePublic : System.Web.Services.Protocols.SoapHttpClientProtocol, TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.eNarocanje.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer {
        
        private TALRITIX.eHealth.IK.Services.eNarocanje.SecurityToken securityTokenHeader;
        
        private TALRITIX.eHealth.IK.Helpers.XmlWriterSpy writer;
        
        private System.Threading.SendOrPostCallback RegisterConcessionerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAEUCandidatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppointmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppointmentsForPatientOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterProceduresForConcessionerOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppointmentCreatedForReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReferralValidityOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppointmentRescheduledOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralPdfOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppointmentPDFOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReferralWithSignOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelReferralWithSignOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitCrossborderSlotOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralTimelineOperationCompleted;
        
        private System.Threading.SendOrPostCallback SignDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGuidelineForProcedureOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelReservationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelReferralUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralAttachmentListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReferralUsedOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback BookReservationOperationCompleted;
        
        private System.Threading.SendOrPostCallback PatientAdmittedForReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelAdmissionForReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReferralAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelAppointmentForReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrereservationForProcedureOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFreeSlotForProcedureOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePatientContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReferralTerminationWarningOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReferralTerminationOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public TALRITIX.eHealth.IK.Services.eNarocanje.SecurityToken SecurityTokenHeader {
            get {
                return this.securityTokenHeader;
            }
            set {
                this.securityTokenHeader = value;
            }
        }

        /// <summary>
        /// Initiates a connection.
        /// </summary>
        /// <param name="certificate">Client certificate</param>
        /// <param name="cookieContainer">Cookie container</param> 
        public void InitConnection(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Net.CookieContainer cookieContainer) {
            Log.Debug("Entering method (COSWebServicePublic)...");
            this.ClientCertificates.Clear();
            if (certificate != null)
                this.ClientCertificates.Add(certificate);
            this.CookieContainer = cookieContainer;
        }

        /// <summary>
        /// Returns the web request
        /// </summary>
        /// <returns>web request</returns>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);
                        
            Log.Debug("URI = " + uri.AbsoluteUri);
            System.Net.ServicePoint servicePoint = System.Net.ServicePointManager.FindServicePoint(uri);
            if (servicePoint != null)
                Log.Debug("SP1.HC = " + servicePoint.GetHashCode());
            Log.Debug("SP1.HC = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.GetHashCode());
            Log.Debug("SPM.MSPIT = " + System.Net.ServicePointManager.MaxServicePointIdleTime);
            Log.Debug("SP.MIT = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.MaxIdleTime);
            Log.Debug("SP.CLT = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.ConnectionLeaseTimeout);
            Log.Debug("REQ.KA = " + (webRequest as System.Net.HttpWebRequest).KeepAlive);
            Log.Debug("SP.E1C = " + (webRequest as System.Net.HttpWebRequest).ServicePoint.Expect100Continue);
            // set the idle time of the request's service point to 4 hours
            (webRequest as System.Net.HttpWebRequest).ServicePoint.MaxIdleTime = 4 * 60 * 60 * 1000;
                                  
            // set keepalive to true
            (webRequest as System.Net.HttpWebRequest).KeepAlive = true;

            //set TPC keep alive
            (webRequest as System.Net.HttpWebRequest).ServicePoint.SetTcpKeepAlive(true, 3 * 60 * 1000, 3 * 60 * 1000);

            return webRequest;
        }

        private void VarnostnaShema_OnAuthenticated(TALRITIX.eHealth.IK.Model.Application application, System.Security.SecureString samlTokenSignature, string samlTokenWOSignature, string idBPI, string idBPIOrganization, string organizationName, string connectionGroupName)
        {
            if (application == TALRITIX.eHealth.IK.Model.Application.ENarocanje)
            {
                this.securityTokenHeader.TokenSignature = samlTokenSignature;
                this.securityTokenHeader.TokenWithoutSignature = samlTokenWOSignature;
                this.securityTokenHeader.IdBPI = idBPI;
                this.securityTokenHeader.IdBPIOrganization = idBPIOrganization;
                this.securityTokenHeader.OrganizationName = organizationName;
                this.ConnectionGroupName = connectionGroupName;
            }
        }

        public CosWebServicePublic(TALRITIX.eHealth.IK.VarnostnaShema.IVarnostnaShema varnostnaShema)
        {
            this.Url = TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaNapotnice.UrlNapotnice;
            if (IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
            this.securityTokenHeader = new TALRITIX.eHealth.IK.Services.eNarocanje.SecurityToken();
            varnostnaShema.OnAuthenticated += new TALRITIX.eHealth.IK.VarnostnaShema.VarnostnaShema.Authenticated(VarnostnaShema_OnAuthenticated);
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
        
        public event RegisterConcessionerCompletedEventHandler RegisterConcessionerCompleted;
        
        public event GetAEUCandidatesCompletedEventHandler GetAEUCandidatesCompleted;
        
        public event GetAppointmentCompletedEventHandler GetAppointmentCompleted;
        
        public event GetAppointmentsForPatientCompletedEventHandler GetAppointmentsForPatientCompleted;
        
        public event RegisterProceduresForConcessionerCompletedEventHandler RegisterProceduresForConcessionerCompleted;
        
        public event AppointmentCreatedForReferralCompletedEventHandler AppointmentCreatedForReferralCompleted;
        
        public event UpdateReferralValidityCompletedEventHandler UpdateReferralValidityCompleted;
        
        public event AppointmentRescheduledCompletedEventHandler AppointmentRescheduledCompleted;
        
        public event GetReferralCompletedEventHandler GetReferralCompleted;
        
        public event GetReferralListCompletedEventHandler GetReferralListCompleted;
        
        public event GetReferralPdfCompletedEventHandler GetReferralPdfCompleted;
        
        public event GetAppointmentPDFCompletedEventHandler GetAppointmentPDFCompleted;
        
        public event CreateReferralCompletedEventHandler CreateReferralCompleted;
        
        public event UpdateReferralCompletedEventHandler UpdateReferralCompleted;
        
        public event UpdateReferralWithSignCompletedEventHandler UpdateReferralWithSignCompleted;
        
        public event CancelReferralCompletedEventHandler CancelReferralCompleted;
        
        public event CancelReferralWithSignCompletedEventHandler CancelReferralWithSignCompleted;
        
        public event SubmitCrossborderSlotCompletedEventHandler SubmitCrossborderSlotCompleted;
        
        public event GetReferralTimelineCompletedEventHandler GetReferralTimelineCompleted;
        
        public event SignDocumentCompletedEventHandler SignDocumentCompleted;
        
        public event GetGuidelineForProcedureCompletedEventHandler GetGuidelineForProcedureCompleted;
        
        public event CancelReservationCompletedEventHandler CancelReservationCompleted;
        
        public event CancelReferralUsageCompletedEventHandler CancelReferralUsageCompleted;
        
        public event GetReferralAttachmentListCompletedEventHandler GetReferralAttachmentListCompleted;
        
        public event GetReferralAttachmentCompletedEventHandler GetReferralAttachmentCompleted;
        
        public event CreateReferralAttachmentCompletedEventHandler CreateReferralAttachmentCompleted;
        
        public event ReferralUsedCompletedEventHandler ReferralUsedCompleted;
        
        public event DeleteReferralAttachmentCompletedEventHandler DeleteReferralAttachmentCompleted;
        
        public event BookReservationCompletedEventHandler BookReservationCompleted;
        
        public event PatientAdmittedForReferralCompletedEventHandler PatientAdmittedForReferralCompleted;
        
        public event CancelAdmissionForReferralCompletedEventHandler CancelAdmissionForReferralCompleted;
        
        public event UpdateReferralAttachmentCompletedEventHandler UpdateReferralAttachmentCompleted;
        
        public event CancelAppointmentForReferralCompletedEventHandler CancelAppointmentForReferralCompleted;
        
        public event GetPrereservationForProcedureCompletedEventHandler GetPrereservationForProcedureCompleted;
        
        public event GetFreeSlotForProcedureCompletedEventHandler GetFreeSlotForProcedureCompleted;
        
        public event UpdatePatientContactCompletedEventHandler UpdatePatientContactCompleted;
        
        public event ReferralTerminationWarningCompletedEventHandler ReferralTerminationWarningCompleted;
        
        public event ReferralTerminationCompletedEventHandler ReferralTerminationCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/RegisterConcessioner", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterConcessioner(string request) {
            object[] results = this.Invoke("RegisterConcessioner", new object[] {
                        request});
            return ((string)(results[0]));
        }

        public void RegisterConcessionerAsync(string request) {
            this.RegisterConcessionerAsync(request, null);
        }

        public void RegisterConcessionerAsync(string request, object userState) {
            if ((this.RegisterConcessionerOperationCompleted == null)) {
                this.RegisterConcessionerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterConcessionerOperationCompleted);
            }
            this.InvokeAsync("RegisterConcessioner", new object[] {
                        request}, this.RegisterConcessionerOperationCompleted, userState);
        }

        private void OnRegisterConcessionerOperationCompleted(object arg) {
            if ((this.RegisterConcessionerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterConcessionerCompleted(this, new RegisterConcessionerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetAEUCandidates", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAEUCandidates(int version, string request) {
            object[] results = this.Invoke("GetAEUCandidates", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetAEUCandidatesAsync(int version, string request) {
            this.GetAEUCandidatesAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetAppointment", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppointment(int version, string request) {
            object[] results = this.Invoke("GetAppointment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetAppointmentAsync(int version, string request) {
            this.GetAppointmentAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetAppointmentsForPatient", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppointmentsForPatient(int version, string request) {
            object[] results = this.Invoke("GetAppointmentsForPatient", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetAppointmentsForPatientAsync(int version, string request) {
            this.GetAppointmentsForPatientAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/RegisterProceduresForConcessioner", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterProceduresForConcessioner(string request) {
            object[] results = this.Invoke("RegisterProceduresForConcessioner", new object[] {
                        request});
            return ((string)(results[0]));
        }

        public void RegisterProceduresForConcessionerAsync(string request) {
            this.RegisterProceduresForConcessionerAsync(request, null);
        }

        public void RegisterProceduresForConcessionerAsync(string request, object userState) {
            if ((this.RegisterProceduresForConcessionerOperationCompleted == null)) {
                this.RegisterProceduresForConcessionerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterProceduresForConcessionerOperationCompleted);
            }
            this.InvokeAsync("RegisterProceduresForConcessioner", new object[] {
                        request}, this.RegisterProceduresForConcessionerOperationCompleted, userState);
        }

        private void OnRegisterProceduresForConcessionerOperationCompleted(object arg) {
            if ((this.RegisterProceduresForConcessionerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterProceduresForConcessionerCompleted(this, new RegisterProceduresForConcessionerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/AppointmentCreatedForReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AppointmentCreatedForReferral(int version, string request) {
            object[] results = this.Invoke("AppointmentCreatedForReferral", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void AppointmentCreatedForReferralAsync(int version, string request) {
            this.AppointmentCreatedForReferralAsync(version, request, null);
        }

        public void AppointmentCreatedForReferralAsync(int version, string request, object userState) {
            if ((this.AppointmentCreatedForReferralOperationCompleted == null)) {
                this.AppointmentCreatedForReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppointmentCreatedForReferralOperationCompleted);
            }
            this.InvokeAsync("AppointmentCreatedForReferral", new object[] {
                        version,
                        request}, this.AppointmentCreatedForReferralOperationCompleted, userState);
        }

        private void OnAppointmentCreatedForReferralOperationCompleted(object arg) {
            if ((this.AppointmentCreatedForReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppointmentCreatedForReferralCompleted(this, new AppointmentCreatedForReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/UpdateReferralValidity", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateReferralValidity(int version, string request) {
            object[] results = this.Invoke("UpdateReferralValidity", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void UpdateReferralValidityAsync(int version, string request) {
            this.UpdateReferralValidityAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/AppointmentRescheduled", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AppointmentRescheduled(int version, string request) {
            object[] results = this.Invoke("AppointmentRescheduled", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void AppointmentRescheduledAsync(int version, string request) {
            this.AppointmentRescheduledAsync(version, request, null);
        }

        public void AppointmentRescheduledAsync(int version, string request, object userState) {
            if ((this.AppointmentRescheduledOperationCompleted == null)) {
                this.AppointmentRescheduledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppointmentRescheduledOperationCompleted);
            }
            this.InvokeAsync("AppointmentRescheduled", new object[] {
                        version,
                        request}, this.AppointmentRescheduledOperationCompleted, userState);
        }

        private void OnAppointmentRescheduledOperationCompleted(object arg) {
            if ((this.AppointmentRescheduledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppointmentRescheduledCompleted(this, new AppointmentRescheduledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferral(int version, string request, out string referralXml) {
            object[] results = this.Invoke("GetReferral", new object[] {
                        version,
                        request});
            referralXml = ((string)(results[1]));
            return ((string)(results[0]));
        }

        public void GetReferralAsync(int version, string request) {
            this.GetReferralAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetReferralList", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralList(int version, string request) {
            object[] results = this.Invoke("GetReferralList", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetReferralListAsync(int version, string request) {
            this.GetReferralListAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetReferralPdf", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralPdf(int version, string request) {
            object[] results = this.Invoke("GetReferralPdf", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetReferralPdfAsync(int version, string request) {
            this.GetReferralPdfAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetAppointmentPDF", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetAppointmentPDF(int version, string request) {
            object[] results = this.Invoke("GetAppointmentPDF", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetAppointmentPDFAsync(int version, string request) {
            this.GetAppointmentPDFAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CreateReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateReferral(int version, string referral, string request, out string referralXml) {
            object[] results = this.Invoke("CreateReferral", new object[] {
                        version,
                        referral,
                        request});
            referralXml = ((string)(results[1]));
            return ((string)(results[0]));
        }

        public void CreateReferralAsync(int version, string referral, string request) {
            this.CreateReferralAsync(version, referral, request, null);
        }

        public void CreateReferralAsync(int version, string referral, string request, object userState) {
            if ((this.CreateReferralOperationCompleted == null)) {
                this.CreateReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateReferralOperationCompleted);
            }
            this.InvokeAsync("CreateReferral", new object[] {
                        version,
                        referral,
                        request}, this.CreateReferralOperationCompleted, userState);
        }

        private void OnCreateReferralOperationCompleted(object arg) {
            if ((this.CreateReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateReferralCompleted(this, new CreateReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/UpdateReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateReferral(int version, string referral, string request, out string referralXml) {
            object[] results = this.Invoke("UpdateReferral", new object[] {
                        version,
                        referral,
                        request});
            referralXml = ((string)(results[1]));
            return ((string)(results[0]));
        }

        public void UpdateReferralAsync(int version, string referral, string request) {
            this.UpdateReferralAsync(version, referral, request, null);
        }

        public void UpdateReferralAsync(int version, string referral, string request, object userState) {
            if ((this.UpdateReferralOperationCompleted == null)) {
                this.UpdateReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReferralOperationCompleted);
            }
            this.InvokeAsync("UpdateReferral", new object[] {
                        version,
                        referral,
                        request}, this.UpdateReferralOperationCompleted, userState);
        }

        private void OnUpdateReferralOperationCompleted(object arg) {
            if ((this.UpdateReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReferralCompleted(this, new UpdateReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/UpdateReferralWithSign", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateReferralWithSign(int version, string referral, string request, out string referralXml) {
            object[] results = this.Invoke("UpdateReferralWithSign", new object[] {
                        version,
                        referral,
                        request});
            referralXml = ((string)(results[1]));
            return ((string)(results[0]));
        }

        public void UpdateReferralWithSignAsync(int version, string referral, string request) {
            this.UpdateReferralWithSignAsync(version, referral, request, null);
        }

        public void UpdateReferralWithSignAsync(int version, string referral, string request, object userState) {
            if ((this.UpdateReferralWithSignOperationCompleted == null)) {
                this.UpdateReferralWithSignOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReferralWithSignOperationCompleted);
            }
            this.InvokeAsync("UpdateReferralWithSign", new object[] {
                        version,
                        referral,
                        request}, this.UpdateReferralWithSignOperationCompleted, userState);
        }

        private void OnUpdateReferralWithSignOperationCompleted(object arg) {
            if ((this.UpdateReferralWithSignCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReferralWithSignCompleted(this, new UpdateReferralWithSignCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CancelReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelReferral(int version, string request) {
            object[] results = this.Invoke("CancelReferral", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void CancelReferralAsync(int version, string request) {
            this.CancelReferralAsync(version, request, null);
        }

        public void CancelReferralAsync(int version, string request, object userState) {
            if ((this.CancelReferralOperationCompleted == null)) {
                this.CancelReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelReferralOperationCompleted);
            }
            this.InvokeAsync("CancelReferral", new object[] {
                        version,
                        request}, this.CancelReferralOperationCompleted, userState);
        }

        private void OnCancelReferralOperationCompleted(object arg) {
            if ((this.CancelReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelReferralCompleted(this, new CancelReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CancelReferralWithSign", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelReferralWithSign(int version, string request, out string referralXml) {
            object[] results = this.Invoke("CancelReferralWithSign", new object[] {
                        version,
                        request});
            referralXml = ((string)(results[1]));
            return ((string)(results[0]));
        }

        public void CancelReferralWithSignAsync(int version, string request) {
            this.CancelReferralWithSignAsync(version, request, null);
        }

        public void CancelReferralWithSignAsync(int version, string request, object userState) {
            if ((this.CancelReferralWithSignOperationCompleted == null)) {
                this.CancelReferralWithSignOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelReferralWithSignOperationCompleted);
            }
            this.InvokeAsync("CancelReferralWithSign", new object[] {
                        version,
                        request}, this.CancelReferralWithSignOperationCompleted, userState);
        }

        private void OnCancelReferralWithSignOperationCompleted(object arg) {
            if ((this.CancelReferralWithSignCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelReferralWithSignCompleted(this, new CancelReferralWithSignCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/SubmitCrossborderSlot", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SubmitCrossborderSlot(string request) {
            object[] results = this.Invoke("SubmitCrossborderSlot", new object[] {
                        request});
            return ((string)(results[0]));
        }

        public void SubmitCrossborderSlotAsync(string request) {
            this.SubmitCrossborderSlotAsync(request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetReferralTimeline", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralTimeline(string request) {
            object[] results = this.Invoke("GetReferralTimeline", new object[] {
                        request});
            return ((string)(results[0]));
        }

        public void GetReferralTimelineAsync(string request) {
            this.GetReferralTimelineAsync(request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/SignDocument", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SignDocument(int version, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] signedDocument, string request) {
            object[] results = this.Invoke("SignDocument", new object[] {
                        version,
                        signedDocument,
                        request});
            return ((string)(results[0]));
        }

        public void SignDocumentAsync(int version, byte[] signedDocument, string request) {
            this.SignDocumentAsync(version, signedDocument, request, null);
        }

        public void SignDocumentAsync(int version, byte[] signedDocument, string request, object userState) {
            if ((this.SignDocumentOperationCompleted == null)) {
                this.SignDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSignDocumentOperationCompleted);
            }
            this.InvokeAsync("SignDocument", new object[] {
                        version,
                        signedDocument,
                        request}, this.SignDocumentOperationCompleted, userState);
        }

        private void OnSignDocumentOperationCompleted(object arg) {
            if ((this.SignDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SignDocumentCompleted(this, new SignDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetGuidelineForProcedure", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetGuidelineForProcedure(int version, string request) {
            object[] results = this.Invoke("GetGuidelineForProcedure", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetGuidelineForProcedureAsync(int version, string request) {
            this.GetGuidelineForProcedureAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CancelReservation", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelReservation(int version, string request) {
            object[] results = this.Invoke("CancelReservation", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void CancelReservationAsync(int version, string request) {
            this.CancelReservationAsync(version, request, null);
        }

        public void CancelReservationAsync(int version, string request, object userState) {
            if ((this.CancelReservationOperationCompleted == null)) {
                this.CancelReservationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelReservationOperationCompleted);
            }
            this.InvokeAsync("CancelReservation", new object[] {
                        version,
                        request}, this.CancelReservationOperationCompleted, userState);
        }

        private void OnCancelReservationOperationCompleted(object arg) {
            if ((this.CancelReservationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelReservationCompleted(this, new CancelReservationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CancelReferralUsage", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelReferralUsage(int version, string request) {
            object[] results = this.Invoke("CancelReferralUsage", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void CancelReferralUsageAsync(int version, string request) {
            this.CancelReferralUsageAsync(version, request, null);
        }

        public void CancelReferralUsageAsync(int version, string request, object userState) {
            if ((this.CancelReferralUsageOperationCompleted == null)) {
                this.CancelReferralUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelReferralUsageOperationCompleted);
            }
            this.InvokeAsync("CancelReferralUsage", new object[] {
                        version,
                        request}, this.CancelReferralUsageOperationCompleted, userState);
        }

        private void OnCancelReferralUsageOperationCompleted(object arg) {
            if ((this.CancelReferralUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelReferralUsageCompleted(this, new CancelReferralUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetReferralAttachmentList", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralAttachmentList(int version, string request) {
            object[] results = this.Invoke("GetReferralAttachmentList", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetReferralAttachmentListAsync(int version, string request) {
            this.GetReferralAttachmentListAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetReferralAttachment", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetReferralAttachment(int version, string request) {
            object[] results = this.Invoke("GetReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetReferralAttachmentAsync(int version, string request) {
            this.GetReferralAttachmentAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CreateReferralAttachment", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateReferralAttachment(int version, string request) {
            object[] results = this.Invoke("CreateReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void CreateReferralAttachmentAsync(int version, string request) {
            this.CreateReferralAttachmentAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/ReferralUsed", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReferralUsed(int version, string request) {
            object[] results = this.Invoke("ReferralUsed", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void ReferralUsedAsync(int version, string request) {
            this.ReferralUsedAsync(version, request, null);
        }

        public void ReferralUsedAsync(int version, string request, object userState) {
            if ((this.ReferralUsedOperationCompleted == null)) {
                this.ReferralUsedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReferralUsedOperationCompleted);
            }
            this.InvokeAsync("ReferralUsed", new object[] {
                        version,
                        request}, this.ReferralUsedOperationCompleted, userState);
        }

        private void OnReferralUsedOperationCompleted(object arg) {
            if ((this.ReferralUsedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReferralUsedCompleted(this, new ReferralUsedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/DeleteReferralAttachment", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteReferralAttachment(int version, string request) {
            object[] results = this.Invoke("DeleteReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void DeleteReferralAttachmentAsync(int version, string request) {
            this.DeleteReferralAttachmentAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/BookReservation", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BookReservation(int version, string request) {
            object[] results = this.Invoke("BookReservation", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void BookReservationAsync(int version, string request) {
            this.BookReservationAsync(version, request, null);
        }

        public void BookReservationAsync(int version, string request, object userState) {
            if ((this.BookReservationOperationCompleted == null)) {
                this.BookReservationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBookReservationOperationCompleted);
            }
            this.InvokeAsync("BookReservation", new object[] {
                        version,
                        request}, this.BookReservationOperationCompleted, userState);
        }

        private void OnBookReservationOperationCompleted(object arg) {
            if ((this.BookReservationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BookReservationCompleted(this, new BookReservationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/PatientAdmittedForReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PatientAdmittedForReferral(int version, string request) {
            object[] results = this.Invoke("PatientAdmittedForReferral", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void PatientAdmittedForReferralAsync(int version, string request) {
            this.PatientAdmittedForReferralAsync(version, request, null);
        }

        public void PatientAdmittedForReferralAsync(int version, string request, object userState) {
            if ((this.PatientAdmittedForReferralOperationCompleted == null)) {
                this.PatientAdmittedForReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPatientAdmittedForReferralOperationCompleted);
            }
            this.InvokeAsync("PatientAdmittedForReferral", new object[] {
                        version,
                        request}, this.PatientAdmittedForReferralOperationCompleted, userState);
        }

        private void OnPatientAdmittedForReferralOperationCompleted(object arg) {
            if ((this.PatientAdmittedForReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PatientAdmittedForReferralCompleted(this, new PatientAdmittedForReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CancelAdmissionForReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelAdmissionForReferral(int version, string request) {
            object[] results = this.Invoke("CancelAdmissionForReferral", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void CancelAdmissionForReferralAsync(int version, string request) {
            this.CancelAdmissionForReferralAsync(version, request, null);
        }

        public void CancelAdmissionForReferralAsync(int version, string request, object userState) {
            if ((this.CancelAdmissionForReferralOperationCompleted == null)) {
                this.CancelAdmissionForReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelAdmissionForReferralOperationCompleted);
            }
            this.InvokeAsync("CancelAdmissionForReferral", new object[] {
                        version,
                        request}, this.CancelAdmissionForReferralOperationCompleted, userState);
        }

        private void OnCancelAdmissionForReferralOperationCompleted(object arg) {
            if ((this.CancelAdmissionForReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelAdmissionForReferralCompleted(this, new CancelAdmissionForReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/UpdateReferralAttachment", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateReferralAttachment(int version, string request) {
            object[] results = this.Invoke("UpdateReferralAttachment", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void UpdateReferralAttachmentAsync(int version, string request) {
            this.UpdateReferralAttachmentAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/CancelAppointmentForReferral", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelAppointmentForReferral(int version, string request) {
            object[] results = this.Invoke("CancelAppointmentForReferral", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void CancelAppointmentForReferralAsync(int version, string request) {
            this.CancelAppointmentForReferralAsync(version, request, null);
        }

        public void CancelAppointmentForReferralAsync(int version, string request, object userState) {
            if ((this.CancelAppointmentForReferralOperationCompleted == null)) {
                this.CancelAppointmentForReferralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelAppointmentForReferralOperationCompleted);
            }
            this.InvokeAsync("CancelAppointmentForReferral", new object[] {
                        version,
                        request}, this.CancelAppointmentForReferralOperationCompleted, userState);
        }

        private void OnCancelAppointmentForReferralOperationCompleted(object arg) {
            if ((this.CancelAppointmentForReferralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelAppointmentForReferralCompleted(this, new CancelAppointmentForReferralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetPrereservationForProcedure", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrereservationForProcedure(int version, string request) {
            object[] results = this.Invoke("GetPrereservationForProcedure", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetPrereservationForProcedureAsync(int version, string request) {
            this.GetPrereservationForProcedureAsync(version, request, null);
        }

        public void GetPrereservationForProcedureAsync(int version, string request, object userState) {
            if ((this.GetPrereservationForProcedureOperationCompleted == null)) {
                this.GetPrereservationForProcedureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrereservationForProcedureOperationCompleted);
            }
            this.InvokeAsync("GetPrereservationForProcedure", new object[] {
                        version,
                        request}, this.GetPrereservationForProcedureOperationCompleted, userState);
        }

        private void OnGetPrereservationForProcedureOperationCompleted(object arg) {
            if ((this.GetPrereservationForProcedureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrereservationForProcedureCompleted(this, new GetPrereservationForProcedureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/GetFreeSlotForProcedure", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFreeSlotForProcedure(int version, string request) {
            object[] results = this.Invoke("GetFreeSlotForProcedure", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void GetFreeSlotForProcedureAsync(int version, string request) {
            this.GetFreeSlotForProcedureAsync(version, request, null);
        }

        public void GetFreeSlotForProcedureAsync(int version, string request, object userState) {
            if ((this.GetFreeSlotForProcedureOperationCompleted == null)) {
                this.GetFreeSlotForProcedureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFreeSlotForProcedureOperationCompleted);
            }
            this.InvokeAsync("GetFreeSlotForProcedure", new object[] {
                        version,
                        request}, this.GetFreeSlotForProcedureOperationCompleted, userState);
        }

        private void OnGetFreeSlotForProcedureOperationCompleted(object arg) {
            if ((this.GetFreeSlotForProcedureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFreeSlotForProcedureCompleted(this, new GetFreeSlotForProcedureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/UpdatePatientContact", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePatientContact(int version, string request) {
            object[] results = this.Invoke("UpdatePatientContact", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void UpdatePatientContactAsync(int version, string request) {
            this.UpdatePatientContactAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/ReferralTerminationWarning", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReferralTerminationWarning(int version, string request) {
            object[] results = this.Invoke("ReferralTerminationWarning", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void ReferralTerminationWarningAsync(int version, string request) {
            this.ReferralTerminationWarningAsync(version, request, null);
        }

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

        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityTokenHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://IN2.MedicalOrdering.org/ReferralTermination", RequestNamespace="http://IN2.MedicalOrdering.org/", ResponseNamespace="http://IN2.MedicalOrdering.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReferralTermination(int version, string request) {
            object[] results = this.Invoke("ReferralTermination", new object[] {
                        version,
                        request});
            return ((string)(results[0]));
        }

        public void ReferralTerminationAsync(int version, string request) {
            this.ReferralTerminationAsync(version, request, null);
        }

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
}
