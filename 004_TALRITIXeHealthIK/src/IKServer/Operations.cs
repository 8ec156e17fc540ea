using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.XPath;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Recepti;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Documents.Creators.eRecepti;
using System.Reflection;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Helpers;
using log4net;
using System.Diagnostics;
using System.ServiceModel;
using TALRITIX.eHealth.IK.Validation;
using TALRITIX.eHealth.IK.Transform;
using TALRITIX.eHealth.IK.DigSig.CryptoApi;
using TALRITIX.eHealth.IK.QueryService;
using Newtonsoft.Json;
using TALRITIX.eHealth.IK.Model.Recepti.SiNCP;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.External.Messages.SiNCP;
using TALRITIX.eHealth.IK.DigSig.PinCaching;

namespace TALRITIX.eHealth.IK.IKServer
{
    /// <summary>
    /// Glavni razred IKServerja. Podatki dostopnih operacij so definirani v "IOperations". Atribut ServiceBehavior
    /// z InstanceContextMode.Single prepreči ponavljano kreiranje objekta pri vsakem klicu WCF servisa.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Operations : IOperations
    {
        /// <summary>
        /// A reference to content outside the signed document, with the content read through
        /// WebRequest (the uuid prefix is served by UuidRequestCreator): SignedXml on Mono resolves no
        /// external URI itself.
        /// </summary>
        private static Reference DetachedReference(string uri)
        {
            // The response stream is opened at once, so a uuid entry must already be registered
            // with UuidRequestCreator when this runs. The Reference digests the bytes of that
            // stream, and Uri only names the reference inside SignedInfo.
            return new Reference(WebRequest.Create(uri).GetResponse().GetResponseStream()) { Uri = uri };
        }

        /// <summary>
        /// Logger named after the declaring type, which is found through reflection when the type
        /// is initialised.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public const string DefaultPort = "12151";
        /// <summary>
        /// Security-scheme session shared by every call to the single instance. It supplies the
        /// client certificate, the user's identity and roles, and the SAML token that
        /// SecurityPrecondition checks.
        /// </summary>
        private readonly IVarnostnaShema varnostnaShema;
        
        /// <summary>
        /// Back-end adapters. Only those passed to the chosen constructor are set and the rest stay
        /// null; Login initialises each non-null one after a successful authentication.
        /// </summary>
        private readonly IPrescribeService prescribeServiceAdapter;
        private readonly IDispenseService dispenseServiceAdapter;
        private readonly IQueryService queryServiceAdapter;
        private readonly IConversationService conversationServiceAdapter;
        private readonly IAuditLogQueryService auditLogQueryServiceAdapter;
        private readonly ISincpService sincpServiceAdapter;

        // registracija prefixa za pridobivanje dokumenta preko uuid reference pri podpisovanju
        static Operations()
        {
            // RegisterPrefix makes WebRequest.Create hand every URL that starts with the uuid
            // prefix to UuidRequestCreator. In the static constructor this happens once, before
            // the first instance is built, which DetachedReference needs for its uuid references.
            WebRequest.RegisterPrefix(DigSigHelper.uuidSignatureReferencePrefix, new UuidRequestCreator());
        }

        /// <summary>
        /// eRecept setup: the five eRecept adapters are kept and the SiNCP adapter stays null, so
        /// the Sincp operations cannot reach a back end through this instance.
        /// </summary>
        public Operations(IVarnostnaShema varnostnaShema, IPrescribeService prescribeServiceAdapter, IDispenseService dispenseServiceAdapter, 
            IQueryService queryServiceAdapter, IConversationService conversationServiceAdapter, IAuditLogQueryService auditLogQueryServiceAdapter)
        {
            this.varnostnaShema = varnostnaShema;

            this.prescribeServiceAdapter = prescribeServiceAdapter;
            this.dispenseServiceAdapter = dispenseServiceAdapter;
            this.queryServiceAdapter = queryServiceAdapter;
            this.conversationServiceAdapter = conversationServiceAdapter;
            this.auditLogQueryServiceAdapter = auditLogQueryServiceAdapter;
            this.sincpServiceAdapter = null;
        }

        /// <summary>
        /// SiNCP setup: only the SiNCP and query adapters are kept. The query adapter is still
        /// needed because SincpSubmitEDispensation reads CBZ data through it and ZagotoviSamlZeton
        /// reads its security header.
        /// </summary>
        public Operations(IVarnostnaShema varnostnaShema, ISincpService sincpServiceAdapter, IQueryService queryServiceAdapter)
        {
            this.varnostnaShema = varnostnaShema;

            this.sincpServiceAdapter = sincpServiceAdapter;
            this.prescribeServiceAdapter = null;
            this.dispenseServiceAdapter = null;
            this.queryServiceAdapter = queryServiceAdapter;
            this.conversationServiceAdapter = null;
            this.auditLogQueryServiceAdapter = null;
        }

        #region OperationContract

        /// <summary>
        /// Posreduje podano konfiguracijo v IKConfig.
        /// </summary>
        public void Configure(string configuration)
        {
            // The text goes to IKConfig. Login and GetVSAddress read their settings from
            // IKConfig.Konfiguracija, not from fields of this instance.
            IKConfig.Configure(configuration);
        }

        /// <summary>
        /// Track login with certificate
        /// </summary>
        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
        {
            // For a card source, as judged by GetCertificateFromPK, only the source name is logged
            // because the card certificate is read later. Otherwise the certificate text sent by
            // the caller is logged.
            if (!PinCachingUtils.GetCertificateFromPK(virCertifikata))
            {
                Log.Info($"Izvajam prijavo na VS z uporabo podanega certifikata: {b64EncodedCertPublicKey}");
            }
            else
            {
                Log.Info($"Izvajam prijavo na VS z uporabo {virCertifikata} certifikata na PK.");
            }

            // The first delegate returns the authentication outcome as a boolean, the second turns
            // false into an exception, and the third holds the institution check.
            return Execution.ExecuteAndHandleErrors<Odgovor>((() =>
                {
                    // authenticated drives the finally block: the card certificate is disposed
                    // unless the login succeeded.
                    bool authenticated = false;
                    X509Certificate2 pkCertificate = null;

                    try
                    {
                        // preberi podatke o certifikatu iz PK
                        if (PinCachingUtils.GetCertificateFromPK(virCertifikata))
                        {
                            // For a card source the certificate read from the card replaces the
                            // caller's base64 text. From here on, the user-message lookup and the
                            // authentication both use the card certificate.
                            pkCertificate = BaseSmartCardCryptoProvider.GetCertificate(virCertifikata);
                            
                            if (pkCertificate != null)
                            {
                                b64EncodedCertPublicKey = Convert.ToBase64String(pkCertificate.RawData);

                                // since we'll be authenticating using smart card,
                                // we'll first install PK certificate to the local store
                                if (IKConfig.Konfiguracija.RegistrirajPKPotrdiloSpecified && IKConfig.Konfiguracija.RegistrirajPKPotrdilo)
                                {
                                    try
                                    {
                                        DigSigHelper.InstallCertificate(pkCertificate);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Error("Error installing PK certificate to user store", ex);
                                    }
                                }
                            }
                        }

                        // Pending security-scheme messages are handled before authentication. If
                        // any of them stays unprocessed, the login stops with code
                        // UserMessagesNotHandled.
                        if (!HandleUserMessages(b64EncodedCertPublicKey, pkCertificate))
                        {
                            throw new SplosnaIzjema("Pred nadaljevanjem je potrebno potrditi vsa sporočila.", "UserMessagesNotHandled");
                        }

                        // izvedi dejansko prijavo na VS
                        try
                        {
                            // The application is fixed to ERecepti and the last argument to 1,
                            // matching the GetUserMessages call in HandleUserMessages.
                            authenticated = varnostnaShema.Authenticate(b64EncodedCertPublicKey, pkCertificate, virCertifikata, institucija, Model.Application.ERecepti, 1);

                            if (authenticated)
                            {
                                X509Certificate2 clientCertificate = varnostnaShema.GetClientCertificate();

                                // Each adapter that exists receives the session cookie container.
                                // Only the audit-log adapter also gets the client certificate; the
                                // others receive null.
                                if (prescribeServiceAdapter != null)
                                {
                                    prescribeServiceAdapter.InitConnection(null, varnostnaShema.GetCookieContainer());
                                }
                                if (queryServiceAdapter != null)
                                {
                                    queryServiceAdapter.InitConnection(null, varnostnaShema.GetCookieContainer());
                                }
                                if (dispenseServiceAdapter != null)
                                {
                                    dispenseServiceAdapter.InitConnection(null, varnostnaShema.GetCookieContainer());
                                }
                                if (conversationServiceAdapter != null)
                                {
                                    conversationServiceAdapter.InitConnection(null, varnostnaShema.GetCookieContainer());
                                }
                                if (auditLogQueryServiceAdapter != null)
                                {
                                    auditLogQueryServiceAdapter.InitConnection(clientCertificate, varnostnaShema.GetCookieContainer());
                                }
                            }

                            return authenticated;
                        }
                        catch (SplosnaIzjema ex)
                        {
                            // Only an InstitutionNotAuthorized failure is rewritten, into a
                            // VlogaIzjema carrying the URL of the role-request form for a doctor
                            // or, when the session user is a pharmacist, for a pharmacist. Every
                            // other SplosnaIzjema is rethrown unchanged.
                            if (ex.Code == "InstitutionNotAuthorized")
                            {
                                VrniUrlZaOddajoVlogeOdgovor vloga = VrniUrlZaOddajoVloge(varnostnaShema.VrniIdBPI(), institucija.IdBPI, null, null, null, !varnostnaShema.IsFarmacevt());
                                // VrniUrlZaOddajoVloge always returns status OK, so this branch
                                // throws VlogaIzjema whenever the code matches.
                                if (vloga.Status == S11StatusOperacije.OK)
                                {
                                    throw new VlogaIzjema($"Za organizacijo BPI = '{institucija.IdBPI}' niste pooblaščeni. Če ste medtem že oddali vlogo na Varnostni shemi, počakajte na njeno odobritev in nato ponovite prijavo v sistem eRecept.",
                                        "AddNewRole", vloga.Url);
                                }
                            }

                            throw;
                        }
                    }
                    finally
                    {
                        // On any failure, exceptions included, the card certificate is disposed
                        // here; after a successful login it is left undisposed. For a non-card
                        // source the value passed is null.
                        if (!authenticated)
                        {
                            DigSigHelper.DisposeCertificate(pkCertificate);
                        }
                    }
                }), (result, odg) =>
                {
                    // The result arrives boxed as object and is unboxed to bool; a false
                    // authentication becomes an exception for the error handler.
                    if (!(bool) result)
                    {
                        throw new Exception("Avtentikacija na varnostno shemo ni uspela.");
                    }
                },
                () =>
                {
                    // Login needs an institution with a non-empty IdBPI, and this message is the
                    // one the caller sees when it is absent.
                    if (institucija == null || string.IsNullOrEmpty(institucija.IdBPI))
                    {
                        throw new SplosnaIzjema("Organizacija, za katero se prijavljate, ni podana.");
                    }
                });
        }

        /// <summary>
        /// Returns true when there is no pending message or when every pending message ends up
        /// processed. An exception on one message is logged, the message is reset to unprocessed
        /// and the loop moves on, so a single failure makes the result false while the other
        /// messages still get their turn. Example: three messages where the second throws give
        /// false; an empty list gives true, because All over no elements is true.
        /// </summary>
        private bool HandleUserMessages(string b64EncodedCertPublicKey, X509Certificate2 pkCertificate)
        {
            try
            {
                List<VSMessage> notFinishedMessages = varnostnaShema.GetUserMessages(b64EncodedCertPublicKey, Model.Application.ERecepti, 1);
                if (notFinishedMessages != null)
                {
                    foreach (VSMessage message in notFinishedMessages)
                    {
                        try
                        {
                            // Process receives the certificate text and, for a card login, the
                            // card certificate. The Processed and RequireSignature values it
                            // leaves behind decide whether the message is submitted back as
                            // signed.
                            message.Process(b64EncodedCertPublicKey, pkCertificate, Model.Application.ERecepti);
                            if (message.Processed && message.RequireSignature)
                            {
                                varnostnaShema.SubmitSignedMessage(b64EncodedCertPublicKey, message);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Error processing user message {message.Id}", ex);
                            message.SetNonProcessed();
                        }
                    }

                    return notFinishedMessages.All(message => message.Processed);
                }
            }
            finally
            {
                // Runs on every path, including when GetUserMessages throws, so the message
                // connections opened for this certificate are closed.
                varnostnaShema.CloseUserMessagesConnections(b64EncodedCertPublicKey);
            }

            // Reached only when the scheme returns no list at all; null counts as nothing to
            // confirm.
            return true;
        }

        /// <summary>
        /// Track logout - destroys eHealth session
        /// </summary>
        public Odgovor Logout()
        {
            // The scheme's Logout is not wrapped, so an exception from it propagates. Otherwise
            // the reply is always OK, which is the status SecurityPrecondition tests before it
            // logs in again.
            Log.Info($"Odjavljam se iz VS.");
            varnostnaShema.Logout();
            return new Odgovor() { Status = S11StatusOperacije.OK };
        }

        /// <summary>
        /// Return an URL where user can request for missing roles
        /// </summary>
        private VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso, bool zdravnik)
        {
            // Example: zdravnik true and institucijaBPI "123", with the other values empty, give
            // the address +
            // "/VS.webVloga/prosnjaDodelPrav?predefinedUserType=ZDRAVNIK&preOrgBPI=123". Each
            // non-empty value is appended as given, in this fixed order, with no URL encoding.
            string url = $"https://{GetVSAddress()}/VS.webVloga/prosnjaDodelPrav?predefinedUserType={(zdravnik ? "ZDRAVNIK" : "FARMACEVT")}";
            if (!string.IsNullOrEmpty(zdravstveniDelavecBPI))
            {
                url += "&preBPI=" + zdravstveniDelavecBPI;
            }
            if (!string.IsNullOrEmpty(institucijaBPI))
            {
                url += "&preOrgBPI=" + institucijaBPI;
            }
            if (!string.IsNullOrEmpty(email))
            {
                url += "&preEmail=" + email;
            }
            if (!string.IsNullOrEmpty(tel))
            {
                url += "&preTel=" + tel;
            }
            if (!string.IsNullOrEmpty(emso))
            {
                url += "&preEMSO=" + emso;
            }
            return new VrniUrlZaOddajoVlogeOdgovor() { Status = S11StatusOperacije.OK, Url = url };
        }

        /// <summary>
        /// The configured scheme URL, or the SAML URL when that is empty, is lowercased and
        /// searched for the first production address it contains, then for a test address, then for
        /// a development address. List entries only match when they are written in lower case. With
        /// no configuration, or no match, the first production address is returned.
        /// </summary>
        private static string GetVSAddress()
        {
            string configurationUrl = !string.IsNullOrEmpty(IKConfig.Konfiguracija.UrlVarnostnaShema) ? 
                IKConfig.Konfiguracija.UrlVarnostnaShema : 
                IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlSaml;

            if (configurationUrl != null)
            {
                string url = VarnostnaShema.VarnostnaShema.ProductionUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (url != null)
                {
                    return url;
                }
                url = VarnostnaShema.VarnostnaShema.TestUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (url != null)
                {
                    return url;
                }
                url = VarnostnaShema.VarnostnaShema.DevelopmentUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (url != null)
                {
                    return url;
                }
            }

            return VarnostnaShema.VarnostnaShema.ProductionUrls[0];
        }

        /// <summary>
        /// Return logged in institution
        /// </summary>
        public Institucija VrniInstitucijo()
        {
            // The getters here tolerate a missing scheme: a null scheme gives null, an empty
            // string, false, WindowsStore or DateTime.MinValue, and the string getters also turn a
            // null result into an empty string.
            return varnostnaShema?.VrniInstitucijo();
        }

        /// <summary>
        /// Return logged in institution IdBPI
        /// </summary>
        public string VrniIdBPI()
        {
            return varnostnaShema?.VrniIdBPI() ?? String.Empty;
        }

        /// <summary>
        /// Return logged in user Id
        /// </summary>
        public string VrniId()
        {
            return varnostnaShema?.VrniId() ?? String.Empty;
        }

        /// <summary>
        /// Return logged in user name
        /// </summary>
        public string VrniNaziv()
        {
            return varnostnaShema?.VrniNaziv() ?? String.Empty;
        }

        /// <summary>
        /// Is logged in user a pharmacist?
        /// </summary>
        public bool IsFarmacevt()
        {
            return varnostnaShema != null && varnostnaShema.IsFarmacevt();
        }

        /// <summary>
        /// Is logged in user a nurse administrator?
        /// </summary>
        public bool IsSestraAdministrator()
        {
            return varnostnaShema != null && varnostnaShema.IsSestraAdministrator();
        }

        /// <summary>
        /// Vrni uporabnikove vloge na VS
        /// </summary>
        public List<String> VrniVloge()
        {
            return varnostnaShema?.GetUserRoles();
        }

        /// <summary>
        /// Return logged in VIR cert
        /// </summary>
        [OperationContract]
        public S35VirCertifikata VrniVirCertifikata()
        {
            return varnostnaShema?.VrniVirCertifikata() ?? S35VirCertifikata.WindowsStore;
        }

        /// <summary>
        /// Return base64 encoded client's public key
        /// </summary>
        public string GetClientCertificatePublicKey()
        {
            return varnostnaShema?.B64EncodedClientCert;
        }

        /// <summary>
        /// Vrne datum in uro poteka saml žetona.
        /// </summary>
        public DateTime GetTokenExpirationDate()
        {
            return varnostnaShema?.GetTokenExpirationDate() ?? DateTime.MinValue;
        }

        public bool HasInstitutionAuthorization(string idBPI)
        {
            return varnostnaShema != null && varnostnaShema.HasInstitutionAuthorization(idBPI);
        }

        /// <summary>
        /// Unlike the getters above, this assumes the scheme is set.
        /// </summary>
        public bool IsAuthorized(string permission)
        {
            return varnostnaShema.IsAuthorized(permission);
        }

        /// <summary>
        /// Metoda vrne informacije o prijavi, ki se uporabijo v brskalniku za določitev izpisa pristanka in določitev pravic uporabnika.
        /// </summary>
        [OperationContract]
        public VrniStatusPrijaveOdgovor VrniStatusPrijave()
        {
            // A reply is always returned: exceptions become statuses in the reply instead of
            // faults.
            try
            {
                X509Certificate2 clientCertificate = varnostnaShema.GetClientCertificate();

                // The roles are fetched but the result is not used; any exception this call throws
                // lands in the catch blocks below like the others.
                varnostnaShema.GetUserRoles();

                return new VrniStatusPrijaveOdgovor()
                {
                    Status = S11StatusOperacije.OK,
                    JePrijavljen = clientCertificate != null,
                    IdBPI = varnostnaShema.VrniIdBPI(),
                    Id = varnostnaShema.VrniId(),
                    Name = varnostnaShema.VrniNaziv(),
                    B64EncodedClientCert = varnostnaShema.B64EncodedClientCert,
                    VirCertifikata = varnostnaShema.VrniVirCertifikata(),
                    IsFarmacevt = varnostnaShema.IsFarmacevt(),
                    IsSestraAdministrator = varnostnaShema.IsSestraAdministrator(),
                };
            }
            catch (SplosnaIzjema ex)
            {
                Log.Error("Napaka!", ex);
                return new VrniStatusPrijaveOdgovor()
                {
                    Status = ex.Code == "UserNotLoggedIn" ? S11StatusOperacije.OK : S11StatusOperacije.Napaka,
                    JePrijavljen = false
                };
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);
                return new VrniStatusPrijaveOdgovor()
                {
                    Status = S11StatusOperacije.Napaka
                };
            }
        }

        [OperationContract]
        public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
        {
            try
            {
                // IsSamlTokenValid is asked with varnostnaRezervaSekunde as its buffer. When it
                // rejects the token, the session is logged out and in again; no grant is required
                // here.
                SecurityPrecondition(varnostnaRezervaSekunde);

                X509Certificate2 clientCertificate = varnostnaShema.GetClientCertificate();

                varnostnaShema.GetUserRoles();
                DateTime tokenExpirationDate = varnostnaShema.GetTokenExpirationDate();

                var outObj = new VrniStatusPrijaveSamlZetonOdgovor
                {
                    Status = S11StatusOperacije.OK,
                    JePrijavljen = clientCertificate != null,
                    IdBPI = varnostnaShema.VrniIdBPI(),
                    Id = varnostnaShema.VrniId(),
                    Name = varnostnaShema.VrniNaziv(),
                    B64EncodedClientCert = varnostnaShema.B64EncodedClientCert,
                    VirCertifikata = varnostnaShema.VrniVirCertifikata(),
                    IsFarmacevt = varnostnaShema.IsFarmacevt(),
                    IsSestraAdministrator = varnostnaShema.IsSestraAdministrator(),
                    SamlZetonVeljavnost = tokenExpirationDate == DateTime.MinValue ? null : new NullableDateTime { Vrednost = tokenExpirationDate },
                    SamlZeton = Encoding.UTF8.GetString(queryServiceAdapter.SecurityTokenHeader.Token),
                };

                return outObj;
            }
            catch (SplosnaIzjema ex)
            {
                Log.Error("Napaka!", ex);
                // Here a missing login is a warning rather than OK as in VrniStatusPrijave, and
                // the exception's code and message are returned in SeznamSporocil.
                var status = ex.Code == "UserNotLoggedIn" ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka;
                return new VrniStatusPrijaveSamlZetonOdgovor()
                {
                    Status = status,
                    SeznamSporocil = new[] { new Sporocilo() { Status = status, Sifra = ex.Code, Opis = ex.Message } },
                    JePrijavljen = false
                };
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);
                return new VrniStatusPrijaveSamlZetonOdgovor()
                {
                    Status = S11StatusOperacije.Napaka
                };
            }
        }

        #endregion OperationContract
        #region ERecepti

        /// <summary>
        /// Podpiše predpis brez izpisa dialoga.
        /// </summary>
        /// <param name="paketReceptov">Neveljavni dokument predpisa. Predpis ima znotraj 'ClinicalDocument' prazen element 'digitaSignature''hl7SignatureText'. (nima še veljavnega podpisa)</param>
        /// <returns>Dokument predpisa s podpisanim 'ClinicalDocument.legalAuthenticator' / '<code code="L"...' in 'ClinicalDocument.documentationOf.serviceEvent.recipientOrderEntity.signature'</returns>
        public PodpisOdgovor PodpisPaketaReceptov(string paketReceptov)
        {
            // Both nulls are filled from the security scheme by the three-argument overload.
            return PodpisPaketaReceptov(paketReceptov, null, null);
        }

        /// <summary>
        /// Podpiše predpise brez izpisa dialoga.
        /// </summary>
        /// <param name="paketReceptov">Neveljavni dokument predpisov.</param>
        /// <param name="digitalnoPotrdilo">Digitalno potrdilo</param>
        /// <param name="virCertifikata">Vir digitalnega potrdila</param>
        /// <returns>Dokument predpisa s podpisanim 'ClinicalDocument.legalAuthenticator' / '<code code="L"...' in 'ClinicalDocument.documentationOf.serviceEvent.recipientOrderEntity.signature'</returns>
        public PodpisOdgovor PodpisPaketaReceptov(string paketReceptov, X509Certificate2 digitalnoPotrdilo, S35VirCertifikata? virCertifikata)
        {
            // The operation delegate returns a KeyValuePair of the Signature element and the XML
            // text that was signed.
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(() =>
            {
                // Either argument may be given on its own and the missing one comes from the
                // session. A certificate passed without a source therefore has its cached PIN
                // looked up under the session's source.
                if (virCertifikata == null)
                {
                    virCertifikata = varnostnaShema.VrniVirCertifikata();
                }

                if (digitalnoPotrdilo == null)
                {
                    digitalnoPotrdilo = varnostnaShema.GetClientCertificate();
                }

                S35VirCertifikata tmpVirCertifikata = virCertifikata.Value;
                // certToSign comes from DigSigHelper.GetSignatureCert applied to the chosen
                // certificate, and the finally below disposes it on every path.
                var certToSign = DigSigHelper.GetSignatureCert(digitalnoPotrdilo);

                try
                {
                    Boolean isPinSet = false;

                    // A cached PIN for this source and certificate, if one exists, is put on the
                    // private key before the key is used. The secure string is disposed when the
                    // using block ends. isPinSet stays false when no PIN is cached, and it decides
                    // the flag passed to TryComputeSignature.
                    using (var pinSS = PinCachingUtils.GetCachedCertificatePin(tmpVirCertifikata, certToSign))
                    {
                        if (pinSS != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(certToSign, pinSS);
                            isPinSet = PinCachingUtils.IsPinSet(pinSS);
                        }
                    }
                    
                    // The private-key check comes after the PIN is applied; without a key the
                    // message names the certificate's subject.
                    if (!DigSigHelper.HasPrivateKey(certToSign, true))
                    {
                        throw new SplosnaIzjema("Za digitalno potrdilo " + certToSign.SubjectName.Name + " nimate privatnega ključa.");
                    }

                    // The cast needs the key to be an RSACryptoServiceProvider; any other key type
                    // throws InvalidCastException, which the error handler reports.
                    RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider)certToSign.PrivateKey;

                    // dump xml
                    string clinicalDocXml = paketReceptov;
                    XmlDocument docToSignXml = new XmlDocument();
                    // The parsed document is used only to find the id and for its name table. The
                    // signed bytes come from the original string, so the caller must send back
                    // exactly the returned Dokument.
                    docToSignXml.LoadXml(clinicalDocXml);

                    // registriraj http handler za pridobivanje dokumenta za reference URI
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");

                    // signatureReferenceURI
                    XmlNode xmlGuidNode = docToSignXml.SelectSingleNode(@"hl7:ClinicalDocument/hl7:id[@root='1.3.6.1.4.1.19376.1.5.3.4.705.0001.19']/@extension", xmlNamespaceManager);
                    // The reference URL is the uuid prefix followed by the extension attribute of
                    // the id whose root is the OID in the XPath. Example: extension "abc" gives
                    // the prefix + "abc". A document without that id yields a null node, and the
                    // call fails at InnerText.
                    string signatureReferenceUrl = DigSigHelper.uuidSignatureReferencePrefix + xmlGuidNode.InnerText;

                    // dump xml in stream and register it on http handler
                    UuidRequestCreator.ClearAll();
                    // UuidRequestCreator keeps its entries in static state shared by all calls.
                    // Clearing before adding removes anything left by an earlier call, so only
                    // this document is served under the prefix while it is signed.
                    UuidRequestCreator.AddToStream(signatureReferenceUrl, clinicalDocXml.GetStream());

                    // allow unsigned xml references
                    Type utilsClass = typeof(System.Security.Cryptography.Xml.Reference).Assembly.GetType("System.Security.Cryptography.Xml.Utils");
                    if (null != utilsClass)
                    {
                        FieldInfo fieldS_AllowDetachedSignature = utilsClass.GetField("s_allowDetachedSignature", BindingFlags.NonPublic | BindingFlags.Static);
                        if (null != fieldS_AllowDetachedSignature)
                        {
                            fieldS_AllowDetachedSignature.SetValue(null, true);
                        }
                    }

                    // signed xml
                    SignedXml signedXml = new SignedXml() { SigningKey = rsaProvider };

                    // reference nodes
                    Reference signatureReferenceNode0 = DetachedReference(signatureReferenceUrl);
                    // References appear in SignedInfo in the order they are added: the document
                    // first, read back through the uuid entry registered above, then the
                    // transformation.
                    signedXml.AddReference(signatureReferenceNode0);

                    // The second reference binds the signature to the content served at the
                    // configured transformation URL for type p and version P. DetachedReference
                    // fetches that content when the reference is created, so signing fails if the
                    // URL cannot be read.
                    Reference signatureReferenceNode1 = DetachedReference(TransformConfiguration.TransformationUrl + "?tip=p&version=" + TransformConfiguration.TransformationVersionP);
                    signedXml.AddReference(signatureReferenceNode1);

                    // key info
                    KeyInfo keyInfo = new KeyInfo();
                    // The certificate is embedded in KeyInfo, so a verifier can take the public
                    // key from the signature itself.
                    keyInfo.AddClause(new KeyInfoX509Data(certToSign));
                    signedXml.KeyInfo = keyInfo;

                    // TryComputeSignature receives true only when no cached PIN was applied to the
                    // key.
                    signedXml.TryComputeSignature(!isPinSet);

                    // GetXml returns only the detached Signature element; it is not inserted into
                    // the document.
                    XmlElement signedXmlElem = signedXml.GetXml();

                    // validate signed xml document
                    xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("dsig", "http://www.w3.org/2000/09/xmldsig#");

                    // The new signature is checked against the same certificate before the uuid
                    // entries are cleared. A failed check clears the registry and throws, so no
                    // unverified signature is returned.
                    if (!SignatureVerification.VerifyXmlSignature(signedXmlElem, certToSign, xmlNamespaceManager, null))
                    {
                        UuidRequestCreator.ClearAll();
                        throw new Exception("Signature verification failed.");
                    }

                    UuidRequestCreator.ClearAll();
                    // The result delegate below copies both halves of this pair into the reply.
                    return new KeyValuePair<XmlElement, string>(signedXmlElem, clinicalDocXml);
                }
                finally
                {
                    // Disposal runs on success and failure alike, after the PIN and the key have
                    // been used.
                    DigSigHelper.DisposeCertificate(certToSign);
                }
            }, (result, odg) =>
            {
                if (result != null)
                {
                    // Podpis gets the Signature element's XML and Dokument gets the unchanged
                    // input; a null result leaves both unset.
                    odg.Podpis = ((KeyValuePair<XmlElement, string>) result).Key.OuterXml;
                    odg.Dokument = ((KeyValuePair<XmlElement, string>) result).Value;
                }
            });

        }

        /// <summary>
        /// Runs an adapter's prepare call and never lets an exception escape: any failure is logged
        /// and returned as warnings on a CDAWrapper. When Invoke throws, the assignment does not
        /// happen, so the catch blocks work on the empty wrapper created first. A null returned by
        /// a successful call is passed back as null.
        /// </summary>
        internal CDAWrapper ExecuteCDAWrapperOperation(Func<string, CDAWrapper> operation, string argument)
        {
            CDAWrapper cdaWrapper = new CDAWrapper();
            try
            {
                cdaWrapper = operation.Invoke(argument);
            }
            catch (SoapException ex)
            {
                if (cdaWrapper != null)
                {
                    // Structured faults from the SOAP detail are returned as they are. Only when
                    // there are none is a single error warning built from the COS code and texts.
                    List<WarningType> fault = Execution.ExtractSoapFault(ex.Detail);
                    if (fault != null && fault.Count > 0)
                    {
                        cdaWrapper.warning = fault.ToArray();
                    }
                    else
                    {
                        // ConvertCOSExceptionCodeToIKCode turns the back-end code into the IK code
                        // that goes into faultcode.
                        string ikCode = Execution.ConvertCOSExceptionCodeToIKCode(Execution.GetCOSExceptionCode(ex));
                        string cosMessage = Execution.GetCOSExceptionMessage(ex)?.Trim();
                        string message = string.Empty;

                        // Example: ex.Message "Server error", an empty detail and COS message "X"
                        // give "Napaka v zalednem sistemu (Server error) - X. Preverite dnevnik
                        // napak.". Each part is dropped when its text is blank.
                        message = "Napaka v zalednem sistemu"
                            + (!string.IsNullOrWhiteSpace(ex.Message) ? $" ({ex.Message})" : "")
                            + (!string.IsNullOrWhiteSpace(ex.Detail?.InnerText) ? $" ({ex.Detail.InnerText?.Trim()})" : "")
                            + (!string.IsNullOrWhiteSpace(cosMessage) ? " - " + cosMessage : "")
                            + ". Preverite dnevnik napak.";

                        cdaWrapper.warning = new List<WarningType>()
                        {
                            new WarningType()
                            {
                                faultcode = ikCode,
                                faultstring = message,
                                faulttype = WarningTypeFaulttype.E
                            }
                        }.ToArray();
                    }
                }
                ex.LogExceptionDetails(Log);
            }
            catch (Exception ex)
            {
                if (cdaWrapper != null)
                {
                    cdaWrapper.warning = new List<WarningType>()
                    {
                        new WarningType()
                        {
                            // Failures other than SOAP faults get the fixed code "Napaka" and the
                            // exception's message.
                            faultcode = "Napaka",
                            faultstring = ex.Message,
                            faulttype = WarningTypeFaulttype.E
                        }
                    }.ToArray();
                }
                ex.LogExceptionDetails(Log);
            }
            return cdaWrapper;
        }

        ///<summary>
        ///Pripravi dokument predpisa na zalednem sistemu.
        ///</summary>
        public CDAWrapper preparePrescriptionOperation(string preparePrescriptionRequest)
        {
            // Errors come back inside the wrapper rather than as exceptions, through
            // ExecuteCDAWrapperOperation.
            return ExecuteCDAWrapperOperation(prescribeServiceAdapter.preparePrescriptionOperation, preparePrescriptionRequest);
        }

        ///<summary>
        ///Pošlje podpisan predpis na zaledni sistem.
        ///</summary>
        public string prescribeWithSignatureOperation(DocWithSignatureParamsType prescribeWithSignatureRequest)
        {
            // Unlike the prepare call, this goes straight to the adapter, so its exceptions reach
            // the caller unchanged.
            return prescribeServiceAdapter.prescribeWithSignatureOperation(prescribeWithSignatureRequest);
        }

        /// <summary>
        /// Podpiše paket s stornacijo receptov brez izpisa dialoga.
        /// </summary>
        /// <param name="paketReceptov">Neveljavni dokument razveljavitve predpisa. Predpis ima znotraj 'ClinicalDocument' 'legalAuthenticator' s prazno šifro '<code code=""...'.</param>
        /// <returns>Dokument predpisa s podpisanim 'ClinicalDocument.legalAuthenticator' / '<code code="L"...'</returns>
        public PodpisOdgovor PodpisRazveljavitvePaketaReceptov(string paketReceptov)
        {
            // Signs in the same steps as PodpisPaketaReceptov, but always with the session's
            // certificate and source; the transformation reference uses type pp with version PP.
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(() =>
            {
                S35VirCertifikata vir35 = varnostnaShema.VrniVirCertifikata();
                var certToSign = DigSigHelper.GetSignatureCert(varnostnaShema.GetClientCertificate());
                
                try
                {
                    Boolean isPinSet = false;

                    // The cached PIN is looked up under the session's source. Without one,
                    // isPinSet stays false and TryComputeSignature is called with true.
                    using (var pinSS = PinCachingUtils.GetCachedCertificatePin(vir35, certToSign))
                    {
                        if (pinSS != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(certToSign, pinSS);
                            isPinSet = PinCachingUtils.IsPinSet(pinSS);
                        }
                    }
                    
                    if (!DigSigHelper.HasPrivateKey(certToSign, true))
                    {
                        throw new SplosnaIzjema("Za digitalno potrdilo " + certToSign.SubjectName.Name + " nimate privatnega ključa.");
                    }

                    RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider) certToSign.PrivateKey;

                    // dump xml
                    string clinicalDocXml = paketReceptov;
                    XmlDocument docToSignXml = new XmlDocument();
                    docToSignXml.LoadXml(clinicalDocXml);

                    // registriraj http handler za pridobivanje dokumenta za reference URI
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");

                    // signatureReferenceURI
                    XmlNode xmlGuidNode = docToSignXml.SelectSingleNode(@"hl7:ClinicalDocument/hl7:id[@root='1.3.6.1.4.1.19376.1.5.3.4.705.0001.19']/@extension", xmlNamespaceManager);
                    // The same id root as for a prescription package is required, so a
                    // cancellation document must carry that id.
                    string signatureReferenceUrl = DigSigHelper.uuidSignatureReferencePrefix + xmlGuidNode.InnerText;

                    // dump xml in stream and register it on http handler
                    UuidRequestCreator.ClearAll();
                    UuidRequestCreator.AddToStream(signatureReferenceUrl, clinicalDocXml.GetStream());

                    // allow unsigned xml references
                    Type utilsClass = typeof(System.Security.Cryptography.Xml.Reference).Assembly.GetType("System.Security.Cryptography.Xml.Utils");
                    if (null != utilsClass)
                    {
                        FieldInfo fieldS_AllowDetachedSignature = utilsClass.GetField("s_allowDetachedSignature", BindingFlags.NonPublic | BindingFlags.Static);
                        if (null != fieldS_AllowDetachedSignature)
                        {
                            fieldS_AllowDetachedSignature.SetValue(null, true);
                        }
                    }

                    // signed xml
                    SignedXml signedXml = new SignedXml() { SigningKey = rsaProvider };

                    // reference nodes
                    Reference signatureReferenceNode0 = DetachedReference(signatureReferenceUrl);
                    signedXml.AddReference(signatureReferenceNode0);

                    // Type pp with version PP makes this signature differ from a prescription
                    // signature over the same text, because the second digest covers different
                    // content.
                    Reference signatureReferenceNode1 = DetachedReference(TransformConfiguration.TransformationUrl + "?tip=pp&version=" + TransformConfiguration.TransformationVersionPP);
                    signedXml.AddReference(signatureReferenceNode1);

                    // key info
                    KeyInfo keyInfo = new KeyInfo();
                    keyInfo.AddClause(new KeyInfoX509Data(certToSign));
                    signedXml.KeyInfo = keyInfo;

                    signedXml.TryComputeSignature(!isPinSet);

                    XmlElement signedXmlElem = signedXml.GetXml();

                    // validate signed xml document
                    xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("dsig", "http://www.w3.org/2000/09/xmldsig#");

                    if (!SignatureVerification.VerifyXmlSignature(signedXmlElem, certToSign, xmlNamespaceManager, null))
                    {
                        UuidRequestCreator.ClearAll();
                        throw new Exception("Signature verification failed.");
                    }

                    UuidRequestCreator.ClearAll();
                    return new KeyValuePair<XmlElement, string>(signedXmlElem, clinicalDocXml);
                }
                finally 
                {
                    DigSigHelper.DisposeCertificate(certToSign);
                }
            }, (result, odg) =>
            {
                if (result != null)
                {
                    odg.Podpis = ((KeyValuePair<XmlElement, string>) result).Key.OuterXml;
                    odg.Dokument = ((KeyValuePair<XmlElement, string>) result).Value;
                }
            });
        }

        /// <summary>
        /// Podpiše paket z zavrnitvijo receptov brez izpisa dialoga.
        /// </summary>
        /// <param name="paketReceptov">Neveljavni dokument zavrnitve predpisa.</param>
        /// <returns>Podpis in dokument zavrnitve predpisa</returns>
        public PodpisOdgovor PodpisZavrnitvePaketaReceptov(string paketReceptov)
        {
            // Rejection signing follows the same steps, with the prescription id root and a
            // transformation reference of type rp and version RP.
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(() =>
            {
                S35VirCertifikata vir35 = varnostnaShema.VrniVirCertifikata();
                var certToSign = DigSigHelper.GetSignatureCert(varnostnaShema.GetClientCertificate());

                try
                {
                    Boolean isPinSet = false;

                    using (var pinSS = PinCachingUtils.GetCachedCertificatePin(vir35, certToSign))
                    {
                        if (pinSS != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(certToSign, pinSS);
                            isPinSet = PinCachingUtils.IsPinSet(pinSS);
                        }
                    }

                    if (!DigSigHelper.HasPrivateKey(certToSign, true))
                    {
                        throw new SplosnaIzjema("Za digitalno potrdilo " + certToSign.SubjectName.Name + " nimate privatnega ključa.");
                    }

                    RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider) certToSign.PrivateKey;

                    // dump xml
                    string clinicalDocXml = paketReceptov;
                    XmlDocument docToSignXml = new XmlDocument();
                    docToSignXml.LoadXml(clinicalDocXml);

                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");

                    // signatureReferenceURI
                    XmlNode xmlGuidNode = docToSignXml.SelectSingleNode(@"hl7:ClinicalDocument/hl7:id[@root='1.3.6.1.4.1.19376.1.5.3.4.705.0001.19']/@extension", xmlNamespaceManager);
                    string signatureReferenceUrl = DigSigHelper.uuidSignatureReferencePrefix + xmlGuidNode.InnerText;

                    // dump xml in stream and register it on http handler
                    UuidRequestCreator.ClearAll();
                    UuidRequestCreator.AddToStream(signatureReferenceUrl, clinicalDocXml.GetStream());

                    // allow unsigned xml references
                    Type utilsClass = typeof(System.Security.Cryptography.Xml.Reference).Assembly.GetType("System.Security.Cryptography.Xml.Utils");
                    if (null != utilsClass)
                    {
                        FieldInfo fieldS_AllowDetachedSignature = utilsClass.GetField("s_allowDetachedSignature", BindingFlags.NonPublic | BindingFlags.Static);
                        if (null != fieldS_AllowDetachedSignature)
                        {
                            fieldS_AllowDetachedSignature.SetValue(null, true);
                        }
                    }

                    // signed xml
                    SignedXml signedXml = new SignedXml() { SigningKey = rsaProvider };

                    // reference nodes
                    Reference signatureReferenceNode0 = DetachedReference(signatureReferenceUrl);
                    signedXml.AddReference(signatureReferenceNode0);

                    // The rp type and the RP version are the only parts of the second reference
                    // that differ from the other signing methods.
                    Reference signatureReferenceNode1 = DetachedReference(TransformConfiguration.TransformationUrl + "?tip=rp&version=" + TransformConfiguration.TransformationVersionRP);
                    signedXml.AddReference(signatureReferenceNode1);

                    // key info
                    KeyInfo keyInfo = new KeyInfo();
                    keyInfo.AddClause(new KeyInfoX509Data(certToSign));
                    signedXml.KeyInfo = keyInfo;

                    signedXml.TryComputeSignature(!isPinSet);

                    XmlElement signedXmlElem = signedXml.GetXml();

                    // validate signed xml document
                    xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("dsig", "http://www.w3.org/2000/09/xmldsig#");

                    if (!SignatureVerification.VerifyXmlSignature(signedXmlElem, certToSign, xmlNamespaceManager, null))
                    {
                        UuidRequestCreator.ClearAll();
                        throw new Exception("Signature verification failed.");
                    }

                    UuidRequestCreator.ClearAll();
                    return new KeyValuePair<XmlElement, string>(signedXmlElem, clinicalDocXml);
                }
                finally
                {
                    DigSigHelper.DisposeCertificate(certToSign);
                }
            }, (result, odg) =>
            {
                if (result != null)
                {
                    odg.Podpis = ((KeyValuePair<XmlElement, string>) result).Key.OuterXml;
                    odg.Dokument = ((KeyValuePair<XmlElement, string>) result).Value;
                }
            });
        }

        /// <summary>
        /// Pošlje storno recepta na zaledni sistem.
        /// </summary>
        /// <param name="cancelPrescriptionWithSignatureRequest">Dokument razveljavitve predpisa s podpisom</param>
        /// <returns>Informacije o operaciji</returns>
        public string cancelPrescriptionOperation(DocWithSignatureParamsType cancelPrescriptionWithSignatureRequest)
        {
            return prescribeServiceAdapter.cancelPrescriptionOperation(cancelPrescriptionWithSignatureRequest);
        }

        /// <summary>
        /// Pošlje zavrnitev recepta na zaledni sistem.
        /// </summary>
        /// <param name="rejectPrescriptionWithSignatureRequest">Dokument zavrnitve predpisa s podpisom</param>
        /// <returns>Informacije o operaciji</returns>
        public string rejectPrescriptionOperation(DocWithSignatureParamsType rejectPrescriptionWithSignatureRequest)
        {
            return prescribeServiceAdapter.rejectPrescriptionOperation(rejectPrescriptionWithSignatureRequest);
        }

        /// <summary>
        /// Podpiše izdajo zdravil
        /// </summary>
        /// <param name="izdajaZdravila">Dokument izdaje zdravila.</param>
        /// <returns>Dokument izdaje s podpisanim 'ClinicalDocument.legalAuthenticator' / '<code code="L"...' in 'ClinicalDocument.documentationOf.serviceEvent.recipientOrderEntity.signature'</returns>
        public PodpisOdgovor PodpisIzdajeZdravila(string izdajaZdravila)
        {
            // Dispensation signing uses the same steps, but the document id is looked up under a
            // different root OID and the transformation reference uses type i with version I.
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(() =>
            {
                S35VirCertifikata vir35 = varnostnaShema.VrniVirCertifikata();
                var certToSign = DigSigHelper.GetSignatureCert(varnostnaShema.GetClientCertificate());
                
                try
                {
                    Boolean isPinSet = false;

                    using (var pinSS = PinCachingUtils.GetCachedCertificatePin(vir35, certToSign))
                    {
                        if (pinSS != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(certToSign, pinSS);
                            isPinSet = PinCachingUtils.IsPinSet(pinSS);
                        }
                    }
                    
                    if (!DigSigHelper.HasPrivateKey(certToSign, true))
                    {
                        throw new SplosnaIzjema("Za digitalno potrdilo " + certToSign.SubjectName.Name + " nimate privatnega ključa.");
                    }

                    RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider)certToSign.PrivateKey;

                    string clinicalDocXml = izdajaZdravila;
                    XmlDocument docToSignXml = new XmlDocument();
                    docToSignXml.LoadXml(clinicalDocXml);

                    // registriraj http handler za pridobivanje dokumenta za reference URI
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");

                    // signatureReferenceURI
                    XmlNode xmlGuidNode = docToSignXml.SelectSingleNode(@"hl7:ClinicalDocument/hl7:id[@root='1.3.6.1.4.1.19376.1.5.3.4.705.0001.22']/@extension", xmlNamespaceManager);
                    string signatureReferenceUrl = DigSigHelper.uuidSignatureReferencePrefix + xmlGuidNode.InnerText;

                    // dump xml in stream and register it on http handler
                    UuidRequestCreator.ClearAll();
                    UuidRequestCreator.AddToStream(signatureReferenceUrl, clinicalDocXml.GetStream());

                    // allow unsigned xml references
                    Type utilsClass = typeof(System.Security.Cryptography.Xml.Reference).Assembly.GetType("System.Security.Cryptography.Xml.Utils");
                    if (null != utilsClass)
                    {
                        FieldInfo fieldS_AllowDetachedSignature = utilsClass.GetField("s_allowDetachedSignature", BindingFlags.NonPublic | BindingFlags.Static);
                        if (null != fieldS_AllowDetachedSignature)
                        {
                            fieldS_AllowDetachedSignature.SetValue(null, true);
                        }
                    }

                    // signed xml
                    SignedXml signedXml = new SignedXml() { SigningKey = rsaProvider };

                    // reference nodes
                    Reference signatureReferenceNode0 = DetachedReference(signatureReferenceUrl);
                    signedXml.AddReference(signatureReferenceNode0);

                    Reference signatureReferenceNode1 = DetachedReference(TransformConfiguration.TransformationUrl + "?tip=i&version=" + TransformConfiguration.TransformationVersionI);
                    signedXml.AddReference(signatureReferenceNode1);

                    // key info
                    KeyInfo keyInfo = new KeyInfo();
                    keyInfo.AddClause(new KeyInfoX509Data(certToSign));
                    signedXml.KeyInfo = keyInfo;

                    signedXml.TryComputeSignature(!isPinSet);

                    XmlElement signedXmlElem = signedXml.GetXml();

                    // validate signed xml document
                    xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("dsig", "http://www.w3.org/2000/09/xmldsig#");

                    if (!SignatureVerification.VerifyXmlSignature(signedXmlElem, certToSign, xmlNamespaceManager, null))
                    {
                        UuidRequestCreator.ClearAll();
                        throw new Exception("Signature verification failed.");
                    }

                    UuidRequestCreator.ClearAll();
                    return new KeyValuePair<XmlElement, string>(signedXmlElem, clinicalDocXml);
                }
                finally 
                {
                    DigSigHelper.DisposeCertificate(certToSign);
                }
            }, (result, odg) =>
            {
                if (result != null)
                {
                    odg.Podpis = ((KeyValuePair<XmlElement, string>) result).Key.OuterXml;
                    odg.Dokument = ((KeyValuePair<XmlElement, string>) result).Value;
                }
            });
        }

        ///<summary>
        ///Pripravi dokument za izdajo zdravil.
        ///</summary>
        public CDAWrapper prepareDispenseOperation(string prepareDispenseRequest)
        {
            // Dispensation preparation also reports errors as warnings in the wrapper instead of
            // throwing.
            return ExecuteCDAWrapperOperation(dispenseServiceAdapter.prepareDispenseOperation, prepareDispenseRequest);
        }

        /// <summary>
        /// Pošlje izdajo zdravil na zaledni sistem.
        /// </summary>
        /// <param name="dispenseWithSignatureRequest">Dokument izdaje zdravila s podpisom</param>
        /// <returns>Informacije o operaciji</returns>
        public string dispenseWithSignatureOperation(DocWithSignatureParamsType dispenseWithSignatureRequest)
        {
            return dispenseServiceAdapter.dispenseWithSignatureOperation(dispenseWithSignatureRequest);
        }

        /// <summary>
        /// Podpiše razveljavitev izdaje zdravil brez izpisa dialoga.
        /// </summary>
        /// <param name="izdajaZdravila">Neveljavni dokument razveljavitve izdaje.</param>
        /// <returns>Podpis in dokument razveljavitve izdaje</returns>
        public PodpisOdgovor PodpisRazveljavitveIzdajeZdravila(string izdajaZdravila)
        {
            // Cancelling a dispensation uses the dispensation id root and a transformation
            // reference of type pi with version PI; the certificate and source always come from
            // the session.
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(() =>
            {
                S35VirCertifikata vir35 = varnostnaShema.VrniVirCertifikata();
                var certToSign = DigSigHelper.GetSignatureCert(varnostnaShema.GetClientCertificate());
                
                try
                {
                    Boolean isPinSet = false;

                    using (var pinSS = PinCachingUtils.GetCachedCertificatePin(vir35, certToSign))
                    {
                        if (pinSS != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(certToSign, pinSS);
                            isPinSet = PinCachingUtils.IsPinSet(pinSS);
                        }
                    }
                    
                    if (!DigSigHelper.HasPrivateKey(certToSign, true))
                    {
                        throw new SplosnaIzjema("Za digitalno potrdilo " + certToSign.SubjectName.Name + " nimate privatnega ključa.");
                    }

                    RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider)certToSign.PrivateKey;

                    string clinicalDocXml = izdajaZdravila;
                    XmlDocument docToSignXml = new XmlDocument();
                    docToSignXml.LoadXml(clinicalDocXml);

                    // registriraj http handler za pridobivanje dokumenta za reference URI
                    XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("hl7", "urn:hl7-org:v3");

                    // signatureReferenceURI
                    XmlNode xmlGuidNode = docToSignXml.SelectSingleNode(@"hl7:ClinicalDocument/hl7:id[@root='1.3.6.1.4.1.19376.1.5.3.4.705.0001.22']/@extension", xmlNamespaceManager);
                    string signatureReferenceUrl = DigSigHelper.uuidSignatureReferencePrefix + xmlGuidNode.InnerText;

                    // dump xml in stream and register it on http handler
                    UuidRequestCreator.ClearAll();
                    UuidRequestCreator.AddToStream(signatureReferenceUrl, clinicalDocXml.GetStream());

                    // allow unsigned xml references
                    Type utilsClass = typeof(System.Security.Cryptography.Xml.Reference).Assembly.GetType("System.Security.Cryptography.Xml.Utils");
                    if (null != utilsClass)
                    {
                        FieldInfo fieldS_AllowDetachedSignature = utilsClass.GetField("s_allowDetachedSignature", BindingFlags.NonPublic | BindingFlags.Static);
                        if (null != fieldS_AllowDetachedSignature)
                        {
                            fieldS_AllowDetachedSignature.SetValue(null, true);
                        }
                    }

                    // signed xml
                    SignedXml signedXml = new SignedXml() { SigningKey = rsaProvider };

                    // reference nodes
                    Reference signatureReferenceNode0 = DetachedReference(signatureReferenceUrl);
                    signedXml.AddReference(signatureReferenceNode0);

                    // The pi type and the PI version are what tell this signature apart from the
                    // dispensation signature itself.
                    Reference signatureReferenceNode1 = DetachedReference(TransformConfiguration.TransformationUrl + "?tip=pi&version=" + TransformConfiguration.TransformationVersionPI);
                    signedXml.AddReference(signatureReferenceNode1);

                    // key info
                    KeyInfo keyInfo = new KeyInfo();
                    keyInfo.AddClause(new KeyInfoX509Data(certToSign));
                    signedXml.KeyInfo = keyInfo;

                    signedXml.TryComputeSignature(!isPinSet);

                    XmlElement signedXmlElem = signedXml.GetXml();

                    // validate signed xml document
                    xmlNamespaceManager = new XmlNamespaceManager(docToSignXml.NameTable);
                    xmlNamespaceManager.AddNamespace("dsig", "http://www.w3.org/2000/09/xmldsig#");

                    if (!SignatureVerification.VerifyXmlSignature(signedXmlElem, certToSign, xmlNamespaceManager, null))
                    {
                        UuidRequestCreator.ClearAll();
                        throw new Exception("Signature verification failed.");
                    }

                    UuidRequestCreator.ClearAll();
                    return new KeyValuePair<XmlElement, string>(signedXmlElem, clinicalDocXml);
                }
                finally 
                {
                    DigSigHelper.DisposeCertificate(certToSign);
                }
            }, (result, odg) =>
            {
                if (result != null)
                {
                    odg.Podpis = ((KeyValuePair<XmlElement, string>) result).Key.OuterXml;
                    odg.Dokument = ((KeyValuePair<XmlElement, string>) result).Value;
                }
            });
        }

        /// <summary>
        /// Pošlje storno izdaje zdravil na zaledni sistem.
        /// </summary>
        /// <param name="cancelDispenseWithSignatureRequest">Dokument razveljavitve izdaje zdravila s podpisom</param>
        /// <returns>Informacije o operaciji</returns>
        public string cancelDispenseOperation(DocWithSignatureParamsType cancelDispenseWithSignatureRequest)
        {
            return dispenseServiceAdapter.cancelDispenseOperation(cancelDispenseWithSignatureRequest);
        }

        /// <summary>
        /// Izvede poizvedbo na zalednem sistemu.
        /// </summary>
        /// <param name="queryRequest">Zahteva za poizvedbo</param>
        /// <returns>Rezultat poizvedbe</returns>
        public string customQuery(string queryRequest)
        {
            // The query operations pass the request string straight to the query adapter with no
            // session check here, and any exception reaches the caller.
            return queryServiceAdapter.customQuery(queryRequest);
        }

        public string customQueryExtended(string queryRequest)
        {
            return queryServiceAdapter.customQueryExtended(queryRequest);
        }        

        public PrescriptionInfo queryDispenseById(string queryRequest)
        {
            return queryServiceAdapter.queryDispenseById(queryRequest);
        }        

        public PrescriptionInfo queryDispenseByItemId(string queryRequest)
        {
            return queryServiceAdapter.queryDispenseByItemId(queryRequest);
        }

        public PrescriptionInfo queryPrescriptionByGeneratedId(string queryRequest)
        {
            return queryServiceAdapter.queryPrescriptionByGeneratedId(queryRequest);
        }

        public PrescriptionInfo queryPrescriptionById(string queryRequest)
        {
            return queryServiceAdapter.queryPrescriptionById(queryRequest);
        }

        public PrescriptionInfo queryPrescriptionByItemId(string queryRequest)
        {
            return queryServiceAdapter.queryPrescriptionByItemId(queryRequest);
        }

        /// <summary>
        /// The method sets if digital signature should be returned with the operation
        /// </summary>
        public void SetReturnSignature(bool vrniPodpis)
        {
            // The flag is stored on the query adapter's security header, which lives as long as
            // the single instance, so it applies to every later query until it is set again.
            queryServiceAdapter.SecurityTokenHeader.ReturnSignature = vrniPodpis;
        }

        /// <summary>
        /// Izvede ping na zaledni sistem eRecept.
        /// </summary>
        public string ping()
        {
            return queryServiceAdapter.ping();
        }

        /// <summary>
        /// Vrne različico (FileVersion) izvajajočega se sklopa.
        /// </summary>
        public Odgovor pingIKServer()
        {
            Log.Info($"IKServer ping");
            // The version is read from the file of the executing assembly and returned as the
            // description of one OK message.
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                () => FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion,

                (returnObj, odg) => odg.SeznamSporocil = new[] { new Sporocilo() { Status = S11StatusOperacije.OK, Opis = (string)returnObj } });
        }

        /// <summary>
        /// Kreiraj sporočilo za zdravnika (predpisovalca) v zvezi z receptom
        /// </summary>
        public Odgovor NovoSporociloZdravnika(string idPredpisa, string sporocilo, Zdravnik posiljatelj)
        {
            // Both public variants share one body; the sender's runtime type decides which grant
            // is checked and which sender type is sent.
            return NovoSporociloZdravstvenegaDelavca(idPredpisa, sporocilo, posiljatelj);
        }

        /// <summary>
        /// Kreiraj sporočilo za farmacevta v zvezi z receptom
        /// </summary>
        public Odgovor NovoSporociloFarmacevta(string idPredpisa, string sporocilo, Farmacevt posiljatelj)
        {
            return NovoSporociloZdravstvenegaDelavca(idPredpisa, sporocilo, posiljatelj);
        }

        /// <summary>
        /// Kreiraj sporočilo za zdravstvenega delavca v zvezi z receptom
        /// </summary>
        private Odgovor NovoSporociloZdravstvenegaDelavca(string idPredpisa, string sporocilo, ZdravstveniDelavec posiljatelj)
        {
            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                // Organisation BPI and name come from the session institution and the person BPI
                // from the session user. The person name is the sender's own name, or the session
                // name when GetNaziv returns null. The date is the local time of the call, and a
                // Zdravnik is sent as ODJEMNO_MESTO while every other sender is sent as LEKARNA.
                return conversationServiceAdapter.newConversation(new TALRITIX.eHealth.IK.conversationService.ConversationRequestType()
                {
                    bpiOrganizacija = varnostnaShema.VrniInstitucijo().IdBPI,
                    organizacijaIme = varnostnaShema.VrniInstitucijo().Naziv,
                    bpiOseba = varnostnaShema.VrniIdBPI(),
                    osebaIme = posiljatelj.GetNaziv() ?? varnostnaShema.VrniNaziv(),
                    datum = DateTime.Now,
                    idPredpisa = idPredpisa,
                    sporocilo = sporocilo,
                    tipPosiljatelja = (posiljatelj is Zdravnik ? TALRITIX.eHealth.IK.conversationService.ConversationRequestTypeTipPosiljatelja.ODJEMNO_MESTO : TALRITIX.eHealth.IK.conversationService.ConversationRequestTypeTipPosiljatelja.LEKARNA)
                });
            }, (returnObj, odg) =>
            {
            }, () =>
                {
                    // Doctors need ODDAJA_RECEPTA and pharmacists IZDAJANJE_ZDRAVILA, each with a
                    // 60-second token buffer. A sender of any other type skips
                    // SecurityPrecondition and goes straight to the validator, which also gets the
                    // session user's BPI.
                    if (posiljatelj is Zdravnik)
                    {
                        SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                    }
                    else if (posiljatelj is Farmacevt)
                    {
                        SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                    }
                    MessagingValidator.Validate(posiljatelj, varnostnaShema.VrniIdBPI());
                });
        }

        /// <summary>
        /// Poišči sporočila v zvezi s podanimi kriteriji
        /// </summary>
        public IsciSporocilaOdgovor IsciSporocila(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI, DateTime datumOd, DateTime datumDo, Boolean datumIzbran, int tipKonzultacije)
        {
            return Execution.ExecuteAndHandleErrors<IsciSporocilaOdgovor>(() =>
            {
                // datumIzbran turns all four date filters on or off together, and the same from
                // and to values fill both the date and the date-time fields. tipKonzultacije 1
                // asks for NEODGOVORJENO and 2 for ODGOVORJENO. Any other value sets SPLOSNO but
                // leaves statusSpecified false, so the serializer omits the status; for example, 0
                // searches without a status filter.
                return conversationServiceAdapter.searchConversations(new TALRITIX.eHealth.IK.conversationService.ConversationSearchType()
                {
                    bpiOrganizacija = poizvedovalecInstitucijaBPI,
                    bpiOseba = poizvedovalecBPI,
                    datumOd = datumOd, datumOdSpecified = datumIzbran,
                    datumDo = datumDo, datumDoSpecified = datumIzbran,
                    datumCasOd = datumOd, datumCasOdSpecified = datumIzbran,
                    datumCasDo = datumDo, datumCasDoSpecified = datumIzbran,
                    idPacienta = idPacienta,
                    idPredpisa = idPredpisa,
                    status = (tipKonzultacije == 1 ? TALRITIX.eHealth.IK.conversationService.ConversationSearchTypeStatus.NEODGOVORJENO : (tipKonzultacije == 2 ? TALRITIX.eHealth.IK.conversationService.ConversationSearchTypeStatus.ODGOVORJENO : TALRITIX.eHealth.IK.conversationService.ConversationSearchTypeStatus.SPLOSNO)),
                    statusSpecified = (tipKonzultacije == 1 || tipKonzultacije == 2)
                });
            }, (returnObj, odg) =>
            {
                // A null reply is treated as an error, not as an empty result; an empty array is
                // mapped normally.
                if (returnObj == null)
                {
                    throw new SplosnaIzjema("Na strežniku ni podatkov o sporočilih.");
                }
                odg.Rezultat = Mappings.MapConversationQueryResponse(returnObj as TALRITIX.eHealth.IK.conversationService.ConversationRecordType[]);
            }, () =>
            {
                // Each filter brings its own grant: a person BPI requires ODDAJA_RECEPTA and an
                // institution BPI requires IZDAJANJE_ZDRAVILA. With both given, both checks must
                // pass; with neither given, no session check runs before the validator.
                if (!string.IsNullOrEmpty(poizvedovalecBPI))
                {
                    SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                }
                if (!string.IsNullOrEmpty(poizvedovalecInstitucijaBPI))
                {
                    SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                }
                MessagingValidator.Validate(idPredpisa, idPacienta, poizvedovalecBPI, poizvedovalecInstitucijaBPI);
            });
        }

        /// <summary>
        /// Poišči sistemska sporočila v zvezi s podanimi kriteriji
        /// </summary>
        public IsciSistemskaSporocilaOdgovor IsciSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec)
        {
            return Execution.ExecuteAndHandleErrors<IsciSistemskaSporocilaOdgovor>(() =>
            {
                // Empty identifiers are sent as null rather than as empty strings.
                string bpiOseba = poizvedovalec.IdBPI;
                return conversationServiceAdapter.searchSystemMessages(new TALRITIX.eHealth.IK.conversationService.SystemMessagesSearchType()
                {
                    bpiOseba = (string.IsNullOrEmpty(bpiOseba) ? null : bpiOseba),
                    idPredpisa = (string.IsNullOrEmpty(idPredpisa) ? null : idPredpisa),
                });
            }, (returnObj, odg) =>
            {
                if (returnObj == null)
                {
                    throw new SplosnaIzjema("Na strežniku ni podatkov o sistemskih sporočilih.");
                }
                odg.Rezultat = Mappings.MapSystemMessagesQueryResponse(returnObj as TALRITIX.eHealth.IK.conversationService.SystemMessageRecordType[]);
            }, () =>
            {
                // ValidateAll checks the querying worker against the session user's BPI before
                // that worker's BPI goes into the search. The patient and institution filters are
                // passed as empty, because system messages are filtered only by prescription and
                // person.
                string bpiOseba = null;
                if (poizvedovalec is Zdravnik)
                {
                    SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                }
                else if (poizvedovalec is Farmacevt)
                {
                    SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                }
                MessagingValidator.ValidateAll(poizvedovalec, varnostnaShema.VrniIdBPI());
                bpiOseba = poizvedovalec.IdBPI;
                MessagingValidator.Validate(idPredpisa, string.Empty, bpiOseba, string.Empty);
            });
        }

        /// <summary>
        /// Označi sistemska sporočila v zvezi s podanimi kriteriji kot prebrana
        /// </summary>
        public Odgovor PreberiSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec)
        {
            // Marks messages as read with the same filter and the same checks as
            // IsciSistemskaSporocila; the reply carries no data.
            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                string bpiOseba = poizvedovalec.IdBPI;
                return conversationServiceAdapter.markSystemMessagesAsRead(new TALRITIX.eHealth.IK.conversationService.SystemMessagesSearchType()
                {
                    bpiOseba = (string.IsNullOrEmpty(bpiOseba) ? null : bpiOseba),
                    idPredpisa = (string.IsNullOrEmpty(idPredpisa) ? null : idPredpisa),
                });
            }, (returnObj, odg) =>
            {
            }, () =>
            {
                string bpiOseba = null;
                if (poizvedovalec is Zdravnik)
                {
                    SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                }
                else if (poizvedovalec is Farmacevt)
                {
                    SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                }
                MessagingValidator.ValidateAll(poizvedovalec, varnostnaShema.VrniIdBPI());
                bpiOseba = poizvedovalec.IdBPI;
                MessagingValidator.Validate(idPredpisa, string.Empty, bpiOseba, string.Empty);
            });
        }

        /// <summary>
        /// Poišči WS akcije priključene na podanega pacienta (ZZZS ID)
        /// </summary>
        public PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaPacienta(string pacientZzzsId)
        {
            return Execution.ExecuteAndHandleErrors<PregledRevizijskeSlediOdgovor>(() =>
            {
                return auditLogQueryServiceAdapter.queryAuditLogForPatient(pacientZzzsId);
            }, (returnObj, odg) =>
            {
                if (returnObj == null)
                {
                    throw new SplosnaIzjema("Na strežniku ni podatkov o revizijski sledi.");
                }
                odg.Rezultati = Mappings.MapAuditLogQueryResponse(returnObj as TALRITIX.eHealth.IK.auditLogQueryService.auditItemType[]);
            }, () =>
            {
                // A patient card number is required. After that only the token is renewed, and no
                // grant is checked.
                if (string.IsNullOrWhiteSpace(pacientZzzsId))
                {
                    throw new SplosnaIzjema("Pacientova številka KZZ mora biti podana.");
                }
                SecurityPrecondition(60);
            });
        }

        /// <summary>
        /// Poišči WS akcije za podanega pacienta, institucijo ali izvajalca v podanem obdobju.
        /// </summary>
        public PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaBpi(string pacientZzzsId, string institucijaBpi, string izvajalecBpi, NullableDateTime datumOd, NullableDateTime datumDo)
        {
            return Execution.ExecuteAndHandleErrors<PregledRevizijskeSlediOdgovor>(() =>
            {
                // A missing date is sent as DateTime's default with its Specified flag false, so
                // only the dates that were given limit the search.
                return auditLogQueryServiceAdapter.queryAuditLogForBpi(new TALRITIX.eHealth.IK.auditLogQueryService.AuditQueryBPIRequestType()
                {
                    patientId = pacientZzzsId,
                    bpiInstitucije = institucijaBpi,
                    bpiIzvajalca = izvajalecBpi,
                    datumOd = (datumOd == null ? new DateTime() : datumOd.Vrednost), datumOdSpecified = (datumOd != null),
                    datumDo = (datumDo == null ? new DateTime() : datumDo.Vrednost), datumDoSpecified = (datumDo != null),
                });
            }, (returnObj, odg) =>
            {
                if (returnObj == null)
                {
                    throw new SplosnaIzjema("Na strežniku ni podatkov o revizijski sledi.");
                }
                odg.Rezultati = Mappings.MapAuditLogQueryResponse(returnObj as TALRITIX.eHealth.IK.auditLogQueryService.auditItemType[]);
            }, () =>
            {
                // At least one of patient, institution or performer must be given, and any one of
                // them is enough.
                if (string.IsNullOrWhiteSpace(pacientZzzsId) && string.IsNullOrWhiteSpace(institucijaBpi) && string.IsNullOrWhiteSpace(izvajalecBpi))
                {
                    throw new SplosnaIzjema("Napačno podani vhodni parametri. Mora biti podana pacientova številka KZZ ali BPI ustanove/izvajalca.");
                }
                SecurityPrecondition(60);
            });
        }

        #endregion ERecepti

        #region SiNPC

        /// <summary>
        /// Preverja, če je SiNCP storitev v izmenjavi delujoča
        /// </summary>
        public Odgovor SincpEcho(string ping)
        {
            // Only the ping text is checked, with no session renewal or grant. CheckResponse
            // inspects the returned text before it is copied into the reply.
            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                return sincpServiceAdapter.Echo(ping);
            }, (returnObj, odg) =>
            {
                string opis = (string)returnObj;
                SincpHelper.CheckResponse(opis);
                odg.SeznamSporocil = new[] { new Sporocilo() { Status = S11StatusOperacije.OK, Opis = opis } };
            }, () =>
            {
                if (string.IsNullOrWhiteSpace(ping))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }
            });
        }

        /// <summary>
        /// Preverja, če je SiNCP storitev v izmenjavi delujoča
        /// </summary>
        public Odgovor SincpHello(string name)
        {
            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                return sincpServiceAdapter.Hello(name);
            }, (returnObj, odg) =>
            {
                SincpResponseHello sincpServiceResponse = SincpHelper.ParseSincpServiceResponseHello((string)returnObj);
                odg.SeznamSporocil = new[] { new Sporocilo() { Status = S11StatusOperacije.OK, Opis = sincpServiceResponse.result } };
            }, () =>
            {
                // Hello needs a current session but no grant.
                SecurityPrecondition(60);
                if (string.IsNullOrWhiteSpace(name))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }
            });
        }

        /// <summary>
        /// Metoda pridobi obrazec iskalnega filtra
        /// </summary>
        public PridobiFilterZaIskanjePacientaOdgovor SincpGetSearchMaskPatient(S91SiNCPCountry drzava)
        {
            return Execution.ExecuteAndHandleErrors<PridobiFilterZaIskanjePacientaOdgovor>(() =>
            {
                // The country is sent as its XML value, and the search mask returned as text is
                // parsed and mapped into the filter form.
                return sincpServiceAdapter.SincpGetSearchMaskPatient(drzava.GetXmlValue());
            }, (returnObj, odg) =>
            {
                SincpResponseSearchMaskPatient sincpServiceResponse = SincpHelper.ParseSincpServiceResponseSearchMaskPatient((string)returnObj);
                odg.IskalniFilter = Mappings.MapSincpGetSearchMaskPatientResponse(sincpServiceResponse);
            }, () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
                if (String.IsNullOrWhiteSpace(drzava.GetXmlValue()))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }
            });
        }

        /// <summary>
        /// Metoda pretvori pacienta v že izpolnjen iskalni filter in poišče njegove identifikatorje.
        /// </summary>
        public IdentifikacijaPacientaOdgovor SincpPatientSearch(S91SiNCPCountry drzava, SiNCPPatient pacient)
        {
            return Execution.ExecuteAndHandleErrors<IdentifikacijaPacientaOdgovor>(() =>
            {
                SincpRequestPatientSearch spSincpPatient = Mappings.MapIkSincpPatientRequest(pacient);
                // The patient is mapped to the SiNCP request shape and sent as JSON.
                return sincpServiceAdapter.SincpPatientSearch(drzava.GetXmlValue(), JsonConvert.SerializeObject(spSincpPatient));
            }, (returnObj, odg) =>
            {
                List<SincpResponsePatientSearch> sincpServiceResponse = SincpHelper.ParseSincpServiceResponsePatientSearch((string)returnObj);
                odg.Pacienti = Mappings.MapSincpSearchPatientResponse(sincpServiceResponse);
            }, () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
                // At least one patient id must be present, and every id must have both ClassCode
                // and Id. A null patient or a null or empty list is rejected before All runs.
                if (String.IsNullOrWhiteSpace(drzava.GetXmlValue()) || pacient == null || pacient.SiNCPPatientIds == null || pacient.SiNCPPatientIds.Length == 0 || !pacient.SiNCPPatientIds.All(i => !String.IsNullOrWhiteSpace(i.ClassCode) && !String.IsNullOrWhiteSpace(i.Id)))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }
            });
        }

        /// <summary>
        /// Metoda vrne seznam receptov glede na vhodna merila.
        /// </summary>
        public PridobiSeznamReceptovOdgovor SincpEPrescriptionsSearch(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki)
        {
            return Execution.ExecuteAndHandleErrors<PridobiSeznamReceptovOdgovor>(() =>
            {
                // Only ClassCode and Id are sent, as a JSON object with System and Value. The PIN
                // data is optional, and a null PIN object sends nulls for both of its values.
                SincpRequestPatientSearch.SincpRequestPatientSearchIdentifier spSincpIdentifier = new SincpRequestPatientSearch.SincpRequestPatientSearchIdentifier()
                {
                    System = pacientIdentifikacija.ClassCode,
                    Value = pacientIdentifikacija.Id
                };
                return sincpServiceAdapter.SincpEPrescriptionsSearch(drzava.GetXmlValue(), JsonConvert.SerializeObject(spSincpIdentifier), izdajaPinPodatki?.PrescriptionId, izdajaPinPodatki?.DispensationPin);
            }, (returnObj, odg) =>
            {
                List<SincpResponseEPrescriptionsSearch> sincpServiceResponse = SincpHelper.ParseSincpServiceResponseEPrescriptionsSearch((string)returnObj);
                odg.SeznamReceptov = Mappings.MapSincpEPrescriptionsSearchResponse(sincpServiceResponse);
            }, () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
                if (String.IsNullOrWhiteSpace(drzava.GetXmlValue()) || pacientIdentifikacija == null || String.IsNullOrWhiteSpace(pacientIdentifikacija.ClassCode) || String.IsNullOrWhiteSpace(pacientIdentifikacija.Id))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }
            });
        }

        /// <summary>
        /// Metoda pridobi dokument za recept glede na identifikacijo pacienta in dokumenta.
        /// </summary>
        public PridobiDokumentZaReceptOdgovor SincpGetEPrescriptionDocument(S91SiNCPCountry drzava, SiNCPPatientId pacientIdentifikacija, SiNCPDispensationPin izdajaPinPodatki, SiNCPDocumentHandle dokumentIdentifikacija)
        {
            return Execution.ExecuteAndHandleErrors<PridobiDokumentZaReceptOdgovor>(() =>
            {
                // Example: Id "123" with ClassCode "1.2.3" gives "123^^^&1.2.3&ISO", which is
                // passed as a single patient-id string.
                string pacientId = pacientIdentifikacija.Id + "^^^&" + pacientIdentifikacija.ClassCode + "&ISO";
                return sincpServiceAdapter.SincpGetEPrescriptionDocument(drzava.GetXmlValue(), pacientId, izdajaPinPodatki?.PrescriptionId, izdajaPinPodatki?.DispensationPin, dokumentIdentifikacija.HomeCommunityId, dokumentIdentifikacija.RepositoryId, dokumentIdentifikacija.Id);
            }, (returnObj, odg) =>
            {
                SincpResponseEPrescriptionDocument sincpServiceResponse = SincpHelper.ParseSincpServiceResponseEPrescriptionDocument((string)returnObj);
                odg.Recept = Mappings.MapSincpEPrescriptionDocumentResponse(sincpServiceResponse);
            }, () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
                // All three parts of the document handle and both parts of the patient identifier
                // are required; the PIN data is optional.
                if (String.IsNullOrWhiteSpace(drzava.GetXmlValue()) || 
                    pacientIdentifikacija == null || String.IsNullOrWhiteSpace(pacientIdentifikacija.ClassCode) || String.IsNullOrWhiteSpace(pacientIdentifikacija.Id) ||
                    dokumentIdentifikacija == null || 
                        String.IsNullOrWhiteSpace(dokumentIdentifikacija.HomeCommunityId) ||
                        String.IsNullOrWhiteSpace(dokumentIdentifikacija.RepositoryId) ||
                        String.IsNullOrWhiteSpace(dokumentIdentifikacija.Id))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }
            });
        }

        /// <summary>
        /// Metoda objavi izdajo zdravila.
        /// </summary>
        public OddajIzdajoZdravilaOdgovor SincpSubmitEDispensation(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensation izdajaZdravila)
        {
            return Execution.ExecuteAndHandleErrors<OddajIzdajoZdravilaOdgovor>(() =>
            {
                // The handle read here was completed by PrepareSiNPCEDispensation in the checks
                // delegate, and it is copied so the reply can return it.
                SiNCPDocumentHandle dokumentIdentifikacija = new SiNCPDocumentHandle()
                {
                    HomeCommunityId = izdajaZdravila.DocumentHandle.HomeCommunityId,
                    RepositoryId = izdajaZdravila.DocumentHandle.RepositoryId,
                    Id = izdajaZdravila.DocumentHandle.Id
                };

                SincpRequestPatientSearch spSincpPatient = Mappings.MapIkSincpPatientRequest(izdajaZdravila.Patient);
                Log.DebugFormat("Pridobivam dokument za recept: {0}", SerializationHelper.Serialize(izdajaZdravila.PrescriptionDocumentHandle));
                // Only the first patient identifier is used to fetch the prescription; the checks
                // require at least one to exist.
                SiNCPPatientId pacientIdentifikacija = new SiNCPPatientId()
                {
                    ClassCode = izdajaZdravila.Patient.SiNCPPatientIds[0].ClassCode,
                    Id = izdajaZdravila.Patient.SiNCPPatientIds[0].Id
                };

                // The prescription is fetched through the public method, which runs its own
                // checks, so the user needs ISKANJE_RECEPTA as well and the token is checked
                // again. Errors from that call come back as a Napaka status rather than as an
                // exception, hence the explicit status test.
                PridobiDokumentZaReceptOdgovor receptOdgovor = SincpGetEPrescriptionDocument(drzava, pacientIdentifikacija, izdajaPinPodatki, izdajaZdravila.PrescriptionDocumentHandle);
                if (receptOdgovor.Status == S11StatusOperacije.Napaka)
                {
                    throw new SplosnaIzjema("Napaka ob priobivanju dokumenta za recept: " + receptOdgovor.GetSporocilo(), receptOdgovor.GetSporociloCode());
                }
                // Even an OK reply must carry a prescription with CDA data.
                if (receptOdgovor.Recept == null || string.IsNullOrWhiteSpace(receptOdgovor.Recept.SincpCdaDocumentData))
                {
                    throw new SplosnaIzjema("Manjkajo podatki o receptu!");
                }
                // Only an L3 prescription document can be dispensed; any other type stops here,
                // before CBZ data is fetched.
                if (receptOdgovor.Recept.PrescriptionDocumentType != S93SiNCPEPrescriptionDocumentType.L3)
                {
                    throw new SplosnaIzjema("Napačen tip recepta za izdajo! Izdaja mora biti narejena na recept dokument tipa L3.");
                }

                // The prescription CDA arrives base64-encoded and is decoded to text for the
                // creator.
                String cdaDocumentData = receptOdgovor.Recept.SincpCdaDocumentData.FromBase64String();

                // CBZ data is looked up by the national code of the dispensed medicine through the
                // query adapter.
                String cbzXmlDocumentData = queryServiceAdapter.cbzData(izdajaZdravila.DispensedMedicine.Zdravilo.NacionalnaSifra);
                // Escapes every ampersand that does not start one of the five predefined XML
                // entities, so the CBZ text can be parsed as XML. Example: "A & B" becomes "A
                // &amp; B", while "&lt;" is left as it is.
                cbzXmlDocumentData = Regex.Replace(cbzXmlDocumentData, "&(?!amp;|lt;|gt;|apos;|quot;)", "&amp;");
                Log.DebugFormat("CBZ XML: {0}", cbzXmlDocumentData);

                // The creator is loaded with the prescription CDA and the CBZ XML, and then builds
                // the dispensation document from the dispensation model.
                XmlCreatorSincpBase creator = DocumentFactoryRecepti.CreateCreatorSincp();
                creator.Init(cdaDocumentData, cbzXmlDocumentData);
                String medicationRequestData = creator.GetXml(izdajaZdravila);

                // poenoti konce vrstic
                medicationRequestData = medicationRequestData?.Replace("\r\n", "\n").Replace("\r", "");

                // preveri, ali je dokument nastal
                if (string.IsNullOrWhiteSpace(medicationRequestData))
                {
                    // The line endings were unified just above: "\r\n" becomes "\n" and any lone
                    // "\r" is removed, so "a\r\nb\rc" becomes "a\nbc". A null or blank result from
                    // the creator ends the call here.
                    throw new SplosnaIzjema("Neznana napaka pri kreiranju dokumenta za izajo!");
                }

                // The tuple carries the status, the dispensation handle and the generated XML to
                // the result delegate; its first slot is replaced by the adapter's reply in the
                // next statement.
                var sincpServiceResponse = (
                    SincpHelper.SUCCESS,
                    dokumentIdentifikacija,
                    medicationRequestData
                );
                // The call sends the patient as JSON, the optional PIN values, the new document,
                // the dispensation handle and the handle of the prescription being dispensed.
                sincpServiceResponse = (sincpServiceAdapter.SincpSubmitEDispensation(drzava.GetXmlValue(),
                    JsonConvert.SerializeObject(spSincpPatient), izdajaPinPodatki?.PrescriptionId, izdajaPinPodatki?.DispensationPin, medicationRequestData,
                    dokumentIdentifikacija.HomeCommunityId, dokumentIdentifikacija.RepositoryId, dokumentIdentifikacija.Id,
                                        izdajaZdravila.PrescriptionDocumentHandle.HomeCommunityId, izdajaZdravila.PrescriptionDocumentHandle.RepositoryId, izdajaZdravila.PrescriptionDocumentHandle.Id
                ), dokumentIdentifikacija, medicationRequestData);

                return sincpServiceResponse;

            }, (returnObj, odg) =>
            {
                (string status, SiNCPDocumentHandle dokumentIdentifikacija, string medicationRequestData) 
                    = ((string status, SiNCPDocumentHandle dokumentIdentifikacija, string medicationRequestData))returnObj;
                // The status is checked before anything is copied into the reply. The XML that was
                // sent is returned base64-encoded with a new copy of its handle, so the caller
                // gets exactly what was submitted.
                SincpHelper.CheckSincpServiceResponseSubmitEDispensation(status);
                odg.SincpCdaDocumentData = medicationRequestData.ToBase64String();
                odg.IzdajaZdravilaIdentifikacija = new SiNCPDocumentHandle()
                {
                    HomeCommunityId = dokumentIdentifikacija.HomeCommunityId,
                    RepositoryId = dokumentIdentifikacija.RepositoryId,
                    Id = dokumentIdentifikacija.Id
                };
            }, () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                // The missing parts are filled in before they are validated, so the rules below
                // see the completed handle, pharmacist and institution. PrepareSiNPCEDispensation
                // returns at once when the dispensation is null, leaving it to the next check.
                PrepareSiNPCEDispensation(izdajaZdravila, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI());
                if (izdajaZdravila == null || String.IsNullOrWhiteSpace(drzava.GetXmlValue()))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }

                // Pri objavi izdaje mora biti podan paciet.
                if (izdajaZdravila.Patient == null ||
                    string.IsNullOrWhiteSpace(izdajaZdravila.Patient.Ime) || string.IsNullOrWhiteSpace(izdajaZdravila.Patient.Priimek) ||
                    izdajaZdravila.Patient.DatumRojstva == default(DateTime) || izdajaZdravila.Patient.SiNCPPatientIds == null || 
                    izdajaZdravila.Patient.SiNCPPatientIds.Length < 1)
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani podatki o pacientu!");
                }

                if (izdajaZdravila.DocumentHandle != null)
                {
                    // Pri objavi izdaje lahko ID izdaje in oba parametra domene prihajata od zunanjega uporabnika
                    if (string.IsNullOrWhiteSpace(izdajaZdravila.DocumentHandle.HomeCommunityId) || string.IsNullOrWhiteSpace(izdajaZdravila.DocumentHandle.RepositoryId) || string.IsNullOrWhiteSpace(izdajaZdravila.DocumentHandle.Id))
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podana identifikacija dokumenta izdaje!");
                    }
                }
                // ID izdaje mora imeti obliko "oid^id"
                if (izdajaZdravila.DocumentHandle != null && !string.IsNullOrWhiteSpace(izdajaZdravila.DocumentHandle.Id))
                {
                    // The dispensation id must split on '^' into exactly two non-blank parts.
                    // Examples: "1.2^abc" passes; "1.2^a^b" has three parts and "^abc" has an
                    // empty first part, so both fail.
                    var ids = izdajaZdravila.DocumentHandle.Id.Split('^');
                    if (ids.Length != 2 || string.IsNullOrWhiteSpace(ids[0]) || string.IsNullOrWhiteSpace(ids[1]))
                    {
                        throw new SplosnaIzjema("Neveljaven format identifikacije dokumenta izdaje!");
                    }
                }

                // Pri objavi izdaje mora obstajati identifikacija originalnega dokumenta recepta
                if (izdajaZdravila.PrescriptionDocumentHandle == null || 
                    string.IsNullOrWhiteSpace(izdajaZdravila.PrescriptionDocumentHandle.HomeCommunityId) ||
                    string.IsNullOrWhiteSpace(izdajaZdravila.PrescriptionDocumentHandle.RepositoryId) ||
                    string.IsNullOrWhiteSpace(izdajaZdravila.PrescriptionDocumentHandle.Id))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podana identifikacija dokumenta predpisa!");
                }

                // Pri objavi izdaje mora obstajati dispensedMedicine s pripadajočo nacionalno šifro zdravila.
                if (izdajaZdravila.DispensedMedicine == null || 
                    izdajaZdravila.DispensedMedicine.Zdravilo == null || 
                    string.IsNullOrWhiteSpace(izdajaZdravila.DispensedMedicine.Zdravilo.NacionalnaSifra))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani podatki o zdravilu za izdajo! Manjka nacionalna šifra zdravila (CBZ).");
                }

                // Pri objavi izdaje mora obstajati podatki o farmacevtu, ime, priimek in šifra zdravstvenega delavca
                if (izdajaZdravila.Pharmacist == null || string.IsNullOrWhiteSpace(izdajaZdravila.Pharmacist.IdBPI) || string.IsNullOrWhiteSpace(izdajaZdravila.Pharmacist.Ime) || string.IsNullOrWhiteSpace(izdajaZdravila.Pharmacist.Priimek))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani podatki o farmacevtu!");
                }

                // Pri objavi izdaje mora obstajati podatki o instituciji, naziv institucije in šifra institucije
                if (izdajaZdravila.Institution == null || string.IsNullOrWhiteSpace(izdajaZdravila.Institution.IdBPI) || string.IsNullOrWhiteSpace(izdajaZdravila.Institution.Naziv))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani podatki o instituciji!");
                }
                var institucija = varnostnaShema.VrniInstitucijo();
                // A dispensation for an institution other than the one logged in is refused, and
                // the check is skipped when the session has no institution. The handle id becomes
                // the exception's code.
                if (institucija != null && izdajaZdravila.Institution.IdBPI != institucija.IdBPI)
                {
                    throw new SplosnaIzjema($"Izdaja zdravil za drugo organizacijo ({izdajaZdravila.Institution.IdBPI}) ni dovoljena.", izdajaZdravila.DocumentHandle.Id);
                }
                string bpiOseba = varnostnaShema.VrniIdBPI();
                // The pharmacist's BPI must equal the session user's BPI whenever the session has
                // one.
                if (!string.IsNullOrWhiteSpace(bpiOseba) && izdajaZdravila.Pharmacist.IdBPI != bpiOseba)
                {
                    throw new SplosnaIzjema($"Izdaja zdravil s strani drugega uporabnika ({izdajaZdravila.Pharmacist.IdBPI}) ni dovoljena. Zdravila lahko izdaja samo uporabnik z BPI {bpiOseba}.", izdajaZdravila.DocumentHandle.Id);
                }
            });
        }

        /// <summary>
        /// Metoda objavi razveljavitev izdaje zdravila.
        /// </summary>
        public RazveljaviIzdajoZdravilaOdgovor SincpDiscardEDispensation(S91SiNCPCountry drzava, SiNCPDispensationPin izdajaPinPodatki, SiNCPDispensationDiscard razveljavitevIzdajeZdravila)
        {
            return Execution.ExecuteAndHandleErrors<RazveljaviIzdajoZdravilaOdgovor>(() =>
            {
                // Follows the same flow as SincpSubmitEDispensation, except that no prescription
                // is fetched: the creator is built from the original dispensation CDA that the
                // caller sends.
                SiNCPDocumentHandle dokumentIdentifikacija = new SiNCPDocumentHandle()
                {
                    HomeCommunityId = razveljavitevIzdajeZdravila.DocumentHandle.HomeCommunityId,
                    RepositoryId = razveljavitevIzdajeZdravila.DocumentHandle.RepositoryId,
                    Id = razveljavitevIzdajeZdravila.DocumentHandle.Id
                };

                SincpRequestPatientSearch spSincpPatient = Mappings.MapIkSincpPatientRequest(razveljavitevIzdajeZdravila.Patient);

                // The original dispensation CDA is decoded here again, without the line-ending
                // unification applied in the checks, and it goes into a new creator rather than
                // the one used there.
                String cdaDocumentData = razveljavitevIzdajeZdravila.DispensationCdaDocumentData.FromBase64String();

                XmlCreatorSincpBase creator = DocumentFactoryRecepti.CreateCreatorSincp();
                creator.Init(cdaDocumentData);
                String medicationRequestData = creator.GetXml(razveljavitevIzdajeZdravila);

                // poenoti konce vrstic
                medicationRequestData = medicationRequestData?.Replace("\r\n", "\n").Replace("\r", "");

                // preveri, ali je dokument nastal
                if (string.IsNullOrWhiteSpace(medicationRequestData))
                {
                    throw new SplosnaIzjema("Neznana napaka pri kreiranju dokumenta za izajo!");
                }

                (string status, SiNCPDocumentHandle dokumentIdentifikacija, string medicationRequestData) 
                    sincpServiceResponse = (
                        SincpHelper.SUCCESS,
                        dokumentIdentifikacija,
                        medicationRequestData
                    );
                // The discard is submitted with the new discard handle and the handle of the
                // dispensation it cancels.
                sincpServiceResponse = (sincpServiceAdapter.SincpSubmitEDispensationDiscard(drzava.GetXmlValue(),
                    JsonConvert.SerializeObject(spSincpPatient), izdajaPinPodatki?.PrescriptionId, izdajaPinPodatki?.DispensationPin, medicationRequestData,
                    dokumentIdentifikacija.HomeCommunityId, dokumentIdentifikacija.RepositoryId, dokumentIdentifikacija.Id,
                                        razveljavitevIzdajeZdravila.DispensationDocumentHandle.HomeCommunityId, razveljavitevIzdajeZdravila.DispensationDocumentHandle.RepositoryId, razveljavitevIzdajeZdravila.DispensationDocumentHandle.Id
                ), dokumentIdentifikacija, medicationRequestData);

                return sincpServiceResponse;
            }, (returnObj, odg) =>
            {
                (string status, SiNCPDocumentHandle dokumentIdentifikacija, string medicationRequestData) 
                    = ((string status, SiNCPDocumentHandle dokumentIdentifikacija, string medicationRequestData))returnObj;
                // The status check and the reply follow the submit pattern, using the
                // discard-specific check.
                SincpHelper.CheckSincpServiceResponseSubmitEDispensationDiscard(status);
                odg.SincpCdaDocumentData = medicationRequestData.ToBase64String();
                odg.RazveljavitevIzdajeZdravilaIdentifikacija = new SiNCPDocumentHandle()
                {
                    HomeCommunityId = dokumentIdentifikacija.HomeCommunityId,
                    RepositoryId = dokumentIdentifikacija.RepositoryId,
                    Id = dokumentIdentifikacija.Id
                };
            }, () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString());
                PrepareSiNPCEDispensationDiscard(razveljavitevIzdajeZdravila, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI());
                if (razveljavitevIzdajeZdravila == null || String.IsNullOrWhiteSpace(drzava.GetXmlValue()))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                }

                // Pri objavi razveljavitve izdaje lahko ID izdaje in oba parametra domene prihajata od zunanjega uporabnika
                if (razveljavitevIzdajeZdravila.DocumentHandle != null)
                {
                    if (string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DocumentHandle.HomeCommunityId) ||
                        string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DocumentHandle.RepositoryId) ||
                        string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DocumentHandle.Id))
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podana identifikacija dokumenta razveljavitve izdaje!");
                    }
                }

                // ID razveljavitve izdaje mora imeti obliko "oid^id"
                if (razveljavitevIzdajeZdravila.DocumentHandle != null && !string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DocumentHandle.Id))
                {
                    var ids = razveljavitevIzdajeZdravila.DocumentHandle.Id.Split('^');
                    if (ids.Length != 2 || string.IsNullOrWhiteSpace(ids[0]) || string.IsNullOrWhiteSpace(ids[1]))
                    {
                        throw new SplosnaIzjema("Neveljaven format identifikacije dokumenta razveljavitve izdaje!");
                    }
                }

                // Pri objavi razveljavitve izdaje mora biti podana identifikacija originalnega dokumenta izdaje
                if (razveljavitevIzdajeZdravila.DispensationDocumentHandle == null ||
                    string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DispensationDocumentHandle.HomeCommunityId) ||
                    string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DispensationDocumentHandle.RepositoryId) ||
                    string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DispensationDocumentHandle.Id))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podana identifikacija originalnega dokumenta izdaje!");
                }

                // Pri objavi razveljavitve izdaje mora biti podan originalni CDA dokument izdaje
                if (string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.DispensationCdaDocumentData))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podan originalen CDA dokument izdaje.");
                }

                // The original CDA must decode to non-blank text and must parse in a fresh
                // creator. A parse failure is logged and reported as invalid XML.
                var origCdaDocumentData = razveljavitevIzdajeZdravila.DispensationCdaDocumentData.FromBase64String();
                if (string.IsNullOrWhiteSpace(origCdaDocumentData))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podan originalen CDA dokument izdaje.");
                }
                origCdaDocumentData = origCdaDocumentData.Replace("\r\n", "\n").Replace("\r", "");

                XmlCreatorSincpBase creator = DocumentFactoryRecepti.CreateCreatorSincp();
                try
                {
                    creator.Init(origCdaDocumentData);
                }
                catch (Exception ex)
                {
                    ex.LogExceptionDetails(Log);
                    throw new SplosnaIzjema("Napačno podan originalen CDA dokument izdaje (XML ni veljaven).");
                }
                // ValidateDispensationCdaDocument runs on the creator loaded with the original CDA
                // and receives the discard request.
                creator.ValidateDispensationCdaDocument(razveljavitevIzdajeZdravila);

                // Pri objavi razveljavitve izdaje mora biti podan paciet.
                if (razveljavitevIzdajeZdravila.Patient == null ||
                    string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.Patient.Ime) || string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.Patient.Priimek) ||
                    razveljavitevIzdajeZdravila.Patient.DatumRojstva == default(DateTime) || razveljavitevIzdajeZdravila.Patient.SiNCPPatientIds == null || 
                    razveljavitevIzdajeZdravila.Patient.SiNCPPatientIds.Length < 1)
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani podatki o pacientu!");
                }

                // Pri objavi razveljavitve izdaje mora obstajati podatki o farmacevtu, ime, priimek in šifra zdravstvenega delavca
                if (razveljavitevIzdajeZdravila.Pharmacist == null || string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.Pharmacist.IdBPI) || string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.Pharmacist.Ime) || string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.Pharmacist.Priimek))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani podatki o farmacevtu!");
                }

                // Pri objavi razveljavitve izdaje mora obstajati podatki o instituciji, naziv institucije in šifra institucije
                if (razveljavitevIzdajeZdravila.Institution == null || string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.Institution.IdBPI) || string.IsNullOrWhiteSpace(razveljavitevIzdajeZdravila.Institution.Naziv))
                {
                    throw new SplosnaIzjema("Napačno ali nepopolno podani podatki o instituciji!");
                }
                var institucija = varnostnaShema.VrniInstitucijo();
                // As with the submit, both the institution and the pharmacist must match the
                // session; the messages reuse the dispensation wording.
                if (institucija != null && razveljavitevIzdajeZdravila.Institution.IdBPI != institucija.IdBPI)
                {
                    throw new SplosnaIzjema($"Izdaja zdravil za drugo organizacijo ({razveljavitevIzdajeZdravila.Institution.IdBPI}) ni dovoljena.", razveljavitevIzdajeZdravila.DocumentHandle.Id);
                }
                string bpiOseba = varnostnaShema.VrniIdBPI();
                if (!string.IsNullOrWhiteSpace(bpiOseba) && razveljavitevIzdajeZdravila.Pharmacist.IdBPI != bpiOseba)
                {
                    throw new SplosnaIzjema($"Izdaja zdravil s strani drugega uporabnika ({razveljavitevIzdajeZdravila.Pharmacist.IdBPI}) ni dovoljena. Zdravila lahko izdaja samo uporabnik z BPI {bpiOseba}.", razveljavitevIzdajeZdravila.DocumentHandle.Id);
                }
            });
        }

        /// <summary>
        /// Preveri veljavnost varnostne seje (po potrebi izvede ponovno prijavo) in pravice uporabnika.
        /// </summary>
        private void SecurityPrecondition(int bufferSeconds = 60, params string[] requiredGrants)
        {
            // A current session is assumed: this certificate is reused for the new login when the
            // token has run out, and a null certificate would fail at RawData.
            X509Certificate2 clientCertificate = varnostnaShema.GetClientCertificate();
            bool authorized = false;

            // When IsSamlTokenValid rejects the token with the given buffer, the certificate, its
            // source and the institution are read before Logout so they can be passed to Login.
            // Login then runs its whole flow again, including user messages and adapter set-up.
            if (!varnostnaShema.IsSamlTokenValid(bufferSeconds))
            {
                Log.Info("Varnostna seja je pretekla. Izvajam ponovno prijavo.");
                string b64EncodedCertPublicKey = Convert.ToBase64String(clientCertificate.RawData);
                S35VirCertifikata virCertifikata = varnostnaShema.VrniVirCertifikata();
                Institucija institucija = varnostnaShema.VrniInstitucijo();

                Odgovor odgovor = Logout();
                if (odgovor.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob odjavi pred ponovno prijavo (pretekla varnostna seja): " + odgovor.GetSporocilo(), odgovor.GetSporociloCode());
                }

                odgovor = Login(b64EncodedCertPublicKey, virCertifikata, institucija);
                // Login reports errors through its status instead of throwing, so a failed
                // re-login is turned into an exception here that keeps its message and code.
                if (odgovor.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob ponovni prijavi (pretekla varnostna seja): " + odgovor.GetSporocilo(), odgovor.GetSporociloCode());
                }
            }

            // Any one of the listed grants is enough, because the loop stops at the first grant
            // IsAuthorized accepts. Example: with grants A and B and only B held, the second check
            // passes; with neither held, the call throws. A null or empty list grants access.
            if (requiredGrants != null && requiredGrants.Length != 0)
            {
                foreach (string grant in requiredGrants)
                {
                    // The check goes through an operations proxy that OperationsFactory builds
                    // over the same security scheme, with no adapters.
                    authorized = OperationsFactory.GetOperationsProxy(varnostnaShema, null, null, null, null, null).IsAuthorized(grant);
                    if (authorized)
                    {
                        break;
                    }
                }
            }
            else
            {
                authorized = true;
            }

            if (!authorized)
            {
                throw new SplosnaIzjema("Nimate pravic za izvajanje želene operacije.");
            }
        }

        /// <summary>
        /// Dopolni manjkajoče podatke izdaje s podatki prijavljenega uporabnika in institucije.
        /// </summary>
        private void PrepareSiNPCEDispensation(SiNCPDispensation izdajaZdravila, Institucija institucija, string uporabnikIdBPI)
        {
            // Fills the handle, pharmacist and institution in place; the caller's later checks
            // decide whether the completed data is acceptable.
            if (izdajaZdravila == null) return;

            izdajaZdravila.DocumentHandle = PrepareDispensationDocumentHandle(izdajaZdravila.DocumentHandle);
            izdajaZdravila.Pharmacist = PrepareDispensationPharmacist(izdajaZdravila.Pharmacist, uporabnikIdBPI);
            izdajaZdravila.Institution = PrepareDispensationInstitution(izdajaZdravila.Institution, institucija);
        }

        /// <summary>
        /// Dopolni manjkajoče podatke razveljavitve izdaje s podatki prijavljenega uporabnika in institucije.
        /// </summary>
        private void PrepareSiNPCEDispensationDiscard(SiNCPDispensationDiscard razveljavitevIzdajeZdravila, Institucija institucija, string uporabnikIdBPI)
        {
            // Applies the same completion to a discard request.
            if (razveljavitevIzdajeZdravila == null) return;

            razveljavitevIzdajeZdravila.DocumentHandle = PrepareDispensationDocumentHandle(razveljavitevIzdajeZdravila.DocumentHandle);
            razveljavitevIzdajeZdravila.Pharmacist = PrepareDispensationPharmacist(razveljavitevIzdajeZdravila.Pharmacist, uporabnikIdBPI);
            razveljavitevIzdajeZdravila.Institution = PrepareDispensationInstitution(razveljavitevIzdajeZdravila.Institution, institucija);
        }

        /// <summary>
        /// Each blank part is replaced on its own. Example: a handle with only Id "1.2^abc" keeps
        /// that id and gets the default home community and repository ids from SincpHelper. A null
        /// handle becomes a new one with all the defaults and an id made of the dispensation
        /// document OID, '^' and a new Guid.
        /// </summary>
        private SiNCPDocumentHandle PrepareDispensationDocumentHandle(SiNCPDocumentHandle documentHandle)
        {
            // manjkajoče vrednosti identifikacije se dopolnijo s privzetimi; validacija v drugi funkciji
            if (documentHandle != null)
            {
                if (String.IsNullOrWhiteSpace(documentHandle.HomeCommunityId)) documentHandle.HomeCommunityId = SincpHelper.slSiHomeCommunityId;
                if (String.IsNullOrWhiteSpace(documentHandle.RepositoryId)) documentHandle.RepositoryId = SincpHelper.slSiRepositoryId;
                if (String.IsNullOrWhiteSpace(documentHandle.Id)) documentHandle.Id = $"{SincpHelper.slSiDispensationDocumentOid}^{Guid.NewGuid()}";
            }
            else
            {
                // identifikacija ni podana, zato se ustvari nova
                documentHandle = new SiNCPDocumentHandle()
                {
                    HomeCommunityId = SincpHelper.slSiHomeCommunityId,
                    RepositoryId = SincpHelper.slSiRepositoryId,
                    Id = $"{SincpHelper.slSiDispensationDocumentOid}^{Guid.NewGuid()}"
                };
            }
            return documentHandle;
        }

        /// <summary>
        /// With a session BPI, a blank pharmacist BPI is filled in, and a missing pharmacist
        /// becomes one holding only that BPI, so its missing names still fail the caller's check.
        /// Without a session BPI the pharmacist is returned as given, null included. A BPI that is
        /// already present is kept even when it differs; the caller compares it with the session
        /// afterwards.
        /// </summary>
        private SiNCPPharmacist PrepareDispensationPharmacist(SiNCPPharmacist pharmacist, string uporabnikIdBPI)
        {
            // manjkajoči BPI farmacevta se dopolni z BPI prijavljenega uporabnika; validacija v drugi funkciji
            if (pharmacist != null && !String.IsNullOrWhiteSpace(uporabnikIdBPI))
            {
                if (string.IsNullOrWhiteSpace(pharmacist.IdBPI))
                {
                    pharmacist.IdBPI = uporabnikIdBPI;
                }
            }
            else if (!String.IsNullOrWhiteSpace(uporabnikIdBPI))
            {
                pharmacist = new SiNCPPharmacist()
                {
                    IdBPI = uporabnikIdBPI
                };
            }

            return pharmacist;
        }

        /// <summary>
        /// Data is copied only when the BPIs match, or when the BPI is blank and takes the session
        /// one; an institution with a different BPI is left untouched for the caller to reject.
        /// Blank fields are filled one by one, and a missing address, post or country is taken over
        /// whole. Without a session institution the value is returned as it is.
        /// </summary>
        private SiNCPInstitution PrepareDispensationInstitution(SiNCPInstitution insitution, Institucija institucija)
        {
            if (insitution != null && institucija != null)
            {
                // podatke dopolnimo le, če gre za prijavljeno institucijo
                bool velja = string.Equals(insitution.IdBPI, institucija.IdBPI);
                // A blank BPI is filled with the session BPI and then counts as matching, so the
                // remaining fields are completed too.
                if (string.IsNullOrWhiteSpace(insitution.IdBPI))
                {
                    insitution.IdBPI = institucija.IdBPI;
                    velja = true;  // prazen BPI je dopolnjen s prijavljeno institucijo
                }
                if (velja)
                {
                    if (string.IsNullOrWhiteSpace(insitution.Naziv))
                    {
                        insitution.Naziv = institucija.Naziv;
                    }
                    if (string.IsNullOrWhiteSpace(insitution.Telefon))
                    {
                        insitution.Telefon = institucija.Telefon;
                    }
                    if (insitution.Naslov != null)
                    {
                        if (string.IsNullOrWhiteSpace(insitution.Naslov.Ulica))
                        {
                            if (!String.IsNullOrWhiteSpace(institucija.Naslov?.Ulica))
                            {
                                insitution.Naslov.Ulica = institucija.Naslov.Ulica;
                            }
                        }
                        if (string.IsNullOrWhiteSpace(insitution.Naslov.HisnaStevilka))
                        {
                            if (!String.IsNullOrWhiteSpace(institucija.Naslov?.HisnaStevilka))
                            {
                                insitution.Naslov.HisnaStevilka = institucija.Naslov.HisnaStevilka;
                            }
                        }
                        // A region of 0 counts as unset and takes the session value, provided the
                        // session has an address.
                        if (insitution.Naslov.Regija == 0 && institucija.Naslov != null)
                        {
                            insitution.Naslov.Regija = institucija.Naslov.Regija;
                        }

                        // Within an existing post, the code and the name are filled separately,
                        // and only from non-blank session values; the country below follows the
                        // same rule.
                        if (insitution.Naslov.Posta != null)
                        {
                            if (string.IsNullOrWhiteSpace(insitution.Naslov.Posta.Sifra))
                            {
                                if (!String.IsNullOrWhiteSpace(institucija.Naslov?.Posta?.Sifra))
                                {
                                    insitution.Naslov.Posta.Sifra = institucija.Naslov.Posta.Sifra;
                                }
                            }
                            if (string.IsNullOrWhiteSpace(insitution.Naslov.Posta.Naziv))
                            {
                                if (!String.IsNullOrWhiteSpace(institucija.Naslov?.Posta?.Naziv))
                                {
                                    insitution.Naslov.Posta.Naziv = institucija.Naslov.Posta.Naziv;
                                }
                            }
                        }
                        else if (institucija.Naslov?.Posta != null)
                        {
                            // A missing post is taken from the session institution through a
                            // Serialize/Deserialize round trip rather than by assigning the
                            // session object.
                            Posta pooblascena = SerializationHelper.Deserialize<Posta>(SerializationHelper.Serialize(institucija.Naslov.Posta));
                            insitution.Naslov.Posta = pooblascena;
                        }

                        if (insitution.Naslov.Drzava != null)
                        {
                            if (string.IsNullOrWhiteSpace(insitution.Naslov.Drzava.Sifra))
                            {
                                if (!String.IsNullOrWhiteSpace(institucija.Naslov?.Drzava?.Sifra))
                                {
                                    insitution.Naslov.Drzava.Sifra = institucija.Naslov.Drzava.Sifra;
                                }
                            }
                            if (string.IsNullOrWhiteSpace(insitution.Naslov.Drzava.Naziv))
                            {
                                if (!String.IsNullOrWhiteSpace(institucija.Naslov?.Drzava?.Naziv))
                                {
                                    insitution.Naslov.Drzava.Naziv = institucija.Naslov.Drzava.Naziv;
                                }
                            }
                        }
                        else if (institucija.Naslov?.Drzava != null)
                        {
                            Drzava drzava = SerializationHelper.Deserialize<Drzava>(SerializationHelper.Serialize(institucija.Naslov.Drzava));
                            insitution.Naslov.Drzava = drzava;
                        }
                    }
                    else if (institucija.Naslov != null)
                    {
                        // Without an address, the whole session address is taken through the same
                        // serialization round trip.
                        Naslov naslov = SerializationHelper.Deserialize<Naslov>(SerializationHelper.Serialize(institucija.Naslov));
                        insitution.Naslov = naslov;
                    }
                }
            }
            else if (institucija != null)
            {
                // With no institution in the request, the session institution is serialized, the
                // root element named after its runtime type is renamed to SiNCPInstitution, and
                // the XML is deserialized as that type, so fields with matching names carry over.
                // Example: a root element Institucija becomes SiNCPInstitution.
                insitution = SerializationHelper.Deserialize<SiNCPInstitution>(SerializationHelper.ReplaceRootElementName(SerializationHelper.Serialize(institucija), institucija.GetType().Name, typeof(SiNCPInstitution).Name));
            }
            return insitution;
        }

        #endregion
    }
}
