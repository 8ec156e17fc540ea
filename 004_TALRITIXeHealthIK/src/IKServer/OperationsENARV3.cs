/*
 * Exposes login, security-session, referral-signing, referral-visualization and free-slot
 * operations as a single-instance WCF service by delegating to an injected security scheme
 * (varnostnaShema) and a COS V3 web-service adapter. Login reads the certificate, clears pending
 * user messages, authenticates, then hands the scheme's cookie container to the adapter so later
 * adapter calls share that session. Each adapter-backed operation runs SecurityPrecondition first,
 * which logs out and back in with the same certificate and institution when the SAML token is near
 * expiry. Both injected objects are held for the service's lifetime and shared by every call, so
 * each call works on the one current login.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using System.Linq;
using System.Xml.Xsl;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

using log4net;

using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.DigSig;
using TALRITIX.eHealth.IK.DigSig.PinCaching;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.VarnostnaShema;
using TALRITIX.eHealth.IK.Konfiguracija;

using TALRITIX.eHealth.IK.Model.External.Messages.V3;

namespace TALRITIX.eHealth.IK.IKServer
{
    /// <summary>
    /// Wrapper for DRUGI external services e-narocanje V3.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class OperationsENARV3 : IOperationsENARv3
    {
        #region Class members
        /// <summary>
        /// Logger bound to the declaring type, shared by all instances.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set only by the constructors; the two-argument constructor sets it to false.
        /// </summary>
        private readonly bool testMode;
        /// <summary>
        /// Security scheme holding the current login. The accessors from VrniInstitucijo to
        /// HasInstitutionAuthorization tolerate null, but most other members call it directly.
        /// </summary>
        private readonly IVarnostnaShema varnostnaShema;
        /// <summary>
        /// COS V3 adapter. Login gives it the scheme's cookie container, ZagotoviSamlZeton reads
        /// its SAML token, and SetReturnSignature writes its header flag.
        /// </summary>
        private readonly ICOSWebServiceV3 cosServiceAdapterV3;
        #endregion

        #region Constructors

        /// <summary>
        /// Same as the two-argument constructor, except the test-mode flag is taken from the
        /// caller.
        /// </summary>
        public OperationsENARV3(bool testMode, ICOSWebServiceV3 cosServiceAdapterV3, IVarnostnaShema varnostnaShema)
        {
            this.testMode = testMode;
            this.cosServiceAdapterV3 = cosServiceAdapterV3;
            this.varnostnaShema = varnostnaShema;
        }

        public OperationsENARV3(IVarnostnaShema varnostnaShema, ICOSWebServiceV3 cosServiceAdapterV3)
        {
            this.testMode = false;
            this.cosServiceAdapterV3 = cosServiceAdapterV3;
            this.varnostnaShema = varnostnaShema;
        }

        #endregion

        #region IOperationsENAR v2/v3 implementation

        #region Technical member

        /// <summary>
        /// Loads the configuration string into IKConfig, whose Konfiguracija settings Login and
        /// GetVSAddress read later.
        /// </summary>
        public void Configure(string configuration)
        {
            IKConfig.Configure(configuration);
        }
        #endregion

        #region Varnostna shema methods

        /// <summary>
        /// Each accessor from here to HasInstitutionAuthorization forwards to the security scheme.
        /// With no scheme injected it returns a fallback instead: null, an empty string, false,
        /// WindowsStore or DateTime.MinValue.
        /// </summary>
        public Institucija VrniInstitucijo()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.VrniInstitucijo();
            }

            return null;
        }
        public String VrniIdBPI()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.VrniIdBPI();
            }

            return String.Empty;
        }

        public String VrniId()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.VrniId();
            }

            return String.Empty;
        }

        public String VrniNaziv()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.VrniNaziv();
            }

            return String.Empty;
        }

        public Boolean IsFarmacevt()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.IsFarmacevt();
            }

            return false;
        }

        public Boolean IsSestraAdministrator()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.IsSestraAdministrator();
            }

            return false;
        }

        public List<String> VrniVloge()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.GetUserRoles();
            }

            return null;
        }

        [OperationContract]
        public S35VirCertifikata VrniVirCertifikata()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.VrniVirCertifikata();
            }

            return S35VirCertifikata.WindowsStore;
        }

        public String GetClientCertificatePublicKey()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.B64EncodedClientCert;
            }

            return null;
        }

        /// <summary>
        /// DateTime.MinValue is the "no expiry known" value; ZagotoviSamlZeton turns it into a null
        /// validity.
        /// </summary>
        public DateTime GetTokenExpirationDate()
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.GetTokenExpirationDate();
            }
            return DateTime.MinValue;
        }

        public bool HasInstitutionAuthorization(string idBPI)
        {
            if (this.varnostnaShema != null)
            {
                return this.varnostnaShema.HasInstitutionAuthorization(idBPI);
            }

            return false;
        }

        /// <summary>
        /// Has no null guard, so it needs a security scheme to have been injected.
        /// </summary>
        public bool IsAuthorized(string permission)
        {
            return this.varnostnaShema.IsAuthorized(permission);
        }

        /// <summary>
        /// Reports login state without renewing the token. JePrijavljen is true exactly when the
        /// scheme returns a client certificate.
        /// </summary>
        [OperationContract]
        public VrniStatusPrijaveOdgovor VrniStatusPrijave()
        {
            try
            {
                var certificate = this.varnostnaShema.GetClientCertificate();
                var roles = this.varnostnaShema.GetUserRoles();

                return new VrniStatusPrijaveOdgovor
                {
                    Status = S11StatusOperacije.OK,
                    JePrijavljen = certificate != null,
                    IdBPI = this.varnostnaShema.VrniIdBPI(),
                    Id = this.varnostnaShema.VrniId(),
                    Name = this.varnostnaShema.VrniNaziv(),
                    B64EncodedClientCert = this.varnostnaShema.B64EncodedClientCert,
                    VirCertifikata = this.varnostnaShema.VrniVirCertifikata(),
                    IsFarmacevt = this.varnostnaShema.IsFarmacevt(),
                    IsSestraAdministrator = this.varnostnaShema.IsSestraAdministrator()
                };
            }
            catch (SplosnaIzjema ex)
            {
                Log.Error("Napaka!", ex);

                // A UserNotLoggedIn code is a normal answer here: status OK with JePrijavljen
                // false. Any other SplosnaIzjema code gives Napaka.
                return new VrniStatusPrijaveOdgovor
                {
                    Status = ex.Code == "UserNotLoggedIn" ? S11StatusOperacije.OK : S11StatusOperacije.Napaka,
                    JePrijavljen = false
                };
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);

                // Unexpected exceptions return only Napaka, leaving the other response fields at
                // their defaults.
                return new VrniStatusPrijaveOdgovor { Status = S11StatusOperacije.Napaka };
            }
        }

        /// <summary>
        /// Makes sure the SAML token stays valid for at least varnostnaRezervaSekunde seconds,
        /// logging in again if needed, and then returns the login state together with the token
        /// itself.
        /// </summary>
        [OperationContract]
        public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
        {
            try
            {
                // No grants are passed, so this only renews the session when the token expires
                // within the buffer. For example, with 300 and a token valid for 120 more seconds,
                // it logs out and in again.
                SecurityPrecondition(varnostnaRezervaSekunde);
                var certificate = this.varnostnaShema.GetClientCertificate();
                var roles = this.varnostnaShema.GetUserRoles();
                // Read after SecurityPrecondition, so it reflects the token of any re-login that
                // just happened.
                DateTime samlTokenExpiration = this.varnostnaShema.GetTokenExpirationDate();

                // The token bytes from the adapter's header are decoded as UTF-8, and a MinValue
                // expiry is sent as a null SamlZetonVeljavnost.
                return new VrniStatusPrijaveSamlZetonOdgovor
                {
                    Status = S11StatusOperacije.OK,
                    JePrijavljen = certificate != null,
                    IdBPI = this.varnostnaShema.VrniIdBPI(),
                    Id = this.varnostnaShema.VrniId(),
                    Name = this.varnostnaShema.VrniNaziv(),
                    B64EncodedClientCert = this.varnostnaShema.B64EncodedClientCert,
                    VirCertifikata = this.varnostnaShema.VrniVirCertifikata(),
                    IsFarmacevt = this.varnostnaShema.IsFarmacevt(),
                    IsSestraAdministrator = this.varnostnaShema.IsSestraAdministrator(),
                    SamlZetonVeljavnost = samlTokenExpiration == DateTime.MinValue ? null : new NullableDateTime() { Vrednost = samlTokenExpiration },
                    SamlZeton = Encoding.UTF8.GetString(this.cosServiceAdapterV3.SecurityTokenHeader.Token),
                };
            }
            catch (SplosnaIzjema ex)
            {
                Log.Error("Napaka!", ex);

                // Unlike VrniStatusPrijave, a missing login here becomes ZavrnjenaOperacija,
                // because no token can be supplied. The code and message are returned in
                // SeznamSporocil.
                S11StatusOperacije status = ex.Code == "UserNotLoggedIn" ? S11StatusOperacije.ZavrnjenaOperacija : S11StatusOperacije.Napaka;
                return new VrniStatusPrijaveSamlZetonOdgovor
                {
                    Status = status,
                    SeznamSporocil = new Sporocilo[] { new Sporocilo { Status = status, Sifra = ex.Code, Opis = ex.Message } },
                    JePrijavljen = false
                };
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);

                return new VrniStatusPrijaveSamlZetonOdgovor { Status = S11StatusOperacije.Napaka };
            }
        }

        /// <summary>
        /// Logs in to the security scheme for the given institution. The certificate comes either
        /// from the passed Base64 string or, when the source reads from a smart card, from the card
        /// itself.
        /// </summary>
        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
        {
            // The log line depends on whether the certificate source is read from the card: either
            // the passed key string is logged, or only the source name.
            if (!PinCachingUtils.GetCertificateFromPK(virCertifikata))
            {
                Log.Info("Izvajam prijavo na VS z uporabo podanega certifikata: " + b64EncodedCertPublicKey);
            }
            else
            {
                Log.Info(String.Format("Izvajam prijavo na VS z uporabo {0} certifikata na PK.", virCertifikata));
            }

            // Runs the login delegate, then a result handler that turns a false result into
            // SplosnaIzjema. The last delegate rejects a null institution or one with an empty
            // IdBPI.
            return Execution.ExecuteAndHandleErrors<Odgovor>(
                () =>
                {
                    bool authenticated = false;
                    X509Certificate2 pkCertificate = null;
                    try
                    {
                        // For card sources, the card certificate's raw data replaces whatever key
                        // string the caller passed. If the card returns no certificate, the passed
                        // string is kept and pkCertificate stays null.
                        if (PinCachingUtils.GetCertificateFromPK(virCertifikata))
                        {
                            pkCertificate = DigSig.CryptoApi.BaseSmartCardCryptoProvider.GetCertificate(virCertifikata);
                            if (pkCertificate != null)
                            {
                                b64EncodedCertPublicKey = Convert.ToBase64String(pkCertificate.RawData);
                                // Installation happens only when RegistrirajPKPotrdilo is both
                                // specified and true.
                                if (IKConfig.Konfiguracija.RegistrirajPKPotrdiloSpecified && IKConfig.Konfiguracija.RegistrirajPKPotrdilo)
                                {
                                    try
                                    {
                                        DigSigHelper.InstallCertificate(pkCertificate);
                                    }
                                    catch (Exception ex) // ignore errors if install unsuccessful
                                    {
                                        // A failed install is only logged and login continues.
                                        Log.Error("Error installing PK certificate to user store", ex);
                                    }
                                }
                            }
                        }
                        // Every pending user message must be processed before Authenticate is
                        // reached. Otherwise login stops with code UserMessagesNotHandled.
                        if (!HandleUserMessages(b64EncodedCertPublicKey, pkCertificate))
                        {
                            throw new SplosnaIzjema("Pred nadaljevanjem je potrebno potrditi vsa sporočila.", "UserMessagesNotHandled");
                        }
                        try
                        {
                            SecureString pkPin = null;
                            if (pkPin != null)
                            {
                                PinCachingUtils.SetPrivateKeyPin(pkCertificate, pkPin);
                                PinCachingUtils.IsPinSet(pkPin);
                            }
                            authenticated = this.varnostnaShema.Authenticate(b64EncodedCertPublicKey, pkCertificate, virCertifikata, institucija, Application.ENarocanje);
                            if (authenticated)
                            {
                                // do not remove!! -> updates session id in cosServiceAdapter
                                this.varnostnaShema.GetClientCertificate();
                                // update cookie in cosServiceAdapter
                                if (this.cosServiceAdapterV3 != null)
                                {
                                    this.cosServiceAdapterV3.InitConnection(cookieContainer: this.varnostnaShema.GetCookieContainer());
                                }
                            }
                            return authenticated;
                        }
                        catch (SplosnaIzjema ex)
                        {
                            // When the user lacks authorization for the institution, a
                            // role-application URL is built: user type FARMACEVT for pharmacists,
                            // ZDRAVNIK otherwise. The URL travels in a VlogaIzjema with code
                            // AddNewRole.
                            if (ex.Code == "InstitutionNotAuthorized")
                            {
                                var vrniUrl = VrniUrlZaOddajoVloge(varnostnaShema.VrniIdBPI(), institucija.IdBPI, null, null, null, !this.varnostnaShema.IsFarmacevt());
                                if (vrniUrl.Status == S11StatusOperacije.OK)
                                {
                                    throw new VlogaIzjema(String.Format("Za organizacijo BPI = '{0}' niste pooblaščeni. Če ste medtem že oddali vlogo na Varnostni shemi, počakajte na njeno odobritev in nato ponovite prijavo v sistem eNaročanje.", institucija.IdBPI), "AddNewRole", vrniUrl.Url);
                                }
                                else
                                { // default
                                    // Bare throw rethrows the original exception with its stack
                                    // intact.
                                    throw;
                                }
                            }
                            else
                            { // default
                                throw;
                            }
                        }
                    }
                    finally
                    {
                        // The card certificate is disposed only when login failed. After success
                        // it stays alive, since it was handed to Authenticate.
                        if (!authenticated)
                        {
                            DigSigHelper.DisposeCertificate(pkCertificate);
                        }
                    }
                },
                (result, odg) =>
                {
                    //biv. serverSuccessHandler (metoda ni podpisniške oblike)
                    if (!(bool)result)
                        throw new SplosnaIzjema("Avtentikacija na varnostno shemo ni uspela.");
                },
                () =>
                {
                    //biv. pre-conditions (metoda ni podpisniške oblike)
                    if (institucija == null || String.IsNullOrEmpty(institucija.IdBPI))
                    {
                        throw new SplosnaIzjema("Organizacija, za katero se prijavljate, ni podana.");
                    }
                });
        }

        /// <summary>
        /// Returns whether all user messages for the certificate ended up processed, and true when
        /// the scheme returns no message list. A message that throws is logged and marked
        /// non-processed, and the loop moves on. Example: with three messages where the second
        /// throws, the result is false and Login fails. Processed messages that require a signature
        /// are submitted signed.
        /// </summary>
        private bool HandleUserMessages(string b64EncodedCertPublicKey, X509Certificate2 pkCertificate)
        {
            try
            {
                // Exceptions from fetching the messages are not caught here. They pass to Login
                // after the finally block has run.
                var messages = this.varnostnaShema.GetUserMessages(b64EncodedCertPublicKey, Application.ENarocanje);
                if (messages != null)
                {
                    foreach (var message in messages)
                    {
                        try
                        {
                            message.Process(b64EncodedCertPublicKey, pkCertificate, Application.ENarocanje);
                            if (message.Processed && message.RequireSignature)
                            {
                                this.varnostnaShema.SubmitSignedMessage(b64EncodedCertPublicKey, message);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error(String.Format("Error processing user message {0}", message.Id), ex);
                            message.SetNonProcessed();
                        }
                    }
                    return messages.All(message => message.Processed);
                }
            }
            finally
            {
                // Runs on every exit path, including exceptions, so the message connections opened
                // for this certificate are closed.
                this.varnostnaShema.CloseUserMessagesConnections(b64EncodedCertPublicKey);
            }
            return true;
        }

        /// <summary>
        /// Reports OK once the scheme's Logout returns. Exceptions from it propagate to the caller.
        /// </summary>
        public Odgovor Logout()
        {
            Log.Info("Odjavljam se iz VS.");
            this.varnostnaShema.Logout();

            return new Odgovor
            {
                Status = S11StatusOperacije.OK,
            };
        }

        #region VsAddNewRole

        /// <summary>
        /// Builds the security-scheme URL for applying for rights, appending each non-empty value
        /// unchanged as a pre-fill parameter. Example: zdravnik true, institucijaBPI "123" and all
        /// others empty give ...prosnjaDodelPrav?predefinedUserType=ZDRAVNIK&amp;preOrgBPI=123.
        /// Login passes null for email, telephone and EMSO.
        /// </summary>
        private VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso, bool zdravnik)
        {
            var returnUrl = String.Format("https://{0}/VS.webVloga/prosnjaDodelPrav?predefinedUserType={1}", GetVSAddress(), zdravnik ? "ZDRAVNIK" : "FARMACEVT");
            if (!String.IsNullOrEmpty(zdravstveniDelavecBPI))
            {
                returnUrl += "&preBPI=" + zdravstveniDelavecBPI;
            }
            if (!String.IsNullOrEmpty(institucijaBPI))
            {
                returnUrl += "&preOrgBPI=" + institucijaBPI;
            }
            if (!String.IsNullOrEmpty(email))
            {
                returnUrl += "&preEmail=" + email;
            }
            if (!String.IsNullOrEmpty(tel))
            {
                returnUrl += "&preTel=" + tel;
            }
            if (!String.IsNullOrEmpty(emso))
            {
                returnUrl += "&preEMSO=" + emso;
            }
            return new VrniUrlZaOddajoVlogeOdgovor
            {
                Status = S11StatusOperacije.OK,
                Url = returnUrl
            };
        }

        /// <summary>
        /// Picks the security-scheme host for the configured environment. It uses
        /// UrlVarnostnaShema, or the SAML URL when that is empty, lower-cases it, and returns the
        /// first production, then test, then development entry it contains.
        /// </summary>
        private static string GetVSAddress()
        {
            // get configuration url
            string configurationUrl = !String.IsNullOrEmpty(IKConfig.Konfiguracija.UrlVarnostnaShema) ? IKConfig.Konfiguracija.UrlVarnostnaShema : IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlSaml;
            if (configurationUrl != null)
            {
                // The configured URL is lower-cased but the list entries are not, so an entry
                // matches only if it is written in lower case.
                var matchingVs = VarnostnaShema.VarnostnaShema.ProductionUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (matchingVs != null)
                {
                    return matchingVs;
                }
                matchingVs = VarnostnaShema.VarnostnaShema.TestUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (matchingVs != null)
                {
                    return matchingVs;
                }
                matchingVs = VarnostnaShema.VarnostnaShema.DevelopmentUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (matchingVs != null)
                {
                    return matchingVs;
                }
            }
            // Falls back to the first production entry when nothing is configured or nothing
            // matches.
            return VarnostnaShema.VarnostnaShema.ProductionUrls[0];
        }

        #endregion
        #endregion

        #region Napotnica methods

        /// <summary>
        /// Signs a referral or work-order OpenEHR document with the logged-in user's signature
        /// certificate. It checks the document's unique identifier first, signs with XAdES,
        /// verifies the signature against the same text, and returns the signature XML together
        /// with the unchanged document.
        /// </summary>
        public PodpisOdgovor PodpisNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip)
        {
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(
                () =>
                {
                    var virCertifikata = this.varnostnaShema.VrniVirCertifikata();
                    var signatureCertificate = this.varnostnaShema.GetClientCertificate();
                    var cert = DigSigHelper.GetSignatureCert(signatureCertificate);

                    try
                    {
                        var isPinCachingUsed = false;
                        // A cached PIN for this certificate source, when present, is set on the
                        // certificate's private key before the using block disposes it. The
                        // isPinCachingUsed flag records this for the Sign call.
                        using (var pkPin = PinCachingUtils.GetCachedCertificatePin(virCertifikata, cert))
                        {
                            if (pkPin != null)
                            {
                                PinCachingUtils.SetPrivateKeyPin(cert, pkPin);
                                isPinCachingUsed = true;
                            }
                        }

                        // Fails early with the certificate's subject name when no private key is
                        // reachable, before any XML is parsed.
                        if (!DigSigHelper.HasPrivateKey(cert, true))
                        {
                            throw new ENarocanjeIzjema("Za digitalno potrdilo " + cert.SubjectName.Name + " nimate privatnega ključa.");
                        }

                        var rsaKey = (RSACryptoServiceProvider)cert.PrivateKey;

                        string dokumentXML = napotniDokumentOpenEhrString;
                        XmlDocument tmpDokXml = new XmlDocument();
                        // Parsing only serves the readiness check below. Malformed XML throws
                        // here, before anything is signed.
                        tmpDokXml.LoadXml(dokumentXML);

                        XmlNamespaceManager tmpDokNs = new XmlNamespaceManager(tmpDokXml.NameTable);
                        tmpDokNs.AddNamespace("oe", "http://schemas.openehr.org/v1");
                        tmpDokNs.AddNamespace("r", "http://schemas.oceanehr.com/templates");

                        //Preverimo ali je dokument polnjen.
                        XmlNode nodeUniqueID;
                        // Napotitev documents keep their identifier under
                        // referral_unique_identifier/value/value. Every other type is read as a
                        // Request_for_service with RequestUniqueIdentifier/value/id.
                        if(napotniDokumentTip == S51NapotniDokumentTip.Napotitev)
                        {
                            nodeUniqueID = tmpDokXml.SelectSingleNode("r:Referral_document/r:context/r:Specific_details/r:referral_unique_identifier/r:value/oe:value", tmpDokNs);
                        }
                        else
                        {
                            nodeUniqueID = tmpDokXml.SelectSingleNode("r:Request_for_service/r:context/r:Service_request_details/r:RequestUniqueIdentifier/r:value/oe:id", tmpDokNs);
                        }

                        // A missing or whitespace-only identifier means the document has not been
                        // filled in yet, so signing is refused.
                        if (nodeUniqueID == null || string.IsNullOrWhiteSpace(nodeUniqueID.InnerText))
                        {
                            throw new SplosnaIzjema("Napotni dokument ni pripravljen za podpis.");
                        }

                        // The original string's UTF-8 bytes are signed, not the parsed document.
                        // The document's EnolicniId is passed alongside the "Signature" name.
                        XmlDocument tmpDok3PodpisXml = XadesHelper.Sign(Encoding.UTF8.GetBytes(dokumentXML), "Signature", ihIdentifikacija.EnolicniId, cert, null, !isPinCachingUsed, true);

                        #region preverjanje podpisa
                        tmpDokNs = new XmlNamespaceManager(tmpDokXml.NameTable);
                        tmpDokNs.AddNamespace("dsig", SignedXml.XmlDsigNamespaceUrl);

                        // The signature is checked against the same string that was signed, and a
                        // mismatch aborts with SplosnaIzjema.
                        if (!SignatureVerification.VerifyXmlSignature(tmpDok3PodpisXml.DocumentElement, cert, null, dokumentXML))
                        {
                            throw new SplosnaIzjema("Preverjanje podpisa je bilo neuspešno.");
                        }
                        #endregion

                        // Key is the signature element and Value is the document string exactly as
                        // received; the result handler copies them into Podpis (as OuterXml) and
                        // Dokument.
                        return new KeyValuePair<XmlElement, string>(tmpDok3PodpisXml.DocumentElement, dokumentXML);
                    }
                    finally
                    {
                        // Runs on success and failure alike, so the signature certificate is
                        // disposed after every signing attempt.
                        DigSigHelper.DisposeCertificate(cert);
                    }
                },
                (result, odg) =>
                {
                    if (result != null)
                    {
                        odg.Podpis = ((KeyValuePair<XmlElement, string>)result).Key.OuterXml;
                        odg.Dokument = ((KeyValuePair<XmlElement, string>)result).Value;
                    }
                },
                null);
        }

        /// <summary>
        /// Renders a referral document through an embedded XSLT chosen by document type and
        /// operation. The returned string becomes Vizualizacija.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaNapotnegaDokumenta(string napotniDokumentOpenEhrString, Model.Dokumenti.EHealthDocumentBase napotniDokument, S51NapotniDokumentTip napotniDokumentTip, OperacijeNapotnica tipVizualizacije)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VizualizacijaOdgovor>(
                () =>
                {
                    var textReader = new StringReader(napotniDokumentOpenEhrString);
                    var xmlReader = System.Xml.XmlReader.Create(textReader);
                    var stringWriter = new StringBuilder();
                    var xmlWriter = System.Xml.XmlWriter.Create(stringWriter);

                    var xslt = new System.Xml.Xsl.XslCompiledTransform();
                    var xsltSettings = new System.Xml.Xsl.XsltSettings();

                    // Napotitev uses the V3 referral transforms. Any other defined document type
                    // uses the V1 work-order transforms, and an undefined enum value or unknown
                    // operation throws.
                    switch (napotniDokumentTip)
                    {
                        case S51NapotniDokumentTip.Napotitev:
                            switch (tipVizualizacije)
                            {
                                case OperacijeNapotnica.Oddaja:
                                    xslt.Load(typeof(Transform.NapotnicaV3));
                                    break;
                                case OperacijeNapotnica.Popravek:
                                    xslt.Load(typeof(Transform.PopravekNapotniceV3));
                                    break;
                                case OperacijeNapotnica.Razveljavitev:
                                    xslt.Load(typeof(Transform.RazveljavitevNapotniceV3));
                                    break;
                                default:
                                    throw new System.Exception("Neznan tip vizualizacije.");
                            }
                            break;
                        default:
                            if (!Enum.IsDefined(typeof(S51NapotniDokumentTip), napotniDokumentTip))
                            {
                                throw new System.Exception("Neznan tip napotnega dokumenta.");
                            }
                            switch (tipVizualizacije)
                            {
                                case OperacijeNapotnica.Oddaja:
                                    xslt.Load(typeof(Transform.DelovniNalogV1));
                                    break;
                                case OperacijeNapotnica.Popravek:
                                    xslt.Load(typeof(Transform.PopravekDelovnegaNalogaV1));
                                    break;
                                case OperacijeNapotnica.Razveljavitev:
                                    xslt.Load(typeof(Transform.RazveljavitevDelovnegaNalogaV1));
                                    break;
                                default:
                                    throw new System.Exception("Neznan tip vizualizacije.");
                            }
                            break;
                    }

                    var xsltArgs = new System.Xml.Xsl.XsltArgumentList();
                    // The stylesheets reach the passed document model through this extension
                    // object under the urn:XsltHelperExtensionObj namespace.
                    xsltArgs.AddExtensionObject("urn:XsltHelperExtensionObj", new Transform.XsltHelper(napotniDokument));

                    xslt.Transform(xmlReader, xsltArgs, xmlWriter);
                    // Closing the writer flushes buffered output into the StringBuilder. Without
                    // it, ToString could return an incomplete result.
                    xmlWriter.Close();
                    textReader.Close();


                    return stringWriter.ToString();
                },
                (result, odg) =>
                {
                    //biv. serverSuccessHandler (metoda ni podpisniške oblike)
                    if (result != null)
                    {
                        odg.Vizualizacija = (string)result;
                    }
                },
                null);
        }
        #endregion

        #region Security config

        /// <summary>
        /// Sets the ReturnSignature flag on the adapter's security token header, which later
        /// adapter calls carry. A COS adapter must be present.
        /// </summary>
        public void SetReturnSignature(bool vrniPodpis)
        {
            cosServiceAdapterV3.SecurityTokenHeader.ReturnSignature = vrniPodpis;
        }
        #endregion

        #region Security Precondition

        /// <summary>
        /// Ensures the session before an operation. If the SAML token is not valid for
        /// bufferSeconds more seconds (60 by default), it logs out and logs in again with the same
        /// certificate, source and institution. It then requires at least one of requiredGrants, or
        /// none when the list is empty.
        /// </summary>
        void SecurityPrecondition(int bufferSeconds = 60, params string[] requiredGrants)
        {
            // Fetched before the validity check because its raw data is the key string used for
            // the re-login.
            var certificate = this.varnostnaShema.GetClientCertificate();
            bool valid = false;
            if (!this.varnostnaShema.IsSamlTokenValid(bufferSeconds))
            {
                Log.Info("Varnostna seja je pretekla. Izvajam ponovno prijavo.");
                string b64EncodedCertPublicKey = Convert.ToBase64String(certificate.RawData);
                // Source and institution are read before Logout so Login can reuse them; a failed
                // logout or login becomes SplosnaIzjema carrying that response's message and code.
                var virCertifikata = this.varnostnaShema.VrniVirCertifikata();
                var institucija = this.varnostnaShema.VrniInstitucijo();
                var logoutRes = Logout();
                if (logoutRes.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob odjavi pred ponovno prijavo (pretekla varnostna seja): " + logoutRes.GetSporocilo(), logoutRes.GetSporociloCode());
                }
                var loginRes = Login(b64EncodedCertPublicKey, virCertifikata, institucija);
                if (loginRes.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob ponovni prijavi (pretekla varnostna seja): " + loginRes.GetSporocilo(), loginRes.GetSporociloCode());
                }
            }
            if (requiredGrants != null && requiredGrants.Length > 0)
            {
                // Grants are alternatives, and the first authorized one ends the loop. Example:
                // with {"A","B"}, if A is denied and B allowed, the operation proceeds.
                foreach (string s in requiredGrants)
                {
                    valid = this.varnostnaShema.IsAuthorized(s);
                    if (valid)
                    {
                        break;
                    }
                }
            }
            else
            {
                valid = true;
            }
            if (!valid)
            {
                throw new SplosnaIzjema("Nimate pravic za izvajanje želene operacije.");
            }
        }

        #endregion

        #region Prosti termini VRIS
        /// <summary>
        /// Queries free block slots for a service code, region and urgency through the COS V3
        /// adapter. Before the call, SecurityPrecondition renews an expiring session; it requires
        /// no grants.
        /// </summary>
        public VrniProsteBlokTermineV3Odgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniProsteBlokTermineV3Odgovor>(
                //biv. serverProcessHandler
                () =>
                {
                    return this.cosServiceAdapterV3.GetFreeSlotForProcedureCOS(RequestCreator.Version, RequestCreator.CreateGetFreeSlotForProcedureV3Message(regija, sifraStoritve, stopnjaNujnosti));
                },
                (result, odg) =>
                {
                    if (result != null)
                    {
                        // preverjanje uspešnosti VRIS - uspešnost klica VRIS storitve
                        var getFreeSlotsForProcedureResponse = SerializationHelper.Deserialize<GetFreeSlotsForProcedureResponseCOS>(result.ToString());
                        // The response's SuccessStatus XML enum text is parsed as an
                        // integer-valued SuccessStatusCode. Text that does not parse becomes
                        // Unknown.
                        SuccessStatusCode successStatus = ExtensionMethods.EnumTryParseByIntegerStringValue(getFreeSlotsForProcedureResponse.SuccessStatus.GetXmlEnumAttribute(), SuccessStatusCode.Unknown);

                        // Anything other than Success, Unknown included, throws ENarocanjeV3Izjema
                        // with the COS error list parsed into messages.
                        if (successStatus != SuccessStatusCode.Success)
                        {
                            throw new ENarocanjeV3Izjema("VrniProsteBlokTermine NAPAKA!", ExceptionHelper.ParseCosV3Errors(getFreeSlotsForProcedureResponse.ErrorList));
                        }

                        // The slots are parsed from the same response string, and only after the
                        // status check passed.
                        odg.ProstiTermini = RequestCreator.ParseFreeSlotForProcedureV3Response(result.ToString());
                    }
                },
                () =>
                {
                    //biv. pre-conditions (metoda ni podpisniške oblike)
                    SecurityPrecondition();
                }
            );
        }
        #endregion
        #endregion
    }
}
