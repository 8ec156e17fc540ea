/*
 * Exposes the COM-visible eRecepti client: prescription packages and dispensings are prepared,
 * visualised, signed, submitted, cancelled, rejected, fetched and searched, next to session,
 * configuration, messaging, code-list and health-check calls. Most object-level methods pass
 * Execution.ExecuteAndHandleErrors a work delegate, a delegate that maps the result onto a typed
 * Odgovor response, and an optional delegate holding the SecurityPrecondition grant check and
 * validation. The XML region mirrors those methods for callers that exchange only strings. Fetched
 * packages and prescriptions are kept in the static caches. Visualisation uses XSLT transforms
 * loaded on first use, and interactive signing goes through SignatureForm.
 */
using System;
using XmlReader = System.Xml.XmlReader;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using log4net.Repository.Hierarchy;
using TALRITIX.eHealth.IK.DigSig;
using TALRITIX.eHealth.IK.DigSig.PinCaching;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Documents.Readers.eRecepti;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Model.Recepti.Dokumenti;
using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Properties;
using TALRITIX.eHealth.IK.QueryService;
using TALRITIX.eHealth.IK.Transform;
using PaketReceptov = TALRITIX.eHealth.IK.Model.Recepti.Dokumenti.PaketReceptov;
using IzdajaZdravila = TALRITIX.eHealth.IK.Model.Recepti.Dokumenti.IzdajaZdravila;
using TALRITIX.eHealth.IK.Validation;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Vmesniki;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Web;

namespace TALRITIX.eHealth.IK
{
    /// <summary>
    /// eRecepti IK client DLL interface
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("961357F5-C3C2-41F0-B33B-BF493B33615D")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Velik razred se je razbil v več datotek (partial class)")]
    public partial class Recepti : IRecepti
    {
        #region Constructors

        /// <summary>
        /// Creates the logger and both caches once per process. It also registers
        /// UuidRequestCreator for the signature-reference prefix, so WebRequest.Create on URIs with
        /// that prefix goes through it.
        /// </summary>
        static Recepti()
        {
            Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            PrescriptionInfoCache = new Cache<PrescriptionInfo>();
            PaketiReceptovCache = new Cache<PaketReceptovCacheItem>();
            WebRequest.RegisterPrefix(DigSigHelper.uuidSignatureReferencePrefix, new UuidRequestCreator());
        }

        /// <summary>
        /// Public COM constructor. A single VarnostnaShema for the eRecepti application is shared
        /// by every adapter and by the Recepti_SiNCP companion, which also shares the query adapter
        /// instance. Test mode is off.
        /// </summary>
        public Recepti()
        {
            VarnostnaShema.VarnostnaShema varnostnaShemaInstance = new VarnostnaShema.VarnostnaShema(Model.Application.ERecepti);
            QueryServiceAdapter queryServiceAdapterInstance = new QueryServiceAdapter(varnostnaShemaInstance);

            ReceptiSetup(ref testMode, false,
                ref dispenseServiceAdapter, new DispenseServiceAdapter(varnostnaShemaInstance),
                ref prescribeServiceAdapter, new PrescribeServiceAdapter(varnostnaShemaInstance),
                ref queryServiceAdapter, queryServiceAdapterInstance,
                ref conversationServiceAdapter, new ConversationServiceAdapter(varnostnaShemaInstance),
                ref auditLogQueryServiceAdapter, new AuditLogQueryServiceAdapter(varnostnaShemaInstance),
                ref varnostnaShema, varnostnaShemaInstance,
                ref recepti_SiNCP, new Recepti_SiNCP(varnostnaShemaInstance, queryServiceAdapterInstance),
                ref stopwatch);
        }

        /// <summary>
        /// Constructor for injected adapters and security scheme, with the caller choosing test
        /// mode. No Recepti_SiNCP is created, so that property returns null.
        /// </summary>
        internal Recepti(bool testMode,
            IDispenseService dispenseServiceAdapter, IPrescribeService prescribeServiceAdapter, IQueryService queryServiceAdapter,
            IConversationService conversationServiceAdapter, IAuditLogQueryService auditLogQueryServiceAdapter,
            IVarnostnaShema varnostnaShema)
        {
            ReceptiSetup(ref this.testMode, testMode,
                ref this.dispenseServiceAdapter, dispenseServiceAdapter,
                ref this.prescribeServiceAdapter, prescribeServiceAdapter,
                ref this.queryServiceAdapter, queryServiceAdapter,
                ref this.conversationServiceAdapter, conversationServiceAdapter,
                ref this.auditLogQueryServiceAdapter, auditLogQueryServiceAdapter,
                ref this.varnostnaShema, varnostnaShema,
                ref recepti_SiNCP, null,
                ref stopwatch);
        }
        #endregion Constructors

        /// <summary>
        /// Readonly fields can be passed by ref only from a constructor, which is how both
        /// constructors let this helper assign them. It also creates the stopwatch and subscribes
        /// the configuration handler in remote sessions. It raises the log level to All while
        /// logging assembly versions, the remote client address and PinCaching initialisation, and
        /// restores the level in finally.
        /// </summary>
        internal void ReceptiSetup(
            ref bool testModeField, bool testMode,
            ref IDispenseService dispenseServiceAdapterField, IDispenseService dispenseServiceAdapter,
            ref IPrescribeService prescribeServiceAdapterField, IPrescribeService prescribeServiceAdapter,
            ref IQueryService queryServiceAdapterField, IQueryService queryServiceAdapter,
            ref IConversationService conversationServiceAdapterField, IConversationService conversationServiceAdapter,
            ref IAuditLogQueryService auditLogQueryServiceAdapterField, IAuditLogQueryService auditLogQueryServiceAdapter,
            ref IVarnostnaShema varnostnaShemaField, IVarnostnaShema varnostnaShema,
            ref IRecepti_SiNCP recepti_SiNCPField, IRecepti_SiNCP recepti_SiNCP,
            ref Stopwatch stopwatchField)
        {
            testModeField = testMode;
            dispenseServiceAdapterField = dispenseServiceAdapter;
            prescribeServiceAdapterField = prescribeServiceAdapter;
            queryServiceAdapterField = queryServiceAdapter;
            conversationServiceAdapterField = conversationServiceAdapter;
            auditLogQueryServiceAdapterField = auditLogQueryServiceAdapter;
            varnostnaShemaField = varnostnaShema;
            recepti_SiNCPField = recepti_SiNCP;

            stopwatchField = new Stopwatch();

            if (OperationsHelper.RunningRemote())
            {
                // Each instance created in a remote session adds the static handler again, and a
                // configuration change invokes it once per subscription.
                IKConfig.OnConfigurationChanged += IKConfig_OnConfigurationChanged;
            }

            // The cast expects a log4net hierarchy Logger. The saved level is restored in finally,
            // even when PinCaching initialisation throws.
            log4net.Repository.Hierarchy.Logger previousLogLevel = (log4net.Repository.Hierarchy.Logger)Log.Logger;
            var previousLevel = previousLogLevel.Level;
            previousLogLevel.Level = log4net.Core.Level.All;

            try
            {
                Log.Info("Recepti");

                // Failures while logging version information are only logged and do not stop
                // construction.
                try
                {
                    // Print Libraries Assembly Version and Timestamp
                    if (!ReferenceEquals(null, Assembly.GetExecutingAssembly()))
                    {
                        if (!ReferenceEquals(null, Assembly.GetExecutingAssembly().GetName()))
                        {
                            if (!ReferenceEquals(null, Assembly.GetExecutingAssembly().GetName().Version))
                            {
                                Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " +
                                         Assembly.GetExecutingAssembly().GetName().Version.ToString());
                            }
                            Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " +
                                     new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime.ToString());
                        }
                    }
                    
                    // GetEntryAssembly returns null when the process was started from unmanaged
                    // code, such as a COM host, hence the null checks.
                    if (!ReferenceEquals(null, Assembly.GetEntryAssembly()))
                    {
                        if (!ReferenceEquals(null, Assembly.GetEntryAssembly().GetName()))
                        {
                            if (!ReferenceEquals(null, Assembly.GetEntryAssembly().GetName().Version))
                            {
                                Log.Info(Assembly.GetEntryAssembly().GetName().Name + ", " +
                                         Assembly.GetEntryAssembly().GetName().Version.ToString());
                            }
                            Log.Info(Assembly.GetEntryAssembly().GetName().Name + ", " +
                                     new System.IO.FileInfo(Assembly.GetEntryAssembly().Location).LastWriteTime.ToString());
                        }
                    }

                    // Print Libraries File Version
                    if (!ReferenceEquals(null, Assembly.GetExecutingAssembly()))
                    {
                        if (!ReferenceEquals(null, Assembly.GetExecutingAssembly().GetName()))
                        {
                            if (!string.IsNullOrEmpty(Assembly.GetExecutingAssembly().Location))
                            {
                                var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                                Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " + versionInfo.ProductVersion);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Logiranje osnovnih IKLib informacij je bilo neuspešno: ", ex);
                }

                if (OperationsHelper.RunningRemote())
                {
                    Log.Info("Remote session detected.");
                    Log.Info("Client IP: " + OperationsHelper.GetClientAddress());
                }

                Log.Info("Initializing PinCaching.");
                // Outside the inner try, so a failure here propagates out of the constructor once
                // the log level has been restored.
                PinCachingUtils.Initialize();
            }
            finally
            {
                #region Recover log level
                previousLogLevel.Level = previousLevel;
                #endregion
            }
        }

        /// <summary>
        /// Null when the instance came from the internal constructor.
        /// </summary>
        public IRecepti_SiNCP Recepti_SiNCP
        {
            get { return this.recepti_SiNCP; }
        }

        public Odgovor KonfigurirajOkolje(string okolje)
        {
            // Pred spremembo konfiguracije zahtevaj ponovni dostop do konfiguracijske datoteke
            ResetTransformations();
            // The transforms were dropped first, so the next visualisation loads them under the
            // new environment's URLs and versions.
            return ConfigCommon.KonfigurirajOkolje(okolje);
        }

        public Odgovor Konfiguriraj(string konfiguracija)
        {
            // Pred spremembo konfiguracije zahtevaj ponovni dostop do konfiguracijske datoteke
            ResetTransformations();
            return ConfigCommon.Konfiguriraj(konfiguracija);
        }

        /// <summary>
        /// Always logs out first on the same proxy and ignores that result, so a login replaces any
        /// session that exists.
        /// </summary>
        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
        {
            Log.Info("Entering method...");
            IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter);
            operationsImplInstance.Logout();
            return operationsImplInstance.Login(b64EncodedCertPublicKey, virCertifikata, institucija);
        }

        public Odgovor Logout()
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).Logout();
        }

        /// <summary>
        /// Lets the user pick a certificate and returns only its base64 raw data; the certificate
        /// object is disposed right after. A null or non-certificate result throws "not selected",
        /// which the wrapper turns into the response.
        /// </summary>
        public IzbiraCertifikataOdgovor IzbiraCertifikata()
        {
            return Execution.ExecuteAndHandleErrors<IzbiraCertifikataOdgovor>(
                delegate { return DigSigHelper.SelectCertificateGUI(Model.Application.ERecepti); },
                delegate(object resultCert, IzbiraCertifikataOdgovor odg)
                {
                    if (!ReferenceEquals(null, resultCert) && resultCert is X509Certificate2)
                    {
                        X509Certificate2 cert = resultCert as X509Certificate2;
                        try
                        {
                            odg.Base64RawData = Convert.ToBase64String(cert.RawData);
                        }
                        finally
                        {
                            Helpers.DigSigHelper.DisposeCertificate(cert);
                        }
                    }
                    else { throw new SplosnaIzjema("Digitalno potrdilo ni izbrano."); }
                }, null);
        }

        public VrniStatusPrijaveOdgovor VrniStatusPrijave()
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).VrniStatusPrijave();
        }

        /// <summary>
        /// Zagotavlja SAML žeton kot spremenljivko poslovnega konteksta.
        /// </summary>
        public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).ZagotoviSamlZeton(varnostnaRezervaSekunde);
        }

        /// <summary>
        /// Builds the URL of the rights-application form on the host chosen by GetVSAddress, with
        /// user type ZDRAVNIK or FARMACEVT. Each non-empty optional value is appended URI-escaped;
        /// for example, email "a@b" adds "&amp;preEmail=a%40b". The status is always OK.
        /// </summary>
        public VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso, bool zdravnik)
        {
            string url = string.Format("https://{0}/VS.webVloga/prosnjaDodelPrav?predefinedUserType={1}", GetVSAddress(), zdravnik ? "ZDRAVNIK" : "FARMACEVT");

            if (!string.IsNullOrEmpty(zdravstveniDelavecBPI))
            {
                url = url + "&preBPI=" + Uri.EscapeDataString(zdravstveniDelavecBPI);
            }

            if (!string.IsNullOrEmpty(institucijaBPI))
            {
                url = url + "&preOrgBPI=" + Uri.EscapeDataString(institucijaBPI);
            }

            if (!string.IsNullOrEmpty(email))
            {
                url = url + "&preEmail=" + Uri.EscapeDataString(email);
            }

            if (!string.IsNullOrEmpty(tel))
            {
                url = url + "&preTel=" + Uri.EscapeDataString(tel);
            }

            if (!string.IsNullOrEmpty(emso))
            {
                url = url + "&preEMSO=" + Uri.EscapeDataString(emso);
            }

            return new VrniUrlZaOddajoVlogeOdgovor { Status = S11StatusOperacije.OK, Url = url };
        }

        /// <summary>
        /// Takes the security-scheme URL from configuration, or KonfiguracijaEuez.UrlSaml when that
        /// is empty. It returns the first entry of ProductionUrls, then TestUrls, then
        /// DevelopmentUrls found as a substring of the lowercased URL. The list entries are not
        /// lowercased, so only lowercase entries can match. With no URL or no match it returns the
        /// first production entry.
        /// </summary>
        private static string GetVSAddress()
        {

            // The ?. operator yields null when KonfiguracijaEuez is null, in which case the
            // production default is returned.
            var configurationUrl = (!string.IsNullOrEmpty(IKConfig.Konfiguracija.UrlVarnostnaShema) ? IKConfig.Konfiguracija.UrlVarnostnaShema :
                IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlSaml);

            if (configurationUrl != null)
            {
                string item;

                item = VarnostnaShema.VarnostnaShema.ProductionUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (item != null)
                {
                    return item;
                }

                item = VarnostnaShema.VarnostnaShema.TestUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (item != null)
                {
                    return item;
                }

                item = VarnostnaShema.VarnostnaShema.DevelopmentUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (item != null)
                {
                    return item;
                }
            }

            return VarnostnaShema.VarnostnaShema.ProductionUrls[0];
        }

        /// <summary>
        /// Prepares a package. The precondition delegate checks ODDAJA_RECEPTA, fills the doctor's
        /// BPI and validates. The work delegate sends the package to the server. When the returned
        /// CDA text is non-empty it is parsed back into a PaketReceptov and returned in place of
        /// the input; otherwise PaketReceptov stays unset.
        /// </summary>
        public PripraviPaketReceptovOdgovor PripraviPaketReceptov(PaketReceptov paketReceptov)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<PripraviPaketReceptovOdgovor>(
                delegate { return PripraviDokument(S01TipDokumenta.PaketReceptov, paketReceptov); },
                delegate(object result, PripraviPaketReceptovOdgovor odg)
                {
                    if (!ReferenceEquals(null, result) && !String.IsNullOrEmpty(((CDAWrapper)result).cdadocument))
                    {
                        XmlReaderBase reader = DocumentFactoryRecepti.CreateReader(((CDAWrapper)result).cdadocument);
                        odg.PaketReceptov = reader.GetPaketReceptov();
                    }
                },
                delegate
                {
                    this.SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                    PrepareDocument(paketReceptov, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI());
                    ValidateDocument(paketReceptov, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), false);
                });
        }

        /// <summary>
        /// Renders the package's HL7 XML to display text with the package stylesheet, which is
        /// loaded on first use.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaPaketaReceptov(PaketReceptov paketReceptov)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<VizualizacijaOdgovor>(
                delegate
                {
                    XmlReader sourceReader1 = XmlReader.Create(new StringReader(ToHL7String(paketReceptov)));
                    StringBuilder stringBuilder1 = new StringBuilder();
                    // The writer targets the StringBuilder and is closed before ToString, which
                    // flushes the output.
                    XmlWriter xw1 = XmlWriter.Create(stringBuilder1);

                    InitTransformation(VrstaTransformacije.PaketReceptov);

                    var argList1 = new XsltArgumentList();
                    // XSLT binds extension objects by namespace URI, so this string must match the
                    // namespace the stylesheet uses for helper calls.
                    argList1.AddExtensionObject("urn:XsltHelperExtensionObj", new XsltHelper());

                    paketReceptovTransform.Transform(sourceReader1, argList1, xw1);

                    xw1.Close();
                    return stringBuilder1.ToString();
                },
                delegate(object result, VizualizacijaOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Vizualizacija = result.ToString();
                    }
                }, null);
        }

        public OddajaDokumentaOdgovor OddajPaketReceptov(PaketReceptov paketReceptov, string podpis)
        {
            Log.Info("Entering method...");

            return OddajDokument(S01TipDokumenta.PaketReceptov, paketReceptov, podpis, false);
        }

        public OddajaDokumentaOdgovor RazveljaviPaketReceptov(PaketReceptov paketReceptov, string razlog, string podpis)
        {
            Log.Info("Entering method...");

            return RazveljaviDokument(S01TipDokumenta.PaketReceptov, paketReceptov, podpis, razlog);
        }

        /// <summary>
        /// Method that rejects a prescriptions package
        /// </summary>
        /// <param name="paketReceptov"> prescriptions package </param>
        /// <param name="razlog"> reason for the rejection </param>
        /// <param name="podpis"> digital signature </param>
        /// <returns></returns>
        public OddajaDokumentaOdgovor ZavrniPaketReceptov(PaketReceptov paketReceptov, string razlog, string podpis)
        {
            Log.Info("Entering method...");

            return ZavrniDokument(S01TipDokumenta.PaketReceptov, paketReceptov, podpis, razlog);
        }

        /// <summary>
        /// Fetches a package by id. In test mode the query result becomes a package holding only
        /// result.ToString() as its Id. Otherwise a cached item is returned if one exists and
        /// either no signature is needed or it holds one. On a miss the server is queried, and the
        /// parsed package, CDA text and signature are cached under the requested id. Requires
        /// ISKANJE_RECEPTA.
        /// </summary>
        public VrniPaketReceptovOdgovor VrniPaketReceptov(string paketReceptovId, bool vrniPodpis)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { paketReceptovId });

            if (this.testMode)
            {
                return Execution.ExecuteAndHandleErrors<VrniPaketReceptovOdgovor>(
                    delegate { return VrniDokument(S01TipDokumenta.PaketReceptov, paketReceptovId, vrniPodpis); },
                    delegate(object result, VrniPaketReceptovOdgovor odgovor)
                    {
                        if (!ReferenceEquals(null, result))
                        {
                            odgovor.PaketReceptov = new PaketReceptov
                            {
                                Id = result.ToString()
                            };
                        }
                    }, null);
            }

            // Set by the work delegate and read by the result delegate, which uses it to tell a
            // PaketReceptovCacheItem result from a PrescriptionInfo one.
            bool fromCache = false;
         
            return Execution.ExecuteAndHandleErrors<VrniPaketReceptovOdgovor>(
                delegate
                {
                    if (PaketiReceptovCache != null)
                    {
                        PaketReceptovCacheItem paketReceptovCacheItem = PaketiReceptovCache.Get(paketReceptovId);
                        // Example: an item cached without a signature, requested with vrniPodpis
                        // true, is a miss. The server is queried with the signature and the new
                        // item is added under the same id.
                        if (paketReceptovCacheItem != null && (!vrniPodpis || !string.IsNullOrEmpty(paketReceptovCacheItem.CDASignature)))
                        {
                            fromCache = true;
                            return paketReceptovCacheItem;
                        }
                    }
                    
                    return VrniDokument(S01TipDokumenta.PaketReceptov, paketReceptovId, vrniPodpis);
                },
                delegate(object result, VrniPaketReceptovOdgovor odgovor)
                {
                    if (fromCache)
                    {
                        Log.Debug("Retrieved package " + paketReceptovId + " from cache.");
                        odgovor.PaketReceptov = ((PaketReceptovCacheItem) result).PaketReceptov;
                        odgovor.Podpis = ((PaketReceptovCacheItem) result).CDASignature;
                        odgovor.Dokument = ((PaketReceptovCacheItem) result).CDADocument;
                    }
                    else
                    {
                        // A null result or empty CDA text becomes "Dokument ne obstaja." with the
                        // requested id.
                        if (ReferenceEquals(null, result) || string.IsNullOrEmpty(((PrescriptionInfo) result).cda))
                        {
                            throw new SplosnaIzjema("Dokument ne obstaja.", paketReceptovId);
                        }

                        XmlReaderBase reader = DocumentFactoryRecepti.CreateReader(((PrescriptionInfo) result).cda,
                            ((PrescriptionInfo) result).PrescriptionMetadata);
                        odgovor.PaketReceptov = reader.GetPaketReceptov();
                        // The signature is converted with FromBase64String before it is returned
                        // and cached.
                        odgovor.Podpis = ((PrescriptionInfo) result).cdaSignature.FromBase64String();
                        odgovor.Dokument = ((PrescriptionInfo) result).cda;

                        if (PaketiReceptovCache != null)
                        {
                            PaketReceptovCacheItem item = new PaketReceptovCacheItem
                            {
                                PaketReceptov = odgovor.PaketReceptov,
                                CDADocument = odgovor.Dokument,
                                CDASignature = odgovor.Podpis
                            };

                            PaketiReceptovCache.AddToCache(paketReceptovId, item);
                        }
                    }
                },
                delegate { this.SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString()); });
        }

        /// <summary>
        /// Fetches one prescription item. After a server fetch, every item listed in the returned
        /// document is cached under its own id, all pointing to the same PrescriptionInfo. Example:
        /// for a package with items A and B, VrniRecept(A) from the server caches A and B, and a
        /// later VrniRecept(B) is served from the cache. If no listed item matches,
        /// PredpisanoZdravilo stays null and no error is raised.
        /// </summary>
        public VrniReceptOdgovor VrniRecept(string predpisZdravilaId)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { predpisZdravilaId });

            if (this.testMode)
            {
                return Execution.ExecuteAndHandleErrors<VrniReceptOdgovor>(
                    delegate { return this.ExecuteOperation(queryServiceAdapter.queryPrescriptionByItemId, predpisZdravilaId); },
                    delegate(object result, VrniReceptOdgovor odgovor)
                    {
                        // Test mode answers with only an Id taken from result.ToString().
                        odgovor.PredpisanoZdravilo = new PredpisanoZdravilo
                        {
                            Id = result.ToString()
                        };
                    }, null);
            }

            bool loadedFromCache = false;

            return Execution.ExecuteAndHandleErrors<VrniReceptOdgovor>(
                delegate
                {
                    var prescriptionInfo = PrescriptionInfoCache.Get(predpisZdravilaId);
                    loadedFromCache = prescriptionInfo != null;

                    if (!loadedFromCache)
                    {
                        IOperations operationsImplInstance = OperationsFactory.GetOperationsProxy(this.varnostnaShema, this.prescribeServiceAdapter, this.dispenseServiceAdapter, this.queryServiceAdapter, this.conversationServiceAdapter, this.auditLogQueryServiceAdapter);
                        prescriptionInfo = this.ExecuteOperation(operationsImplInstance.queryPrescriptionByItemId, predpisZdravilaId);
                    }

                    return prescriptionInfo;
                },
                delegate(object result, VrniReceptOdgovor odgovor)
                {
                    if (ReferenceEquals(null, result) || string.IsNullOrEmpty(((PrescriptionInfo) result).cda))
                    {
                        throw new SplosnaIzjema("Dokument ne obstaja.", predpisZdravilaId);
                    }

                    XmlReaderBase reader = DocumentFactoryRecepti.CreateReader(((PrescriptionInfo) result).cda,
                        ((PrescriptionInfo) result).PrescriptionMetadata);
                    string paketReceptovId, recepisId, tipDelavca, regZadZdrDelavca, izdajaInfo, vrstaSlovenskihListin;
                    foreach (PredpisanoZdravilo predpisanoZdravilo in reader.GetPrescribedMedicineList(out paketReceptovId, out recepisId, out tipDelavca, out regZadZdrDelavca, out izdajaInfo, out vrstaSlovenskihListin))
                    {
                        if (predpisanoZdravilo.Id == predpisZdravilaId)
                        {
                            odgovor.PredpisanoZdravilo = predpisanoZdravilo;
                        }

                        if (!loadedFromCache)
                        {
                            // Cached only after a server fetch; a cache hit adds nothing.
                            PrescriptionInfoCache.AddToCache(predpisanoZdravilo.Id, result as PrescriptionInfo);
                        }
                    }
                },
                delegate { this.SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString()); });
        }

        /// <summary>
        /// Fetches one dispensed item with no caching. The first item whose Id matches is returned.
        /// If none matches, IzdanoZdravilo stays null with status unchanged, which
        /// PridobiPodatkeZaRazveljavitev checks for.
        /// </summary>
        public VrniIzdanoZdraviloOdgovor VrniIzdanoZdravilo(string IdIzdanegaZdravila)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { IdIzdanegaZdravila });

            if (this.testMode)
            {
                return Execution.ExecuteAndHandleErrors<VrniIzdanoZdraviloOdgovor>(
                    delegate { return this.ExecuteOperation(queryServiceAdapter.queryDispenseByItemId, IdIzdanegaZdravila); },
                    delegate(object result, VrniIzdanoZdraviloOdgovor odgovor)
                    {
                        odgovor.IzdanoZdravilo = new IzdanoZdravilo
                        {
                            Id = result.ToString()
                        };
                    }, null);
            }

            return Execution.ExecuteAndHandleErrors<VrniIzdanoZdraviloOdgovor>(
                delegate
                {
                    var operationsImplInstance = OperationsFactory.GetOperationsProxy(this.varnostnaShema, this.prescribeServiceAdapter, this.dispenseServiceAdapter, this.queryServiceAdapter, this.conversationServiceAdapter, this.auditLogQueryServiceAdapter);
                    return this.ExecuteOperation(operationsImplInstance.queryDispenseByItemId, IdIzdanegaZdravila);
                },
                delegate(object result, VrniIzdanoZdraviloOdgovor odgovor)
                {
                    if (ReferenceEquals(null, result) || string.IsNullOrEmpty(((PrescriptionInfo) result).cda))
                    {
                        throw new SplosnaIzjema("Dokument ne obstaja.", IdIzdanegaZdravila);
                    }

                    XmlReaderBase reader = DocumentFactoryRecepti.CreateReader(((PrescriptionInfo) result).cda,
                        ((PrescriptionInfo) result).PrescriptionMetadata);
                    string paketReceptovId, recepisId, tipDelavca, regZadZdrDelavca, izdajaInfo, vrstaSlovenskihListin;
                    foreach (IzdanoZdravilo izdanoZdravilo in reader.GetDispensedMedicineList(out paketReceptovId, out recepisId, out tipDelavca, out regZadZdrDelavca, out izdajaInfo, out vrstaSlovenskihListin))
                    {
                        if (izdanoZdravilo.Id == IdIzdanegaZdravila)
                        {
                            odgovor.IzdanoZdravilo = izdanoZdravilo;
                            break;
                        }
                    }
                },
                delegate { this.SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString()); });
        }

        /// <summary>
        /// Renders the cancellation view of a package: cancellation-mode XML with the reason,
        /// through the cancellation stylesheet.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaRazveljavitvePaketaReceptov(PaketReceptov paketReceptov, string razlog)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<VizualizacijaOdgovor>(
                delegate
                {
                    XmlReader sourceReader1 = XmlReader.Create(new StringReader(ToHL7String(paketReceptov, true, razlog)));
                    StringBuilder stringBuilder1 = new StringBuilder();
                    XmlWriter xw1 = XmlWriter.Create(stringBuilder1);

                    InitTransformation(VrstaTransformacije.RazveljavitevPaketaReceptov);

                    var argList1 = new XsltArgumentList();
                    argList1.AddExtensionObject("urn:XsltHelperExtensionObj", new XsltHelper());

                    razveljavitevPaketaReceptovTransform.Transform(sourceReader1, argList1, xw1);

                    xw1.Close();
                    return stringBuilder1.ToString();
                },
                delegate(object result, VizualizacijaOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Vizualizacija = result.ToString();
                    }
                }, null);
        }

        /// <summary>
        /// Rejection uses the same cancellation-mode XML as cancellation but its own stylesheet.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaZavrnitvePaketaReceptov(PaketReceptov paketReceptov, string razlog)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<VizualizacijaOdgovor>(
                delegate
                {
                    XmlReader sourceReader1 = XmlReader.Create(new StringReader(ToHL7String(paketReceptov, true, razlog)));
                    StringBuilder stringBuilder1 = new StringBuilder();
                    XmlWriter xw1 = XmlWriter.Create(stringBuilder1);

                    InitTransformation(VrstaTransformacije.ZavrnitevPaketaReceptov);

                    var argList1 = new XsltArgumentList();
                    argList1.AddExtensionObject("urn:XsltHelperExtensionObj", new XsltHelper());

                    zavrnitevPaketaReceptovTransform.Transform(sourceReader1, argList1, xw1);

                    xw1.Close();
                    return stringBuilder1.ToString();
                },
                delegate(object result, VizualizacijaOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Vizualizacija = result.ToString();
                    }
                }, null);
        }

        /// <summary>
        /// Prepares a dispensing, in the same way as a package, under the IZDAJANJE_ZDRAVILA grant.
        /// The server's version, parsed back into an IzdajaZdravila, is returned when the server
        /// sends CDA text.
        /// </summary>
        public PripraviIzdajoZdravilaOdgovor PripraviIzdajoZdravila(IzdajaZdravila izdajaZdravila)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<PripraviIzdajoZdravilaOdgovor>(
                delegate { return PripraviDokument(S01TipDokumenta.IzdajaZdravila, izdajaZdravila); },
                delegate(object result, PripraviIzdajoZdravilaOdgovor odg)
                {
                    if (!ReferenceEquals(null, result) && !String.IsNullOrEmpty(((CDAWrapper)result).cdadocument))
                    {
                        XmlReaderBase reader = DocumentFactoryRecepti.CreateReader(((CDAWrapper)result).cdadocument);
                        odg.IzdajaZdravila = reader.GetIzdajaZdravila();
                    }
                },
                delegate
                {
                    this.SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                    PrepareDocument(izdajaZdravila, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI());
                    ValidateDocument(izdajaZdravila, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), false);
                });
        }

        public VizualizacijaOdgovor VizualizacijaIzdajeZdravila(IzdajaZdravila izdajaZdravila)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<VizualizacijaOdgovor>(
                delegate
                {
                    XmlReader sourceReader1 = XmlReader.Create(new StringReader(ToHL7String(izdajaZdravila)));
                    StringBuilder stringBuilder1 = new StringBuilder();
                    XmlWriter xw1 = XmlWriter.Create(stringBuilder1);

                    InitTransformation(VrstaTransformacije.IzdajaZdravil);

                    var argList1 = new XsltArgumentList();
                    argList1.AddExtensionObject("urn:XsltHelperExtensionObj", new XsltHelper());

                    izdajaTransform.Transform(sourceReader1, argList1, xw1);

                    xw1.Close();
                    return stringBuilder1.ToString();
                },
                delegate(object result, VizualizacijaOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Vizualizacija = result.ToString();
                    }
                }, null);
        }

        /// <summary>
        /// podpisZahtevan forces signing even when every item is flagged as dispensed without an
        /// electronic prescription.
        /// </summary>
        public OddajaDokumentaOdgovor OddajIzdajoZdravila(IzdajaZdravila izdajaZdravila, string podpis, bool podpisZahtevan)
        {
            Log.Info("Entering method...");

            return OddajDokument(S01TipDokumenta.IzdajaZdravila, izdajaZdravila, podpis, podpisZahtevan);
        }

        public VizualizacijaOdgovor VizualizacijaRazveljavitveIzdajeZdravila(IzdajaZdravila izdajaZdravila, string razlog)
        {
            Log.Info("Entering method...");
            return Execution.ExecuteAndHandleErrors<VizualizacijaOdgovor>(
                delegate
                {
                    XmlReader sourceReader1 = XmlReader.Create(new StringReader(ToHL7String(izdajaZdravila, true, razlog)));
                    StringBuilder stringBuilder1 = new StringBuilder();
                    XmlWriter xw1 = XmlWriter.Create(stringBuilder1);

                    InitTransformation(VrstaTransformacije.StornacijaIzdajeZdravil);

                    var argList1 = new XsltArgumentList();
                    argList1.AddExtensionObject("urn:XsltHelperExtensionObj", new XsltHelper());

                    razveljavitevIzdajeTransform.Transform(sourceReader1, argList1, xw1);

                    xw1.Close();
                    return stringBuilder1.ToString();
                },
                delegate(object result, VizualizacijaOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Vizualizacija = result.ToString();
                    }
                }, null);
        }

        public OddajaDokumentaOdgovor RazveljaviIzdajoZdravila(IzdajaZdravila izdajaZdravila, string razlog, string podpis)
        {
            Log.Info("Entering method...");
            return RazveljaviDokument(S01TipDokumenta.IzdajaZdravila, izdajaZdravila, podpis, razlog);
        }

        /// <summary>
        /// Fetches a dispensing with no cache and no test-mode branch. The signature is converted
        /// with FromBase64String before it is returned.
        /// </summary>
        public VrniIzdajoZdravilaOdgovor VrniIzdajoZdravila(string izdajaZdravilaId, bool vrniPodpis)
        {
            Log.Info("Entering method...");
            Log.Info(new object[] { izdajaZdravilaId });

            return Execution.ExecuteAndHandleErrors<VrniIzdajoZdravilaOdgovor>(
                delegate { return VrniDokument(S01TipDokumenta.IzdajaZdravila, izdajaZdravilaId, vrniPodpis); },
                delegate(object result, VrniIzdajoZdravilaOdgovor odgovor)
                {
                    if (ReferenceEquals(null, result) || string.IsNullOrEmpty(((PrescriptionInfo) result).cda))
                    {
                        throw new SplosnaIzjema("Dokument ne obstaja.", izdajaZdravilaId);
                    }

                    XmlReaderBase reader = DocumentFactoryRecepti.CreateReader(((PrescriptionInfo) result).cda,
                        ((PrescriptionInfo) result).PrescriptionMetadata);
                    odgovor.IzdajaZdravila = reader.GetIzdajaZdravila();
                    odgovor.Podpis = ((PrescriptionInfo) result).cdaSignature.FromBase64String();
                    odgovor.Dokument = ((PrescriptionInfo) result).cda;
                },
                delegate { this.SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString()); });
        }

        /// <summary>
        /// Changes a prescription's status by creating or cancelling a dispensing. VPripravi turns
        /// each listed prescription into a dispensing item, then prepares and submits the
        /// dispensing with no supplied signature. Predpisan fetches the given dispensing, replaces
        /// its pharmacist and patient, and cancels it. Any other target status throws. farmacevt
        /// and pacient are required, as is the IZDAJANJE_ZDRAVILA grant.
        /// </summary>
        public SpremeniStatusReceptaOdgovor SpremeniStatusRecepta(string[] predpisiZdravilId, string izdajaZdravilaId,
            Farmacevt farmacevt, Pacient pacient, S07StatusRecepta noviStatus, string razlogRazveljavitve)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<SpremeniStatusReceptaOdgovor>(
                delegate
                {
                    var returnValue = new SpremeniStatusReceptaOdgovor();
                    if (noviStatus == S07StatusRecepta.VPripravi)
                    {
                        if (predpisiZdravilId == null || predpisiZdravilId.Length == 0)
                        {
                            throw new SplosnaIzjema("Navesti morate identifikacijo vsaj enega predpisa zdravila, ki ga dajete v pripravo.");
                        }

                        List<IzdanoZdravilo> izdanaZdravila = NastaviZdravilaZaPripravo(predpisiZdravilId);

                        // Built locally with the current time and the session's institution. Its
                        // Id is left empty here.
                        IzdajaZdravila izdajaZdravila = new IzdajaZdravila
                        {
                            DatumDokumenta = DateTime.Now,
                            Farmacevt = farmacevt,
                            Institucija = varnostnaShema.VrniInstitucijo(),
                            Pacient = pacient,
                            IzdanaZdravila = izdanaZdravila.ToArray()
                        };

                        // The nested public call runs its own precondition and returns a response
                        // rather than throwing, so only status Napaka is turned into an exception
                        // here.
                        PripraviIzdajoZdravilaOdgovor pripraviIzdajoZdravilaOdgovor = PripraviIzdajoZdravila(izdajaZdravila);
                        if (pripraviIzdajoZdravilaOdgovor.Status == S11StatusOperacije.Napaka)
                        {
                            throw new SplosnaIzjema(pripraviIzdajoZdravilaOdgovor.GetSporocilo(), pripraviIzdajoZdravilaOdgovor.GetSporociloCode());
                        }

                        // Submits the server-prepared version with no signature and podpisZahtevan
                        // false. OddajDokument then decides from the item flags whether the user
                        // must sign.
                        OddajaDokumentaOdgovor oddajaIzdajeOdgovor = OddajIzdajoZdravila(pripraviIzdajoZdravilaOdgovor.IzdajaZdravila, null, false);
                        if (oddajaIzdajeOdgovor.Status == S11StatusOperacije.Napaka)
                        {
                            throw new SplosnaIzjema(oddajaIzdajeOdgovor.GetSporocilo(), oddajaIzdajeOdgovor.GetSporociloCode(), pripraviIzdajoZdravilaOdgovor.IzdajaZdravila.Id);
                        }

                        // A cancelled signing dialog is not an error. Its Opozorilo status and
                        // messages are copied to the result, and the prepared dispensing's id is
                        // still returned.
                        if (oddajaIzdajeOdgovor.Status == S11StatusOperacije.Opozorilo && oddajaIzdajeOdgovor.GetSporociloCode() == "SignatureCanceled")
                        {
                            returnValue.Status = oddajaIzdajeOdgovor.Status;
                            returnValue.SeznamSporocil = oddajaIzdajeOdgovor.SeznamSporocil;
                        }

                        if (!ReferenceEquals(null, pripraviIzdajoZdravilaOdgovor.IzdajaZdravila))
                        {
                            returnValue.IzdajaZdravilaId = pripraviIzdajoZdravilaOdgovor.IzdajaZdravila.Id;
                        }
                        
                        return returnValue;
                    }
                    else if (noviStatus == S07StatusRecepta.Predpisan)
                    {
                        if (string.IsNullOrEmpty(izdajaZdravilaId))
                        {
                            throw new SplosnaIzjema("Navesti morate identifikacijo dokumenta izdaje/priprave, ki jo preklicujete.");
                        }

                        // The stored dispensing is loaded without a signature, since the
                        // cancellation builds and signs its own document.
                        VrniIzdajoZdravilaOdgovor vrniIzdajoZdravilaOdgovor = VrniIzdajoZdravila(izdajaZdravilaId, false);
                        if (vrniIzdajoZdravilaOdgovor.Status != S11StatusOperacije.OK || vrniIzdajoZdravilaOdgovor.IzdajaZdravila == null)
                        {
                            throw new SplosnaIzjema(vrniIzdajoZdravilaOdgovor.GetSporocilo(), vrniIzdajoZdravilaOdgovor.GetSporociloCode(), izdajaZdravilaId);
                        }

                        vrniIzdajoZdravilaOdgovor.IzdajaZdravila.Farmacevt = farmacevt;
                        vrniIzdajoZdravilaOdgovor.IzdajaZdravila.Pacient = pacient;

                        // When no reason is given, "Razveljavljena priprava zdravila" is used.
                        // RazveljaviIzdajoZdravila then reloads the items and gives the document a
                        // new Id.
                        OddajaDokumentaOdgovor razveljaviIzdajoOdgovor = RazveljaviIzdajoZdravila(vrniIzdajoZdravilaOdgovor.IzdajaZdravila, string.IsNullOrEmpty(razlogRazveljavitve) ? "Razveljavljena priprava zdravila" : razlogRazveljavitve, null);
                        if (razveljaviIzdajoOdgovor.Status == S11StatusOperacije.Napaka)
                        {
                            throw new SplosnaIzjema(razveljaviIzdajoOdgovor.GetSporocilo(), razveljaviIzdajoOdgovor.GetSporociloCode(), izdajaZdravilaId);
                        }

                        if (razveljaviIzdajoOdgovor.Status == S11StatusOperacije.Opozorilo && razveljaviIzdajoOdgovor.GetSporociloCode() == "SignatureCanceled")
                        {
                            returnValue.Status = razveljaviIzdajoOdgovor.Status;
                            returnValue.SeznamSporocil = razveljaviIzdajoOdgovor.SeznamSporocil;
                        }

                        // The id of the dispensing that was cancelled is returned, not the new
                        // cancellation document's Id.
                        returnValue.IzdajaZdravilaId = vrniIzdajoZdravilaOdgovor.IzdajaZdravila.Id;
                        return returnValue;
                    }
                    else
                    {
                        throw new SplosnaIzjema("Sprememba v izbrani status ni dovoljena.");
                    }
                },
                delegate(object result, SpremeniStatusReceptaOdgovor odgovor)
                {
                    // Copies status, messages and id from the returned response onto the wrapper's
                    // response, so a SignatureCanceled warning set above reaches the caller.
                    if (result is SpremeniStatusReceptaOdgovor)
                    {
                        odgovor.Status = ((SpremeniStatusReceptaOdgovor)result).Status;
                        odgovor.SeznamSporocil = ((SpremeniStatusReceptaOdgovor)result).SeznamSporocil;
                        odgovor.IzdajaZdravilaId = ((SpremeniStatusReceptaOdgovor)result).IzdajaZdravilaId;
                    }
                },
                delegate
                {
                    if (farmacevt == null)
                    {
                        throw new SplosnaIzjema("Podatki o farmacevtu, ki spreminja status predpisa, so obvezni.");
                    }

                    if (pacient == null)
                    {
                        throw new SplosnaIzjema("Podatki o pacientu so obvezni.");
                    }

                    this.SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                });
        }

        /// <summary>
        /// For each prescription id, loads the item through VrniRecept (possibly from the cache)
        /// and copies its fields into a new dispensing item with NacinIzdajeZdravila Delno. A
        /// failed or missing prescription throws, so one bad id aborts the whole list. A repeated
        /// id produces a repeated item.
        /// </summary>
        private List<IzdanoZdravilo> NastaviZdravilaZaPripravo(string[] predpisiZdravilId)
        {
            List<IzdanoZdravilo> izdanaZdravila = new List<IzdanoZdravilo>();

            foreach (string predpisZdravilaId in predpisiZdravilId)
            {
                VrniReceptOdgovor vrniReceptOdgovor = VrniRecept(predpisZdravilaId);
                if (vrniReceptOdgovor.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema(vrniReceptOdgovor.GetSporocilo(), vrniReceptOdgovor.GetSporociloCode(), predpisZdravilaId);
                }

                if (vrniReceptOdgovor.PredpisanoZdravilo == null)
                {
                    throw new SplosnaIzjema("Predpis ne obstaja.", predpisZdravilaId);
                }

                izdanaZdravila.Add(new IzdanoZdravilo(true)
                {
                    IdPredpisaZdravila = predpisZdravilaId,
                    IdPaketaReceptov = vrniReceptOdgovor.PredpisanoZdravilo.IdPaketaReceptov,
                    Zdravilo = vrniReceptOdgovor.PredpisanoZdravilo.Zdravilo,
                    NacinIzdajeZdravila = S12NacinIzdajeZdravila.Delno,
                    NacinDoplacila = vrniReceptOdgovor.PredpisanoZdravilo.NacinDoplacila,
                    PredpisanaEnotaMere = vrniReceptOdgovor.PredpisanoZdravilo.PredpisanaEnotaMere,
                    SteviloOsnovnihEnot = vrniReceptOdgovor.PredpisanoZdravilo.SteviloOsnovnihEnot,
                    PredpisanaKolicinaZdravila = vrniReceptOdgovor.PredpisanoZdravilo.PredpisanaKolicinaZdravila,
                    TipKolicineZdravila = vrniReceptOdgovor.PredpisanoZdravilo.TipKolicineZdravila,
                    VrstaListine = vrniReceptOdgovor.PredpisanoZdravilo.VrstaListine,
                    NazivPotiUporabe = vrniReceptOdgovor.PredpisanoZdravilo.NazivPotiUporabe,
                    NavodiloPacientu = vrniReceptOdgovor.PredpisanoZdravilo.NavodiloPacientu,
                    RazlogObravnave = vrniReceptOdgovor.PredpisanoZdravilo.RazlogObravnave,
                    TipPredpisa = vrniReceptOdgovor.PredpisanoZdravilo.TipPredpisa,
                    TipRecepta = vrniReceptOdgovor.PredpisanoZdravilo.TipRecepta,
                    SteviloPredpisanihPonovitev = vrniReceptOdgovor.PredpisanoZdravilo.SteviloPredpisanihPonovitev
                });
            }

            return izdanaZdravila;
        }

        [Obsolete("Metoda je ukinjena. Funkcionalnost iskanja zagotavlja metoda IsciRecepte.")]
        public IsciPaketReceptovOdgovor IsciPaketReceptov(string zzzsIdPacienta, string EMSO, DateTime datumOd, DateTime datumDo)
        {
            Log.Info("Entering method...");
            // Always throws; the search is done by IsciRecepte.
            throw new Exception("Metoda je ukinjena. Uporabite metodo IsciRecepte.");
        }

        /// <summary>
        /// Maps the filter to the external query model, serializes it and sends it as a custom
        /// query. A non-empty response is deserialized into PrescriptionQuery and mapped to the
        /// result; an empty one leaves Rezultat unset. Requires ISKANJE_RECEPTA.
        /// </summary>
        public IsciRecepteOdgovor IsciRecepte(ReceptIskalniFilter filter)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<IsciRecepteOdgovor>(
                delegate
                {
                    string filterSerialized = SerializationHelper.Serialize(Mappings.MapReceptIskalniFilter(filter));
                    return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                        dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                        auditLogQueryServiceAdapter).customQuery(filterSerialized);
                },
                delegate(object queryResponse, IsciRecepteOdgovor odg)
                {
                    if (!ReferenceEquals(null, queryResponse) && queryResponse.ToString() != string.Empty)
                    {
                        var prescriptionQueryResult = SerializationHelper.Deserialize<Model.External.PrescriptionQuery>(queryResponse.ToString());
                        odg.Rezultat = Mappings.MapPrescriptionQueryResponse(prescriptionQueryResult);
                    }
                },
                delegate { this.SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString()); });
        }

        /// <summary>
        /// Same filter path as IsciRecepte, but through the extended query and the second result
        /// mapping.
        /// </summary>
        public IsciRecepte2Odgovor IsciRecepte2(ReceptIskalniFilter filter)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<IsciRecepte2Odgovor>(
                delegate
                {
                    string filterSerialized = SerializationHelper.Serialize(Mappings.MapReceptIskalniFilter(filter));
                    return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter,
                        dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter,
                        auditLogQueryServiceAdapter).customQueryExtended(filterSerialized);
                },
                delegate (object queryResponse, IsciRecepte2Odgovor odg)
                {
                    if (!ReferenceEquals(null, queryResponse) && queryResponse.ToString() != string.Empty)
                    {
                        var prescriptionQueryResult = SerializationHelper.Deserialize<Model.External.PrescriptionQuery>(queryResponse.ToString());
                        odg.Rezultat = Mappings.MapPrescriptionQuery2Response(prescriptionQueryResult);
                    }
                },
                delegate { this.SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString()); });
        }

        #region eRecepti
        public PodpisOdgovor VizualizacijaInPodpisPaketaReceptov(PaketReceptov paketReceptov)
        {
            // Passes no certificate data. If LoadCertificate yields null, the dialog falls back to
            // the session's client certificate.
            return VizualizacijaInPodpisPaketaReceptov(paketReceptov, null, null);
        }

        /// <summary>
        /// Loads the certificate and disposes it once signing ends. Any error, including a failed
        /// load, becomes a Napaka response carrying the exception message.
        /// </summary>
        internal PodpisOdgovor VizualizacijaInPodpisPaketaReceptov(PaketReceptov paketReceptov, string b64JavniKljucCertifikata, S35VirCertifikata virCertifikata)
        {
            try
            {
                X509Certificate2 digitalnoPotrdilo = Helpers.DigSigHelper.LoadCertificate(b64JavniKljucCertifikata, virCertifikata);
                try
                {
                    return VizualizacijaInPodpisPaketaReceptov(paketReceptov, digitalnoPotrdilo, virCertifikata);
                }
                finally
                {
                    Helpers.DigSigHelper.DisposeCertificate(digitalnoPotrdilo);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);
                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = S11StatusOperacije.Napaka;
                returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                {
                    Opis = ex.Message,
                    Status = S11StatusOperacije.Napaka
                }};
                return returnObject;
            }
        }

        /// <summary>
        /// Renders the package and shows SignatureForm. On OK, the response from
        /// PodpisPaketaReceptov replaces the whole returnObject. Otherwise the SignatureCanceled
        /// message is attached, and Cancel sets status Opozorilo. A failed visualisation returns
        /// its own status and messages without showing the dialog.
        /// </summary>
        internal PodpisOdgovor VizualizacijaInPodpisPaketaReceptov(PaketReceptov paketReceptov, X509Certificate2 digitalnoPotrdilo, S35VirCertifikata? virCertifikata)
        {
            try
            {
                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    // The stopwatch is one instance field shared by both timed signing flows. It
                    // is stopped before ShowDialog, so the logged time covers visualisation and
                    // form preparation, not the user's time.
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                VizualizacijaOdgovor vizualizacija = VizualizacijaPaketaReceptov(paketReceptov);
                if (vizualizacija.Status != S11StatusOperacije.OK)
                {
                    return new PodpisOdgovor
                    {
                        Status = vizualizacija.Status,
                        SeznamSporocil = vizualizacija.SeznamSporocil
                    };
                }

                SignatureForm form = new SignatureForm();
                form.Initialize(vizualizacija.Vizualizacija, digitalnoPotrdilo ?? varnostnaShema.GetClientCertificate(), Model.Application.ERecepti);
                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Stop();
                    Log.Info("Trajanje priprave prikaza vizualizacije paketa receptov: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
                }
                // ShowDialog blocks the calling thread until the user closes the form.
                DialogResult result = form.ShowDialog();

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = result != DialogResult.Cancel ? S11StatusOperacije.OK : S11StatusOperacije.Opozorilo;

                if (result == DialogResult.OK)
                {
                    returnObject = PodpisPaketaReceptov(paketReceptov, digitalnoPotrdilo, virCertifikata);
                }
                else
                {
                    returnObject.SeznamSporocil = new Sporocilo[] { new Sporocilo() { Id = paketReceptov.Id, Opis = "Podpis je preklican.", Status = S11StatusOperacije.Opozorilo, Sifra="SignatureCanceled" } };
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);
                // The stopwatch is reset on error, so a partial measurement does not carry over to
                // the next call.
                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Reset();
                }
                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = S11StatusOperacije.Napaka;
                returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                {
                    Opis = ex.Message,
                    Status = S11StatusOperacije.Napaka
                }};
                return returnObject;
            }
        }

        /// <summary>
        /// Same flow as package signing, always with the session's client certificate. On OK,
        /// PodpisIzdajeZdravila signs the document.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisIzdajeZdravila(IzdajaZdravila izdajaZdravila)
        {
            try
            {

                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                VizualizacijaOdgovor vizualizacija = VizualizacijaIzdajeZdravila(izdajaZdravila);
                if (vizualizacija.Status != S11StatusOperacije.OK)
                {
                    return new PodpisOdgovor
                    {
                        Status = vizualizacija.Status,
                        SeznamSporocil = vizualizacija.SeznamSporocil
                    };
                }

                SignatureForm form = new SignatureForm();
                form.Initialize(vizualizacija.Vizualizacija, varnostnaShema.GetClientCertificate(), Model.Application.ERecepti);
                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Stop();
                    Log.Info("Trajanje priprave prikaza vizualizacije izdaje zdravil: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
                }
                DialogResult result = form.ShowDialog();

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = result != DialogResult.Cancel ? S11StatusOperacije.OK : S11StatusOperacije.Opozorilo;

                if (result == DialogResult.OK)
                {
                    returnObject = PodpisIzdajeZdravila(izdajaZdravila);
                }
                else
                {
                    returnObject.SeznamSporocil = new Sporocilo[] { new Sporocilo() { Id = izdajaZdravila.Id, Opis = "Podpis je preklican.", Status = S11StatusOperacije.Opozorilo, Sifra = "SignatureCanceled" } };
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);
                if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
                {
                    stopwatch.Reset();
                }

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = S11StatusOperacije.Napaka;
                returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                {
                    Opis = ex.Message,
                    Status = S11StatusOperacije.Napaka
                }};
                return returnObject;
            }
        }

        /// <summary>
        /// Cancellation signing: no timing and the session's certificate. The same reason goes to
        /// both the visualisation and the signed XML.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisRazveljavitvePaketaReceptov(PaketReceptov paketReceptov, string razlog)
        {
            try
            {
                VizualizacijaOdgovor vizualizacija = VizualizacijaRazveljavitvePaketaReceptov(paketReceptov, razlog);
                if (vizualizacija.Status != S11StatusOperacije.OK)
                {
                    return new PodpisOdgovor
                    {
                        Status = vizualizacija.Status,
                        SeznamSporocil = vizualizacija.SeznamSporocil
                    };
                }

                SignatureForm form = new SignatureForm();
                form.Initialize(vizualizacija.Vizualizacija, varnostnaShema.GetClientCertificate(), Model.Application.ERecepti);
                DialogResult result = form.ShowDialog();

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = result != DialogResult.Cancel ? S11StatusOperacije.OK : S11StatusOperacije.Opozorilo;

                if (result == DialogResult.OK)
                {
                    returnObject = PodpisRazveljavitvePaketaReceptov(paketReceptov, razlog);
                }
                else
                {
                    returnObject.SeznamSporocil = new Sporocilo[] { new Sporocilo() { Id = paketReceptov.Id, Opis = "Podpis je preklican.", Status = S11StatusOperacije.Opozorilo, Sifra = "SignatureCanceled" } };
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = S11StatusOperacije.Napaka;
                returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                {
                    Opis = ex.Message,
                    Status = S11StatusOperacije.Napaka
                }};
                return returnObject;
            }
        }

        /// <summary>
        /// Rejection signing over the rejection visualisation, followed by
        /// PodpisZavrnitvePaketaReceptov with the same reason.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisZavrnitvePaketaReceptov(PaketReceptov paketReceptov, string razlog)
        {
            try
            {
                VizualizacijaOdgovor vizualizacija = VizualizacijaZavrnitvePaketaReceptov(paketReceptov, razlog);
                if (vizualizacija.Status != S11StatusOperacije.OK)
                {
                    return new PodpisOdgovor
                    {
                        Status = vizualizacija.Status,
                        SeznamSporocil = vizualizacija.SeznamSporocil
                    };
                }

                SignatureForm form = new SignatureForm();
                form.Initialize(vizualizacija.Vizualizacija, varnostnaShema.GetClientCertificate(), Model.Application.ERecepti);
                DialogResult result = form.ShowDialog();

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = result != DialogResult.Cancel ? S11StatusOperacije.OK : S11StatusOperacije.Opozorilo;

                if (result == DialogResult.OK)
                {
                    returnObject = PodpisZavrnitvePaketaReceptov(paketReceptov, razlog);
                }
                else
                {
                    returnObject.SeznamSporocil = new Sporocilo[] { new Sporocilo() { Id = paketReceptov.Id, Opis = "Podpis je preklican.", Status = S11StatusOperacije.Opozorilo, Sifra = "SignatureCanceled" } };
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = S11StatusOperacije.Napaka;
                returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                {
                    Opis = ex.Message,
                    Status = S11StatusOperacije.Napaka
                }};
                return returnObject;
            }
        }

        /// <summary>
        /// Dispensing cancellation signing; the reason is used in both the visualisation and the
        /// signed XML.
        /// </summary>
        public PodpisOdgovor VizualizacijaInPodpisRazveljavitveIzdajeZdravila(IzdajaZdravila izdajaZdravila, string razlog)
        {
            try
            {
                VizualizacijaOdgovor vizualizacija = VizualizacijaRazveljavitveIzdajeZdravila(izdajaZdravila, razlog);
                if (vizualizacija.Status != S11StatusOperacije.OK)
                {
                    return new PodpisOdgovor
                    {
                        Status = vizualizacija.Status,
                        SeznamSporocil = vizualizacija.SeznamSporocil
                    };
                }

                SignatureForm form = new SignatureForm();
                form.Initialize(vizualizacija.Vizualizacija, varnostnaShema.GetClientCertificate(), Model.Application.ERecepti);
                DialogResult result = form.ShowDialog();

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = result != DialogResult.Cancel ? S11StatusOperacije.OK : S11StatusOperacije.Opozorilo;

                if (result == DialogResult.OK)
                {
                    returnObject = PodpisRazveljavitveIzdajeZdravila(izdajaZdravila, razlog);
                }
                else
                {
                    returnObject.SeznamSporocil = new Sporocilo[] { new Sporocilo() { Id = izdajaZdravila.Id, Opis = "Podpis je preklican.", Status = S11StatusOperacije.Opozorilo, Sifra = "SignatureCanceled" } };
                }

                return returnObject;
            }
            catch (Exception ex)
            {
                Log.Error("Napaka", ex);

                PodpisOdgovor returnObject = new PodpisOdgovor();
                returnObject.Status = S11StatusOperacije.Napaka;
                returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                {
                    Opis = ex.Message,
                    Status = S11StatusOperacije.Napaka
                }};
                return returnObject;
            }
        }

        /// <summary>
        /// With prikaz, the document and signature are shown in SignatureForm through a display
        /// transform, and the call reports success once the dialog closes. Without prikaz, the
        /// signature is verified against the certificate taken from the signature itself. A false
        /// result becomes Napaka with code SignatureMismatch.
        /// </summary>
        public Odgovor PreveriPodpisDokumenta(string dokument, string podpis, bool prikaz)
        {
            Log.Debug("Document: " + dokument);
            Log.Debug("Signature: " + podpis);

            return Execution.ExecuteAndHandleErrors<Odgovor>(
                delegate
                {
                    if (prikaz)
                    {
                        var displayTransform = Helpers.DigSigHelper.DisplayTransform(dokument, podpis);
                        SignatureForm form = new SignatureForm();
                        form.Initialize(dokument, podpis, displayTransform, Model.Application.ERecepti);
                        form.ShowDialog();
                    }
                    else
                    {
                        var resultValiditySignature = Helpers.DigSigHelper.VerifyUserSignature(dokument, podpis, Helpers.DigSigHelper.GetCertificateFromSignature(podpis));
                        return resultValiditySignature;
                    }

                    return true;
                },
                delegate(object result, Odgovor odg)
                {
                    if (!((bool)result))
                    {
                        odg.Status = S11StatusOperacije.Napaka;
                        odg.SeznamSporocil = new Sporocilo[] { new Sporocilo() { Status = S11StatusOperacije.Napaka, Opis = "Digitalni podpis ni veljaven.", Sifra = "SignatureMismatch" } };
                    }
                }, null);
        }

        /// <summary>
        /// Fetches the stored document with its signature and requires both. It then passes the CDA
        /// and the converted signature to the string overload, whose status and messages replace
        /// this response's. The nested check runs only when the response status is OK at mapping
        /// time.
        /// </summary>
        public Odgovor PreveriPodpisDokumenta(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz)
        {
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                delegate
                {
                    PrescriptionInfo dokument = VrniDokument(tipDokumenta, dokumentId, true);
                    if (dokument == null || string.IsNullOrEmpty(dokument.cda))
                    {
                        throw new SplosnaIzjema("Dokument ne obstaja.", dokumentId);
                    }

                    if (string.IsNullOrEmpty(dokument.cdaSignature))
                    {
                        throw new SplosnaIzjema("Dokument ni podpisan.", dokumentId);
                    }
                    return dokument;
                },
                delegate(object result, Odgovor odg)
                {
                    if (odg.Status == S11StatusOperacije.OK)
                    {
                        PrescriptionInfo dokument = (PrescriptionInfo)result;
                        Odgovor podpisOdgovor = PreveriPodpisDokumenta(dokument.cda, dokument.cdaSignature.FromBase64String(), prikaz);
                        odg.Status = podpisOdgovor.Status;
                        odg.SeznamSporocil = podpisOdgovor.SeznamSporocil;
                    }
                },
                delegate { this.SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString()); });
        }

        public bool Ping()
        {
            // Answers locally without any network call.
            return true;
        }

        /// <summary>
        /// Calls the query adapter's ping directly rather than through the proxy. A null answer is
        /// reported as an error.
        /// </summary>
        public Odgovor PingEER()
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(
                delegate { return queryServiceAdapter.ping(); },
                delegate(object queryResponse, Odgovor odg)
                {
                    if (ReferenceEquals(null, queryResponse))
                    {
                        throw new SplosnaIzjema("Strežnik ni vrnil ustreznega odgovora.");
                    }
                }, null);
        }

        public string Echo(string echo)
        {
            Log.Info(new object[] { echo });
            return echo;
        }

        public Odgovor PingVS()
        {
            Log.Info("Entering method...");

            // Checks the security scheme service; a null answer is reported as an error.
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                delegate { return varnostnaShema.Ping(); },
                delegate(object queryResponse, Odgovor odg)
                {
                    if (ReferenceEquals(null, queryResponse))
                    {
                        throw new SplosnaIzjema("Strežnik ni vrnil ustreznega odgovora.");
                    }
                }, null);
        }

        public Odgovor PingIKServer()
        {
            // Returns an error without contacting anything unless remote work is enabled and the
            // process runs remotely.
            if (!IKConfig.Konfiguracija.OmogociOddaljenoDelo || !OperationsHelper.RunningRemote())
            {
                Odgovor returnObject = new Odgovor();
                returnObject.Status = S11StatusOperacije.Napaka;
                returnObject.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                {
                    Status = S11StatusOperacije.Napaka,
                    Opis = "Oddaljeno delo ni omogočeno!"
                }};
                return returnObject;
            }

            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).pingIKServer();
        }
        #endregion

        #region eRecepti XML
        /// <summary>
        /// Every XML wrapper in this region follows the same pattern: deserialize the input, call
        /// the object method, serialize its response. Any exception, including a deserialization
        /// failure, is logged by its message and rethrown as SplosnaIzjema, which receives only the
        /// message.
        /// </summary>
        public string PripraviPaketReceptovXML(string paketReceptovXML)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                PripraviPaketReceptovOdgovor returnObject = PripraviPaketReceptov(paketReceptov);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string OddajPaketReceptovXML(string paketReceptovXML, string podpis)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                OddajaDokumentaOdgovor returnObject = OddajPaketReceptov(paketReceptov, podpis);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string OddajPaketIzdajZdravilXML(string paketIzdajZdravilXML, string podpis, bool podpisZahtevan)
        {
            try
            {
                IzdajaZdravila paketIzdajZdravil = SerializationHelper.Deserialize<IzdajaZdravila>(paketIzdajZdravilXML);

                OddajaDokumentaOdgovor returnObject = OddajIzdajoZdravila(paketIzdajZdravil, podpis, podpisZahtevan);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string RazveljaviPaketReceptovXML(string paketReceptovXML, string razlog, string podpis)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                OddajaDokumentaOdgovor returnObject = RazveljaviPaketReceptov(paketReceptov, razlog, podpis);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string ZavrniPaketReceptovXML(string paketReceptovXML, string razlog, string podpis)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                OddajaDokumentaOdgovor returnObject = ZavrniPaketReceptov(paketReceptov, razlog, podpis);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string PripraviIzdajoZdravilaXML(string izdajaZdravilaXML)
        {
            try
            {
                IzdajaZdravila izdajaZdravila = SerializationHelper.Deserialize<IzdajaZdravila>(izdajaZdravilaXML);

                PripraviIzdajoZdravilaOdgovor returnObject = PripraviIzdajoZdravila(izdajaZdravila);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string OddajIzdajoZdravilaXML(string izdajaZdravilaXML, string podpis, bool podpisZahtevan)
        {
            try
            {
                IzdajaZdravila izdajaZdravila = SerializationHelper.Deserialize<IzdajaZdravila>(izdajaZdravilaXML);

                OddajaDokumentaOdgovor returnObject = OddajIzdajoZdravila(izdajaZdravila, podpis, podpisZahtevan);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string RazveljaviIzdajoZdravilaXML(string izdajaZdravilaXML, string razlog, string podpis)
        {
            try
            {
                IzdajaZdravila izdajaZdravila = SerializationHelper.Deserialize<IzdajaZdravila>(izdajaZdravilaXML);

                OddajaDokumentaOdgovor returnObject = RazveljaviIzdajoZdravila(izdajaZdravila, razlog, podpis);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VrniPaketReceptovXML(string paketReceptovId, bool vrniPodpis)
        {
            try
            {
                VrniPaketReceptovOdgovor returnObject = VrniPaketReceptov(paketReceptovId, vrniPodpis);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        [Obsolete("Metoda je ukinjena. Funkcionalnost iskanja zagotavlja metoda IsciRecepte.")]
        public string[] IsciPaketReceptovXML(string zzzsIdPacienta, string EMSO, DateTime datumOd, DateTime datumDo)
        {
            // Always throws a plain Exception, outside the usual wrapper pattern.
            throw new Exception("Metoda je ukinjena. Funkcionalnost iskanja zagotavlja metoda IsciRecepte.");
        }

        public string VrniReceptXML(string predpisZdravilaId)
        {
            try
            {
                VrniReceptOdgovor returnObject = VrniRecept(predpisZdravilaId);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VrniIzdajoZdravilaXML(string izdajaZdravilaId, bool vrniPodpis)
        {
            try
            {
                VrniIzdajoZdravilaOdgovor returnObject = VrniIzdajoZdravila(izdajaZdravilaId, vrniPodpis);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VrniIzdanoZdraviloXML(string IdIzdanegaZdravila)
        {
            try
            {
                VrniIzdanoZdraviloOdgovor returnObject = VrniIzdanoZdravilo(IdIzdanegaZdravila);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string IsciRecepteXML(string receptIskalniFilterXML)
        {
            try
            {
                ReceptIskalniFilter filter = SerializationHelper.Deserialize<ReceptIskalniFilter>(receptIskalniFilterXML);

                IsciRecepteOdgovor returnObject = IsciRecepte(filter);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string IsciRecepte2XML(string receptIskalniFilterXML)
        {
            try
            {
                ReceptIskalniFilter filter = SerializationHelper.Deserialize<ReceptIskalniFilter>(receptIskalniFilterXML);

                IsciRecepte2Odgovor returnObject = IsciRecepte2(filter);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// An empty status keeps S07StatusRecepta.Null, and Null is also the fallback given to
        /// ToEnum for unreadable text. SpremeniStatusRecepta rejects Null as a disallowed change.
        /// </summary>
        public string SpremeniStatusReceptaXML(string[] predpisiZdravilId, string izdajaZdravilaId, string farmacevtXML,
            string pacientXML, string noviStatus, string razlogRazveljavitve)
        {
            try
            {
                S07StatusRecepta novi = S07StatusRecepta.Null;
                Farmacevt farmacevt = SerializationHelper.Deserialize<Farmacevt>(farmacevtXML);
                Pacient pacient = SerializationHelper.Deserialize<Pacient>(pacientXML);

                if (!string.IsNullOrEmpty(noviStatus))
                {
                    novi = EnumHelper.ToEnum<S07StatusRecepta>(noviStatus, S07StatusRecepta.Null);
                }

                SpremeniStatusReceptaOdgovor returnObject = SpremeniStatusRecepta(predpisiZdravilId, izdajaZdravilaId, farmacevt, pacient, novi, razlogRazveljavitve);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string LoginXML(string b64EncodedCertPublicKey, string virCertifikata, string institucija)
        {
            try
            {
                // Unreadable certificate-source text falls back to WindowsStore.
                S35VirCertifikata virCert = EnumHelper.ToEnum<S35VirCertifikata>(virCertifikata, S35VirCertifikata.WindowsStore);

                Institucija inst = SerializationHelper.Deserialize<Institucija>(institucija);

                Odgovor returnObject = Login(b64EncodedCertPublicKey, virCert, inst);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string LogoutXML()
        {
            try
            {
                Odgovor returnObject = Logout();

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string KonfigurirajOkoljeXML(string okolje)
        {
            try
            {
                Odgovor returnObject = KonfigurirajOkolje(okolje);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string KonfigurirajXML(string konfiguracija)
        {
            try
            {
                Odgovor returnObject = Konfiguriraj(konfiguracija);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaPaketaReceptovXML(string paketReceptovXML)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                VizualizacijaOdgovor returnObject = VizualizacijaPaketaReceptov(paketReceptov);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisPaketaReceptovXML(string paketReceptovXML)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                PodpisOdgovor returnObject = VizualizacijaInPodpisPaketaReceptov(paketReceptov);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisRazveljavitvePaketaReceptovXML(string paketReceptovXML, string razlog)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                PodpisOdgovor returnObject = VizualizacijaInPodpisRazveljavitvePaketaReceptov(paketReceptov, razlog);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisZavrnitvePaketaReceptovXML(string paketReceptovXML, string razlog)
        {
            try
            {
                PaketReceptov paketReceptov = SerializationHelper.Deserialize<PaketReceptov>(paketReceptovXML);

                PodpisOdgovor returnObject = VizualizacijaInPodpisZavrnitvePaketaReceptov(paketReceptov, razlog);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaIzdajeZdravilaXML(string izdajaZdravilaXML)
        {
            try
            {
                IzdajaZdravila paketIzdajZdravil = SerializationHelper.Deserialize<IzdajaZdravila>(izdajaZdravilaXML);

                VizualizacijaOdgovor returnObject = VizualizacijaIzdajeZdravila(paketIzdajZdravil);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisIzdajeZdravilaXML(string izdajaZdravilaXML)
        {
            try
            {
                IzdajaZdravila paketIzdajZdravil = SerializationHelper.Deserialize<IzdajaZdravila>(izdajaZdravilaXML);

                PodpisOdgovor returnObject = VizualizacijaInPodpisIzdajeZdravila(paketIzdajZdravil);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaRazveljavitveIzdajeZdravilaXML(string izdajaZdravilaXML, string razlog)
        {
            try
            {
                IzdajaZdravila paketIzdajZdravil = SerializationHelper.Deserialize<IzdajaZdravila>(izdajaZdravilaXML);

                VizualizacijaOdgovor returnObject = VizualizacijaRazveljavitveIzdajeZdravila(paketIzdajZdravil, razlog);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VizualizacijaInPodpisRazveljavitveIzdajeZdravilaXML(string izdajaZdravilaXML, string razlog)
        {
            try
            {
                IzdajaZdravila paketIzdajZdravil = SerializationHelper.Deserialize<IzdajaZdravila>(izdajaZdravilaXML);

                PodpisOdgovor returnObject = VizualizacijaInPodpisRazveljavitveIzdajeZdravila(paketIzdajZdravil, razlog);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string PreveriPodpisDokumentaXML(string dokument, string podpis, bool prikaz)
        {
            try
            {
                Odgovor returnObject = PreveriPodpisDokumenta(dokument, podpis, prikaz);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string PreveriPodpisDokumentaXML(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz)
        {
            try
            {
                Odgovor returnObject = PreveriPodpisDokumenta(dokumentId, tipDokumenta, prikaz);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string IzbiraCertifikataXML()
        {
            try
            {
                IzbiraCertifikataOdgovor returnObject = IzbiraCertifikata();

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VrniStatusPrijaveXML()
        {
            try
            {
                VrniStatusPrijaveOdgovor returnObject = VrniStatusPrijave();

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string ZagotoviSamlZetonXML(int varnostnaRezervaSekunde)
        {
            try
            {
                var returnObject = ZagotoviSamlZeton(varnostnaRezervaSekunde);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string VrniUrlZaOddajoVlogeXML(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso, bool zdravnik)
        {
            try
            {
                VrniUrlZaOddajoVlogeOdgovor returnObject = VrniUrlZaOddajoVloge(zdravstveniDelavecBPI, institucijaBPI, email, tel, emso, zdravnik);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Tries to read the sender as Zdravnik first and then as Farmacevt, ignoring
        /// deserialization errors. If neither read succeeds, the Farmacevt overload is called with
        /// null. Unlike the other XML wrappers, errors from sending are not caught here.
        /// </summary>
        public string NovoSporociloXML(string idPredpisa, string sporocilo, string posiljatelj)
        {
            Zdravnik posiljateljZdravnik = null;
            Farmacevt posiljateljFarmacevt = null;

            try
            {
                posiljateljZdravnik = SerializationHelper.Deserialize<Zdravnik>(posiljatelj);
            }
            catch { }

            if (null == posiljateljZdravnik)
            {
                try
                {
                    posiljateljFarmacevt = SerializationHelper.Deserialize<Farmacevt>(posiljatelj);
                }
                catch { }
            }

            Odgovor returnObject = null != posiljateljZdravnik ? NovoSporocilo(idPredpisa, sporocilo, posiljateljZdravnik): NovoSporocilo(idPredpisa, sporocilo, posiljateljFarmacevt);

            return SerializationHelper.Serialize(returnObject);
        }

        public string IsciSporocilaXML(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI, DateTime datumOd, DateTime datumDo, bool datumIzbran, int tipKonzultacije)
        {
            try
            {
                IsciSporocilaOdgovor returnObject = IsciSporocila(idPredpisa, idPacienta, poizvedovalecBPI, poizvedovalecInstitucijaBPI, datumOd, datumDo, datumIzbran, tipKonzultacije);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public String IsciSistemskaSporocilaXML(string idPredpisa, string poizvedovalec)
        {
            try
            {
                // Deserialized as the base ZdravstveniDelavec type, not as a doctor or a
                // pharmacist.
                ZdravstveniDelavec poizke = SerializationHelper.Deserialize<ZdravstveniDelavec>(poizvedovalec);
                IsciSistemskaSporocilaOdgovor returnObject = IsciSistemskaSporocila(idPredpisa, poizke);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }

        }

        public String PreberiSistemskaSporocilaXML(string idPredpisa, string poizvedovalec)
        {
            try
            {
                ZdravstveniDelavec poizke = SerializationHelper.Deserialize<ZdravstveniDelavec>(poizvedovalec);
                var returnObject = PreberiSistemskaSporocila(idPredpisa, poizke);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string NaloziSifrantXML(string sifrantTip, DateTime datumZadnjeSpremembe)
        {
            try
            {
                NaloziSifrantOdgovor returnObject = NaloziSifrant(sifrantTip, datumZadnjeSpremembe);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string PingEERXML()
        {
            try
            {
                Odgovor returnObject = PingEER();
                
                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string PingVSXML()
        {
            try
            {
                Odgovor returnObject = PingVS();
                
                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public string PingIKServerXML()
        {
            try
            {
                Odgovor returnObject = PingIKServer();

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }
        #endregion

        public string ToHL7String(EHealthDocumentBase doc, bool stornacija = false, string razlogStornacije = null)
        {
            // Dispatches on the type tag with a direct cast, so a tag that does not match the
            // object's class throws InvalidCastException. An unsupported tag throws Exception.
            switch (doc.TipDokumenta)
            {
                case S01TipDokumenta.PaketReceptov:
                    return ToHL7String((PaketReceptov)doc, stornacija, razlogStornacije);
                case S01TipDokumenta.IzdajaZdravila:
                    return ToHL7String((IzdajaZdravila)doc, stornacija, razlogStornacije);
                default:
                    throw new Exception("Neznan tip dokumenta.");
            }
        }

        public string ToHL7String(IzdajaZdravila izdajaZdravila, bool stornacija = false, string razlogStornacije = null)
        {
            Log.Info("Entering method...");
            // A dispensing without an Id gets a new GUID, so building the XML changes the passed
            // object.
            if (string.IsNullOrEmpty(izdajaZdravila.Id))
            {
                izdajaZdravila.Id = Guid.NewGuid().ToString();
            }

            // GetPaketReceptov is handed to the creator as the lookup for referenced packages.
            // Each CRLF pair in the returned text becomes LF, and this is the text that gets
            // signed and sent.
            return DocumentFactoryRecepti.CreateCreator().GetXml(izdajaZdravila, GetPaketReceptov, stornacija, razlogStornacije).Replace("\r\n", "\n");
        }
      
        public string ToHL7String(PaketReceptov paketReceptov, bool stornacija = false, string razlogStornacije = null)
        {
            Log.Info("Entering method...");
            // CRLF is normalised to LF, as for dispensings; no Id is assigned here.
            return DocumentFactoryRecepti.CreateCreator().GetXml(paketReceptov, stornacija, razlogStornacije).Replace("\r\n", "\n");
        }

        /// <summary>
        /// Only the MagistralniPripravki name is supported. It returns the embedded resource
        /// whatever the value of datumZadnjeSpremembe, and any other name gives an error. The "up
        /// to date" warning applies only when that resource is null.
        /// </summary>
        public NaloziSifrantOdgovor NaloziSifrant(string sifrantTip, DateTime datumZadnjeSpremembe)
        {
            return Execution.ExecuteAndHandleErrors<NaloziSifrantOdgovor>(
                delegate
                {
                    if (sifrantTip == Enum.GetName(typeof(SifrantTip), SifrantTip.MagistralniPripravki))
                    {
                        return Resources.Sifrant_Magistral;
                    }
                    else
                    {
                        throw new SplosnaIzjema("Šifrant s podanim imenom ne obstaja.");
                    }
                },
                delegate(object result, NaloziSifrantOdgovor odg)
                {
                    if (!ReferenceEquals(null, result))
                    {
                        odg.Sifrant = result.ToString();
                    }
                    else
                    {
                        odg.Status = S11StatusOperacije.Opozorilo;
                        odg.SeznamSporocil = new Sporocilo[]{new Sporocilo()
                        {
                            Status = S11StatusOperacije.Opozorilo,
                            Opis = "Šifrant je ažuren.",
                            Sifra = "SifrantJeAzuren"
                        }};
                    }
                }, null);
        }

        #region Sporocila        
        public Odgovor NovoSporocilo(string idPredpisa, string sporocilo, Zdravnik posiljatelj)
        {
            // Routes a doctor's message through the proxy's doctor-specific operation.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).NovoSporociloZdravnika(idPredpisa, sporocilo, posiljatelj);
        }

        public Odgovor NovoSporocilo(string idPredpisa, string sporocilo, Farmacevt posiljatelj)
        {
            // Routes a pharmacist's message through the proxy's pharmacist operation.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).NovoSporociloFarmacevta(idPredpisa, sporocilo, posiljatelj);
        }

        public IsciSporocilaOdgovor IsciSporocila(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI, DateTime datumOd, DateTime datumDo, bool datumIzbran, int tipKonzultacije)
        {
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).IsciSporocila(idPredpisa, idPacienta, poizvedovalecBPI, poizvedovalecInstitucijaBPI, datumOd, datumDo, datumIzbran, tipKonzultacije);
        }

        public IsciSistemskaSporocilaOdgovor IsciSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec)
        {
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).IsciSistemskaSporocila(idPredpisa, poizvedovalec);
        }
        public Odgovor PreberiSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec)
        {
            return OperationsFactory.GetOperationsProxy(varnostnaShema, prescribeServiceAdapter, dispenseServiceAdapter, queryServiceAdapter, conversationServiceAdapter, auditLogQueryServiceAdapter).PreberiSistemskaSporocila(idPredpisa, poizvedovalec);
        }
        #endregion Sporocila

        #region Pregled revizijske sledi XML
        public String PregledRevizijskeSlediZaPacientaXML(string pacientZzzsId)
        {
            try
            {
                PregledRevizijskeSlediOdgovor returnObject = PregledRevizijskeSlediZaPacienta(pacientZzzsId);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Both dates arrive as serialized NullableDateTime XML and are deserialized before the
        /// query.
        /// </summary>
        public String PregledRevizijskeSlediZaBpiXML(string pacientZzzsId, string institucijaBpi, string izvajalecBpi, string datumOdXml, string datumDoXml)
        {
            try
            {
                NullableDateTime datumOd = SerializationHelper.Deserialize<NullableDateTime>(datumOdXml);
                NullableDateTime datumDo = SerializationHelper.Deserialize<NullableDateTime>(datumDoXml);

                PregledRevizijskeSlediOdgovor returnObject = PregledRevizijskeSlediZaBpi(pacientZzzsId, institucijaBpi, izvajalecBpi, datumOd, datumDo);

                return SerializationHelper.Serialize(returnObject);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }
        #endregion Pregled revizijske sledi XML

        #region COM Imported
        public byte[] GetClientCertificate()
        {
            // RawData is the certificate's full encoded form, not only its public key.
            return varnostnaShema.GetClientCertificate().RawData;
        }
        #endregion
    }
}
