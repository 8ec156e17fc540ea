/*
 * Wraps the generated audit-log query proxy behind IAuditLogQueryService. The constructor builds
 * the proxy with the given security scheme, the configured audit URL and an IK user agent. Each
 * query logs a line and forwards to the proxy through the base class's ws property, so every call
 * also passes the idle-connection check there. A configuration-change handler keeps the URL
 * current until Dispose removes it.
 */
using System;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Services;
using TALRITIX.eHealth.IK.auditLogQueryService;
using TALRITIX.eHealth.IK.VarnostnaShema;

namespace TALRITIX.eHealth.IK
{
    public class AuditLogQueryServiceAdapter : BaseServiceAdapter<TALRITIX.eHealth.IK.auditLogQueryService.auditLogQueryService>, IAuditLogQueryService, ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, IConnectionInitializer, IDisposable
    {
        #region Constructor
        public AuditLogQueryServiceAdapter(IVarnostnaShema varnostnaShema)
        {
            // The four-part assembly version is put into the User-Agent header as IK/ followed by
            // that version.
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ws = new TALRITIX.eHealth.IK.auditLogQueryService.auditLogQueryService(varnostnaShema)
            {

                Url = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlAudit,
                UserAgent = $"IK/{version}"
            };


            // The event holds a reference to this adapter, so Dispose must be called to
            // unsubscribe it.
            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }
        #endregion
    
        #region Operations

        public auditItemType[] queryAuditLogForPatient(string auditQueryRequest)
        {
            Log.Info("Calling EER WS operation...");    
            // Exceptions from the proxy are not caught here and reach the caller as they are.
            return ws.queryAuditLogForPatient(auditQueryRequest);
        }

        public auditItemType[] queryAuditLogForBpi(AuditQueryBPIRequestType auditQueryBPIRequest)
        {
            Log.Info("Calling EER WS operation...");    
            return ws.queryAuditLogForBpi(auditQueryBPIRequest);
        }
        #endregion
        public void Dispose() {
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        /// <summary>
        /// Keeps the previous URL when the configuration, its KonfiguracijaRecepti section or
        /// UrlAudit is null or empty.
        /// </summary>
        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija) {
            if (konfiguracija != null &&
                konfiguracija.KonfiguracijaRecepti != null &&
                !string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlAudit)) {
                ws.Url = konfiguracija.KonfiguracijaRecepti.UrlAudit;
            }
        }

        public Services.SecurityToken SecurityTokenHeader
        {
            get
            {
                return ws.SecurityTokenHeader;
            }
        }

        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
