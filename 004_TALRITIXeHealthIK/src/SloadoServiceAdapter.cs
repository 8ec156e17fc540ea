/*
 * Adapts the SLOADO REST client to ISloadoService for code inside this assembly. The constructor
 * sets the URL, the auth and drug API paths, and the username and password from
 * KonfiguracijaInterakcije. The drug checks refuse to run until the client reports that it has
 * credentials. A configuration-change handler refreshes the paths and credentials until Dispose
 * unsubscribes it.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Services.REST;
using TALRITIX.eHealth.IK.Services;

namespace TALRITIX.eHealth.IK {
    internal class SloadoServiceAdapter : BaseServiceAdapter<SloadoService>, ISloadoService, IDisposable {
        #region Constructor

        public SloadoServiceAdapter() {
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ws = new SloadoService {
                Url = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlSloado,
                ApiPathAuth = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathAuth,
                ApiPathDrug = IKConfig.Konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathDrug,
                UserAgent = $"IK/{version}"
            };

            // Credentials are read from configuration at construction. If they are missing, the
            // adapter is still created, and the check happens on each drug call instead.
            ws.SetCredentials(IKConfig.Konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthUsername,
                              IKConfig.Konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthPassword); 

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

        public Services.SecurityTokenBase SecurityTokenHeader
        {
            get
            {
                // Always null: this adapter has no security token to expose.
                return null;
            }
        }

        #endregion

        #region Fields

        private readonly Stopwatch stopwatch;

        #endregion

        #region Operations


        public string Echo(string ping)
        {
            Log.Info("Calling SLOADO WS operation...");
            Log.Debug(new object[] { ping });
            // Echo skips the credential check that DrugCheck and DrugMultiCheck perform.
            return ws.Echo(ping);
        }

        public string DrugCheck(string sloadoMedicineCheck)
        {
            // Throws a plain System.Exception with a Slovene message asking for the component to
            // be configured, before anything is logged or sent.
            if (!ws.HaveCredentials())
            {
                throw new System.Exception("Podatki za prijavo v spletno storitev SLOADO niso bili podani. Potrebno je izvesti konfiguracijo komponente.");
            }
                
            Log.Info("Calling SLOADO WS operation...");
            Log.Debug(new object[] { sloadoMedicineCheck });
            return ws.DrugCheck(sloadoMedicineCheck);
        }

        public string DrugMultiCheck(string sloadoMedicineMultiCheck)
        {
            if (!ws.HaveCredentials())
            {
                throw new System.Exception("Podatki za prijavo v spletno storitev SLOADO niso bili podani. Potrebno je izvesti konfiguracijo komponente.");
            }
            Log.Info("Calling SLOADO WS operation...");
            Log.Debug(new object[] { sloadoMedicineMultiCheck });
            return ws.DrugMultiCheck(sloadoMedicineMultiCheck);
        }
        #endregion
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The URL and paths change only when the new value is non-blank, but credentials are set
        /// again on every call where KonfiguracijaInterakcije is present.
        /// </summary>
        private void OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija) {
            if (konfiguracija != null &&
                konfiguracija.KonfiguracijaInterakcije != null) {
                if (!string.IsNullOrWhiteSpace(konfiguracija.KonfiguracijaInterakcije.UrlSloado))
                {
                    ws.Url = konfiguracija.KonfiguracijaInterakcije.UrlSloado;
                }

                if (!string.IsNullOrWhiteSpace(konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathAuth))
                {
                    ws.ApiPathAuth = konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathAuth;
                }

                if (!string.IsNullOrWhiteSpace(konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathDrug))
                {
                    ws.ApiPathDrug = konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathDrug;
                }

                // Credentials are read from IKConfig.Konfiguracija rather than from the
                // konfiguracija argument, so they reflect whatever IKConfig.Konfiguracija holds
                // when the event fires.
                ws.SetCredentials(IKConfig.Konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthUsername,
                                  IKConfig.Konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthPassword);
            }
        }
    }
}
