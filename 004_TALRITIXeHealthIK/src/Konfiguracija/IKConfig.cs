/*
 * Holds the library's process-wide configuration for its remote services and lets callers replace
 * it at run time. When the type loads, a static Konfiguracija object is built from
 * Properties.Settings.Default, with production or test values chosen by the IKLib_Production flag,
 * and the read-only Konfiguracija property exposes it. Configure deserializes a new object from
 * XML text and gives it empty sub-sections where they are null. It then copies back, for a fixed
 * list of settings, each value the new text leaves empty or unspecified, and raises
 * OnConfigurationChanged with the merged result. Deployments maps each application, version and
 * environment combination to a base address, and the three GetConfig methods build fresh objects
 * from it without touching the stored one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Policies;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Transform;
using Environment = TALRITIX.eHealth.IK.Model.Environment;

namespace TALRITIX.eHealth.IK.Konfiguracija
{
    /// <summary>
    /// Configuration data.
    /// </summary>
    [ComVisible(false)]
    public class IKConfig
    {
        #region Fields

        /// <summary>
        /// Format of the HTTP User-Agent header value.
        /// </summary>
        public const string UserAgent = "IK/{0}";

        /// <summary>
        /// Relative service paths that the GetConfig methods append to the eRecepti base address
        /// from Deployments. That base ends in a slash, so plain concatenation gives base plus path
        /// with no separator added.
        /// </summary>
        internal const string QueryServicePath = "queryService";
        internal const string PrescribeServicePath = "prescribeService";
        internal const string DispenseServicePath = "dispenseService";
        internal const string ConversationServicePath = "conversationService";
        internal const string AuditLogQueryServicePath = "auditLogQueryService";
        /// <summary>
        /// Becomes UrlSincp, the sixth of the addresses built from the same eRecepti base. Like the
        /// other five, it is used only by the three GetConfig methods; the stored default takes its
        /// addresses from Properties.Settings.Default instead.
        /// </summary>
        internal const string SincpServicePath = "sincpService";

        /// <summary>
        /// Transformation service path.
        /// </summary>
        internal const string TransformationServicePath = "trans";

        /// <summary>
        /// Transformation service version path.
        /// </summary>
        internal const string TransformationVersionServicePath = "transversion";

        /// <summary>
        /// Keys for Deployments, one instance per combination of application, version and
        /// environment: five application-version pairs across Test, Production and Development,
        /// fifteen in all. Each lookup in this file uses the same instance that was inserted, so it
        /// finds its entry whatever equality AppEnvironment defines. The fifteen combinations are
        /// also pairwise distinct, so the dictionary initializer meets no duplicate key under value
        /// equality either.
        /// </summary>
        private static readonly AppEnvironment testAppEnvironmenteRecepti = new AppEnvironment
        {
            Application = Application.ERecepti,
            ApplicationVersion = 1,
            Environment = Environment.Test
        };

        /// <summary>
        /// Version-1 key for ENarocanje. The GetConfig methods choose it whenever
        /// Napotnice_WebServicesVersion is below 3, so a configured version of 1 or of 2 both
        /// resolve to this entry.
        /// </summary>
        private static readonly AppEnvironment testAppEnvironmenteNarocanje = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 1,
            Environment = Environment.Test
        };

        /// <summary>
        /// Version-2 keys map to the same address as the version-1 key of the same environment, in
        /// Test, Production and Development alike.
        /// </summary>
        private static readonly AppEnvironment testAppEnvironmenteNarocanjeV2 = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 2,
            Environment = Environment.Test
        };

        /// <summary>
        /// Version-3 key, chosen by the GetConfig methods once Napotnice_WebServicesVersion is 3 or
        /// more. Its addresses end in a different service file from those of versions 1 and 2.
        /// </summary>
        private static readonly AppEnvironment testAppEnvironmenteNarocanjeV3 = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 3,
            Environment = Environment.Test
        };

        /// <summary>
        /// ZVemConnect key. Its address is a bare base with no trailing path, and the GetConfig
        /// methods assign it to BaseUrlZVemConnect unchanged.
        /// </summary>
        private static readonly AppEnvironment testAppEnvironmentZVemConnect = new AppEnvironment
        {
            Application = Application.ZVemConnect,
            ApplicationVersion = 1,
            Environment = Environment.Test
        };

        /// <summary>
        /// Production keys mirror the test ones field for field apart from Environment. Each maps
        /// to an address distinct from its Test counterpart.
        /// </summary>
        private static readonly AppEnvironment prodAppEnvironmenteRecepti = new AppEnvironment
        {
            Application = Application.ERecepti,
            ApplicationVersion = 1,
            Environment = Environment.Production
        };

        private static readonly AppEnvironment prodAppEnvironmenteNarocanje = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 1,
            Environment = Environment.Production
        };

        private static readonly AppEnvironment prodAppEnvironmenteNarocanjeV2 = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 2,
            Environment = Environment.Production
        };

        private static readonly AppEnvironment prodAppEnvironmenteNarocanjeV3 = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 3,
            Environment = Environment.Production
        };

        private static readonly AppEnvironment prodAppEnvironmentZVemConnect = new AppEnvironment
        {
            Application = Application.ZVemConnect,
            ApplicationVersion = 1,
            Environment = Environment.Production
        };

        /// <summary>
        /// Development keys map to exactly the same addresses as the Test keys for all five
        /// application-version pairs. Service addresses that come from Deployments are therefore
        /// identical in GetConfig_Razvoj and GetConfig_Test.
        /// </summary>
        private static readonly AppEnvironment devAppEnvironmenteRecepti = new AppEnvironment
        {
            Application = Application.ERecepti,
            ApplicationVersion = 1,
            Environment = Environment.Development
        };

        private static readonly AppEnvironment devAppEnvironmenteNarocanje = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 1,
            Environment = Environment.Development
        };

        private static readonly AppEnvironment devAppEnvironmenteNarocanjeV2 = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 2,
            Environment = Environment.Development
        };

        private static readonly AppEnvironment devAppEnvironmenteNarocanjeV3 = new AppEnvironment
        {
            Application = Application.ENarocanje,
            ApplicationVersion = 3,
            Environment = Environment.Development
        };

        /// <summary>
        /// Every key must stay declared above Deployments. Static field initializers run in text
        /// order, so a key declared below would still be null when the dictionary is filled, and
        /// Dictionary throws on a null key.
        /// </summary>
        private static readonly AppEnvironment devAppEnvironmentZVemConnect = new AppEnvironment
        {
            Application = Application.ZVemConnect,
            ApplicationVersion = 1,
            Environment = Environment.Development
        };

        /// <summary>
        /// Address resolution of slot environments to WSDL service URIs.
        /// </summary>
        public static readonly IDictionary<AppEnvironment, string> Deployments = new Dictionary<AppEnvironment, string>
        {
            {
                testAppEnvironmenteRecepti,
                "https://services-test.example/ePrescription-ws/"
            },
            {
                prodAppEnvironmenteRecepti,
                "https://services.example/ePrescription-ws/"
            },
            {
                devAppEnvironmenteRecepti,
                "https://services-test.example/ePrescription-ws/"
            },
            {
                testAppEnvironmenteNarocanje,
                "https://services-test.example/narocanje/IN2.MedicalOrdering.CentralService.WebServices/COSWebServicePublic.asmx"
            },
            {
                prodAppEnvironmenteNarocanje,
                "https://ordering.example/COSWebServicePublic.asmx"
            },
            {
                devAppEnvironmenteNarocanje,
                "https://services-test.example/narocanje/IN2.MedicalOrdering.CentralService.WebServices/COSWebServicePublic.asmx"
            },
            {
                testAppEnvironmenteNarocanjeV2,
                "https://services-test.example/narocanje/IN2.MedicalOrdering.CentralService.WebServices/COSWebServicePublic.asmx"
            },
            {
                prodAppEnvironmenteNarocanjeV2,
                "https://ordering.example/COSWebServicePublic.asmx"
            },
            {
                devAppEnvironmenteNarocanjeV2,
                "https://services-test.example/narocanje/IN2.MedicalOrdering.CentralService.WebServices/COSWebServicePublic.asmx"
            },
            {
                testAppEnvironmenteNarocanjeV3,
                "https://services-test.example/narocanje/IN2.MedicalOrdering.CentralService.WebServices/CosWebServicePublicV3.asmx"
            },
            {
                prodAppEnvironmenteNarocanjeV3,
                "https://ordering.example/CosWebServicePublicV3.asmx"
            },
            {
                devAppEnvironmenteNarocanjeV3,
                "https://services-test.example/narocanje/IN2.MedicalOrdering.CentralService.WebServices/CosWebServicePublicV3.asmx"
            },
            {
                testAppEnvironmentZVemConnect,
                "https://connect-test.example"
            }, // ZVemConnect
            {
                prodAppEnvironmentZVemConnect,
                "https://connect.example"
            }, // ZVemConnect
            {
                devAppEnvironmentZVemConnect,
                "https://connect-test.example"
            } // ZVemConnect
        };

        /// <summary>
        /// Logger for IKConfig. GetCurrentMethod here returns the type initializer, whose
        /// DeclaringType is this class, so log lines are attributed to IKConfig.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Initial stored configuration, filled from Properties.Settings.Default when the type
        /// loads. Each ternary picks the production setting or its _Test twin by IKLib_Production,
        /// so with the flag false the object holds test addresses and VsaPotankoSporocila, never
        /// development values. For example, UrlNapotnice with version 2 and the flag true yields
        /// IKLib_COSService; version 3 yields IKLib_COSServiceV3. Credentials and client ids start
        /// as empty strings and InformacijskiSistem as null. The object is also the first
        /// "previous" one for Configure, so anything set here survives a later text that omits it.
        /// </summary>
        private static Konfiguracija konfiguracija = new Konfiguracija
        {
            NivoLogiranja =
                Properties.Settings.Default.IKLib_Production
                    ? NivoPodrobnostiLogiranja.SamoNapake
                    : NivoPodrobnostiLogiranja.VsaPotankoSporocila,
            NivoLogiranjaSpecified = true,
            NamestiVTKorenskaPotrdila = true,
            NamestiVTKorenskaPotrdilaSpecified = true,
            NamestiPKKorenskaPotrdila = true,
            NamestiPKKorenskaPotrdilaSpecified = true,
            CakajNaSpletnoStoritev = Properties.Settings.Default.WebServicesTimeout,
            CakajNaSpletnoStoritevSpecified = true,
            PinCachingEnabled = true,
            PinCachingEnabledSpecified = true,
            PinCacherImplementation = DigSig.PinCaching.PinCacherImplementation.PinManager,
            PinCacherImplementationSpecified = true,
            PinManagerResponseDelayMs = Properties.Settings.Default.PinManagerResponseDelayMs,
            PinManagerResponseDelayMsSpecified = true,
            PinManagerCheckThreadEnabled = Properties.Settings.Default.PinManagerCheckThreadEnabled,
            PinManagerCheckThreadEnabledSpecified = true,
            KonfiguracijaEuez = new KonfiguracijaEuez
            {
                UrlSaml =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_EUeZVSSTSUrl
                        : Properties.Settings.Default.IKLib_EUeZVSSTSUrl_Test,
                UrlJwt =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_EUeZVSJWTUrl
                        : Properties.Settings.Default.IKLib_EUeZVSJWTUrl_Test,
                UrlJwtRefresh =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_EUeZVSJWTRefreshUrl
                        : Properties.Settings.Default.IKLib_EUeZVSJWTRefreshUrl_Test
            },
            KonfiguracijaInterakcije = new KonfiguracijaInterakcije
            {
                Url =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_InteractionService_LexiInterakcije
                        : Properties.Settings.Default.IKLib_InteractionService_LexiInterakcije_Test,
                UrlClinicalDecision =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_ClinicalDecisionService
                        : Properties.Settings.Default.IKLib_ClinicalDecisionService_Test,
                UrlClinicalDecisionApiPathInterakcije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathInteractions,
                UrlClinicalDecisionApiPathKontraindikacije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathContraindications,
                UrlSloado =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_SLOADOService
                        : Properties.Settings.Default.IKLib_SLOADOService_Test,
                UrlSloadoApiPathAuth = Properties.Settings.Default.IKLib_SLOADOService_ApiPathAuth,
                UrlSloadoApiPathDrug = Properties.Settings.Default.IKLib_SLOADOService_ApiPathDrug,
                SloadoApiAuthUsername = string.Empty,
                SloadoApiAuthPassword = string.Empty,
                InterakcijeClientId = string.Empty,
                KontraindikacijeClientId = string.Empty,
                WADAClientId = string.Empty
            },
            KonfiguracijaRecepti = new KonfiguracijaRecepti
            {
                UrlPoizvedbe =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_QueryService
                        : Properties.Settings.Default.IKLib_QueryService_Test,
                UrlPredpis =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_PrescribeService
                        : Properties.Settings.Default.IKLib_PrescribeService_Test,
                UrlIzdaja =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_DispenseService
                        : Properties.Settings.Default.IKLib_DispenseService_Test,
                UrlSporocila =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_ConversationService
                        : Properties.Settings.Default.IKLib_ConversationService_Test,
                UrlAudit =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_AuditLogQueryService
                        : Properties.Settings.Default.IKLib_AuditLogQueryService_Test,
                UrlSincp =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_SincpService
                        : Properties.Settings.Default.IKLib_SincpService_Test,
                OmogociPreklicPodpisa = Properties.Settings.Default.AllowSignFormCancel,
                OmogociPreklicPodpisaSpecified = true,
                SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Recepti_SamlAuthTokenVersion
            },
            KonfiguracijaNapotnice = new KonfiguracijaNapotnice
            {
                UrlNapotnice =
                    Properties.Settings.Default.Napotnice_WebServicesVersion < 3
                        ? (Properties.Settings.Default.IKLib_Production
                            ? Properties.Settings.Default.IKLib_COSService
                            : Properties.Settings.Default.IKLib_COSService_Test)
                        : (Properties.Settings.Default.IKLib_Production
                            ? Properties.Settings.Default.IKLib_COSServiceV3
                            : Properties.Settings.Default.IKLib_COSServiceV3_Test),
                NovaVizualizacija = Properties.Settings.Default.NewVisualization,
                NovaVizualizacijaSpecified = true,
                WebServicesVersion = Properties.Settings.Default.Napotnice_WebServicesVersion,
                WebServicesVersionSpecified = true,
                SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Napotnice_SamlAuthTokenVersion
            },
            KonfiguracijaZVemConnect = new KonfiguracijaZVemConnect
            {
                BaseUrlZVemConnect =
                    Properties.Settings.Default.IKLib_Production
                        ? Properties.Settings.Default.IKLib_ZVemConnectServiceBaseUrl
                        : Properties.Settings.Default.IKLib_ZVemConnectServiceBaseUrl_Test,
                InformacijskiSistem = null
            },
            CakajNaOdgovor = Properties.Settings.Default.FileWaitTimeoutMiliseconds,
            LokalnaMapa = Properties.Settings.Default.LocalDirectory,
            OddaljenaMapa = Properties.Settings.Default.RemoteDirectory,
            IzbrisiDatotekoPoBranju = Properties.Settings.Default.DeleteFileAfterRead,
            OmogociOddaljenoDelo = Properties.Settings.Default.EnableRemote
        };

        #endregion

        /// <summary>
        /// An explicit static constructor runs once, after every static field initializer above and
        /// before the first access to any static member. TransformConfiguration.Initialize has
        /// therefore already run by the time Configure, a GetConfig method or Konfiguracija is
        /// reached.
        /// </summary>
        static IKConfig()
        {
            // If this call throws, the type fails to initialize, and this access and every later
            // one to IKConfig throw TypeInitializationException.
            TransformConfiguration.Initialize();
        }

        #region Properties

        /// <summary>
        /// Backing store for SincpNoDispensation. It starts null, the "no change" value. It lives
        /// outside the Konfiguracija object, so Configure neither resets nor restores it.
        /// </summary>
        private static bool? _sincpNoDispensation;
        /// <summary>
        /// Checks / sets automatic dispensing of prescriptions.
        /// </summary>
        /// <value>
        /// <c>true</c> will cancel code 4 SinCP automatic dispensing,
        /// <c>false</c> will allow,
        /// null will not change settings
        /// </value>
        internal static bool? SincpNoDispensation
        {
            get { return _sincpNoDispensation; }
            // Because the field is static, a value set here is seen by every caller in the process
            // until it is set again.
            set { _sincpNoDispensation = value; }
        }

        /// <summary>
        /// Configuration parameters for test environment.
        /// </summary>
        /// <returns></returns>
        public static Konfiguracija GetConfig_Test()
        {
            // Each call returns a new object and leaves the stored configuration unchanged.
            // Recepti addresses are the test eRecepti base followed directly by a service path,
            // for example the base then queryService. The Euez URLs put the first
            // VarnostnaShema.TestUrls host, and the first and second VarnostnaShemaJwt.TestUrls
            // hosts, into fixed path templates. Settings not assigned here, such as the PIN
            // caching options or the folders and timeouts, keep whatever Konfiguracija itself
            // starts with.
            return new Konfiguracija
            {
                NivoLogiranja = NivoPodrobnostiLogiranja.VsaPotankoSporocila,
                NivoLogiranjaSpecified = true,
                KonfiguracijaEuez = new KonfiguracijaEuez
                {
                    UrlSaml = string.Format("https://{0}/VS.wsAuthToken/services/PicketLinkSTS12", VarnostnaShema.VarnostnaShema.TestUrls[0]),
                    UrlJwt = string.Format("https://{0}/idpX509/oAuthCert/x509/token", VarnostnaShema.VarnostnaShemaJwt.TestUrls[0]),
                    UrlJwtRefresh = string.Format("https://{0}/auth/realms/x509/protocol/openid-connect/token", VarnostnaShema.VarnostnaShemaJwt.TestUrls[1])
                },
                KonfiguracijaInterakcije = new KonfiguracijaInterakcije
                {
                    Url = Properties.Settings.Default.IKLib_InteractionService_LexiInterakcije_Test,
                    UrlClinicalDecision = Properties.Settings.Default.IKLib_ClinicalDecisionService_Test,
                    UrlClinicalDecisionApiPathInterakcije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathInteractions,
                    UrlClinicalDecisionApiPathKontraindikacije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathContraindications,
                    UrlSloado = Properties.Settings.Default.IKLib_SLOADOService_Test,
                    UrlSloadoApiPathAuth = Properties.Settings.Default.IKLib_SLOADOService_ApiPathAuth,
                    UrlSloadoApiPathDrug = Properties.Settings.Default.IKLib_SLOADOService_ApiPathDrug,
                    SloadoApiAuthUsername = string.Empty,
                    SloadoApiAuthPassword = string.Empty,
                    InterakcijeClientId = string.Empty,
                    KontraindikacijeClientId = string.Empty,
                    WADAClientId = string.Empty
                },
                KonfiguracijaRecepti = new KonfiguracijaRecepti
                {
                    UrlPoizvedbe = Deployments[testAppEnvironmenteRecepti] + QueryServicePath,
                    UrlPredpis = Deployments[testAppEnvironmenteRecepti] + PrescribeServicePath,
                    UrlIzdaja = Deployments[testAppEnvironmenteRecepti] + DispenseServicePath,
                    UrlSporocila = Deployments[testAppEnvironmenteRecepti] + ConversationServicePath,
                    UrlAudit = Deployments[testAppEnvironmenteRecepti] + AuditLogQueryServicePath,
                    UrlSincp = Deployments[testAppEnvironmenteRecepti] + SincpServicePath,
                    SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Recepti_SamlAuthTokenVersion
                },
                KonfiguracijaNapotnice = new KonfiguracijaNapotnice
                {
                    UrlNapotnice =
                        Properties.Settings.Default.Napotnice_WebServicesVersion < 3
                            ? Deployments[testAppEnvironmenteNarocanje]
                            : Deployments[testAppEnvironmenteNarocanjeV3],
                    WebServicesVersion = Properties.Settings.Default.Napotnice_WebServicesVersion,
                    WebServicesVersionSpecified = true,
                    SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Napotnice_SamlAuthTokenVersion
                },
                KonfiguracijaZVemConnect = new KonfiguracijaZVemConnect
                {
                    BaseUrlZVemConnect = Deployments[testAppEnvironmentZVemConnect]
                }
            };
        }

        /// <summary>
        /// Configuration parameters for production environment.
        /// </summary>
        /// <returns></returns>
        public static Konfiguracija GetConfig_Produkcija()
        {
            // Same shape as GetConfig_Test, but built from the production Deployments keys, the
            // ProductionUrls hosts and the non-_Test interaction settings. It sets NivoLogiranja
            // to SamoNapake, matching what the stored default uses when IKLib_Production is true.
            return new Konfiguracija
            {
                NivoLogiranja = NivoPodrobnostiLogiranja.SamoNapake,
                NivoLogiranjaSpecified = true,
                KonfiguracijaEuez = new KonfiguracijaEuez
                {
                    UrlSaml = string.Format("https://{0}/VS.wsAuthToken/services/PicketLinkSTS12", VarnostnaShema.VarnostnaShema.ProductionUrls[0]),
                    UrlJwt = string.Format("https://{0}/idpX509/oAuthCert/x509/token", VarnostnaShema.VarnostnaShemaJwt.ProductionUrls[0]),
                    UrlJwtRefresh = string.Format("https://{0}/auth/realms/x509/protocol/openid-connect/token", VarnostnaShema.VarnostnaShemaJwt.ProductionUrls[1])
                },
                KonfiguracijaInterakcije = new KonfiguracijaInterakcije
                {
                    Url = Properties.Settings.Default.IKLib_InteractionService_LexiInterakcije,
                    UrlClinicalDecision = Properties.Settings.Default.IKLib_ClinicalDecisionService,
                    UrlClinicalDecisionApiPathInterakcije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathInteractions,
                    UrlClinicalDecisionApiPathKontraindikacije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathContraindications,
                    UrlSloado = Properties.Settings.Default.IKLib_SLOADOService,
                    UrlSloadoApiPathAuth = Properties.Settings.Default.IKLib_SLOADOService_ApiPathAuth,
                    UrlSloadoApiPathDrug = Properties.Settings.Default.IKLib_SLOADOService_ApiPathDrug,
                    SloadoApiAuthUsername = string.Empty,
                    SloadoApiAuthPassword = string.Empty,
                    InterakcijeClientId = string.Empty,
                    KontraindikacijeClientId = string.Empty,
                    WADAClientId = string.Empty
                },
                KonfiguracijaRecepti = new KonfiguracijaRecepti
                {
                    UrlPoizvedbe = Deployments[prodAppEnvironmenteRecepti] + QueryServicePath,
                    UrlPredpis = Deployments[prodAppEnvironmenteRecepti] + PrescribeServicePath,
                    UrlIzdaja = Deployments[prodAppEnvironmenteRecepti] + DispenseServicePath,
                    UrlSporocila = Deployments[prodAppEnvironmenteRecepti] + ConversationServicePath,
                    UrlAudit = Deployments[prodAppEnvironmenteRecepti] + AuditLogQueryServicePath,
                    UrlSincp = Deployments[prodAppEnvironmenteRecepti] + SincpServicePath,
                    SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Recepti_SamlAuthTokenVersion
                },
                KonfiguracijaNapotnice = new KonfiguracijaNapotnice
                {
                    UrlNapotnice =
                        Properties.Settings.Default.Napotnice_WebServicesVersion < 3
                            ? Deployments[prodAppEnvironmenteNarocanje]
                            : Deployments[prodAppEnvironmenteNarocanjeV3],
                    WebServicesVersion = Properties.Settings.Default.Napotnice_WebServicesVersion,
                    WebServicesVersionSpecified = true,
                    SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Napotnice_SamlAuthTokenVersion
                },
                KonfiguracijaZVemConnect = new KonfiguracijaZVemConnect
                {
                    BaseUrlZVemConnect = Deployments[prodAppEnvironmentZVemConnect]
                }
            };
        }

        /// <summary>
        /// Configuration parameters for development environment.
        /// </summary>
        /// <returns></returns>
        public static Konfiguracija GetConfig_Razvoj()
        {
            // Differs from GetConfig_Test in two ways: it also sets CasovnaDiagnostika with its
            // flag, and it takes the Euez hosts from DevelopmentUrls. Interaction settings still
            // come from the _Test entries, and the Deployments lookups resolve to the same
            // addresses GetConfig_Test produces.
            return new Konfiguracija
            {
                NivoLogiranja = NivoPodrobnostiLogiranja.VsaPotankoSporocila,
                NivoLogiranjaSpecified = true,
                CasovnaDiagnostika = true,
                CasovnaDiagnostikaSpecified = true,
                KonfiguracijaEuez = new KonfiguracijaEuez
                {
                    UrlSaml = string.Format("https://{0}/VS.wsAuthToken/services/PicketLinkSTS12", VarnostnaShema.VarnostnaShema.DevelopmentUrls[0]),
                    UrlJwt = string.Format("https://{0}/idpX509/oAuthCert/x509/token", VarnostnaShema.VarnostnaShemaJwt.DevelopmentUrls[0]),
                    UrlJwtRefresh = string.Format("https://{0}/auth/realms/x509/protocol/openid-connect/token", VarnostnaShema.VarnostnaShemaJwt.DevelopmentUrls[1])
                },
                KonfiguracijaInterakcije = new KonfiguracijaInterakcije
                {
                    Url = Properties.Settings.Default.IKLib_InteractionService_LexiInterakcije_Test,
                    UrlClinicalDecision = Properties.Settings.Default.IKLib_ClinicalDecisionService_Test,
                    UrlClinicalDecisionApiPathInterakcije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathInteractions,
                    UrlClinicalDecisionApiPathKontraindikacije = Properties.Settings.Default.IKLib_ClinicalDecisionService_ApiPathContraindications,
                    UrlSloado = Properties.Settings.Default.IKLib_SLOADOService_Test,
                    UrlSloadoApiPathAuth = Properties.Settings.Default.IKLib_SLOADOService_ApiPathAuth,
                    UrlSloadoApiPathDrug = Properties.Settings.Default.IKLib_SLOADOService_ApiPathDrug,
                    SloadoApiAuthUsername = string.Empty,
                    SloadoApiAuthPassword = string.Empty,
                    InterakcijeClientId = string.Empty,
                    KontraindikacijeClientId = string.Empty,
                    WADAClientId = string.Empty
                },
                KonfiguracijaRecepti = new KonfiguracijaRecepti
                {
                    UrlPoizvedbe = Deployments[devAppEnvironmenteRecepti] + QueryServicePath,
                    UrlPredpis = Deployments[devAppEnvironmenteRecepti] + PrescribeServicePath,
                    UrlIzdaja = Deployments[devAppEnvironmenteRecepti] + DispenseServicePath,
                    UrlSporocila = Deployments[devAppEnvironmenteRecepti] + ConversationServicePath,
                    UrlAudit = Deployments[devAppEnvironmenteRecepti] + AuditLogQueryServicePath,
                    UrlSincp = Deployments[devAppEnvironmenteRecepti] + SincpServicePath,
                    SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Recepti_SamlAuthTokenVersion
                },
                KonfiguracijaNapotnice = new KonfiguracijaNapotnice
                {
                    UrlNapotnice =
                        Properties.Settings.Default.Napotnice_WebServicesVersion < 3
                            ? Deployments[devAppEnvironmenteNarocanje]
                            : Deployments[devAppEnvironmenteNarocanjeV3],
                    WebServicesVersion = Properties.Settings.Default.Napotnice_WebServicesVersion,
                    WebServicesVersionSpecified = true,
                    SamlAvtZetonRazlicica = Properties.Settings.Default.IKLib_Napotnice_SamlAuthTokenVersion
                },
                KonfiguracijaZVemConnect = new KonfiguracijaZVemConnect
                {
                    BaseUrlZVemConnect = Deployments[devAppEnvironmentZVemConnect]
                }
            };
        }

        #endregion

        #region Events

        /// <summary>
        /// Delegate definition for configuration data change event.
        /// </summary>
        /// <param name="konfiguracija">Configuration data.</param>
        public delegate void ConfigurationChanged(Konfiguracija konfiguracija);

        /// <summary>
        /// On configuration data change event.
        /// </summary>
        public static event ConfigurationChanged OnConfigurationChanged;

        #endregion

        /// <summary>
        /// Configuration data.
        /// </summary>
        public static Konfiguracija Konfiguracija
        {
            // Returns the current reference. Configure swaps in a new object and only reads the
            // old one, so a caller that kept an earlier result goes on seeing the old values.
            get { return konfiguracija; }
        }

        /// <summary>
        /// Configure configuration data object
        /// </summary>
        /// <param name="configuration">XML formatted configuration data.</param>
        public static void Configure(string configuration)
        {
            // Only a fixed header is logged here; the incoming XML text itself is not written out.
            Log.Info("Receiving configuration data:");

            try
            {
                // Keep the outgoing object, because RestoreUnchangedConfiguration reads every
                // fallback value from it after the field has been replaced.
                var prejsnjaKonfiguracija = konfiguracija;

                // The stored field is replaced as soon as Deserialize returns. If Deserialize
                // throws, this assignment never happens and the previous object stays in place.
                konfiguracija = SerializationHelper.Deserialize<Konfiguracija>(configuration);

                // Sub-sections left null become empty objects, because
                // RestoreUnchangedConfiguration dereferences all five on the new object. A text
                // with no such section therefore ends up with every listed field of it copied from
                // the previous configuration.
                if (konfiguracija.KonfiguracijaEuez == null)
                {
                    konfiguracija.KonfiguracijaEuez = new KonfiguracijaEuez();
                }

                if (konfiguracija.KonfiguracijaInterakcije == null)
                {
                    konfiguracija.KonfiguracijaInterakcije = new KonfiguracijaInterakcije();
                }

                if (konfiguracija.KonfiguracijaRecepti == null)
                {
                    konfiguracija.KonfiguracijaRecepti = new KonfiguracijaRecepti();
                }

                // An empty KonfiguracijaNapotnice gets UrlNapotnice, NovaVizualizacija,
                // WebServicesVersion and SamlAvtZetonRazlicica back from the previous object.
                if (konfiguracija.KonfiguracijaNapotnice == null)
                {
                    konfiguracija.KonfiguracijaNapotnice = new KonfiguracijaNapotnice();
                }

                // An empty ZVemConnect section gets its InformacijskiSistem from the previous
                // object, which is still null unless an earlier Configure supplied one.
                if (konfiguracija.KonfiguracijaZVemConnect == null)
                {
                    konfiguracija.KonfiguracijaZVemConnect = new KonfiguracijaZVemConnect();
                }

                // The merge must come before the event so that handlers receive the filled-in
                // values rather than the raw deserialized ones.
                RestoreUnchangedConfiguration(prejsnjaKonfiguracija);

                // Having no subscribers is a normal case; the null check simply skips the call.
                if (OnConfigurationChanged != null)
                {
                    // Handlers run synchronously on the calling thread. An exception from one of
                    // them is caught below and reported as SplosnaIzjema like a parse error, with
                    // the new object already stored.
                    OnConfigurationChanged(konfiguracija);
                }
            }
            catch (Exception e)
            {
                // Message and stack trace go to the log on separate lines. The thrown
                // SplosnaIzjema carries only the message text, so the log is where the original
                // stack is kept.
                Log.Error("Error while handling configuration request: " + e.Message);
                Log.Error(e.StackTrace);
                throw new SplosnaIzjema("Napaka pri izvedbi konfiguracije: " + e.Message);
            }
        }

        /// <summary>
        /// Restores parameter values from previous configuration.
        /// </summary>
        /// <param name="prejsnjaKonfiguracija">Previous configuration.</param>
        private static void RestoreUnchangedConfiguration(Konfiguracija prejsnjaKonfiguracija)
        {
            // Every rule below follows one of two patterns. A string is restored when it is null
            // or empty. A value paired with a Specified flag is restored, together with that flag,
            // when the flag is false. As a result, a new text cannot clear a string to empty or
            // turn a flag off this way; for example, sending UrlVarnostnaShema empty keeps the
            // previous address.
            if (string.IsNullOrEmpty(konfiguracija.UrlVarnostnaShema))
            {
                // The debug line below shows the restored value, which can itself be null or empty
                // if the previous object never held one.
                konfiguracija.UrlVarnostnaShema = prejsnjaKonfiguracija.UrlVarnostnaShema;

                Log.Debug("Restoring VS URL to " + konfiguracija.UrlVarnostnaShema);
            }

            // The flag is copied with the value. If the previous object also had
            // NivoLogiranjaSpecified false, the new one stays unspecified while still carrying the
            // previous level.
            if (!konfiguracija.NivoLogiranjaSpecified)
            {
                konfiguracija.NivoLogiranja = prejsnjaKonfiguracija.NivoLogiranja;
                konfiguracija.NivoLogiranjaSpecified = prejsnjaKonfiguracija.NivoLogiranjaSpecified;
            }

            // The initial stored object does not assign CasovnaDiagnostika. Until some Configure
            // text specifies it, restoring copies whatever that object holds.
            if (!konfiguracija.CasovnaDiagnostikaSpecified)
            {
                konfiguracija.CasovnaDiagnostika = prejsnjaKonfiguracija.CasovnaDiagnostika;
                konfiguracija.CasovnaDiagnostikaSpecified = prejsnjaKonfiguracija.CasovnaDiagnostikaSpecified;
            }

            // The two root-certificate settings are restored independently, so a text may change
            // one and keep the other. The initial object specifies both as true.
            if (!konfiguracija.NamestiVTKorenskaPotrdilaSpecified)
            {
                konfiguracija.NamestiVTKorenskaPotrdila = prejsnjaKonfiguracija.NamestiVTKorenskaPotrdila;
                konfiguracija.NamestiVTKorenskaPotrdilaSpecified =
                    prejsnjaKonfiguracija.NamestiVTKorenskaPotrdilaSpecified;
            }

            if (!konfiguracija.NamestiPKKorenskaPotrdilaSpecified)
            {
                konfiguracija.NamestiPKKorenskaPotrdila = prejsnjaKonfiguracija.NamestiPKKorenskaPotrdila;
                konfiguracija.NamestiPKKorenskaPotrdilaSpecified =
                    prejsnjaKonfiguracija.NamestiPKKorenskaPotrdilaSpecified;
            }

            // RegistrirajPKPotrdilo is also not assigned in the initial object, so the same
            // copy-through applies as for CasovnaDiagnostika.
            if (!konfiguracija.RegistrirajPKPotrdiloSpecified)
            {
                konfiguracija.RegistrirajPKPotrdilo = prejsnjaKonfiguracija.RegistrirajPKPotrdilo;
                konfiguracija.RegistrirajPKPotrdiloSpecified = prejsnjaKonfiguracija.RegistrirajPKPotrdiloSpecified;
            }

            // ImenikLogiranja has no initial value here either. An empty value keeps the previous
            // directory, or nothing if none was ever supplied.
            if (string.IsNullOrEmpty(konfiguracija.ImenikLogiranja))
            {
                konfiguracija.ImenikLogiranja = prejsnjaKonfiguracija.ImenikLogiranja;
            }

            // Example: the initial object sets CakajNaSpletnoStoritev from WebServicesTimeout with
            // Specified true. A later text without that value arrives with the flag false, so both
            // the timeout and true are copied over. A text that explicitly sets 0 with the flag
            // true keeps 0.
            if (!konfiguracija.CakajNaSpletnoStoritevSpecified)
            {
                konfiguracija.CakajNaSpletnoStoritev = prejsnjaKonfiguracija.CakajNaSpletnoStoritev;
                konfiguracija.CakajNaSpletnoStoritevSpecified = prejsnjaKonfiguracija.CakajNaSpletnoStoritevSpecified;
            }

            // The four PIN settings are restored one by one, so a text can change
            // PinCachingEnabled while keeping the previous PinCacherImplementation, delay and
            // check-thread choice.
            if (!konfiguracija.PinCachingEnabledSpecified)
            {
                konfiguracija.PinCachingEnabled = prejsnjaKonfiguracija.PinCachingEnabled;
                konfiguracija.PinCachingEnabledSpecified = prejsnjaKonfiguracija.PinCachingEnabledSpecified;
            }

            if (!konfiguracija.PinCacherImplementationSpecified)
            {
                konfiguracija.PinCacherImplementation = prejsnjaKonfiguracija.PinCacherImplementation;
                konfiguracija.PinCacherImplementationSpecified = prejsnjaKonfiguracija.PinCacherImplementationSpecified;
            }

            if (!konfiguracija.PinManagerResponseDelayMsSpecified)
            {
                konfiguracija.PinManagerResponseDelayMs = prejsnjaKonfiguracija.PinManagerResponseDelayMs;
                konfiguracija.PinManagerResponseDelayMsSpecified = prejsnjaKonfiguracija.PinManagerResponseDelayMsSpecified;
            }

            if (!konfiguracija.PinManagerCheckThreadEnabledSpecified)
            {
                konfiguracija.PinManagerCheckThreadEnabled = prejsnjaKonfiguracija.PinManagerCheckThreadEnabled;
                konfiguracija.PinManagerCheckThreadEnabledSpecified = prejsnjaKonfiguracija.PinManagerCheckThreadEnabledSpecified;
            }

            // EUez
            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaEuez.UrlSaml))
            {
                // Only UrlVarnostnaShema and the three Euez addresses are logged when restored;
                // the other restores below happen without a log line.
                konfiguracija.KonfiguracijaEuez.UrlSaml = prejsnjaKonfiguracija.KonfiguracijaEuez.UrlSaml;

                Log.Debug("Restoring VS SAML URL to " + konfiguracija.KonfiguracijaEuez.UrlSaml);
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaEuez.UrlJwt))
            {
                konfiguracija.KonfiguracijaEuez.UrlJwt = prejsnjaKonfiguracija.KonfiguracijaEuez.UrlJwt;

                Log.Debug("Restoring VS JWT URL to " + konfiguracija.KonfiguracijaEuez.UrlJwt);
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaEuez.UrlJwtRefresh))
            {
                // The refresh address is independent of UrlJwt, so changing only UrlJwt leaves the
                // previous refresh address in place.
                konfiguracija.KonfiguracijaEuez.UrlJwtRefresh = prejsnjaKonfiguracija.KonfiguracijaEuez.UrlJwtRefresh;

                Log.Debug("Restoring VS JWT refresh URL to " + konfiguracija.KonfiguracijaEuez.UrlJwtRefresh);
            }

            // Interakcije
            if (!konfiguracija.KonfiguracijaInterakcije.NewApi2024Specified)
            {
                // NewApi2024 is set neither in the initial object nor by the GetConfig methods, so
                // its value and flag come only from some Configure text and are carried forward
                // from then on.
                konfiguracija.KonfiguracijaInterakcije.NewApi2024 = prejsnjaKonfiguracija.KonfiguracijaInterakcije.NewApi2024;
                konfiguracija.KonfiguracijaInterakcije.NewApi2024Specified = prejsnjaKonfiguracija.KonfiguracijaInterakcije.NewApi2024Specified;
            }

            // Each interaction address and API path is restored separately, so a text may replace
            // UrlClinicalDecision alone and keep both of its API paths.
            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.Url))
            {
                konfiguracija.KonfiguracijaInterakcije.Url = prejsnjaKonfiguracija.KonfiguracijaInterakcije.Url;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecision))
            {
                konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecision = prejsnjaKonfiguracija.KonfiguracijaInterakcije.UrlClinicalDecision;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathInterakcije))
            {
                konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathInterakcije = prejsnjaKonfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathInterakcije;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathKontraindikacije))
            {
                konfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathKontraindikacije = prejsnjaKonfiguracija.KonfiguracijaInterakcije.UrlClinicalDecisionApiPathKontraindikacije;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.UrlSloado))
            {
                konfiguracija.KonfiguracijaInterakcije.UrlSloado = prejsnjaKonfiguracija.KonfiguracijaInterakcije.UrlSloado;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathAuth))
            {
                konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathAuth = prejsnjaKonfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathAuth;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathDrug))
            {
                konfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathDrug = prejsnjaKonfiguracija.KonfiguracijaInterakcije.UrlSloadoApiPathDrug;
            }

            // Credentials and client ids follow the empty-means-keep rule as well. Once a
            // Configure text supplies them, they persist through later texts that omit them;
            // before that they remain the empty strings set initially.
            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthUsername))
            {
                konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthUsername = prejsnjaKonfiguracija.KonfiguracijaInterakcije.SloadoApiAuthUsername;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthPassword))
            {
                konfiguracija.KonfiguracijaInterakcije.SloadoApiAuthPassword = prejsnjaKonfiguracija.KonfiguracijaInterakcije.SloadoApiAuthPassword;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.InterakcijeClientId))
            {
                konfiguracija.KonfiguracijaInterakcije.InterakcijeClientId = prejsnjaKonfiguracija.KonfiguracijaInterakcije.InterakcijeClientId;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.KontraindikacijeClientId))
            {
                konfiguracija.KonfiguracijaInterakcije.KontraindikacijeClientId = prejsnjaKonfiguracija.KonfiguracijaInterakcije.KontraindikacijeClientId;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaInterakcije.WADAClientId))
            {
                konfiguracija.KonfiguracijaInterakcije.WADAClientId = prejsnjaKonfiguracija.KonfiguracijaInterakcije.WADAClientId;
            }

            // Http10Protokol is not assigned in the initial object, so the value and flag copied
            // forward are whatever that object or the last text that specified them held.
            if (!konfiguracija.KonfiguracijaInterakcije.Http10ProtokolSpecified)
            {
                konfiguracija.KonfiguracijaInterakcije.Http10Protokol = prejsnjaKonfiguracija.KonfiguracijaInterakcije.Http10Protokol;
                konfiguracija.KonfiguracijaInterakcije.Http10ProtokolSpecified = prejsnjaKonfiguracija.KonfiguracijaInterakcije.Http10ProtokolSpecified;
            }

            // The six Recepti addresses are restored one by one, so a text may move a single
            // service, such as UrlIzdaja, and keep the other five.
            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlIzdaja))
            {
                konfiguracija.KonfiguracijaRecepti.UrlIzdaja = prejsnjaKonfiguracija.KonfiguracijaRecepti.UrlIzdaja;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe))
            {
                konfiguracija.KonfiguracijaRecepti.UrlPoizvedbe = prejsnjaKonfiguracija.KonfiguracijaRecepti.UrlPoizvedbe;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlPredpis))
            {
                konfiguracija.KonfiguracijaRecepti.UrlPredpis = prejsnjaKonfiguracija.KonfiguracijaRecepti.UrlPredpis;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlSporocila))
            {
                konfiguracija.KonfiguracijaRecepti.UrlSporocila = prejsnjaKonfiguracija.KonfiguracijaRecepti.UrlSporocila;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlAudit))
            {
                konfiguracija.KonfiguracijaRecepti.UrlAudit = prejsnjaKonfiguracija.KonfiguracijaRecepti.UrlAudit;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.UrlSincp))
            {
                konfiguracija.KonfiguracijaRecepti.UrlSincp = prejsnjaKonfiguracija.KonfiguracijaRecepti.UrlSincp;
            }

            // OmogociPreklicPodpisa is the one Recepti flag restored here. The initial object sets
            // it from AllowSignFormCancel with Specified true.
            if (!konfiguracija.KonfiguracijaRecepti.OmogociPreklicPodpisaSpecified)
            {
                konfiguracija.KonfiguracijaRecepti.OmogociPreklicPodpisa =
                    prejsnjaKonfiguracija.KonfiguracijaRecepti.OmogociPreklicPodpisa;
                konfiguracija.KonfiguracijaRecepti.OmogociPreklicPodpisaSpecified =
                    prejsnjaKonfiguracija.KonfiguracijaRecepti.OmogociPreklicPodpisaSpecified;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaRecepti.SamlAvtZetonRazlicica))
            {
                konfiguracija.KonfiguracijaRecepti.SamlAvtZetonRazlicica =
                    prejsnjaKonfiguracija.KonfiguracijaRecepti.SamlAvtZetonRazlicica;
            }

            // UrlNapotnice is restored without regard to WebServicesVersion, so a text that
            // changes only the version keeps the previous address rather than choosing between the
            // V1 and V3 settings as the initial object's ternary does.
            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaNapotnice.UrlNapotnice))
            {
                konfiguracija.KonfiguracijaNapotnice.UrlNapotnice =
                    prejsnjaKonfiguracija.KonfiguracijaNapotnice.UrlNapotnice;
            }

            if (!konfiguracija.KonfiguracijaNapotnice.NovaVizualizacijaSpecified)
            {
                konfiguracija.KonfiguracijaNapotnice.NovaVizualizacija =
                    prejsnjaKonfiguracija.KonfiguracijaNapotnice.NovaVizualizacija;
                konfiguracija.KonfiguracijaNapotnice.NovaVizualizacijaSpecified =
                    prejsnjaKonfiguracija.KonfiguracijaNapotnice.NovaVizualizacijaSpecified;
            }

            // WebServicesVersion and its flag come back as a pair, so a text that omits the
            // version keeps the previous one, including the value the initial object read from
            // Napotnice_WebServicesVersion.
            if (!konfiguracija.KonfiguracijaNapotnice.WebServicesVersionSpecified)
            {
                konfiguracija.KonfiguracijaNapotnice.WebServicesVersion =
                    prejsnjaKonfiguracija.KonfiguracijaNapotnice.WebServicesVersion;
                konfiguracija.KonfiguracijaNapotnice.WebServicesVersionSpecified =
                    prejsnjaKonfiguracija.KonfiguracijaNapotnice.WebServicesVersionSpecified;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaNapotnice.SamlAvtZetonRazlicica))
            {
                konfiguracija.KonfiguracijaNapotnice.SamlAvtZetonRazlicica =
                    prejsnjaKonfiguracija.KonfiguracijaNapotnice.SamlAvtZetonRazlicica;
            }

            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaZVemConnect.BaseUrlZVemConnect))
            {
                konfiguracija.KonfiguracijaZVemConnect.BaseUrlZVemConnect =
                    prejsnjaKonfiguracija.KonfiguracijaZVemConnect.BaseUrlZVemConnect;
            }

            // InformacijskiSistem starts null in the initial object, so it stays null until some
            // text supplies a non-empty value.
            if (string.IsNullOrEmpty(konfiguracija.KonfiguracijaZVemConnect.InformacijskiSistem))
            {
                konfiguracija.KonfiguracijaZVemConnect.InformacijskiSistem =
                    prejsnjaKonfiguracija.KonfiguracijaZVemConnect.InformacijskiSistem;
            }

            // The initial object assigns CakajNaOdgovor without its Specified flag, so the flag
            // copied alongside the value is whatever that object holds.
            if (!konfiguracija.CakajNaOdgovorSpecified)
            {
                konfiguracija.CakajNaOdgovor = prejsnjaKonfiguracija.CakajNaOdgovor;
                konfiguracija.CakajNaOdgovorSpecified = prejsnjaKonfiguracija.CakajNaOdgovorSpecified;
            }

            // Both folder paths keep their previous values when empty; the initial ones come from
            // LocalDirectory and RemoteDirectory.
            if (string.IsNullOrEmpty(konfiguracija.LokalnaMapa))
            {
                konfiguracija.LokalnaMapa = prejsnjaKonfiguracija.LokalnaMapa;
            }

            if (string.IsNullOrEmpty(konfiguracija.OddaljenaMapa))
            {
                konfiguracija.OddaljenaMapa = prejsnjaKonfiguracija.OddaljenaMapa;
            }

            // Like CakajNaOdgovor, IzbrisiDatotekoPoBranju and OmogociOddaljenoDelo are assigned
            // in the initial object without their Specified flags, so those flags are copied
            // exactly as that object holds them.
            if (!konfiguracija.IzbrisiDatotekoPoBranjuSpecified)
            {
                konfiguracija.IzbrisiDatotekoPoBranju = prejsnjaKonfiguracija.IzbrisiDatotekoPoBranju;
                konfiguracija.IzbrisiDatotekoPoBranjuSpecified = prejsnjaKonfiguracija.IzbrisiDatotekoPoBranjuSpecified;
            }

            if (!konfiguracija.OmogociOddaljenoDeloSpecified)
            {
                konfiguracija.OmogociOddaljenoDelo = prejsnjaKonfiguracija.OmogociOddaljenoDelo;
                konfiguracija.OmogociOddaljenoDeloSpecified = prejsnjaKonfiguracija.OmogociOddaljenoDeloSpecified;
            }
        }
    }
}
