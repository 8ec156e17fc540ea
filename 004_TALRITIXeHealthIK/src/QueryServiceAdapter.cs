/*
 * Wraps the generated query web service proxy behind IQueryService, bound to UrlPoizvedbe. The
 * constructor creates the proxy from the given varnostnaShema, sets its URL and user agent, and
 * subscribes to IKConfig.OnConfigurationChanged so later non-empty UrlPoizvedbe values repoint it.
 * Every operation logs before forwarding its argument unchanged. Only customQuery and
 * customQueryExtended are timed with the per-instance stopwatch, and only when CasovnaDiagnostika
 * is enabled. Dispose detaches the handler from the static event.
 */
namespace TALRITIX.eHealth.IK
{
    using TALRITIX.eHealth.IK.Konfiguracija;
    using TALRITIX.eHealth.IK.QueryService;
    using TALRITIX.eHealth.IK.Services;
    using TALRITIX.eHealth.IK.VarnostnaShema;
    using System;
    using System.Diagnostics;
    using System.Reflection;

    public class QueryServiceAdapter : 
        BaseServiceAdapter<TALRITIX.eHealth.IK.QueryService.queryService>, 
        IQueryService,
        ISecurityHeader<SecurityToken>,
        IConnectionInitializer,
        IDisposable
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by customQuery and customQueryExtended; each resets it before starting, so
        /// measurements never accumulate across calls.
        /// </summary>
        private readonly Stopwatch stopwatch;

        public QueryServiceAdapter(IVarnostnaShema varnostnaShema)
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.ws = new TALRITIX.eHealth.IK.QueryService.queryService(varnostnaShema);
            // Dereferenced without null checks, so the configuration and its KonfiguracijaRecepti
            // must be loaded before construction.
            this.ws.Url = IKConfig.Konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe;
            this.ws.UserAgent = String.Format("IK/{0}", version);
            this.stopwatch = new Stopwatch();

            // Keeps this instance referenced from the static event until Dispose runs.
            IKConfig.OnConfigurationChanged += OnConfigurationChanged;
        }

        public string customQuery(string queryRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Query request: " + queryRequest);
            // Both the Specified flag and the value must be true; the condition is evaluated again
            // after the call against the configuration current at that time.
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Reset();
                this.stopwatch.Start();
            }
            // An exception from the proxy skips the stop and the duration log; the next timed call
            // resets the stopwatch anyway.
            string queryResponse = this.ws.customQuery(queryRequest);
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Stop();
                // One decimal is kept, so 87.25 ms is written as 87.3 (rounded, culture-specific
                // separator); customQueryExtended writes the identical message.
                Log.Info("Trajanje poizvedbe na EER: " + this.stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
            }
            return queryResponse;
        }

        public string customQueryExtended(string queryRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Query request: " + queryRequest);
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Reset();
                this.stopwatch.Start();
            }
            // Same timing pattern as customQuery; only the proxy operation called differs.
            string queryResponse = this.ws.customQueryExtended(queryRequest);
            if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
            {
                this.stopwatch.Stop();
                Log.Info("Trajanje poizvedbe na EER: " + this.stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
            }
            return queryResponse;
        }

        public PrescriptionInfo queryDispenseById(string queryRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Query request: " + queryRequest);
            // Untimed; the PrescriptionInfo from the proxy is returned as is.
            return this.ws.queryDispenseById(queryRequest);
        }

        public PrescriptionInfo queryDispenseByItemId(string queryRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Query request: " + queryRequest);
            return this.ws.queryDispenseByItemId(queryRequest);
        }

        public PrescriptionInfo queryPrescriptionByGeneratedId(string queryRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Query request: " + queryRequest);
            return this.ws.queryPrescriptionByGeneratedId(queryRequest);
        }

        public PrescriptionInfo queryPrescriptionById(string queryRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Query request: " + queryRequest);
            return this.ws.queryPrescriptionById(queryRequest);
        }

        public PrescriptionInfo queryPrescriptionByItemId(string queryRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("Query request: " + queryRequest);
            return this.ws.queryPrescriptionByItemId(queryRequest);
        }

        public string ping()
        {
            Log.Info("Calling EER WS operation...");
            // ping takes no request data, so only the generic call line is logged.
            return this.ws.ping();
        }

        public string cbzData(string cbzDataRequest)
        {
            Log.Info("Calling EER WS operation...");
            Log.Info("CBZ data request: " + cbzDataRequest);
            // The full request string is written at Info level before forwarding.
            return this.ws.cbzData(cbzDataRequest);
        }

        public void Dispose()
        {
            // Without this the static event keeps the adapter reachable and keeps changing its URL
            // after disposal.
            IKConfig.OnConfigurationChanged -= OnConfigurationChanged;
        }

        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            // A null configuration, a missing KonfiguracijaRecepti or an empty UrlPoizvedbe keeps
            // the previous URL; an update whose UrlPoizvedbe is "" is ignored.
            if (null != konfiguracija && null != konfiguracija.KonfiguracijaRecepti && !String.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe))
            {
                this.ws.Url = konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe;
            }
        }

        public SecurityToken SecurityTokenHeader
        {
            get
            {
                // Returns the proxy's header as it is at the moment of each read.
                return this.ws.SecurityTokenHeader;
            }
        }

    }
}
