/*
 * Wraps the generated dispense web service proxy so callers can use its operations through
 * IDispenseService. The constructor builds the proxy with the given varnostnaShema, points it at
 * the configured UrlIzdaja and subscribes to IKConfig.OnConfigurationChanged, which repoints the
 * proxy whenever an update carries a non-empty URL. Each operation logs and then forwards its
 * argument to the proxy unchanged. Two of them also time the remote call with the instance's
 * stopwatch when CasovnaDiagnostika is on. Dispose detaches the adapter from the static
 * configuration event.
 */
namespace TALRITIX.eHealth.IK 
{
    using TALRITIX.eHealth.IK.Konfiguracija;
    using TALRITIX.eHealth.IK.DispenseService;
    using TALRITIX.eHealth.IK.Services;
    using TALRITIX.eHealth.IK.VarnostnaShema;
    using System;
    using System.Diagnostics;
    using System.Reflection;

    public class DispenseServiceAdapter:
        BaseServiceAdapter<TALRITIX.eHealth.IK.DispenseService.dispenseService>, 
        IDispenseService,
        ISecurityHeader<SecurityToken>,
        IConnectionInitializer,
        IDisposable
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by both timed operations of this instance; each timed call resets it first, so an
        /// earlier measurement never adds to the next one.
        /// </summary>
        private readonly Stopwatch stopwatch;

        public DispenseServiceAdapter(IVarnostnaShema varnostnaShema)
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.ws = new TALRITIX.eHealth.IK.DispenseService.dispenseService(varnostnaShema);
            // Read without null checks, so IKConfig.Konfiguracija and its KonfiguracijaRecepti
            // must already be set when the adapter is built; later URL changes arrive through
            // OnConfigurationChanged.
            this.ws.Url = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlIzdaja;
            this.ws.UserAgent = String.Format("IK/{0}", version);
            this.stopwatch = new Stopwatch();
            // The static event holds a reference to this instance until Dispose removes it.
            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        public string nextDispenseId(string nextIdRequestElement)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Requesting IDs for " + nextIdRequestElement + " dispense document(s).");
            return this.ws.nextDispenseId(nextIdRequestElement);
        }

        public CDAWrapper prepareDispenseOperation(String prepareDispenseRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Debug("CDA document: " + prepareDispenseRequest);
            // Timing runs only when the flag is both specified and true; the flag is read again
            // after the call, so each check sees the configuration current at that moment.
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Reset();
                this.stopwatch.Start();
            }
            
            // If the proxy call throws, the stop and the duration log are skipped; the next timed
            // call resets the stopwatch anyway.
            CDAWrapper result = this.ws.prepareDispenseOperation(prepareDispenseRequest);
            
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Stop();
                // ToString("F1") keeps one decimal, so 1234.56 ms is logged as 1234.6, with the
                // decimal separator of the current culture.
                Log.Info("Trajanje priprave izdaje zdravil na EER: " + this.stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
            }

            return result;
        }

        public string dispenseWithSignatureOperation(DocWithSignatureParamsType dispenseWithSignatureRequest)
        {
            Log.Info("Calling EER WS operation...");
            // Only the cdaDocument of the request is logged, and only at Debug level.
            Log.Debug("CDA document: " + dispenseWithSignatureRequest.cdaDocument);
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Reset();
                this.stopwatch.Start();
            }
            string result = this.ws.dispenseWithSignatureOperation(dispenseWithSignatureRequest);
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Stop();
                Log.Info("Trajanje izdaje zdravil s podpisom na EER: " + this.stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
            }
            return result;
        }

        public string cancelDispenseOperation(DocWithSignatureParamsType dispenseWithSignatureRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Debug("CDA document: " + dispenseWithSignatureRequest.cdaDocument);
            return this.ws.cancelDispenseOperation(dispenseWithSignatureRequest);
        }

        public void Dispose()
        {
            // Without this the static event keeps the adapter reachable and keeps rewriting its
            // proxy URL after disposal.
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            // A null configuration, a missing KonfiguracijaRecepti or an empty UrlIzdaja leaves
            // the current URL in place; an update whose UrlIzdaja is "" is simply ignored.
            if (null != konfiguracija && null != konfiguracija.KonfiguracijaRecepti && !String.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlIzdaja))
            {
                this.ws.Url = konfiguracija.KonfiguracijaRecepti.UrlIzdaja;
            }
        }

        public SecurityToken SecurityTokenHeader
        {
            get
            {
                // Reads the proxy's header on every access, so it reflects whatever the proxy
                // holds at that moment.
                return this.ws.SecurityTokenHeader;
            }
        }
    }
}
