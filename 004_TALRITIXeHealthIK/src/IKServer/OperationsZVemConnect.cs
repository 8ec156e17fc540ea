/*
 * Exposes zVem Connect operations over WCF. A JWT-based security scheme handles login, session
 * state and token checks, while an adapter makes the zVem Connect calls. The adapter's string
 * responses are parsed and mapped into response objects. Login authenticates against the scheme,
 * optionally with a certificate read from the smart card, and then gives the scheme's cookie
 * container to the adapter so later adapter calls run in that session. Each patient operation runs
 * through Execution.ExecuteAndHandleErrors with a check that first calls SecurityPrecondition,
 * which logs in again with the stored identity and refresh token when the JWT is within a buffer
 * of expiring.
 */
namespace TALRITIX.eHealth.IK.IKServer
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Helpers;
    using DigSig.PinCaching;
    using Konfiguracija;
    using Model;
    using Model.Enum;
    using Model.EHealthBase;
    using Model.External.Messages.ZVemConnect;
    using Model.Izjeme;
    using Model.ZVemConnect;
    using Newtonsoft.Json;
    using System.Security.Cryptography.X509Certificates;
    using VarnostnaShema;

    /// <summary>
    /// InstanceContextMode.Single makes WCF serve every call and every client from this one
    /// instance, so the scheme and adapter fields, and the login session held behind them, are
    /// shared by all callers.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class OperationsZVemConnect : IOperationsZVemConnect
    {
        private static readonly log4net.ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly bool testMode;
        /// <summary>
        /// Holds the login session: Login, Logout, every accessor below and SecurityPrecondition
        /// all read or change state through this object.
        /// </summary>
        private readonly IVarnostnaShemaJwt varnostnaShema;
        /// <summary>
        /// Performs the zVem Connect calls; Login hands it the scheme's cookie container, and its
        /// SecurityTokenHeader supplies the JWT returned by ZagotoviJwtZeton and the refresh token
        /// reused by RefreshAuthentication.
        /// </summary>
        private readonly IZVemConnectService zvemConnectServiceAdapter;

        public OperationsZVemConnect(bool testMode, IZVemConnectService zvemConnectServiceAdapter, IVarnostnaShemaJwt varnostnaShemaJwt)
        {
            this.testMode = testMode; 
            this.zvemConnectServiceAdapter = zvemConnectServiceAdapter;            
            this.varnostnaShema = varnostnaShemaJwt;
        }

        /// <summary>
        /// Same wiring as the first constructor but with test mode off; note the two constructors
        /// take the scheme and adapter in opposite order.
        /// </summary>
        public OperationsZVemConnect(IVarnostnaShemaJwt varnostnaShemaJwt,
                                     IZVemConnectService zvemConnectServiceAdapter)
        {
            this.testMode = false;
            this.zvemConnectServiceAdapter = zvemConnectServiceAdapter;            
            this.varnostnaShema = varnostnaShemaJwt;
        }

        /// <summary>
        /// The RegistrirajPKPotrdilo flags read during Login come from IKConfig.Konfiguracija,
        /// which this call fills from the given configuration text.
        /// </summary>
        public void Configure(string configuration)
        {
            IKConfig.Configure(configuration);
        }

        /// <summary>
        /// Starts a fresh session with no refresh token; only RefreshAuthentication passes one, to
        /// renew an expiring session.
        /// </summary>
        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija, ZdravstveniDelavec zdravstveniDelavec)
        {
            return Login(b64EncodedCertPublicKey, virCertifikata, institucija, zdravstveniDelavec, refreshToken: null);
        }

        /// <summary>
        /// When the certificate source points at the smart card, the passed public key is replaced
        /// by the card certificate's raw data before authenticating. A true result from
        /// Authenticate means success, and only then is the adapter wired to the session. The
        /// result callback turns a false result into a SplosnaIzjema.
        /// </summary>
        private Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija, ZdravstveniDelavec zdravstveniDelavec, string refreshToken)
        {
            // Only the log text differs between the two branches: the non-card case logs the given
            // Base64 key and prints N/A for a missing institution or user, the card case logs the
            // certificate source.
            if (!PinCachingUtils.GetCertificateFromPK(virCertifikata))
            {
                Log.Info($"Izvajam prijavo na VS za ustanovo '{institucija?.ToString() ?? "N/A"}' in uporabnika '{zdravstveniDelavec?.ToString() ?? "N/A"}' z uporabo podanega certifikata: {b64EncodedCertPublicKey}");
            }
            else
            {
                Log.Info($"Izvajam prijavo na VS za ustanovo '{institucija?.ToString()}' in uporabnika '{zdravstveniDelavec?.ToString()}' z uporabo {virCertifikata} certifikata na PK.");
            }

            return Execution.ExecuteAndHandleErrors(() =>
            {
                bool listenerStarted = false;
                X509Certificate2 clientCert = null;
                try
                {
                    if (PinCachingUtils.GetCertificateFromPK(virCertifikata))
                    {
                        // Repeats the same source check as the log line above; when the source is
                        // not the smart card, clientCert stays null and Authenticate receives only
                        // the Base64 key.
                        clientCert = DigSig.CryptoApi.BaseSmartCardCryptoProvider.GetCertificate(virCertifikata);
                        if (clientCert != null)
                        {
                            // The Base64 of the certificate's full DER bytes overwrites the
                            // caller's value, so the scheme always authenticates with the card
                            // certificate in this branch.
                            b64EncodedCertPublicKey = Convert.ToBase64String(clientCert.RawData);

                            //za delovanje avtentikacije na PU klientu
                            if (IKConfig.Konfiguracija.RegistrirajPKPotrdiloSpecified && IKConfig.Konfiguracija.RegistrirajPKPotrdilo)
                            {
                                try
                                {
                                    // Installation runs only when the configuration flag is both
                                    // specified and true; any failure is logged and swallowed so
                                    // that the login itself still goes ahead.
                                    DigSigHelper.InstallCertificate(clientCert);
                                }
                                catch (Exception first)
                                {
                                    //neuspeh registracije PK certifrikata
                                    Log.Error("Error installing PK certificate to user store", first);
                                }
                            }
                        }
                    }

                    try
                    {
                        System.Security.SecureString p = null;
                        
                        if (p != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(clientCert, p);
                            PinCachingUtils.IsPinSet(p);
                        }
                        
                        // Authenticates for the ZVemConnect application; refreshToken is null for
                        // a normal login and carries the old session's token when called from
                        // RefreshAuthentication.
                        listenerStarted = this.varnostnaShema.Authenticate(b64EncodedCertPublicKey, clientCert, virCertifikata, institucija, zdravstveniDelavec, Model.Application.ZVemConnect, 1, refreshToken); 
                        if (listenerStarted)
                        {
                            // The returned certificate is not used here; the call only touches the
                            // scheme after a successful authentication.
                            this.varnostnaShema.GetClientCertificate();
                            if (this.zvemConnectServiceAdapter != null)
                            {
                                // Passing the scheme's cookie container lets the adapter's later
                                // requests carry the same session cookies; with no adapter the
                                // login still succeeds.
                                this.zvemConnectServiceAdapter.InitConnection(null, this.varnostnaShema.GetCookieContainer());
                            }                            
                        }

                        return listenerStarted;
                    }
                    catch (SplosnaIzjema)
                    {
                        throw;
                    }
                }
                finally
                {
                    // The certificate is disposed only when authentication did not succeed,
                    // including when an exception escapes; after success it is left undisposed
                    // because it was handed to Authenticate.
                    if (!listenerStarted)
                    {
                        DigSigHelper.DisposeCertificate(clientCert);
                    }
                }
            }, (result, odg) =>
            {
                // Converts a false authentication result into a SplosnaIzjema, so a refused login
                // is reported as an error rather than as a plain false.
                if (!(bool)result)
                {
                    throw new SplosnaIzjema("Avtentikacija na varnostno shemo ni uspela.");
                }
            }, () =>
            {
            });
        }

        /// <summary>
        /// Reports OK whenever the scheme's Logout returns without throwing; RefreshAuthentication
        /// checks this Status before logging in again.
        /// </summary>
        public Odgovor Logout()
        {
            Log.Info("Odjavljam se iz VS.");
            varnostnaShema.Logout();
            return new Odgovor
            {
                Status = S11StatusOperacije.OK
            };
        }

        /// <summary>
        /// This and the following accessors read straight from the scheme and return an empty value
        /// when no scheme was supplied: null for objects and lists, string.Empty for strings.
        /// </summary>
        public Institucija VrniInstitucijo()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.VrniInstitucijo();
            }

            return null;
        }

        public ZdravstveniDelavec VrniUporabnika()
        {
            if (this.varnostnaShema != null)
            {
                return varnostnaShema.VrniUporabnika();
            }

            return null;
        }

        public string VrniIdBPI() {
            if (this.varnostnaShema != null) {
                return varnostnaShema.VrniIdBPI();
            }
            return string.Empty;
        }


        public string VrniId() {
            if (this.varnostnaShema != null) {
                return varnostnaShema.VrniId();
            }
            return string.Empty;
        }

        public string VrniNaziv() {
            if (this.varnostnaShema != null) {
                return varnostnaShema.VrniNaziv();
            }
            return string.Empty;
        }

        public List<string> VrniVloge() {
            if (this.varnostnaShema != null) {
                return varnostnaShema.GetUserRoles();
            }
            return null;
        }

        /// <summary>
        /// Without a scheme, WindowsStore is returned as the certificate source.
        /// </summary>
        [OperationContract]
        public S35VirCertifikata VrniVirCertifikata()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.VrniVirCertifikata();
            }
            return S35VirCertifikata.WindowsStore;
        }

        public string GetClientCertificatePublicKey()
        {
            if (varnostnaShema != null)
            {
                return varnostnaShema.B64EncodedClientCert;
            }

            return null;
        }

        /// <summary>
        /// DateTime.MinValue serves as the "no date" value here and in
        /// GetRefreshTokenExpirationDate; ZagotoviJwtZeton maps it to a null expiration.
        /// </summary>
        public DateTime GetTokenExpirationDate()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.GetTokenExpirationDate();
            }

            return DateTime.MinValue;
        }

        public DateTime GetRefreshTokenExpirationDate()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.GetRefreshTokenExpirationDate();
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Unlike the accessors above, this calls the scheme without a null check.
        /// </summary>
        public bool IsAuthorized(string permission)
        {
            return this.varnostnaShema.IsAuthorized(permission);
        }

        /// <summary>
        /// Returns the current login status and JWT. varnostnaRezervaSekunde is the buffer passed
        /// to SecurityPrecondition, so a token expiring within that many seconds triggers a
        /// re-login before the status is read. Errors are returned in the response, not thrown.
        /// </summary>
        public VrniStatusPrijaveJwtZetonOdgovor ZagotoviJwtZeton(int varnostnaRezervaSekunde)
        {
            try
            {
                // May log out and log in again, so every value read below reflects the renewed
                // session.
                SecurityPrecondition(varnostnaRezervaSekunde);

                // To verify that certificate is still available for access
                var clientCert = this.varnostnaShema.GetClientCertificate();

                // To check expiration of security sessions.
                this.varnostnaShema.GetUserRoles();

                // JePrijavljen is true exactly when the scheme still returns a client certificate;
                // Jwt is null when there is no adapter or no token header.
                VrniStatusPrijaveJwtZetonOdgovor odg = new VrniStatusPrijaveJwtZetonOdgovor
                {
                    Status = S11StatusOperacije.OK,
                    JePrijavljen = clientCert != null,
                    IdBPI = this.varnostnaShema.VrniIdBPI(),
                    Id = this.varnostnaShema.VrniId(),
                    Name = this.varnostnaShema.VrniNaziv(),
                    B64EncodedClientCert = this.varnostnaShema.B64EncodedClientCert,
                    VirCertifikata = this.varnostnaShema.VrniVirCertifikata(),
                    Jwt = this.zvemConnectServiceAdapter?.SecurityTokenHeader?.Token,
                };

                {
                    var temp = this.varnostnaShema.GetTokenExpirationDate();
                    // A MinValue expiration becomes a null NullableDateTime; any other date is
                    // wrapped, for example a token expiring in 10 minutes is returned with that
                    // date as Vrednost.
                    odg.JwtTokenExpiration = temp == DateTime.MinValue ? (NullableDateTime)null : new NullableDateTime { Vrednost = temp };
                }

                {
                    var temp = this.varnostnaShema.GetRefreshTokenExpirationDate();
                    odg.JwtRefreshTokenExpiration = temp == DateTime.MinValue ? (NullableDateTime)null : new NullableDateTime { Vrednost = temp };
                }

                return odg;
            }
            catch (SplosnaIzjema sizjema)
            {
                Log.Error("Napaka!", sizjema);
                // Only the code "UserNotLoggedIn" maps to Neavtoriziran, any other SplosnaIzjema
                // code maps to Napaka, and the code and message are copied into a single message.
                S11StatusOperacije stat = sizjema.Code == "UserNotLoggedIn" ? S11StatusOperacije.Neavtoriziran : S11StatusOperacije.Napaka;
                return new VrniStatusPrijaveJwtZetonOdgovor
                {
                    Status = stat,
                    SeznamSporocil = new[] { new Sporocilo { Status = stat, Sifra = sizjema.Code, Opis = sizjema.Message } },
                    JePrijavljen = false
                };
            }
            catch (Exception zex)
            {
                Log.Error("Napaka!", zex);
                // Any other exception gives Napaka with the exception message but no Sifra code.
                return new VrniStatusPrijaveJwtZetonOdgovor
                {
                    Status = S11StatusOperacije.Napaka,
                    SeznamSporocil = new[] { new Sporocilo { Status = S11StatusOperacije.Napaka, Opis = zex.Message } },
                };
            }
        }

        /// <summary>
        /// Logs and then always throws, so this method never returns an Odgovor.
        /// </summary>
        public Odgovor Ping()
        {
            Log.Info("zVem Connect ping");
            throw new SplosnaIzjema("zVem Connect API nima ping metode!");
        }

        public Odgovor PingIKServer()
        {
            Log.Info("IKServer ping");
            // The result is the file version of the executing assembly, returned as the Opis of a
            // single OK message; no precondition check is passed.
            return Execution.ExecuteAndHandleErrors(() => System.Diagnostics.FileVersionInfo
                .GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion,
                (returnObj, odg) => {
                    odg.SeznamSporocil = new Sporocilo[]
                    {
                        new Sporocilo
                        {
                            Status = S11StatusOperacije.OK,
                            Opis = (string)returnObj,
                        },                        
                    };
                }, null);
        }

        /// <summary>
        /// The adapter returns the approved OKZ data as a string, which is parsed and mapped into
        /// PodatkiOkz; the check rejects a null, empty or whitespace patient id after the security
        /// precondition.
        /// </summary>
        public ZVemConnectVrniPotrjenOkzOdgovor VrniPotrjenOkz(string pacientZzzsId)
        {
            return Execution.ExecuteAndHandleErrors(
                () => zvemConnectServiceAdapter.GetMedicationOkzApproved(pacientZzzsId),
                 (returnObj, odg) =>
                 {
                     // The cast assumes the adapter call returned a string, as all zVem Connect
                     // calls in this class do.
                     var serviceResponse = ZVemConnectHelper.ParseZVemConnectServiceResponseGetMedicationOkzApproved((string) returnObj);
                     odg.PodatkiOkz = ZVemConnectHelper.MapZVemConnectServiceResponseGetMedicationOkzApproved(serviceResponse);
                 },
                 () =>
                 {
                     SecurityPrecondition();
                     if (string.IsNullOrWhiteSpace(pacientZzzsId))
                     {
                         throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                     }
                 });
        }

        public ZVemConnectKontaktniPodatkiOdgovor VrniVseKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta,
            S71ZVemConnectKontaktniPodatkiStatus kontaktniPodatkiStatus)
        {
            Log.Info("Entering method...");
            // The enum values are logged with GetValue, but the adapter receives their GetXmlValue
            // form.
            Log.Debug(new { pacientZzzsId, kontaktniPodatkiVrsta = kontaktniPodatkiVrsta.GetValue(), kontaktniPodatkiStatus = kontaktniPodatkiStatus.GetValue() });
            // Type and status filters are both sent to the adapter; the response is parsed with
            // the shared patient-contacts parser, like every other contact operation here.
            return Execution.ExecuteAndHandleErrors(
                () => zvemConnectServiceAdapter.GetAllPatientContacts(pacientZzzsId, kontaktniPodatkiVrsta.GetXmlValue(), kontaktniPodatkiStatus.GetXmlValue()),
                (returnObj, odg) =>
                {
                    var serviceResponse = ZVemConnectHelper.ParseZVemConnectServiceResponseGetPatientContacts((string) returnObj);
                    odg.KontaktniPodatki = ZVemConnectHelper.MapZVemConnectServiceResponseGetPatientContacts(serviceResponse);
                },
                () =>
                {
                    SecurityPrecondition();
                    if (string.IsNullOrWhiteSpace(pacientZzzsId))
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                    }
                });
        }

        public ZVemConnectKontaktniPodatkiOdgovor VrniAktivneKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta)
        {
            Log.Info("Entering method...");
            Log.Debug(new { pacientZzzsId, kontaktniPodatkiVrsta = kontaktniPodatkiVrsta.GetValue() });
            // Same flow as VrniVseKontaktnePodatkeZaPacienta but with only the type filter and the
            // active-contacts call.
            return Execution.ExecuteAndHandleErrors(
                () => zvemConnectServiceAdapter.GetActivePatientContacts(pacientZzzsId, kontaktniPodatkiVrsta.GetXmlValue()),
                (returnObj, odg) =>
                {
                    var serviceResponse = ZVemConnectHelper.ParseZVemConnectServiceResponseGetPatientContacts((string) returnObj);
                    odg.KontaktniPodatki = ZVemConnectHelper.MapZVemConnectServiceResponseGetPatientContacts(serviceResponse);
                },
                () =>
                {
                    SecurityPrecondition();
                    if (string.IsNullOrWhiteSpace(pacientZzzsId))
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki!");
                    }
                });
        }

        public ZVemConnectKontaktniPodatkiOdgovor DodajKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaDodajanje kontaktnaTockaDodajanje)
        {
            Log.Info("Entering method...");
            Log.Debug(new { pacientZzzsId, kontaktnaTockaDodajanje });
            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    // The model object is mapped to the service's request type and serialized with
                    // Newtonsoft.Json; the adapter receives that JSON text together with the
                    // patient id.
                    var serviceRequest = ZVemConnectHelper.MapKontaktnaTockaDodajanje(kontaktnaTockaDodajanje);
                    var serviceRequestJson = JsonConvert.SerializeObject(serviceRequest);
                    return zvemConnectServiceAdapter.AddPatientContact(pacientZzzsId, serviceRequestJson);
                },
                (returnObj, odg) =>
                {
                    // Add, update and block or delete all parse their reply with the same
                    // contact-list parser and mapper as the read operations, so each returns
                    // KontaktniPodatki in the same shape.
                    var serviceResponse = ZVemConnectHelper.ParseZVemConnectServiceResponseGetPatientContacts((string) returnObj);
                    odg.KontaktniPodatki = ZVemConnectHelper.MapZVemConnectServiceResponseGetPatientContacts(serviceResponse);
                },
                () =>
                {
                    // Both the patient id and the contact payload are required; each missing value
                    // has its own error message naming what is absent.
                    SecurityPrecondition();
                    if (string.IsNullOrWhiteSpace(pacientZzzsId))
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki (manjka pacientova ZZZS številka)!");
                    }
                    if (kontaktnaTockaDodajanje == null)
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki (manjkajo podatki za dodajanje kontaktne točke)!");
                    }

                });
        }

        public ZVemConnectKontaktniPodatkiOdgovor SpremeniKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaUrejanje kontaktnaTockaUrejanje)
        {
            Log.Info("Entering method...");
            Log.Debug(new { pacientZzzsId, kontaktnaTockaUrejanje });
            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    // Same request building as DodajKontaktnoTockoZaPacienta, using the edit
                    // mapping and the adapter's update call.
                    var serviceRequest = ZVemConnectHelper.MapKontaktnaTockaUrejanje(kontaktnaTockaUrejanje);
                    var serviceRequestJson = JsonConvert.SerializeObject(serviceRequest);
                    return zvemConnectServiceAdapter.UpdatePatientContact(pacientZzzsId, serviceRequestJson);
                },
                (returnObj, odg) =>
                {
                    var serviceResponse = ZVemConnectHelper.ParseZVemConnectServiceResponseGetPatientContacts((string) returnObj);
                    odg.KontaktniPodatki = ZVemConnectHelper.MapZVemConnectServiceResponseGetPatientContacts(serviceResponse);
                },
                () =>
                {
                    SecurityPrecondition();
                    if (string.IsNullOrWhiteSpace(pacientZzzsId))
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki (manjka pacientova ZZZS številka)!");
                    }
                    if (kontaktnaTockaUrejanje == null)
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki (manjkajo podatki za urejanje kontaktne točke)!");
                    }

                });
        }

        public ZVemConnectKontaktniPodatkiOdgovor BlokirajAliIzbrisiKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaBlokiranjeBrisanje kontaktnaTockaBlokiranjeBrisanje)
        {
            Log.Info("Entering method...");
            Log.Debug(new { pacientZzzsId, kontaktnaTockaBlokiranjeBrisanje });
            return Execution.ExecuteAndHandleErrors(
                () =>
                {
                    // A single request type covers both blocking and deleting; the mapped JSON
                    // goes to the adapter's DeletePatientContact call.
                    var serviceRequest = ZVemConnectHelper.MapKontaktnaTockaBlokiranjeBrisanje(kontaktnaTockaBlokiranjeBrisanje);
                    var serviceRequestJson = JsonConvert.SerializeObject(serviceRequest);
                    return zvemConnectServiceAdapter.DeletePatientContact(pacientZzzsId, serviceRequestJson);
                },
                (returnObj, odg) =>
                {
                    var serviceResponse = ZVemConnectHelper.ParseZVemConnectServiceResponseGetPatientContacts((string) returnObj);
                    odg.KontaktniPodatki = ZVemConnectHelper.MapZVemConnectServiceResponseGetPatientContacts(serviceResponse);
                },
                () =>
                {
                    SecurityPrecondition();
                    if (string.IsNullOrWhiteSpace(pacientZzzsId))
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki (manjka pacientova ZZZS številka)!");
                    }
                    if (kontaktnaTockaBlokiranjeBrisanje == null)
                    {
                        throw new SplosnaIzjema("Napačno ali nepopolno podani vhodni podatki (manjkajo podatki za brisanje kontaktne točke)!");
                    }

                });
        }

        /// <summary>
        /// Renews an expiring session by logging out and logging in again as the same user.
        /// </summary>
        private void RefreshAuthentication() {
            // Certificate, source, institution, user and refresh token are all read before Logout,
            // so the new login uses the identity of the session that is ending.
            string b64EncodedCertPublicKey = Convert.ToBase64String(this.varnostnaShema.GetClientCertificate().RawData);
            S35VirCertifikata virCertifikata = this.varnostnaShema.VrniVirCertifikata();
            Institucija institucija = this.varnostnaShema.VrniInstitucijo();
            ZdravstveniDelavec zdravstveniDelavec = this.varnostnaShema.VrniUporabnika();
            var refreshToken = this.zvemConnectServiceAdapter?.SecurityTokenHeader?.RefreshToken;

            // A non-OK logout or login is rethrown as a SplosnaIzjema that carries the original
            // message and code, so the calling operation fails instead of continuing on a dead
            // session.
            var odg = Logout();
            if (odg.Status != S11StatusOperacije.OK) {
                throw new SplosnaIzjema("Napaka ob odjavi pred ponovno prijavo (pretekla varnostna seja): " + odg.GetSporocilo(), odg.GetSporociloCode());
            }

            // Goes through the private Login so the saved refresh token reaches Authenticate.
            odg = Login(b64EncodedCertPublicKey, virCertifikata, institucija, zdravstveniDelavec, refreshToken);
            if (odg.Status != S11StatusOperacije.OK) {
                throw new SplosnaIzjema("Napaka ob ponovni prijavi (pretekla varnostna seja): " + odg.GetSporocilo(), odg.GetSporociloCode());
            }
        }

        /// <summary>
        /// Runs before every patient operation and ZagotoviJwtZeton. The default buffer is 30
        /// seconds, so a token with 20 seconds left counts as invalid and triggers
        /// RefreshAuthentication. Every call in this class passes no grants.
        /// </summary>
        private void SecurityPrecondition(int bufferSeconds = 30, params string[] requiredGrants)
        {
            // The returned certificate is not used; the call is made on the scheme before the
            // token check.
            this.varnostnaShema.GetClientCertificate();
            bool grantFound = false;

            if (!this.varnostnaShema.IsJwtTokenValid(bufferSeconds))
            {
                Log.Info("Varnostna seja je pretekla. Izvajam ponovno prijavo.");
                this.RefreshAuthentication();
            }

            // preverimo dovoljenja
            if (requiredGrants == null || requiredGrants.Length == 0)
            {
                // With no required grants, the permission check passes, which is the path taken by
                // every call in this class.
                grantFound = true;
            }
            else
            {
                foreach (var rg in requiredGrants)
                {
                    // Grants are alternatives: the loop stops at the first one the operations
                    // proxy authorizes, so one match is enough.
                    grantFound = OperationsFactory.GetOperationsProxy(this.varnostnaShema, null).IsAuthorized(rg);
                    if (grantFound)
                        break;
                }
            }

            // Reached only when grants were listed and none of them was authorized.
            if (!grantFound)
            {
                throw new SplosnaIzjema("Nimate pravic za izvajanje želene operacije.");
            }
        }

    }
}
