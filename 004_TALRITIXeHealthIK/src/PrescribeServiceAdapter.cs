/*
 * Adapts the generated prescribeService SOAP client to IPrescribeService for preparing,
 * submitting, cancelling and rejecting prescriptions. The constructor builds the client with the
 * security scheme, the URL from IKConfig and a version-based user agent. It then subscribes to
 * configuration changes so the URL can be switched later, and Dispose removes that subscription.
 * The prepare and signed-submit calls are timed with one per-instance stopwatch when time
 * diagnostics are on, while cancel and reject only log and forward. Exceptions from the client
 * reach the caller unchanged.
 */
using TALRITIX.eHealth.IK;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.PrescribeService;
using TALRITIX.eHealth.IK.VarnostnaShema;
using System;
using System.Reflection;
namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// Adapter za <code>PrepareAndPrescribe</code> WS.
    /// </summary>
    public class PrescribeServiceAdapter : BaseServiceAdapter<PrescribeService.prescribeService>, IPrescribeService
    {
        /// <summary>
        /// Calling Logger.GetLogger here makes log4net configured before this class logs anything.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly System.Diagnostics.Stopwatch stopwatch;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="varnostnaShema"><see cref="IVarnostnaShema"/></param>
        public PrescribeServiceAdapter(IVarnostnaShema varnostnaShema)
        {
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // KonfiguracijaRecepti must be present at construction time, because its UrlPredpis is
            // read without a null check here.
            this.ws = new PrescribeService.prescribeService(varnostnaShema)
            {
                Url = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlPredpis,
                UserAgent = string.Format("IK/{0}", version)
            };

            this.stopwatch = new System.Diagnostics.Stopwatch();
            // The adapter stays subscribed to the static configuration event, and reachable
            // through it, until Dispose is called.
            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        /// <summary>
        /// Revidira CDA dokumente in vrne pripravljeni paket.
        /// </summary>
        /// <param name="preparePrescriptionRequest">CDA dokument v obliki niza.</param>
        /// <returns><see cref="CDAWrapper"/></returns>
        public CDAWrapper preparePrescriptionOperation(string preparePrescriptionRequest)
        {
            Log.Info("Calling EER WS operation...");
            // At Debug level, the whole CDA document passed in is written to the log.
            Log.Debug($"CDA document: {preparePrescriptionRequest}");

            // Timing runs only when CasovnaDiagnostika is both specified and true. Otherwise the
            // stopwatch is untouched and no duration is logged.
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                stopwatch.Reset();
                stopwatch.Start();
            }

            // If this call throws, the stopwatch is left running and no duration is logged. The
            // next timed call resets it.
            var result = this.ws.preparePrescriptionOperation(preparePrescriptionRequest);

            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                stopwatch.Stop();
                // F1 gives one decimal place, so 1234.56 ms is logged as "1234.6 ms".
                Log.Info("Trajanje priprave paketa receptov na EER: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
            }

            return result;
        }

        /// <summary>
        /// Oddaja CDA dokument s pripadajočo elektronsko podpisano zahtevo.
        /// </summary>
        /// <param name="prescribeWithSignatureRequest">CDA dokument s kriptografskim podpisom.</param>
        /// <returns>ID prepared prescriptions list</returns>
        public string prescribeWithSignatureOperation(DocWithSignatureParamsType prescribeWithSignatureRequest)
        {
            Log.Info("Calling EER WS operation...");
            // The request must not be null, because its cdaDocument is read for logging before the
            // service is called.
            Log.Debug($"CDA document: {prescribeWithSignatureRequest.cdaDocument}");

            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                stopwatch.Reset();
                stopwatch.Start();
            }

            var result = this.ws.prescribeWithSignatureOperation(prescribeWithSignatureRequest);

            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                stopwatch.Stop();
                Log.Info("Trajanje oddaje paketa receptov s podpisom na EER: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
            }

            return result;
        }

        /// <summary>
        /// Storniranje recepta.
        /// </summary>
        /// <param name="cancelPrescriptionRequest">CDA dokument s kriptografskim podpisom.</param>
        /// <returns>Result</returns>
        public string cancelPrescriptionOperation(DocWithSignatureParamsType cancelPrescriptionRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Debug($"CDA document: {cancelPrescriptionRequest.cdaDocument}");

            // Cancel and reject are not timed, even when time diagnostics are on.
            var result = this.ws.cancelPrescriptionOperation(cancelPrescriptionRequest);

            return result;
        }

        /// <summary>
        /// Zavrnitev izdajn recepta.
        /// </summary>
        /// <param name="rejectPrescriptionRequest">CDA dokument s kriptografskim podpisom.</param>
        /// <returns>Result</returns>
        public string rejectPrescriptionOperation(DocWithSignatureParamsType rejectPrescriptionRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Debug($"CDA document: {rejectPrescriptionRequest.cdaDocument}");

            var result = this.ws.rejectPrescriptionOperation(rejectPrescriptionRequest);

            return result;
        }

        /// <summary>
        /// Dispose metoda, ki odjavi obravnavo sprememb konfiguracije.
        /// </summary>
        public void Dispose()
        {
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        /// <summary>
        /// Ignores a null configuration, a missing prescription section or an empty URL, so the
        /// client keeps its previous URL.
        /// </summary>
        private void OnConfigurationChanged(TALRITIX.eHealth.IK.Konfiguracija.Konfiguracija konfiguracija)
        {
            if (konfiguracija != null &&
                konfiguracija.KonfiguracijaRecepti != null && !string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlPredpis))
            {
                this.ws.Url = konfiguracija.KonfiguracijaRecepti.UrlPredpis;
            }
        }

        /// <summary>
        /// Varnostni žeton spletne storitve.
        /// </summary>
        public Services.SecurityToken SecurityTokenHeader
        {
            get
            {
                // Returns the token held by the underlying client.
                return this.ws.SecurityTokenHeader;
            }
        }
    }
}
