/*
 * Adapts the SiNCP REST client to ISincpService. The constructor builds the client with the
 * security scheme and the UrlSincp setting. Each operation logs at info level, logs its arguments
 * at debug level and forwards them unchanged through the base ws property. Dispensation PIN codes
 * are replaced by MaskSecret in the log only, while the real value is still sent to the service.
 * The URL follows configuration changes until Dispose unsubscribes the handler.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Services.REST;

namespace TALRITIX.eHealth.IK {
    public class SincpServiceAdapter : BaseServiceAdapter<SincpService>, ISincpService, TALRITIX.eHealth.IK.Services.ISecurityHeader<TALRITIX.eHealth.IK.Services.SecurityToken>, TALRITIX.eHealth.IK.Services.IConnectionInitializer, IDisposable {
    
        #region Constructor

        public SincpServiceAdapter(IVarnostnaShema varnostnaShema) {
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The security scheme is passed to the client, which exposes the token that
            // SecurityTokenHeader returns.
            ws = new SincpService(varnostnaShema) {
                Url = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlSincp,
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
    
        #region Properties

        public TALRITIX.eHealth.IK.Services.SecurityToken SecurityTokenHeader
        {
            get
            {
                return ws.SecurityTokenHeader;
            }
        }
        #endregion

        #region Fields

        private readonly Stopwatch stopwatch;

        #endregion

        #region Operations

        public string Echo(string ping) {
            Log.Info("Calling EER SiNCP WS operation...");
            Log.Debug(new object[] {
                    ping});
            // Echo and Hello log only their single argument, with no masking.
            return ws.Echo(ping);
        }


        public string Hello(string name) {
            Log.Info("Calling EER SiNCP WS operation...");
            Log.Debug(new object[] {
                    name});
            return ws.Hello(name);
        }

        public string SincpGetSearchMaskPatient(string countryCode) {
            Log.Info("Calling EER SiNCP WS operation...");
            Log.Debug(new object[] {
                    countryCode});
            // countryCode is passed on as given; no validation happens here.
            return ws.SincpGetSearchMaskPatient(countryCode);
        }

        public string SincpPatientSearch(string countryCode, string patientIdentification) {
            Log.Info("Calling EER SiNCP WS operation...");
            Log.Debug(new object[] {
                    countryCode,
                    patientIdentification});
            return ws.SincpPatientSearch(countryCode, patientIdentification);
        }

        public string SincpEPrescriptionsSearch(string countryCode, string patientIdentification, string prescriptionId, string dispensationPinCode) {
            Log.Info("Calling EER SiNCP WS operation...");
            // MaskSecret changes only the logged copy; the call below still sends the original
            // dispensationPinCode.
            Log.Debug(new object[] {
                    countryCode,
                    patientIdentification,
                    prescriptionId,
                    MaskSecret(dispensationPinCode)});
            return ws.SincpEPrescriptionsSearch(countryCode, patientIdentification, prescriptionId, dispensationPinCode);
        }

        public string SincpGetEPrescriptionDocument(string countryCode, string patientIdentificationHeader, string prescriptionId, string dispensationPinCode, string documentHcId, string documentRepId, string documentId) {
            Log.Info("Calling EER SiNCP WS operation...");
            // Uses the same masking as the search; the three document identifiers are logged as
            // given.
            Log.Debug(new object[] {
                    countryCode,
                    patientIdentificationHeader,
                    prescriptionId,
                    MaskSecret(dispensationPinCode),
                    documentHcId,
                    documentRepId,
                    documentId});
            return ws.SincpGetEPrescriptionDocument(countryCode, patientIdentificationHeader, prescriptionId, dispensationPinCode, documentHcId, documentRepId, documentId);
        }

        public string SincpSubmitEDispensation(string countryCode, string patientData, string prescriptionId, string dispensationPinCode, string dispensationDocument, string dispensationDocumentHcId, string dispensationDocumentRepId, string dispensationDocumentId, string prescriptionDocumentHcId, string prescriptionDocumentRepId, string prescriptionDocumentId) {
            Log.Info("Calling EER SiNCP WS operation...");
            // The log array puts the dispensation document last, after the identifiers, whereas
            // the client call takes it as the fifth argument. Only the order of the call arguments
            // has to match the client signature.
            Log.Debug(new object[] {
                    countryCode,
                    patientData,
                    prescriptionId,
                    MaskSecret(dispensationPinCode),
                    dispensationDocumentHcId,
                    dispensationDocumentRepId,
                    dispensationDocumentId,
                    prescriptionDocumentHcId,
                    prescriptionDocumentRepId,
                    prescriptionDocumentId,
                    dispensationDocument});
            return ws.SincpSubmitEDispensation(countryCode, patientData, prescriptionId, dispensationPinCode, dispensationDocument, dispensationDocumentHcId, dispensationDocumentRepId, dispensationDocumentId, prescriptionDocumentHcId, prescriptionDocumentRepId, prescriptionDocumentId);
        }

        public string SincpSubmitEDispensationDiscard(string countryCode, string patientData, string prescriptionId, string dispensationPinCode, string dispensationDiscardDocument, string dispensationDiscardDocumentHcId, string dispensationDiscardDocumentRepId, string dispensationDiscardDocumentId, string dispensationDocumentHcId, string dispensationDocumentRepId, string dispensationDocumentId) {
            Log.Info("Calling EER SiNCP WS operation...");
            // Logged in the same shape as SincpSubmitEDispensation, with the discard document
            // last.
            Log.Debug(new object[] {
                    countryCode,
                    patientData,
                    prescriptionId,
                    MaskSecret(dispensationPinCode),
                    dispensationDiscardDocumentHcId,
                    dispensationDiscardDocumentRepId,
                    dispensationDiscardDocumentId,
                    dispensationDocumentHcId,
                    dispensationDocumentRepId,
                    dispensationDocumentId,
                    dispensationDiscardDocument});
            return ws.SincpSubmitEDispensationDiscard(countryCode, patientData, prescriptionId, dispensationPinCode, dispensationDiscardDocument, dispensationDiscardDocumentHcId, dispensationDiscardDocumentRepId, dispensationDiscardDocumentId, dispensationDocumentHcId, dispensationDocumentRepId, dispensationDocumentId);
        }
        #endregion
        /// <summary>
        /// Initialised from the declaring type of the static initializer, so log entries carry this
        /// adapter's class name.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null or an empty string unchanged and any other value as three asterisks. For
        /// example, "1234" becomes "***" and "" stays "", so the log shows whether a PIN was given
        /// but not its digits or length.
        /// </summary>
        private static string MaskSecret(string value) {
            return string.IsNullOrEmpty(value) ? value : "***";
        }

        /// <summary>
        /// Ignores the change unless the configuration, KonfiguracijaRecepti and a non-empty
        /// UrlSincp are all present.
        /// </summary>
        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija) {
            if (konfiguracija != null &&
                konfiguracija.KonfiguracijaRecepti != null &&
                !string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlSincp)) {
                ws.Url = konfiguracija.KonfiguracijaRecepti.UrlSincp;
            }
        }
    }
}
