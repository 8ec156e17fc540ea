/*
 * Adapts the clinical decision REST client to IClinicalDecisionService. The client is configured
 * from KonfiguracijaInterakcije with a base URL and separate API paths for interactions and
 * contraindications. Each operation logs at info and debug level, then forwards to the client
 * through the base ws property. A configuration-change handler updates whichever of the three
 * settings arrive non-blank, until Dispose unsubscribes it.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Services.REST;

namespace TALRITIX.eHealth.IK {
    public class ClinicalDecisionServiceAdapter : BaseServiceAdapter<ClinicalDecisionService>, IClinicalDecisionService, IDisposable {
        #region Constructor

        /// <summary>
        /// Unlike the audit, COS and SiNCP adapters, this one takes no security scheme and exposes
        /// no security header; InitConnection is still inherited from the base class.
        /// </summary>
        public ClinicalDecisionServiceAdapter() {
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ws = new ClinicalDecisionService {
                Url = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecision,
                ApiPathInteractions = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathInterakcije,
                ApiPathContraindications = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathKontraindikacije,
                UserAgent = $"IK/{version}"
            };
            stopwatch = new Stopwatch();

            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        #endregion

        #region Dispose

        public void Dispose() {
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        #endregion

        #region Fields

        private readonly Stopwatch stopwatch;
        #endregion

        #region Operations

        public string Echo(string ping) {
            Log.Info("Calling CD WS operation...");
            // The arguments are wrapped in an object array and logged as a single debug message.
            Log.Debug(new object[] { ping });
            return ws.Echo(ping);
        }
        public string MultipleAnalysis(string locIds) {
            Log.Info("Calling CD WS operation...");
            Log.Debug(new object[] { locIds });
            // Both analysis methods make the same client call; the second argument is false here
            // and true in MultipleAnalysisWithMonograph, which is the only difference between
            // them.
            return ws.MultipleAnalysis(locIds, false);
        }

        public string MultipleAnalysisWithMonograph(string locIds) {
            Log.Info("Calling CD WS operation...");
            Log.Debug(new object[] { locIds });
            return ws.MultipleAnalysis(locIds, true);
        }

        public string InteractionMonograph(string docId) {
            Log.Info("Calling CD WS operation...");
            Log.Debug(new object[] { docId });
            return ws.InteractionMonograph(docId);
        }

        public string FullPlagMonograph(string locId, bool pregnancy, bool lactation, DateTime birthDate, string gender ) {
            Log.Info("Calling CD WS operation...");
            // All five inputs are written to the debug log, including pregnancy, lactation, birth
            // date and gender, alongside locId.
            Log.Debug(new object[] { locId, pregnancy, lactation, birthDate, gender });
            return ws.FullPlagMonograph(locId, pregnancy, lactation, birthDate, gender);
        }

        #endregion
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each of the three settings is checked on its own with IsNullOrWhiteSpace, so a blank or
        /// whitespace-only value keeps the previous one while the others still change. For example,
        /// a new URL with empty API paths updates only the URL.
        /// </summary>
        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija) {
            if (konfiguracija != null &&
                konfiguracija.KonfiguracijaInterakcije != null) {
                if (!string.IsNullOrWhiteSpace(konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecision)) {
                    ws.Url = konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecision;
                }

                if (!string.IsNullOrWhiteSpace(konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathInterakcije)) {
                    ws.ApiPathInteractions = konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathInterakcije;
                }

                if (!string.IsNullOrWhiteSpace(konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathKontraindikacije)) {
                    ws.ApiPathContraindications = konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathKontraindikacije;
                }
            }
        }
    }
}
