/*
 * Exposes the eNarocanje operations as one WCF service object that sits between the client and two
 * back ends: the varnostnaShema session and the COS adapter. Login authenticates a certificate
 * against varnostnaShema, either the one passed in or one read locally, depending on
 * virCertifikata. It first handles any pending user messages, then binds cosServiceAdapter to the
 * session's cookie container. Most other operations build a request from their arguments, the
 * IKConfig settings and the session institution's IdBPI, and send it serialized through
 * cosServiceAdapter. They deserialize the reply and turn IsSuccessful == false into
 * ENarocanjeIzjema. Operations that pass SecurityPrecondition log out and back in when
 * varnostnaShema reports the SAML token as not valid, so Login must have succeeded once before any
 * call that reads the institution.
 */
using TALRITIX.eHealth.IK.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using TALRITIX.eHealth.IK.DigSig;
using TALRITIX.eHealth.IK.Model.Enum;
using System.Security.Cryptography.X509Certificates;
using TALRITIX.eHealth.IK.DigSig.CryptoApi;
using System.Text;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.VarnostnaShema;
using log4net;
using System.Reflection;
using System.Security;
using TALRITIX.eHealth.IK.DigSig.PinCaching;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Helpers;
using System.Xml.Xsl;
using System.IO;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using Napotnica = TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti.Napotnica;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Documents.Readers.eNarocanje;
using TALRITIX.eHealth.IK.Transform;
using TALRITIX.eHealth.IK.Model.External.Messages;
using TALRITIX.eHealth.IK.Services;
using WCFServiceAPIEPS;
using System.Security.Cryptography;
using System.Diagnostics;

namespace TALRITIX.eHealth.IK.IKServer
{
    /// <summary>
    /// InstanceContextMode.Single makes WCF route every call, from every client, to this one
    /// instance. The three instance fields and the session held by varnostnaShema are therefore
    /// shared by all callers, and a Login or SetReturnSignature done by one call stays in effect
    /// for all later calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class OperationsENAR : IOperationsENAR
    {
        /// <summary>
        /// A single static logger named after the declaring type is shared by all calls on the
        /// instance.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Only VrniNapotnico reads this flag. When it is true, VrniNapotnico skips parsing the
        /// referral and the security precondition, and returns only the raw document text, placed
        /// in Napotnica.Id.
        /// </summary>
        private readonly bool testMode;
        /// <summary>
        /// This holds the logged-in session: client certificate, institution, BPI, roles and SAML
        /// token. Nearly every operation calls VrniInstitucijo().IdBPI on it, so those operations
        /// only work after a successful Login.
        /// </summary>
        private readonly IVarnostnaShema varnostnaShema;
        /// <summary>
        /// This is the transport to COS that every request goes through. Login calls InitConnection
        /// on it only when it is not null, while the other operations use it without a null check.
        /// </summary>
        private readonly ICOSWebService cosServiceAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationsENAR" /> class.
        /// </summary>
        /// <param name="testMode">if set to <c>true</c> [test mode].</param>
        /// <param name="cosServiceAdapter">The cos service adapter.</param>
        /// <param name="varnostnaShema">The varnostna shema.</param>
        public OperationsENAR(bool testMode, ICOSWebService cosServiceAdapter, IVarnostnaShema varnostnaShema)
        {
            // With this constructor the caller chooses testMode, which changes only how
            // VrniNapotnico builds its answer.
            this.testMode = testMode;
            this.cosServiceAdapter = cosServiceAdapter;
            this.varnostnaShema = varnostnaShema;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationsENAR" /> class.
        /// </summary>
        /// <param name="varnostnaShema">The varnostna shema.</param>
        /// <param name="cosServiceAdapter">The cos service adapter</param>
        public OperationsENAR(IVarnostnaShema varnostnaShema, ICOSWebService cosServiceAdapter)
        {
            // This constructor always sets testMode to false, so VrniNapotnico parses the document
            // and applies its security precondition.
            testMode = false;
            this.cosServiceAdapter = cosServiceAdapter;
            this.varnostnaShema = varnostnaShema;
        }

        public void Configure(string configuration)
        {
            // IKConfig is static, so this configuration applies to the whole process, not just
            // this instance. Every request builder below reads its ApiKey,
            // HealthcareProviderSpecificIndex and URLs from the values set here.
            IKConfig.Configure(configuration);
        }

        /// <summary>
        /// Prijava v VS.
        /// </summary>
        /// <param name="b64EncodedCertPublicKey">B64 kodiran PK certifikata uporabnika. Lahko je NULL.</param>
        /// <param name="virCertifikata">Tip certifikata za prijavo. Parameter ni obvezen in se uporabi v primeru, da b64EncodedCertPublicKey ni podan in se certifikat pridobiva na tem končiču tipa virCertifikata(SmartCard ali WindowsStore).</param>
        /// <param name="institucija">Osnovni podatki o instituciji.</param>
        /// <returns>Status operacije.</returns>
        public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Model.EHealthBase.Institucija institucija)
        {
            // GetCertificateFromPK decides whether the certificate is read locally from the source
            // named by virCertifikata or taken from the b64 string argument. It is evaluated here
            // only to choose the log message, and again inside the delegate to do the work.
            if (!PinCachingUtils.GetCertificateFromPK(virCertifikata))
            {
                Log.Info("Izvajam prijavo na VS z uporabo podanega certifikata: " + b64EncodedCertPublicKey);
            }
            else
            {
                Log.Info(string.Format("Izvajam prijavo na VS z uporabo {0} certifikata na PK.", virCertifikata));
            }
            // Three delegates are passed in. The first does the login and returns true only when
            // Authenticate succeeds. The second receives that value and throws when it is false.
            // The last rejects a missing institucija or an empty IdBPI. SecurityPrecondition reads
            // the returned Odgovor.Status to detect a failed re-login.
            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                bool success = false;
                X509Certificate2 pkCertificate = null;
                try
                {
                    // In local-certificate mode the certificate's raw DER bytes are base64-encoded
                    // and overwrite b64EncodedCertPublicKey, so any value the caller passed is
                    // replaced. If GetCertificate returns null, the argument stays as given and
                    // pkCertificate stays null for the rest of the login.
                    if (PinCachingUtils.GetCertificateFromPK(virCertifikata))
                    {
                        pkCertificate = BaseSmartCardCryptoProvider.GetCertificate(virCertifikata);
                        if (pkCertificate != null)
                        {
                            b64EncodedCertPublicKey = Convert.ToBase64String(pkCertificate.RawData);
                            // Both the Specified flag and the value must be true, so a setting
                            // that is absent counts as off. A failure to install the certificate
                            // is only logged, and login continues with the certificate already
                            // read.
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

                    // Pending user messages are handled before authentication. If any message is
                    // left unprocessed, login stops with code UserMessagesNotHandled and
                    // Authenticate is never called.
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
                            bool isPinSet = PinCachingUtils.IsPinSet(pkPin);
                        }


                        // Authenticate receives both the base64 text and the certificate object,
                        // which is null when the key came from the argument. It is called with
                        // application ENarocanje and the constant 2, the same pair that
                        // HandleUserMessages passes to GetUserMessages.
                        success = varnostnaShema.Authenticate(b64EncodedCertPublicKey, pkCertificate, virCertifikata, institucija, Model.Application.ENarocanje, 2);
                        if (success)
                        {
                            varnostnaShema.GetClientCertificate();

                            if (cosServiceAdapter != null)
                            {
                                // Passing the session's cookie container lets later COS calls
                                // travel inside the session that Authenticate has just opened.
                                cosServiceAdapter.InitConnection(null, varnostnaShema.GetCookieContainer());
                            }
                        }

                        // success is also read by the finally block below, which decides whether
                        // to dispose the certificate.
                        return success;
                    }
                    catch (SplosnaIzjema ex)
                    {
                        // Only the InstitutionNotAuthorized code gets special handling; every
                        // other SplosnaIzjema is rethrown unchanged. VrniUrlZaOddajoVloge as
                        // written always returns status OK, so this branch always ends in a
                        // VlogaIzjema with code AddNewRole that carries the application URL for
                        // the client.
                        if (ex.Code == "InstitutionNotAuthorized")
                        {
                            // The negation of IsFarmacevt() selects ZDRAVNIK or FARMACEVT as the
                            // predefined user type in the URL. Email, phone and EMSO are passed as
                            // null, so the URL gets only the two BPI parameters.
                            VrniUrlZaOddajoVlogeOdgovor vurl = VrniUrlZaOddajoVloge(varnostnaShema.VrniIdBPI(), institucija.IdBPI, null, null, null, !varnostnaShema.IsFarmacevt());
                            if (vurl.Status == S11StatusOperacije.OK)
                            {
                                throw new VlogaIzjema(string.Format("Za organizacijo BPI = '{0}' niste pooblaščeni. Če ste medtem že oddali vlogo na Varnostni shemi, počakajte na njeno odobritev in nato ponovite prijavo v sistem eNaročanje.", institucija.IdBPI), "AddNewRole", vurl.Url);
                            }
                        }
                        throw;
                    }
                }
                finally
                {
                    // The certificate is disposed only when login did not succeed, including when
                    // an exception was thrown. After a successful login the certificate object is
                    // left as it is.
                    if (!success)
                    {
                        DigSigHelper.DisposeCertificate(pkCertificate);
                    }
                }
            }, (result, odg) =>
            {
                // The work delegate returns a bool, so the cast is exact. A false result becomes a
                // generic exception with a Slovenian message.
                if (!(bool)result) throw new Exception("Avtentikacija na varnostno shemo ni uspela.");
            }, () =>
            {
                // This validation runs as the last delegate. The work delegate reads
                // institucija.IdBPI when building the application URL, so this guard requires
                // institucija and IdBPI to be present.
                if (institucija == null || string.IsNullOrEmpty(institucija.IdBPI))
                {
                    throw new SplosnaIzjema("Organizacija, za katero se prijavljate, ni podana.");
                }
            });
        }

        /// <summary>
        /// Returns true when there is nothing to confirm, or when every message ends up processed.
        /// Each message is processed and, if it needs a signature, submitted. A failure on one
        /// message is logged and marks that message unprocessed, so the remaining messages are
        /// still handled. The session's message connections are closed in every case, including
        /// when GetUserMessages throws.
        /// </summary>
        private bool HandleUserMessages(string b64EncodedCertPublicKey, X509Certificate2 pkCertificate)
        {
            try
            {
                List<VSMessage> messageList = varnostnaShema.GetUserMessages(b64EncodedCertPublicKey, Model.Application.ENarocanje, 2);
                if (messageList != null)
                {
                    foreach (VSMessage message in messageList)
                    {
                        try
                        {
                            message.Process(b64EncodedCertPublicKey, pkCertificate, Model.Application.ENarocanje);
                            // Only messages that Process marked as processed and that require a
                            // signature are sent back through SubmitSignedMessage.
                            if (message.Processed && message.RequireSignature)
                            {
                                varnostnaShema.SubmitSignedMessage(b64EncodedCertPublicKey, message);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Error processing user message {message.Id}", ex);
                            // If Process succeeded but SubmitSignedMessage failed, this resets the
                            // flag, so the message counts as unconfirmed in the check that
                            // follows.
                            message.SetNonProcessed();
                        }
                    }
                    // All() over an empty list returns true, so an empty message list lets login
                    // continue.
                    return messageList.All(message => message.Processed);
                }
            }
            finally
            {
                // This finally block runs on every path, including exceptions, before the return
                // value reaches Login.
                varnostnaShema.CloseUserMessagesConnections(b64EncodedCertPublicKey);
            }
            // This is reached only when GetUserMessages returned null, which is treated as having
            // no messages to handle.
            return true;
        }

        /// <summary>
        /// Odjava uporabnika iz VS.
        /// </summary>
        /// <returns>Status operacije.</returns>
        public Odgovor Logout()
        {
            // Logout is not wrapped in ExecuteAndHandleErrors, so an exception from
            // varnostnaShema.Logout reaches the caller directly. On normal return the status is
            // always OK, which is what SecurityPrecondition checks before logging in again.
            Log.Info("Odjavljam se iz VS.");
            varnostnaShema.Logout();
            return new Odgovor
            {
                Status = S11StatusOperacije.OK
            };
        }

        private VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso, bool zdravnik)
        {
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
        /// Chooses the host for the application link. It takes UrlVarnostnaShema when that is set,
        /// otherwise KonfiguracijaEuez.UrlSaml, lowercases it, and looks for the first production,
        /// then test, then development entry contained in it. If there is no configured URL or no
        /// match, it returns the first production entry.
        /// </summary>
        private static string GetVSAddress()
        {
            var configurationUrl = !string.IsNullOrEmpty(IKConfig.Konfiguracija.UrlVarnostnaShema)
                ? IKConfig.Konfiguracija.UrlVarnostnaShema
                : IKConfig.Konfiguracija.KonfiguracijaEuez?.UrlSaml;
            // configurationUrl is null only when UrlVarnostnaShema is empty and KonfiguracijaEuez
            // or its UrlSaml is null. In that case the lists are skipped entirely.
            if (configurationUrl != null)
            {
                // The check is a substring test against the lowercased URL, so the first list
                // entry that appears anywhere in the address wins. An entry containing uppercase
                // letters can never match.
                var addr = VarnostnaShema.VarnostnaShema.ProductionUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (addr != null)
                {
                    return addr;
                }
                addr = VarnostnaShema.VarnostnaShema.TestUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (addr != null)
                {
                    return addr;
                }
                addr = VarnostnaShema.VarnostnaShema.DevelopmentUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
                if (addr != null)
                {
                    return addr;
                }
            }
            return VarnostnaShema.VarnostnaShema.ProductionUrls[0];
        }

        /// <summary>
        /// Signs a referral XML string with the session's signature certificate, checks the
        /// signature against the same certificate, and returns both the signature element and the
        /// unchanged document. The referral must already carry a unique identifier.
        /// </summary>
        public PodpisOdgovor PodpisNapotnice(string napotnica, Model.Napotnice.IHIdentifikacija ihIdentifikacija)
        {
            return Execution.ExecuteAndHandleErrors<PodpisOdgovor>(() =>
            {
                // The signature certificate is derived from the session's client certificate, so
                // this operation needs a prior Login.
                S35VirCertifikata virCertifikata = varnostnaShema.VrniVirCertifikata();
                X509Certificate2 certifikat = DigSigHelper.GetSignatureCert(varnostnaShema.GetClientCertificate());
                try
                {
                    bool isPinSet = false;
                    // A cached PIN, when there is one, is applied to the certificate's private key
                    // and then disposed by the using block. isPinSet stays false when no PIN is
                    // cached, and its negation is passed to Sign below.
                    using (var pkPin = PinCachingUtils.GetCachedCertificatePin(virCertifikata, certifikat))
                    {
                        if (pkPin != null)
                        {
                            PinCachingUtils.SetPrivateKeyPin(certifikat, pkPin);
                            isPinSet = PinCachingUtils.IsPinSet(pkPin);
                        }
                    }
                    // HasPrivateKey is called with true as its second argument. A certificate
                    // without a usable private key aborts signing with ENarocanjeIzjema naming the
                    // certificate subject.
                    if (!DigSigHelper.HasPrivateKey(certifikat, true))
                    {
                        throw new ENarocanjeIzjema("Za digitalno potrdilo " + certifikat.SubjectName.Name + " nimate privatnega ključa.");
                    }
                    var privatniKljuc = (RSACryptoServiceProvider)certifikat.PrivateKey;

                    var elektronskaNapotnica = napotnica;
                    // Setting XmlResolver to null stops the loader from resolving external DTDs or
                    // entities. The document is parsed here only to read the referral identifier.
                    var doc = new XmlDocument { XmlResolver = null };
                    doc.LoadXml(elektronskaNapotnica);
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                    // Both prefixes are needed by the XPath below. The identifier must sit at
                    // r:Referral_document/r:context/r:Specific_details/r:referral_unique_identifier/r:value/oe:value
                    // under these two namespace URIs, or the referral counts as not ready for
                    // signing.
                    nsmgr.AddNamespace("oe", "http://schemas.openehr.org/v1");
                    nsmgr.AddNamespace("r", "http://schemas.oceanehr.com/templates");
                    var referralId = doc.SelectSingleNode("r:Referral_document/r:context/r:Specific_details/r:referral_unique_identifier/r:value/oe:value", nsmgr);
                    // A missing node and an empty identifier are rejected the same way. This stops
                    // signing of a referral that the service has not yet given an identifier.
                    if (referralId == null || string.IsNullOrEmpty(referralId.InnerText))
                    {
                        throw new SplosnaIzjema("Napotnica ni pripravljena za podpis.");
                    }
                    // Sign gets the UTF-8 bytes of the original string, not the parsed
                    // XmlDocument. It also gets the id "Signature", the EnolicniId from
                    // ihIdentifikacija, and the certificate. ihIdentifikacija must therefore not
                    // be null.
                    var xmlSig = DigSig.XadesHelper.Sign(Encoding.UTF8.GetBytes(elektronskaNapotnica), "Signature", ihIdentifikacija.EnolicniId, certifikat, null, !isPinSet, false);
                    var nsmgr2 = new XmlNamespaceManager(doc.NameTable);
                    nsmgr2.AddNamespace("dsig", "http://www.w3.org/2000/09/xmldsig#");

                    // The new signature is verified against the same certificate and the same
                    // original text before anything is returned. A failed check throws instead of
                    // handing out an unverified signature.
                    if (!SignatureVerification.VerifyXmlSignature(xmlSig.DocumentElement, certifikat, (XmlDocument)null, elektronskaNapotnica))
                    {
                        throw new SplosnaIzjema("Preverjanje podpisa je bilo neuspešno.");
                    }
                    // The pair carries the signature element and the document text to the mapper
                    // delegate, which stores Key.OuterXml as Podpis and Value as Dokument.
                    return new KeyValuePair<XmlElement, string>(xmlSig.DocumentElement, elektronskaNapotnica);
                }
                finally
                {
                    // The certificate is disposed on every path, success included, because the
                    // signature XML has already been produced.
                    DigSigHelper.DisposeCertificate(certifikat);
                }
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    odg.Podpis = ((KeyValuePair<XmlElement, string>)result).Key.OuterXml;
                    odg.Dokument = ((KeyValuePair<XmlElement, string>)result).Value;
                }
            });
        }

        /// <summary>
        /// Looks up free block slots. RequestCreator builds the message for its current Version,
        /// and the same class parses the reply's string form into ProstiTermini. When the adapter
        /// returns null, ProstiTermini is left unset.
        /// </summary>
        public VrniProsteBlokTermineOdgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniProsteBlokTermineOdgovor>(() =>
            {
                return cosServiceAdapter.GetFreeSlotForProcedure(RequestCreator.Version, RequestCreator.CreateGetFreeSlotForProcedureMessage(regija, sifraStoritve, stopnjaNujnosti));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    odg.ProstiTermini = RequestCreator.ParseFreeSlotForProcedureResponse(result.ToString());
                }
            });
        }

        /// <summary>
        /// Requests pre-reserved slots for a procedure. The requester BPI comes from the session,
        /// and the rest of the message comes from the arguments.
        /// </summary>
        public PriklicTerminaOdgovor PriklicTermina(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Model.EHealthBase.Pacient pacient, string diagnoza, string cas, bool? zaNavedenimCasom)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<PriklicTerminaOdgovor>(() =>
            {

                // GetValueOrDefault turns a null zaNavedenimCasom into false. After this point a
                // null argument and an explicit false send the same value.
                var nullableBoolean = new Model.EHealthBase.NullableBoolean
                {
                    Vrednost = zaNavedenimCasom.GetValueOrDefault()
                };

                return cosServiceAdapter.GetPrereservationForProcedure(RequestCreator.Version, RequestCreator.CreateGetPrereservationForProcedureMessage(sifraInstitucije, sifraStoritve, varnostnaShema.VrniIdBPI(), idNapotnice, nujnost, zacetniDatum, pacient, diagnoza, cas, nullableBoolean));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    odg.ProstiTermini = RequestCreator.ParsePrereservationForProcedureResponse(result.ToString());
                }
            });
        }

        /// <summary>
        /// Books a slot. RequestCreator.Version picks the message shape. Version 1 collapses
        /// zahtevaPacienta and medicinskoPogojeno to flags, each true when the value is not zero.
        /// It also leaves out zeliDolocenegaZdravnika and seznanjenOstaliTermini, which only the V2
        /// message carries. Other versions pass the enums through unchanged.
        /// </summary>
        public RezervirajTerminOdgovor RezervirajTermin(Model.Napotnice.ProstiTermin prostiTermin, Model.EHealthBase.Pacient pacient, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, DateTime datumRezervacije, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<RezervirajTerminOdgovor>(() =>
            {

                return cosServiceAdapter.BookReservation(RequestCreator.Version,
                            RequestCreator.Version == 1
                            ? RequestCreator.CreateBookReservationMessage(prostiTermin, pacient, varnostnaShema.VrniIdBPI(), idNapotnice, diagnoza, kontrolniPregled, zahtevaPacienta != 0, medicinskoPogojeno != 0, datumRezervacije, varnostnaShema.VrniInstitucijo().IdBPI)
                            : RequestCreator.CreateBookReservationV2Message(prostiTermin, pacient, varnostnaShema.VrniIdBPI(), idNapotnice, diagnoza, kontrolniPregled, zahtevaPacienta, medicinskoPogojeno, datumRezervacije, varnostnaShema.VrniInstitucijo().IdBPI, zeliDolocenegaZdravnika, seznanjenOstaliTermini));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    // The parser is chosen by the same Version test as the request. Datum,
                    // DatumDolocen and Status are then copied from the slot the caller passed in,
                    // replacing whatever the parser set for those three fields.
                    odg.RezerviranTermin = RequestCreator.Version == 1 ? RequestCreator.ParseBookReservationResponse(result.ToString()) : RequestCreator.ParseBookReservationV2Response(result.ToString());
                    odg.RezerviranTermin.Datum = prostiTermin.Datum;
                    odg.RezerviranTermin.DatumDolocen = prostiTermin.DatumDolocen;
                    odg.RezerviranTermin.Status = prostiTermin.Status;
                }
            });
        }

        /// <summary>
        /// Cancels a reserved slot for the session institution with a reason code and text. The
        /// status parsed from the reply replaces odg.Status, so a reply that parses to an error
        /// status comes back without throwing here.
        /// </summary>
        public Odgovor RazveljaviTermin(Model.Napotnice.RezerviranTermin rezerviranTermin, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {

                return cosServiceAdapter.CancelReservation(RequestCreator.Version,
                    RequestCreator.CreateCancelReservationMessage(rezerviranTermin, varnostnaShema.VrniInstitucijo().IdBPI, razlogSifra, razlogOpis));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    odg.Status = RequestCreator.ParseCancelReservationResponse(result.ToString());
                }
            });
        }

        /// <summary>
        /// Reports that an appointment was created for a referral. Version 1 sends flags built from
        /// the two enums, each true when the value is not zero, and leaves out the last three
        /// arguments. Other versions send the enums and all three extra values.
        /// </summary>
        public Odgovor UstvariObiskNaNapotnici(Model.Napotnice.RezerviranTermin rezerviranTermin, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini, bool? terminPoPotekuZakonskihRokov)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {

                return cosServiceAdapter.AppointmentCreatedForReferral(RequestCreator.Version,
                    RequestCreator.Version == 1
                    ? RequestCreator.CreateAppointmentCreatedForReferralMessage(rezerviranTermin, varnostnaShema.VrniIdBPI(), idNapotnice, diagnoza, kontrolniPregled, zahtevaPacienta != 0, medicinskoPogojeno != 0, varnostnaShema.VrniInstitucijo().IdBPI)
                    : RequestCreator.CreateAppointmentCreatedForReferralV2Message(rezerviranTermin, varnostnaShema.VrniIdBPI(), idNapotnice, diagnoza, kontrolniPregled, zahtevaPacienta, medicinskoPogojeno, varnostnaShema.VrniInstitucijo().IdBPI, zeliDolocenegaZdravnika, seznanjenOstaliTermini, terminPoPotekuZakonskihRokov));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    // The reply is deserialized as the response type that matches the request's
                    // version. In both cases an unsuccessful reply becomes ENarocanjeIzjema
                    // carrying FailureReason and ErrorCode.
                    if (RequestCreator.Version == 1)
                    {
                        AppointmentCreatedForReferralResponse r = SerializationHelper.Deserialize<AppointmentCreatedForReferralResponse>(result.ToString());
                        if (!r.IsSuccessful)
                        {
                            throw new ENarocanjeIzjema(r.FailureReason, null, r.ErrorCode);
                        }
                    }
                    else
                    {
                        AppointmentCreatedForReferralV2Response r = SerializationHelper.Deserialize<AppointmentCreatedForReferralV2Response>(result.ToString());
                        if (!r.IsSuccessful)
                        {
                            throw new ENarocanjeIzjema(r.FailureReason, null, r.ErrorCode);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Builds the reschedule request directly from the slot's IdTermina, the new date and
        /// tipTermina, which is sent as ResponseCode. No institution or API key is added to this
        /// request.
        /// </summary>
        public Odgovor PrestaviTermin(Model.Napotnice.RezerviranTermin rezerviranTermin, DateTime novDatum, string tipTermina)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                var ar = new AppointmentRescheduledRequest
                {
                    AppointmentUniqueIdentifier = rezerviranTermin.IdTermina,
                    NewAppointmentDate = novDatum,
                    ResponseCode = tipTermina
                };

                return cosServiceAdapter.AppointmentRescheduled(RequestCreator.Version, SerializationHelper.Serialize(ar));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    AppointmentRescheduledResponse ar = SerializationHelper.Deserialize<AppointmentRescheduledResponse>(result.ToString());
                    if (!ar.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(ar.FailureReason, null, ar.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Unlike PrestaviTermin, the message here comes from RequestCreator and carries both slots
        /// and the two enums. It goes through the same AppointmentRescheduled adapter method, and
        /// the reply is always read as the V2 response type, whatever the Version.
        /// </summary>
        public Odgovor PrestaviTerminV2(Model.Napotnice.RezerviranTermin rezerviranTermin, Model.Napotnice.RezerviranTermin novRezerviranTermin, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                string odgovor = RequestCreator.CreateAppointmentRescheduledV2Message(rezerviranTermin, novRezerviranTermin, zahtevaPacienta, medicinskoPogojeno);

                return cosServiceAdapter.AppointmentRescheduled(RequestCreator.Version, odgovor);
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    AppointmentRescheduledV2Response ar = SerializationHelper.Deserialize<AppointmentRescheduledV2Response>(result.ToString());
                    if (!ar.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(ar.FailureReason, null, ar.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Cancels the appointment linked to a referral. The reason enum is sent as its XML value,
        /// and the API key and specific index come from configuration.
        /// </summary>
        public Odgovor RazveljaviObiskNaNapotnici(Model.Napotnice.RezerviranTermin rezerviranTermin, string idNapotnice, string razveljavitelj, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                var req = new CancelAppointmentForReferralRequest
                {
                    AppointmentUniqueIdentifier = rezerviranTermin.IdTermina,
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    CancelledBy = razveljavitelj,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    CancellationReasonCode = razlogSifra.GetXmlValue(),
                    CancellationReasonDescription = razlogOpis,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.CancelAppointmentForReferral(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    CancelAppointmentForReferralResponse car = SerializationHelper.Deserialize<CancelAppointmentForReferralResponse>(result.ToString());
                    if (!car.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(car.FailureReason, null, car.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Označi napotnico kot porabljeno.
        /// </summary>
        /// <param name="idNapotnice">Id napotnice.</param>
        /// <param name="izvajalecId">Šifra izvajalca (ambulante) - lahko je prazen string, če nas zanima odgovor, ki vrne možne šifre izvajalca - vloga sestra admin.</param>
        /// <param name="datumIzvedbe">Datum izvedbe storitve.</param>
        /// <param name="sifraStoritve">Šifra storitve.</param>
        /// <param name="datumNaslKontrolnegaPregleda">Datum naslednjega kontrolnega pregleda.</param>
        /// <param name="datumNaslKontrolnegaPregledaDolocen">Flag ali je datum naslednjega kontrolnega dolocen ali ne.</param>
        /// <param name="brezNaslKontrolnegaPregleda">Flag brez naslednjega kontrolnega pregleda.</param>
        /// <param name="zacetekZdravljenja">Flag začetek zdravljenja.</param>
        /// <returns>Status operacije.</returns>
        public NapotnicaPorabljenaOdgovor NapotnicaPorabljena(string idNapotnice, string izvajalecId, DateTime datumIzvedbe, string sifraStoritve, DateTime datumNaslKontrolnegaPregleda, bool datumNaslKontrolnegaPregledaDolocen, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<NapotnicaPorabljenaOdgovor>(() =>
            {
                // ControlNotNeeded and StartTreatment are always marked Specified, so both are
                // sent even when false. The session institution supplies HealthcareProviderIndex.
                var req = new ReferralUsedRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    RealisationDateTime = datumIzvedbe,
                    RealisationDocIdentifier = izvajalecId,
                    MedicalProcedureCode = sifraStoritve,
                    ControlNotNeeded = brezNaslKontrolnegaPregleda,
                    ControlNotNeededSpecified = true,
                    StartTreatment = zacetekZdravljenja,
                    StartTreatmentSpecified = true,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };
                // The earliest control date is sent only when the caller marked it as set.
                // Otherwise datumNaslKontrolnegaPregleda is ignored and the field stays
                // unspecified.
                if (datumNaslKontrolnegaPregledaDolocen)
                {
                    req.EarliestControlDate = datumNaslKontrolnegaPregleda;
                    req.EarliestControlDateSpecified = true;
                }

                return cosServiceAdapter.ReferralUsed(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    ReferralUsedResponse res = SerializationHelper.Deserialize<ReferralUsedResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    // Info entries are mapped only when the list has items. Otherwise
                    // SeznamInfoTerminNapotnica keeps its default, and null identifier lists
                    // inside an entry stay null.
                    if (res.InfoList != null && res.InfoList.Length > 0)
                    {
                        odg.SeznamInfoTerminNapotnica = res.InfoList.Select(info => new Model.Napotnice.InfoTerminNapotnica
                        {
                            Opis = info.Description,
                            SeznamNapotnicaId = info.ReferralUniqueIdentifier?.ToArray(),
                            SeznamTerminId = info.AppointmentUniqueIdentifier?.ToArray()
                        }).ToArray();
                    }
                }
            });
        }

        /// <summary>
        /// Razveljavi oznaka napotnice kot porabljene.
        /// </summary>
        /// <param name="idNapotnice">Id napotnice.</param>
        /// <param name="razveljavitelj">Uporabnik, ki je napotnico razveljavil (uporabnikovo ime).</param>
        /// <returns>Status operacije.</returns>
        public Odgovor RazveljaviPoraboNapotnice(string idNapotnice, string razveljavitelj)
        {
            // Withdraws the used mark from a referral. It sends the referral id and razveljavitelj
            // with the configured API key and index, and only the success flag of the reply is
            // checked.
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                var req = new CancelReferralUsageRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    CancelledBy = razveljavitelj,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.CancelReferralUsage(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    CancelReferralUsageResponse res = SerializationHelper.Deserialize<CancelReferralUsageResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Oznaci sprejem pacienta na napotnico.
        /// </summary>
        /// <param name="idNapotnice">Id napotnice.</param>
        /// <param name="izvajalec">Izvajalec zdravstvene storitve.</param>
        /// <param name="datumSprejema">Datum sprejema.</param>
        /// <returns>Status operacije.</returns>
        public Odgovor SprejemPacientaNaNapotnico(string idNapotnice, Model.Napotnice.Izvajalec izvajalec, DateTime datumSprejema)
        {
            // Records patient admission on a referral. RequestCreator builds the message from the
            // session institution's BPI, the referral id, izvajalec and the admission date.
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                var req = RequestCreator.CreateReferralAdmissionMessage(varnostnaShema.VrniInstitucijo().IdBPI, idNapotnice, izvajalec, datumSprejema);

                return cosServiceAdapter.PatientAdmittedForReferral(RequestCreator.Version, req);
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    ReferralAdmissionResponse res = SerializationHelper.Deserialize<ReferralAdmissionResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Razveljavi se sprejem pacienta na napotnico.
        /// </summary>
        /// <param name="idNapotnice">Id napotnice.</param>
        /// <param name="razveljavitelj">Uporabnik, ki je napotnico razveljavil (uporabnikovo ime).</param>
        /// <returns>Status operacije.</returns>
        public Odgovor RazveljaviSprejemPacientaNaNapotnico(string idNapotnice, string razveljavitelj)
        {
            // Withdraws a recorded admission. The request shape mirrors RazveljaviPoraboNapotnice,
            // but it goes to CancelAdmissionForReferral.
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                var req = new CancelAdmissionRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    CancelledBy = razveljavitelj,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.CancelAdmissionForReferral(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    CancelAdmissionResponse res = SerializationHelper.Deserialize<CancelAdmissionResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                }
            });
        }

        public OddajaPrilogeOdgovor OddajPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
        {
            Log.Info("Entering method...");

            // This check runs before ExecuteAndHandleErrors is entered, so a missing referral id
            // is thrown straight to the caller instead of passing through that wrapper.
            if (string.IsNullOrEmpty(idNapotnice))
            {
                throw new ENarocanjeIzjema("Identifikacija e-napotnice ni podana.");
            }

            return Execution.ExecuteAndHandleErrors<OddajaPrilogeOdgovor>(() =>
            {
                // The attachment bytes travel inside the serialized request together with their
                // metadata codes, title and creation time.
                var req = new CreateReferralAttachmentRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    CreationDateTime = datumNastanka,
                    DocumentTitle = naslov,
                    MetadataClassCode = metadataClassCode,
                    MetadataTypeCode = metadataTypeCode,
                    AttachmentContent = priloga,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.CreateReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    CreateReferralAttachmentResponse res = SerializationHelper.Deserialize<CreateReferralAttachmentResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }

                    // The three XDS handle ids are what PopraviPrilogoNapotnice,
                    // BrisiPrilogoNapotnice and VrniPrilogoNapotnice later take as
                    // ihIdentifikacija to address this attachment.
                    odg.IhIdentifikacija = new Model.Napotnice.IHIdentifikacija
                    {
                        Id = res.XdsDocumentHandleId,
                        EnolicniId = res.XdsDocumentHandleUniqueId,
                        RepozitorijEnolicniId = res.XdsDocumentHandleRepositoryUniqueId
                    };
                }
            });
        }

        /// <summary>
        /// Replaces an existing attachment. Both checks run inside the wrapper, unlike
        /// OddajPrilogoNapotnice, and ihIdentifikacija is checked first.
        /// </summary>
        public OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, Model.Napotnice.IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<OddajaPrilogeOdgovor>(() =>
            {
                if (ihIdentifikacija == null)
                {
                    throw new ENarocanjeIzjema("Identifikacija obstoječe priloge ni podana.");
                }

                if (string.IsNullOrEmpty(idNapotnice))
                {
                    throw new ENarocanjeIzjema("Identifikacija e-napotnice ni podana.");
                }

                // The Old* fields name the attachment being replaced, and the New* fields carry
                // the replacement content and metadata together with the reason text.
                var req = new UpdateReferralAttachmentRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    NewCreationDateTime = datumNastanka,
                    NewDocumentTitle = naslov,
                    NewMetadataClassCode = metadataClassCode,
                    NewMetadataTypeCode = metadataTypeCode,
                    NewAttachmentContent = priloga,
                    OldAttachmentHandleId = ihIdentifikacija.Id,
                    OldAttachmentHandleUniqueId = ihIdentifikacija.EnolicniId,
                    OldAttachmentHandleRepositoryUniqueId = ihIdentifikacija.RepozitorijEnolicniId,
                    Reason = razlogZaSpremembo,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.UpdateReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    UpdateReferralAttachmentResponse res = SerializationHelper.Deserialize<UpdateReferralAttachmentResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }

                    // The response carries the handle the service returned for the updated
                    // attachment, not the ihIdentifikacija passed in.
                    odg.IhIdentifikacija = new Model.Napotnice.IHIdentifikacija
                    {
                        Id = res.XdsDocumentHandleId,
                        EnolicniId = res.XdsDocumentHandleUniqueId,
                        RepozitorijEnolicniId = res.XdsDocumentHandleRepositoryUniqueId
                    };
                }
            });
        }

        /// <summary>
        /// Deletes an attachment addressed by its three handle ids under a referral, with a reason
        /// text. Both identifiers are required before any request is built.
        /// </summary>
        public Odgovor BrisiPrilogoNapotnice(string idNapotnice, Model.Napotnice.IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                if (ihIdentifikacija == null)
                {
                    throw new ENarocanjeIzjema("Identifikacija priloge ni podana.");
                }

                if (string.IsNullOrEmpty(idNapotnice))
                {
                    throw new ENarocanjeIzjema("Identifikacija e-napotnice ni podana.");
                }

                var req = new DeleteReferralAttachmentRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    AttachmentHandleId = ihIdentifikacija.Id,
                    AttachmentHandleUniqueId = ihIdentifikacija.EnolicniId,
                    AttachmentHandleRepositoryUniqueId = ihIdentifikacija.RepozitorijEnolicniId,
                    Reason = razlogZaBrisanje,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.DeleteReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    DeleteReferralAttachmentResponse res = SerializationHelper.Deserialize<DeleteReferralAttachmentResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Fetches one attachment. Only ihIdentifikacija is checked, so an empty idNapotnice is
        /// sent as given. On success the content bytes, type and title are copied into the
        /// response.
        /// </summary>
        public VrniPrilogoOdgovor VrniPrilogoNapotnice(Model.Napotnice.IHIdentifikacija ihIdentifikacija, string idNapotnice)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniPrilogoOdgovor>(() =>
            {
                if (ihIdentifikacija == null)
                {
                    throw new ENarocanjeIzjema("Identifikacija priloge ni podana.");
                }

                var req = new GetReferralAttachmentRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    HandleId = ihIdentifikacija.Id,
                    HandleUniqueId = ihIdentifikacija.EnolicniId,
                    HandleRepositoryUniqueId = ihIdentifikacija.RepozitorijEnolicniId,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.GetReferralAttachment(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    GetReferralAttachmentResponse res = SerializationHelper.Deserialize<GetReferralAttachmentResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    odg.Priloga = res.Content;
                    odg.Tip = res.Type;
                    odg.Naslov = res.Title;
                }
            });
        }

        /// <summary>
        /// Lists a referral's attachments. Each entry becomes a PovzetekPriloge whose
        /// IHIdentifikacija can be passed directly to the single-attachment operations above.
        /// </summary>
        public VrniVsePrilogeOdgovor VrniVsePrilogeNapotnice(string idNapotnice)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniVsePrilogeOdgovor>(() =>
            {
                if (string.IsNullOrEmpty(idNapotnice))
                {
                    throw new ENarocanjeIzjema("Identifikacija napotnice ni podana.");
                }

                var req = new GetReferralAttachmentListRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    ReferralUniqueIdentifier = idNapotnice,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                };

                return cosServiceAdapter.GetReferralAttachmentList(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    GetReferralAttachmentListResponse res = SerializationHelper.Deserialize<GetReferralAttachmentListResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    // An empty or missing attachment list leaves Priloge unset, not set to an
                    // empty array.
                    if (res.Attachments != null && res.Attachments.Length > 0)
                    {
                        odg.Priloge = res.Attachments.Select(attachment => new Model.Napotnice.PovzetekPriloge {
                            DatumNastanka = attachment.CreationDateTime,
                            HealthcareFacilityTypeCode = attachment.HealthcareFaciliyTypeCode,
                            IdNapotnice = attachment.ReferralUniqueIdentifier,
                            MetadataClassCode = attachment.MetadataClassCode,
                            MetadataTypeCode = attachment.MetadataTypeCode,
                            PracticeSettingCode = attachment.PracticeSettingCode,
                            Naslov = attachment.Title,
                            IHIdentifikacija = new Model.Napotnice.IHIdentifikacija {
                                Id = attachment.HandleId,
                                EnolicniId = attachment.HandleUniqueId,
                                RepozitorijEnolicniId = attachment.HandleRepositoryUniqueId
                            }
                        }).ToArray();
                    }
                }
            });
        }

        /// <summary>
        /// Renders a referral XML string through a compiled XSLT stylesheet chosen by
        /// tipVizualizacije, and returns the transform output as a string.
        /// </summary>
        public VizualizacijaOdgovor VizualizacijaNapotnice(string napotnica, Model.Napotnice.OperacijeNapotnica tipVizualizacije)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VizualizacijaOdgovor>(() =>
            {
                StringReader stringReader = new StringReader(napotnica);
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stringReader);
                var stringBuilder = new StringBuilder();
                XmlWriter smsMessage = XmlWriter.Create(stringBuilder);
                XslCompiledTransform xslt = new XslCompiledTransform();

                XsltSettings st = new XsltSettings();


                // For Oddaja, the NovaVizualizacija setting chooses between the Napotnica201602
                // stylesheet and the older Napotnica one. Popravek and Razveljavitev always use
                // their 201602 stylesheets, and any other value throws before the transform.
                if (tipVizualizacije == Model.Napotnice.OperacijeNapotnica.Oddaja)
                {
                    if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.NovaVizualizacija)
                    {
                        xslt.Load(typeof(Transform.Napotnica201602));
                    }
                    else
                    {
                        xslt.Load(typeof(Transform.Napotnica));
                    }
                }
                else if (tipVizualizacije == Model.Napotnice.OperacijeNapotnica.Popravek)
                {
                    xslt.Load(typeof(Transform.PopravekNapotnice201602));
                }
                else if (tipVizualizacije == Model.Napotnice.OperacijeNapotnica.Razveljavitev)
                {
                    xslt.Load(typeof(Transform.RazveljavitevNapotnice201602));
                }
                else
                {
                    throw new Exception("Neznan tip vizualizacije.");
                }

                XsltArgumentList xmlList = new XsltArgumentList();
                // Stylesheets that call functions in the urn:XsltHelperExtensionObj namespace are
                // resolved to methods of this XsltHelper instance. Without it, such calls would
                // fail at transform time.
                xmlList.AddExtensionObject("urn:XsltHelperExtensionObj", new XsltHelper());

                xslt.Transform(xmlReader, xmlList, smsMessage);
                // Closing the writer flushes its buffered output into stringBuilder. Reading the
                // builder before this could return incomplete text.
                smsMessage.Close();
                stringReader.Close();

                return stringBuilder.ToString();
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    odg.Vizualizacija = result.ToString();
                }
            });
        }

        /// <summary>
        /// Preveri smernice za storitev. V primeru ko so na voljo smernice se dodata podatka ID smernice in opis smernice.
        /// </summary>
        /// <param name="sifraStoritve">Šifra storitve.</param>
        /// <returns>Status operacije in rezultat: ID smernice in opis smernice. </returns>
        public PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaStoritev(string sifraStoritve)
        {
            // Asks COS for a guideline for a procedure code and returns its id and text. This call
            // uses DocumentFactoryNapotnice.CreatorVersion rather than RequestCreator.Version.
            Log.Info("Entering method...");
            Log.Info(sifraStoritve);

            return Execution.ExecuteAndHandleErrors<PreveriSmerniceZaStoritevOdgovor>(() =>
            {
                var req = new GetGuidelineForProcedureRequest
                {
                    MedicalProcedureCode = sifraStoritve
                };

                return cosServiceAdapter.GetGuidelineForProcedure(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(req));

            },
            (result, odgovor) =>
            {
                if (result != null)
                {
                    GetGuidelineForProcedureResponse res = SerializationHelper.Deserialize<GetGuidelineForProcedureResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        // This failure message gets a fixed prefix before FailureReason, unlike
                        // most operations here, which pass FailureReason unchanged.
                        throw new ENarocanjeIzjema("Napaka pri pripravi dokumenta (guideline): " + res.FailureReason, null, res.ErrorCode);
                    }
                    Log.Debug($"Got referral guideline for medical procedure code {sifraStoritve} : {res.GuidelineId} - {res.GuidelineText}");

                    odgovor.SmernicaId = res.GuidelineId;
                    odgovor.Opis = res.GuidelineText;
                }
            },
            () =>
            {
                // It first renews the session when the token is within 60 seconds of expiry, as
                // decided by IsSamlTokenValid, and it names the ODDAJA_RECEPTA grant.
                SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
            });
        }

        /// <summary>
        /// Vrne napotnico glede na napotnicaId.
        /// </summary>
        /// <param name="napotnicaId">ID dokumenta.</param>
        /// <param name="vrniPodpis">Če je true skusa vrniti tudi podpis dokumenta.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public VrniNapotnicoOdgovor VrniNapotnico(string napotnicaId, bool vrniPodpis)
        {
            Log.Info("Entering method...");
            Log.Info(napotnicaId);

            // In test mode the document is fetched the same way, but the answer holds only a
            // Napotnica whose Id is the raw document text. No security precondition delegate is
            // passed on this path.
            if (testMode)
            {
                return Execution.ExecuteAndHandleErrors<VrniNapotnicoOdgovor>(() =>
                {
                    return VrniDokument(S01TipDokumenta.Napotnica, napotnicaId, vrniPodpis);
                },
                (result, odgovor) =>
                {
                    // VrniDokument returns a VrniNapotnicoOdgovor, so a null or a different type
                    // is reported as an unknown result rather than mapped.
                    if (result == null || !(result is VrniNapotnicoOdgovor))
                    {
                        throw new SplosnaIzjema("Neznan rezultat pri pridobivanju dokumenta.");
                    }
                    VrniNapotnicoOdgovor vrniRecepturoOdgovor = (VrniNapotnicoOdgovor)result;
                    if (vrniRecepturoOdgovor == null || string.IsNullOrEmpty(vrniRecepturoOdgovor.Dokument.ToString()))
                    {
                        throw new SplosnaIzjema("Dokument ne obstaja.", napotnicaId);
                    }

                    odgovor.Napotnica = new Napotnica { Id = vrniRecepturoOdgovor.Dokument.ToString() };
                });
            }
            else
            {
                return Execution.ExecuteAndHandleErrors<VrniNapotnicoOdgovor>(() =>
                {
                    return VrniDokument(S01TipDokumenta.Napotnica, napotnicaId, vrniPodpis);
                },
                (result, odgovor) =>
                {
                    if (result == null || !(result is VrniNapotnicoOdgovor))
                    {
                        throw new SplosnaIzjema("Neznan rezultat pri pridobivanju dokumenta.");
                    }
                    VrniNapotnicoOdgovor vrniRecepturoOdgovor = (VrniNapotnicoOdgovor)result;
                    if (vrniRecepturoOdgovor == null || string.IsNullOrEmpty(vrniRecepturoOdgovor.Dokument.ToString()))
                    {
                        throw new SplosnaIzjema("Dokument ne obstaja.", napotnicaId);
                    }

                    // The referral XML is parsed into the model by the reader for the current
                    // factory version. Podpis is set to null because VrniDokument never fills a
                    // signature.
                    var reader = DocumentFactoryNapotnice.CreateReader(vrniRecepturoOdgovor.Dokument.ToString(), (string)null);
                    odgovor.Napotnica = reader.GetNapotnica();
                    odgovor.Podpis = null;
                    odgovor.Dokument = vrniRecepturoOdgovor.Dokument.ToString();

                    // The validity dates are copied into new NullableDateTime objects, so the
                    // response does not share instances with the intermediate result.
                    odgovor.DatumOd = vrniRecepturoOdgovor.DatumOd != null ? new Model.EHealthBase.NullableDateTime { Vrednost = vrniRecepturoOdgovor.DatumOd.Vrednost } : null;
                    odgovor.DatumDo = vrniRecepturoOdgovor.DatumDo != null ? new Model.EHealthBase.NullableDateTime { Vrednost = vrniRecepturoOdgovor.DatumDo.Vrednost } : null;
                    odgovor.VZS = vrniRecepturoOdgovor.VZS;
                    odgovor.StatusNapotnice = vrniRecepturoOdgovor.StatusNapotnice;
                    // The two statuses are reconciled, filling whichever side is Neznan from the
                    // other. Example: document Neznan and service status known gives the service
                    // status on both. When both are known but differ, each keeps its own value.
                    if (odgovor.Napotnica.Status == S26StatusNapotnice.Neznan && odgovor.StatusNapotnice != S26StatusNapotnice.Neznan)
                    {
                        odgovor.Napotnica.Status = odgovor.StatusNapotnice;
                    }
                    if (odgovor.StatusNapotnice == S26StatusNapotnice.Neznan && odgovor.Napotnica.Status != S26StatusNapotnice.Neznan)
                    {
                        odgovor.StatusNapotnice = odgovor.Napotnica.Status;
                    }
                },
                () =>
                {
                    SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString(), VSPraviceEnum.ODDAJA_RECEPTA.ToString());
                });
            }
        }

        /// <summary>
        /// Vrne seznam napotnic glede na enum statusov napotnic.
        /// </summary>
        /// <param name="datumOd">Datum od pri statusu ISSUED.</param>
        /// <param name="datumDo">Datum do pri statusu ISSUED.</param>
        /// <param name="statusi">Enum statusov napotnic.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public VrniSeznamNapotnicOdgovor VrniSeznamNapotnic(string pacientZZZSId, string zdravnikId, DateTime datumOd, bool datumOdIzbran, DateTime datumDo, bool datumDoIzbran, S26StatusNapotnice[] statusi)
        {
            Log.Info("Entering method...");
            // All filter arguments are logged before the request is built.
            Log.Info(pacientZZZSId, zdravnikId, datumOd, datumOdIzbran, datumDo, datumDoIzbran, statusi);

            return Execution.ExecuteAndHandleErrors<VrniSeznamNapotnicOdgovor>(() =>
            {
                // Statuses are sent as their integer values in text, so an enum member with value
                // 3 becomes "3". A null array leaves Statuses null in the request.
                var serStatusi = statusi == null ? null : statusi.Select(status => ((int)status).ToString()).ToArray();
                var req = new GetReferralListRequest
                {
                    DatetimeFrom = datumOdIzbran ? datumOd : (DateTime?)null,
                    DatetimeTo = datumDoIzbran ? datumDo : (DateTime?)null,
                    PatientInsuranceIdentifier = pacientZZZSId,
                    RequestorDocIdentifier = zdravnikId,
                    Statuses = serStatusi
                };

                return cosServiceAdapter.GetReferralList(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(req));
            },
            (result, odgovor) =>
            {
                if (result != null)
                {
                    GetReferralListResponse res = SerializationHelper.Deserialize<GetReferralListResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    odgovor.Napotnice = res.Referrals.Select(summary =>
                    {
                        var model = new Model.Napotnice.PovzetekNapotnice
                        {
                            DatumNastanka = summary.ReferralCreationDatetime,
                            Id = summary.ReferralUniqueIdentifier,
                            PacientId = summary.PatientUniqueIdentifier,
                            PacientZZZSId = summary.PatientInsuranceIdentifier,
                            ZdravnikId = summary.RequestorDocIdentifier,
                            ZdravnikIme = summary.RequestorDocName,
                            ZdravnikPriimek = summary.RequestorDocSurname,
                            Status = (S26StatusNapotnice)Enum.Parse(typeof(S26StatusNapotnice), summary.ReferralStatusCode),
                            IdTermina = summary.AppointmentUniqueIdentifier
                        };
                        // A missing appointment date becomes DateTime.MinValue with
                        // DatumTerminaDolocen false. The earliest control date below follows the
                        // same rule.
                        var datum = summary.AppointmentDatetime;
                        model.DatumTermina = datum ?? DateTime.MinValue;
                        model.DatumTerminaDolocen = datum != null;
                        model.SifraRazlogaNapotitve = summary.MedicalDiagnosis;
                        model.SifraStoritve = summary.MedicalProcedure;
                        // The facility code is preferred, then the facility value. Null, empty or
                        // whitespace counts as absent, and when both are absent UstanovaID is
                        // null.
                        model.UstanovaID = !string.IsNullOrWhiteSpace(summary.LastAdmissionFacilityCode)
                            ? summary.LastAdmissionFacilityCode
                            : (!string.IsNullOrWhiteSpace(summary.LastAdmissionFacility)
                                ? summary.LastAdmissionFacility
                                : null);
                        model.UstanovaSpecificenID = summary.LastAdmissionFacilitySpecificCode;
                        datum = summary.EarliestControlDate;
                        model.DatumNaslKontrolnegaPregleda = datum ?? DateTime.MinValue;
                        model.DatumNaslKontrolnegaPregledaDolocen = datum != null;
                        // A validity date is copied only when the reply marks it Specified and
                        // also holds a value. Otherwise the model field stays null.
                        model.DatumVeljavnostiOd = summary.DateValidFromSpecified && summary.DateValidFrom.HasValue ? new Model.EHealthBase.NullableDateTime { Vrednost = summary.DateValidFrom.Value } : null;
                        model.DatumVeljavnostiDo = summary.DateValidToSpecified && summary.DateValidTo.HasValue ? new Model.EHealthBase.NullableDateTime { Vrednost = summary.DateValidTo.Value } : null;
                        // The XmlEnum attribute text of the urgency code must match an
                        // S22StopnjaNujnosti name or number, or Enum.Parse throws.
                        model.Nujnost = (S22StopnjaNujnosti)Enum.Parse(typeof(S22StopnjaNujnosti), summary.UrgencyTypeCode.GetXmlEnumAttribute());
                        model.UstanovaZadnjegaTerminaBpi = summary.LastAppointmentFacilityCode;
                        model.UstanovaZadnjegaTerminaSpecificenBpi = summary.LastAppointmentFacilitySpecificCode;
                        model.UstanovaZadnjegaTermina = summary.LastAppointmentFacilityName;

                        return model;
                    }).ToArray();
                }
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.IZDAJANJE_ZDRAVILA.ToString(), VSPraviceEnum.ODDAJA_RECEPTA.ToString());
            });
        }

        /// <summary>
        /// Vrne rezerviran termin glede na idTermina.
        /// </summary>
        /// <param name="idTermina">ID termina.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public VrniRezerviranTerminOdgovor VrniRezerviranTermin(string idTermina)
        {
            Log.Info("Entering method...");
            Log.Info(idTermina);

            return Execution.ExecuteAndHandleErrors<VrniRezerviranTerminOdgovor>(() =>
            {
                var req = new GetAppointmentRequest
                {
                    AppointmentUniqueIdentifier = idTermina
                };

                // After the success check, the raw reply text is parsed a second time by
                // RequestCreator to build the Termin model.
                return cosServiceAdapter.GetAppointment(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(req));
            },
            (result, odgovor) =>
            {
                if (result != null)
                {
                    GetAppointmentResponse res = SerializationHelper.Deserialize<GetAppointmentResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    odgovor.Termin = RequestCreator.ParseGetAppointmentResponse(result.ToString());
                }
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
            });
        }

        /// <summary>
        /// Vrne rezerviran termin glede na zzzs pacienta.
        /// </summary>
        /// <param name="pacientZZZSId">ID termina.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public VrniRezerviraneTerminePacientaOdgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string sifraStoritve, bool vrniSprejeteTermine)
        {
            Log.Info("Entering method...");
            Log.Info(pacientZZZSId, sifraStoritve, vrniSprejeteTermine);

            return Execution.ExecuteAndHandleErrors<VrniRezerviraneTerminePacientaOdgovor>(() =>
            {
                // FetchAdmittedAppointments passes vrniSprejeteTermine through, so the caller
                // chooses whether slots already admitted are included.
                var req = new GetAppointmentsForPatientRequest
                {
                    PatientInsuranceIdentifier = pacientZZZSId,
                    MedicalProcedureCode = sifraStoritve,
                    FetchAdmittedAppointments = vrniSprejeteTermine
                };

                return cosServiceAdapter.GetAppointmentsForPatient(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(req));
            },
            (result, odgovor) =>
            {
                if (result != null)
                {
                    GetAppointmentsForPatientResponse res = SerializationHelper.Deserialize<GetAppointmentsForPatientResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    odgovor.Termini = RequestCreator.ParseGetAppointmentsForPatientResponse(result.ToString());
                }
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
            });
        }

        /// <summary>
        /// Vrne rezerviran termin glede na idTermina.
        /// </summary>
        /// <param name="rezerviranTerminId">ID termina.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost)
        {
            Log.Info("Entering method...");
            Log.Info(rezerviranTerminId, pdfStranVelikost.ToString());

            return Execution.ExecuteAndHandleErrors<VrniRezerviranTerminPdfOdgovor>(() =>
            {
                var req = new GetAppointmentPdfRequest
                {
                    AppointmentUniqueIdentifier = rezerviranTerminId,
                    PageSize = (pdfStranVelikost.GetXmlValue()).EnumTryParseByStringValue<GetAppointmentPdfRequestPageSize>(GetAppointmentPdfRequestPageSize.A4)
                };

                return cosServiceAdapter.GetAppointmentPdf(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(req));
            },
            (result, odgovor) =>
            {
                if (result != null)
                {
                    GetAppointmentPdfResponse res = SerializationHelper.Deserialize<GetAppointmentPdfResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    odgovor.RezerviranTerminPdf = res.Appointment;
                    odgovor.RezerviranTerminId = res.AppointmentUniqueIdentifier;
                }
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
            });
        }

        /// <summary>
        /// Nastavi ali se naj vrne podpis v odgovoru.
        /// </summary>
        /// <param name="vrniPodpis">Flag ali naj se vrne podpis.</param>
        public void SetReturnSignature(bool vrniPodpis)
        {
            // This sets the flag on the adapter's shared security header. Because the service is a
            // single instance, the setting stays for every later call until SetReturnSignature or
            // VrniDokument changes it.
            cosServiceAdapter.SecurityTokenHeader.ReturnSignature = vrniPodpis;
        }

        /// <summary>
        /// Poizvedba po dokumentu s podanim id-jem.
        /// </summary>
        /// <param name="queryRequest">ID dokumenta.</param>
        /// <returns>Dokument.</returns>
        public string queryDocumentById(string queryRequest)
        {
            // Builds the same request as VrniDokument but runs it without ExecuteAndHandleErrors.
            // An unsuccessful reply throws ENarocanjeIzjema with FailureReason only and no
            // ErrorCode. The referral XML comes back through the adapter's out parameter.
            var req = new GetReferralRequest
            {
                ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                ReferralUniqueIdentifier = queryRequest,
                HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
            };

            string referralXml;
            string responseXml = cosServiceAdapter.GetReferral(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(req), out referralXml);
            Log.Debug("GetReferral returned: " + responseXml);
            GetReferralResponse resp = SerializationHelper.Deserialize<GetReferralResponse>(responseXml);
            if (!resp.IsSuccessful)
            {
                throw new ENarocanjeIzjema(resp.FailureReason);
            }

            return referralXml;
        }

        public OddajaDokumentaOdgovor cancelReferralOperation(CancelReferralRequest cancelReferralRequest)
        {
            return Execution.ExecuteAndHandleErrors<OddajaDokumentaOdgovor>(() =>
            {
                return cosServiceAdapter.CancelReferral(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(cancelReferralRequest));
            },
            (result, odgovor) =>
            {
                // Unlike most operations here, a null reply counts as an error instead of leaving
                // the response empty.
                if (result == null)
                {
                    throw new SplosnaIzjema("Neznan rezultat pri razveljavitvi dokumenta.");
                }

                //Parsiramo odgovor:
                CancelReferralResponse res = SerializationHelper.Deserialize<CancelReferralResponse>(result.ToString());
                if (!res.IsSuccessful)
                {
                    throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                }
            },
            () =>
            {
                // Cancellation names the RAZVELJAVITEV_RECEPTA grant and, like the other calls,
                // renews the session when the token is within 60 seconds of expiry.
                SecurityPrecondition(60, VSPraviceEnum.RAZVELJAVITEV_RECEPTA.ToString());
            });
        }

        public RazveljaviDokumentV2Odgovor cancelReferralWithSignOperation(CancelReferralRequest cancelReferralRequest, string documentXML, string referralXML)
        {
            return Execution.ExecuteAndHandleErrors<RazveljaviDokumentV2Odgovor>(() =>
            {
                string returnedReferralToCheckCancellation = referralXML;
                // The out argument is always assigned by the adapter call, so the referral XML
                // placed in the response comes from COS, not from the referralXML argument.
                var returnedResponseFromCOS = cosServiceAdapter.CancelReferralWithSign(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(cancelReferralRequest), out returnedReferralToCheckCancellation);

                // The helper object carries the raw reply and the returned referral XML together
                // into the mapper delegate, which checks its type before casting.
                return new Model.Remote.cancelReferralWithSignOperationHelper
                {
                    referralResult = returnedResponseFromCOS,
                    referralXML = returnedReferralToCheckCancellation
                };
            },
            (result, odgovor) =>
            {
                if (result == null || !(result is Model.Remote.cancelReferralWithSignOperationHelper))
                {
                    throw new SplosnaIzjema("Neznan rezultat pri razveljavitvi dokumenta.");
                }

                Model.Remote.cancelReferralWithSignOperationHelper castedResult = (Model.Remote.cancelReferralWithSignOperationHelper)result;

                //Parsiramo odgovor:
                CancelReferralResponse res = SerializationHelper.Deserialize<CancelReferralResponse>(castedResult.referralResult.ToString());
                if (!res.IsSuccessful)
                {
                    // documentXML is not sent in this operation. It appears only in the debug log
                    // when the cancellation fails.
                    Log.Debug("Error while cancelling document: " + documentXML);
                    throw new ENarocanjeIzjema("Napaka pri oddaji razveljavitve napotnice: " + res.FailureReason, null, res.ErrorCode);
                }

                odgovor.result = castedResult.referralResult;
                odgovor.referralXML = castedResult.referralXML;
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.RAZVELJAVITEV_RECEPTA.ToString());
            });
        }

        public PopraviDokumentOdgovor updateReferralOperation(UpdateReferralRequest updateReferralRequest, string documentXML, string referralXML)
        {
            return Execution.ExecuteAndHandleErrors<PopraviDokumentOdgovor>(() =>
            {
                string returnedReferralToCheckUpdate = referralXML;
                // Unlike cancellation, the update sends documentXML to COS as the document
                // payload, alongside the serialized request. The returned referral XML again comes
                // from the out parameter.
                var returnedResponseFromCOS = cosServiceAdapter.UpdateReferral(DocumentFactoryNapotnice.CreatorVersion, documentXML, SerializationHelper.Serialize(updateReferralRequest), out returnedReferralToCheckUpdate);

                return new Model.Remote.updateReferralOperationHelper
                {
                    referralResult = returnedResponseFromCOS,
                    referralXML = returnedReferralToCheckUpdate
                };
            },
            (result, odgovor) =>
            {
                if (result == null || !(result is Model.Remote.updateReferralOperationHelper))
                {
                    throw new SplosnaIzjema("Neznan rezultat pri popravljanju dokumenta.");
                }

                Model.Remote.updateReferralOperationHelper castedResult = (Model.Remote.updateReferralOperationHelper)result;

                //Parsiramo odgovor:
                UpdateReferralResponse res = SerializationHelper.Deserialize<UpdateReferralResponse>(castedResult.referralResult.ToString());
                if (!res.IsSuccessful)
                {
                    Log.Debug("Error while updating document: " + documentXML);
                    throw new ENarocanjeIzjema("Napaka pri oddaji popravka napotnice: " + res.FailureReason, null, res.ErrorCode);
                }

                odgovor.result = castedResult.referralResult;
                // Both the raw COS reply and the referral XML it returned are handed back, so the
                // caller can inspect the updated referral.
                odgovor.referralXML = castedResult.referralXML;
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
            });
        }

        public PopraviDokumentV2Odgovor updateReferralWithSignOperation(UpdateReferralRequest updateReferralRequest, string documentXML, string referralXML)
        {
            return Execution.ExecuteAndHandleErrors<PopraviDokumentV2Odgovor>(() =>
            {
                string returnedReferralToCheckUpdate = referralXML;
                // This differs from updateReferralOperation only in calling UpdateReferralWithSign
                // and in the helper and response types. Validation and mapping are the same.
                var returnedResponseFromCOS = cosServiceAdapter.UpdateReferralWithSign(DocumentFactoryNapotnice.CreatorVersion, documentXML, SerializationHelper.Serialize(updateReferralRequest), out returnedReferralToCheckUpdate);

                return new Model.Remote.updateReferralWithSignOperationHelper
                {
                    referralResult = returnedResponseFromCOS,
                    referralXML = returnedReferralToCheckUpdate
                };
            },
            (result, odgovor) =>
            {
                if (result == null || !(result is Model.Remote.updateReferralWithSignOperationHelper))
                {
                    throw new SplosnaIzjema("Neznan rezultat pri popravljanju dokumenta.");
                }

                Model.Remote.updateReferralWithSignOperationHelper castedResult = (Model.Remote.updateReferralWithSignOperationHelper)result;

                //Parsiramo odgovor:
                UpdateReferralResponse res = SerializationHelper.Deserialize<UpdateReferralResponse>(castedResult.referralResult.ToString());
                if (!res.IsSuccessful)
                {
                    Log.Debug("Error while updating document: " + documentXML);
                    throw new ENarocanjeIzjema("Napaka pri oddaji popravka napotnice: " + res.FailureReason, null, res.ErrorCode);
                }

                odgovor.result = castedResult.referralResult;
                odgovor.referralXML = castedResult.referralXML;
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
            });
        }

        public UstvariDokumentOdgovor createReferralOperation(CreateReferralRequest createReferralRequest, string documentXML, string referralXML)
        {
            return Execution.ExecuteAndHandleErrors<UstvariDokumentOdgovor>(() =>
            {
                string returnedReferralToCheckCreate = referralXML;
                // Creation sends documentXML and the serialized request to CreateReferral. On
                // success the raw reply and the referral XML returned by COS are passed back, and
                // on failure the document is written to the debug log.
                var returnedResponseFromCOS = cosServiceAdapter.CreateReferral(DocumentFactoryNapotnice.CreatorVersion, documentXML, SerializationHelper.Serialize(createReferralRequest), out returnedReferralToCheckCreate);

                return new Model.Remote.createReferralOperationHelper
                {
                    referralResult = returnedResponseFromCOS,
                    referralXML = returnedReferralToCheckCreate
                };
            },
            (result, odgovor) =>
            {
                if (result == null || !(result is Model.Remote.createReferralOperationHelper))
                {
                    throw new SplosnaIzjema("Neznan rezultat pri kreiranju dokumenta.");
                }

                Model.Remote.createReferralOperationHelper castedResult = (Model.Remote.createReferralOperationHelper)result;

                //Parsiramo odgovor:
                CreateReferralResponse res = SerializationHelper.Deserialize<CreateReferralResponse>(castedResult.referralResult.ToString());
                if (!res.IsSuccessful)
                {
                    Log.Debug("Error while creating document: " + documentXML);
                    throw new ENarocanjeIzjema("Napaka pri oddaji napotnice: " + res.FailureReason, null, res.ErrorCode);
                }

                odgovor.result = castedResult.referralResult;
                odgovor.referralXML = castedResult.referralXML;
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
            });
        }

        public PodpisiDokumentOdgovor signReferralOperation(SignDocumentRequest signReferralRequest, string podpis)
        {
            return Execution.ExecuteAndHandleErrors<PodpisiDokumentOdgovor>(() =>
            {
                // The signature text is sent as UTF-8 bytes alongside the serialized sign request.
                return cosServiceAdapter.SignDocument(DocumentFactoryNapotnice.CreatorVersion, Encoding.UTF8.GetBytes(podpis), SerializationHelper.Serialize(signReferralRequest));
            },
            (result, odgovor) =>
            {
                if (result == null)
                {
                    throw new SplosnaIzjema("Neznan rezultat pri podpisovanju dokumenta.");
                }

                //Parsiramo odgovor:
                SignDocumentResponse res = SerializationHelper.Deserialize<SignDocumentResponse>(result.ToString());
                if (!res.IsSuccessful)
                {
                    Log.Debug("Error while signing document!");
                    throw new ENarocanjeIzjema("Napaka pri oddaji podpisa napotnice: " + res.FailureReason, null, res.ErrorCode);
                }

                // The raw reply text, not a parsed field, is returned as the result.
                odgovor.result = result.ToString();
            },
            () =>
            {
                SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
            });
        }

        public VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniNapotnicoPdfOdgovor>(() =>
            {
                // Asks for the referral as PDF for the session institution and patient. This call
                // passes RequestCreator.Version, unlike the referral calls above that pass
                // CreatorVersion.
                var req = new GetReferralPdfRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = napotnicaId,
                    PatientInsuranceIdentifier = pacientZZZSId
                };

                return cosServiceAdapter.GetReferralPdf(RequestCreator.Version, SerializationHelper.Serialize(req));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    GetReferralPdfResponse res = SerializationHelper.Deserialize<GetReferralPdfResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }

                    odg.NapotnicaPdf = res.Referral;
                    odg.NapotnicaId = res.ReferralUniqueIdentifier;
                }
            });
        }

        /// <summary>
        /// Popravi veljavnost napotnice (podaljša napotnico).
        /// </summary>
        /// <param name="napotnicaId">ID napotnice.</param>
        /// <param name="pacientZZZSId">ZZZS ID pacienta, ki mu pripada napotnica.</param>
        /// <param name="veljavnost">Število dni za katere je potrebno je potrebno podaljšati napotnico.</param>
        /// <returns>Status operacije in rezultat</returns>
        public Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZZZSId, int veljavnost)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                // veljavnost is sent as ReferralValidityDuration without any range check. The
                // reply is checked only for success.
                var req = new UpdateReferralValidityRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = napotnicaId,
                    PatientInsuranceIdentifier = pacientZZZSId,
                    ReferralValidityDuration = veljavnost
                };

                return cosServiceAdapter.UpdateReferralValidity(RequestCreator.Version, SerializationHelper.Serialize(req));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    UpdateReferralValidityResponse res = SerializationHelper.Deserialize<UpdateReferralValidityResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Oddaj čezmejni termin.
        /// </summary>
        /// <param name="cezmejniTermin">Podatki o čezmejnemu terminu.</param>
        /// <returns>Status operacije.</returns>
        public Odgovor OddajCezmejniTermin(Model.Napotnice.CezmejniTermin cezmejniTermin)
        {
            Log.Info("Entering method...");

            // All three checks run before ExecuteAndHandleErrors, so they are thrown straight to
            // the caller. A slot needs a decided status and at least one procedure code.
            if (cezmejniTermin == null)
            {
                throw new ENarocanjeIzjema("Podatki o čezmejnem terminu morajo biti podani.");
            }
            if (cezmejniTermin.Status == S40CezmejniTerminStatus.NiDoloceno)
            {
                throw new ENarocanjeIzjema("Status čezmejnega termina mora biti določen.");
            }
            if (cezmejniTermin.SifreStoritev == null || cezmejniTermin.SifreStoritev.Count() <= 0)
            {
                throw new ENarocanjeIzjema("Šifre storitev čezmejnega termina morajo biti podane.");
            }

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                var req = new SubmitCrossborderSlotRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    AppointmentUniqueIdentifier = cezmejniTermin.IdTermina,
                    AppointmentDate = cezmejniTermin.Datum,
                    MedicalProcedures = cezmejniTermin.SifreStoritev?.Select(sifraStoritve => sifraStoritve)?.ToArray(),
                    StateFor = cezmejniTermin.Drzava.GetXmlValue().EnumTryParseByStringValue(StateType.IT),
                    StateForSpecified = cezmejniTermin.Drzava != S41CezmejniTerminDrzava.NiDoloceno,
                    AppointmentResourceName = cezmejniTermin.DelovisceNaziv,
                    AppointmentResourceDescription = cezmejniTermin.DelovisceOpis,
                    SlotStatus = cezmejniTermin.Status.GetXmlValue().GetXmlEnumAttributeValue<SlotStatusType>(),
                    AdditionalNotes = cezmejniTermin.Opombe,
                    LocationDescription = cezmejniTermin.LokacijaOpis
                };

                // This adapter method takes no version argument, unlike most calls above.
                return cosServiceAdapter.SubmitCrossborderSlot(SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    SubmitCrossborderSlotResponse res = SerializationHelper.Deserialize<SubmitCrossborderSlotResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                }
            });
        }

        /// <summary>
        /// Vrne časovnico napotnice.
        /// </summary>
        /// <param name="napotnicaId">ID napotnice.</param>
        /// <param name="pacientZZZSId">ZZZS ID pacienta, ki mu pripada napotnica.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZZZSId)
        {
            Log.Info("Entering method...");

            return Execution.ExecuteAndHandleErrors<VrniCasovnicoNapotniceOdgovor>(() =>
            {
                // Asks for the referral timeline for the session institution and the given
                // patient. The timeline and referral id from the reply are copied into the
                // response unchanged.
                var req = new GetReferralTimelineRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    PatientInsuranceIdentifier = pacientZZZSId,
                    ReferralUniqueIdentifier = napotnicaId
                };

                return cosServiceAdapter.GetReferralTimeline(SerializationHelper.Serialize(req));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    GetReferralTimelineResponse res = SerializationHelper.Deserialize<GetReferralTimelineResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }

                    odg.NapotnicaCasovnica = res.ReferralTimeline;
                    odg.NapotnicaId = res.ReferralUniqueIdentifier;
                }
            });
        }

        /// <summary>
        /// Prekini napotnico.
        /// </summary>
        /// <param name="napotnicaId">ID napotnice.</param>
        /// <param name="prekinitevNapotniceAkcija">Akcija pred prekinitvijo napotnice.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
        {
            Log.Info("Entering method...");
            Log.Info(napotnicaId, prekinitevNapotniceAkcija);

            // NiDoloceno is rejected before the wrapper runs, so the request below is built only
            // with a decided action.
            if (prekinitevNapotniceAkcija == S49PrekinitevNapotniceAkcija.NiDoloceno)
            {
                throw new SplosnaIzjema("Akcija za prekinitev napotnice mora biti določena.");
            }

            return Execution.ExecuteAndHandleErrors<PrekinitevNapotniceOdgovor>(() =>
            {
                var req = new ReferralTerminationWarningReq
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = napotnicaId,
                    Action = prekinitevNapotniceAkcija != S49PrekinitevNapotniceAkcija.NiDoloceno ? ((prekinitevNapotniceAkcija.GetXmlValue() ?? string.Empty).GetXmlEnumAttribute<ReferralTerminationWarningReqAction>(ReferralTerminationWarningReqAction.Item1)) : default(ReferralTerminationWarningReqAction)
                };

                return cosServiceAdapter.ReferralTerminationWarning(RequestCreator.Version, SerializationHelper.Serialize(req));

            },
            (result, odg) =>
            {
                if (result != null)
                {
                    ReferralTerminationWarningResp res = SerializationHelper.Deserialize<ReferralTerminationWarningResp>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    if (res.InfoList != null && res.InfoList.Length > 0)
                    {
                        odg.SeznamInfoTerminNapotnica = res.InfoList.Select(info => new Model.Napotnice.InfoTerminNapotnica
                        {
                            Opis = info.Description,
                            SeznamNapotnicaId = info.ReferralUniqueIdentifier?.ToArray(),
                            SeznamTerminId = info.AppointmentUniqueIdentifier?.ToArray()
                        }).ToArray();
                    }
                }
            },
            () =>
            {
                // No grants are named, so the precondition only renews the session when the token
                // is within 60 seconds of expiry.
                SecurityPrecondition(60);
            });
        }

        /// <summary>
        /// Prekini napotnico.
        /// </summary>
        /// <param name="napotnicaId">ID napotnice.</param>
        /// <returns>Status operacije in rezultat.</returns>
        public PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId)
        {
            Log.Info("Entering method...");
            Log.Info(napotnicaId);

            return Execution.ExecuteAndHandleErrors<PrekinitevNapotniceOdgovor>(() =>
            {
                // The termination request carries only the referral id plus the configured key and
                // index. Any info entries in the reply are mapped the same way as in
                // PrekinitevNapotniceOpozorila.
                var req = new ReferralTerminationRequest
                {
                    ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                    HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                    HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
                    ReferralUniqueIdentifier = napotnicaId
                };

                return cosServiceAdapter.ReferralTermination(RequestCreator.Version, SerializationHelper.Serialize(req));
            },
            (result, odg) =>
            {
                if (result != null)
                {
                    ReferralTerminationResponse res = SerializationHelper.Deserialize<ReferralTerminationResponse>(result.ToString());
                    if (!res.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(res.FailureReason, null, res.ErrorCode);
                    }
                    if (res.InfoList != null && res.InfoList.Length > 0)
                    {
                        odg.SeznamInfoTerminNapotnica = res.InfoList.Select(info => new Model.Napotnice.InfoTerminNapotnica
                        {
                            Opis = info.Description,
                            SeznamNapotnicaId = info.ReferralUniqueIdentifier?.ToArray(),
                            SeznamTerminId = info.AppointmentUniqueIdentifier?.ToArray()
                        }).ToArray();
                    }
                }
            },
            () =>
            {
                SecurityPrecondition(60);
            });
        }

        /// <summary>
        /// Vrne informacije o poobPriHB v trenutno aktivni seji.
        /// Lahko smo prijavljeni v sistem s strani zdravnika ali farmacevta.
        /// </summary>
        /// <returns></returns>
        public Model.EHealthBase.Institucija VrniInstitucijo()
        {
            // This accessor and the ones below return a neutral default when varnostnaShema is
            // null: null, an empty string, false, WindowsStore or DateTime.MinValue, depending on
            // the return type.
            return varnostnaShema?.VrniInstitucijo();

        }

        /// <summary>
        /// Vrne id pooban-a
        /// </summary>
        /// <returns></returns>
        public string VrniIdBPI()
        {
            return varnostnaShema != null ? varnostnaShema.VrniIdBPI() : string.Empty;
        }

        /// <summary>
        /// Vrne id pooban-a.
        /// </summary>
        /// <returns></returns>
        public string VrniId()
        {
            return varnostnaShema != null ? varnostnaShema.VrniId() : string.Empty;
        }

        /// <summary>
        /// Vrne ime poobBPI -a.
        /// </summary>
        /// <returns></returns>
        public string VrniNaziv()
        {
            return varnostnaShema != null ? varnostnaShema.VrniNaziv() : string.Empty;
        }

        public bool IsFarmacevt()
        {
            return varnostnaShema != null ? varnostnaShema.IsFarmacevt() : false;
        }

        public bool IsSestraAdministrator()
        {
            return varnostnaShema != null ? varnostnaShema.IsSestraAdministrator() : false;
        }

        /// <summary>
        /// Vrne vloge aktualnega uporabnika, ki je prijavlejn v VS.
        /// </summary>
        /// <returns></returns>
        public List<string> VrniVloge()
        {
            return varnostnaShema != null ? varnostnaShema.GetUserRoles() : null;
        }

        /// <summary>
        /// Vrne tip certifikata, ki je bil uporabljen. Lahko je SmartCard ali WindowsStore.
        /// </summary>
        /// <returns></returns>
        [OperationContract()]
        public S35VirCertifikata VrniVirCertifikata()
        {
            return varnostnaShema != null ? varnostnaShema.VrniVirCertifikata() : S35VirCertifikata.WindowsStore;
        }

        public string GetClientCertificatePublicKey()
        {
            return varnostnaShema != null ? varnostnaShema.B64EncodedClientCert : null;
        }

        public DateTime GetTokenExpirationDate()
        {
            return varnostnaShema != null ? varnostnaShema.GetTokenExpirationDate() : DateTime.MinValue;
        }

        public bool HasInstitutionAuthorization(string idBPI)
        {
            return varnostnaShema != null ? varnostnaShema.HasInstitutionAuthorization(idBPI) : false;
        }

        public bool IsAuthorized(string permission)
        {
            // This call is passed straight to varnostnaShema with the permission name.
            return varnostnaShema.IsAuthorized(permission);
        }

        /// <summary>
        /// Vrne status prijavljene seje
        /// </summary>
        /// <returns></returns>
        [OperationContract()]
        public VrniStatusPrijaveOdgovor VrniStatusPrijave()
        {
            // JePrijavljen is derived only from whether a client certificate is present. The other
            // fields are read straight from the session.
            try
            {
                X509Certificate2 clientCert = varnostnaShema.GetClientCertificate();
                List<string> roles = varnostnaShema.GetUserRoles();

                return new VrniStatusPrijaveOdgovor
                {
                    Status = S11StatusOperacije.OK,
                    JePrijavljen = clientCert != null,
                    IdBPI = varnostnaShema.VrniIdBPI(),
                    Id = varnostnaShema.VrniId(),
                    Name = varnostnaShema.VrniNaziv(),
                    B64EncodedClientCert = varnostnaShema.B64EncodedClientCert,
                    VirCertifikata = varnostnaShema.VrniVirCertifikata(),
                    IsFarmacevt = varnostnaShema.IsFarmacevt(),
                    IsSestraAdministrator = varnostnaShema.IsSestraAdministrator()
                };
            }
            catch (SplosnaIzjema ex)
            {
                Log.Error("Napaka!", ex);
                // A SplosnaIzjema with code UserNotLoggedIn counts as a normal answer, status OK
                // with JePrijavljen false. Any other SplosnaIzjema gives Napaka, and other
                // exceptions give Napaka without the login flag.
                return new VrniStatusPrijaveOdgovor
                {
                    Status = ex.Code == "UserNotLoggedIn" ? S11StatusOperacije.OK : S11StatusOperacije.Napaka,
                    JePrijavljen = false
                };
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);
                return new VrniStatusPrijaveOdgovor
                {
                    Status = S11StatusOperacije.Napaka
                };
            }
        }

        /// <summary>
        /// Vrne status prijavljene seje in SAML žeton v Base64 besedilni obliki
        /// </summary>
        /// <returns></returns>
        [OperationContract()]
        public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
        {
            try
            {
                // The caller's margin in seconds is passed to SecurityPrecondition, which logs in
                // again when IsSamlTokenValid reports the token as not valid for that margin. This
                // happens before the token is read.
                SecurityPrecondition(varnostnaRezervaSekunde);

                X509Certificate2 clientCert = varnostnaShema.GetClientCertificate();
                List<string> roles = varnostnaShema.GetUserRoles();
                DateTime tokenExpirationDate = varnostnaShema.GetTokenExpirationDate();

                VrniStatusPrijaveSamlZetonOdgovor vrniStatusPrijaveOdgovor = new VrniStatusPrijaveSamlZetonOdgovor
                {
                    Status = S11StatusOperacije.OK,
                    JePrijavljen = clientCert != null,
                    IdBPI = varnostnaShema.VrniIdBPI(),
                    Id = varnostnaShema.VrniId(),
                    Name = varnostnaShema.VrniNaziv(),
                    B64EncodedClientCert = varnostnaShema.B64EncodedClientCert,
                    VirCertifikata = varnostnaShema.VrniVirCertifikata(),
                    IsFarmacevt = varnostnaShema.IsFarmacevt(),
                    IsSestraAdministrator = varnostnaShema.IsSestraAdministrator(),
                    SamlZetonVeljavnost = tokenExpirationDate != DateTime.MinValue ? new Model.EHealthBase.NullableDateTime { Vrednost = tokenExpirationDate } : null,
                    SamlZeton = Encoding.UTF8.GetString(cosServiceAdapter.SecurityTokenHeader.Token)
                };

                return vrniStatusPrijaveOdgovor;
            }
            catch (SplosnaIzjema ex)
            {
                Log.Error("Napaka!", ex);
                // Here UserNotLoggedIn maps to NiPrijavljen rather than OK, unlike
                // VrniStatusPrijave, and the code and message are also returned as a Sporocilo.
                S11StatusOperacije status = ex.Code == "UserNotLoggedIn" ? S11StatusOperacije.NiPrijavljen : S11StatusOperacije.Napaka;
                return new VrniStatusPrijaveSamlZetonOdgovor
                {
                    Status = status,
                    SeznamSporocil = new Sporocilo[] {
                        new Sporocilo { Status = status, Sifra = ex.Code, Opis = ex.Message }
                    },
                    JePrijavljen = false
                };
            }
            catch (Exception ex)
            {
                Log.Error("Napaka!", ex);
                return new VrniStatusPrijaveSamlZetonOdgovor
                {
                    Status = S11StatusOperacije.Napaka
                };
            }
        }

        /// <summary>
        /// TEST: Klic proti COS.
        /// </summary>
        /// <returns></returns>
        public string ping()
        {
            // This goes straight to the adapter with the arguments 1 and an empty string, with no
            // error wrapping.
            return cosServiceAdapter.PingTest(1, string.Empty);
        }

        /// <summary>
        /// TEST: Ping IKServera. Vrne verzijo IKServera.
        /// </summary>
        /// <returns></returns>
        public Odgovor pingIKServer()
        {
            Log.Info("IKServer ping");

            return Execution.ExecuteAndHandleErrors<Odgovor>(() =>
            {
                // The file version of the executing assembly is returned as the Opis of a single
                // OK message.
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            },
            (returnObj, odg) =>
            {
                odg.SeznamSporocil = new Sporocilo[] { new Sporocilo { Status = S11StatusOperacije.OK, Opis = (string)returnObj } };
            });
        }

        #region Helper methods


        /// <summary>
        /// Vrne dokument in opcijo z vrnitvijo podpisa po vseh rekurzijah in metodami takega dokumenta. 
        /// Pri trzitvi se vrne podpis šele najvišjo na stanju, ko se poda flag vrniPodpis.
        /// </summary>
        /// <param name="tipDokumenta">Tip dokumenta: Receptura, Ponudba, ...</param>
        /// <param name="docId">Id dokumenta, za katerega je potrebno izpolniti podatke o veljavnosti</param>
        /// <param name="vrniPodpis">Želimo vrniti tudi podpis?</param>
        /// <returns></returns>
        private VrniNapotnicoOdgovor VrniDokument(S01TipDokumenta tipDokumenta, string docId, bool vrniPodpis)
        {
            // Fetches a referral and its validity data from COS. Only the Napotnica type is
            // handled; any other type throws. Every exception is logged and rethrown with throw;,
            // which keeps the original stack trace.
            try
            {
                Log.Info(docId);

                // The return-signature flag on the shared header is set before the request and is
                // not restored afterwards, so it stays set for later calls.
                cosServiceAdapter.SecurityTokenHeader.ReturnSignature = vrniPodpis;

                if (tipDokumenta == S01TipDokumenta.Napotnica)
                {
                    var req = new GetReferralRequest
                    {
                        ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
                        HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
                        ReferralUniqueIdentifier = docId,
                        HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
                    };

                    string referralXml;
                    string responseXml = cosServiceAdapter.GetReferral(DocumentFactoryNapotnice.CreatorVersion, SerializationHelper.Serialize(req), out referralXml);
                    Log.Debug("GetReferral returned: " + responseXml);
                    GetReferralResponse resp = SerializationHelper.Deserialize<GetReferralResponse>(responseXml);
                    if (!resp.IsSuccessful)
                    {
                        throw new ENarocanjeIzjema(resp.FailureReason);
                    }

                    // Podpis is always null here. The document is the referral XML from the out
                    // parameter, and the dates follow the same Specified and HasValue rule as in
                    // the referral list.
                    var vrniNapotnicoOdgovor = new VrniNapotnicoOdgovor
                    {
                        Podpis = null,
                        Dokument = referralXml,
                        DatumOd = resp.DateValidFromSpecified && resp.DateValidFrom.HasValue ? new Model.EHealthBase.NullableDateTime { Vrednost = resp.DateValidFrom.Value } : null,
                        DatumDo = resp.DateValidToSpecified && resp.DateValidTo.HasValue ? new Model.EHealthBase.NullableDateTime { Vrednost = resp.DateValidTo.Value } : null,
                        VZS = resp.LatestMedicalProcedure,
                        StatusNapotnice = resp.ReferralStatusCode.EnumTryParseByIntegerStringValue<S26StatusNapotnice>(S26StatusNapotnice.Neznan)
                    };

                    return vrniNapotnicoOdgovor;
                }
                else
                {
                    throw new Exception("Neznan tip dokumenta.");
                }
            }
            catch (Exception ex)
            {
                Log.Error("VrniDokument napaka!", ex);
                throw;
            }
        }

        /// <summary>
        /// Če je avtentikacijski žeton že potekel se ga operacijo pred izvedbo poda še enkrat.
        /// </summary>
        /// <param name="bufferSeconds">Oddaljenost žetona od poteka</param>
        private void SecurityPrecondition(int bufferSeconds = 60, params string[] requiredGrants)
        {
            // The client certificate is read first because its raw bytes are needed for the
            // re-login below. This method therefore needs an existing session.
            X509Certificate2 clientCert = varnostnaShema.GetClientCertificate();
            bool isAuthorized = false;

            // When IsSamlTokenValid(bufferSeconds) returns false, the session is renewed by
            // logging out and logging back in.
            if (!varnostnaShema.IsSamlTokenValid(bufferSeconds))
            {
                Log.Info("Varnostna seja je pretekla. Izvajam ponovno prijavo.");
                // The certificate, its source and the institution are captured before Logout, so
                // they are still at hand for the Login that follows.
                var pkCertB64 = Convert.ToBase64String(clientCert.RawData);
                var virCertifikata = varnostnaShema.VrniVirCertifikata();
                var institucija = varnostnaShema.VrniInstitucijo();
                var odg = Logout();
                if (odg.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob odjavi pred ponovno prijavo (pretekla varnostna seja): " + odg.GetSporocilo(), odg.GetSporociloCode());
                }
                // Login is called with the captured base64 certificate. Any non-OK status from
                // Logout or Login becomes a SplosnaIzjema that keeps the message and code of the
                // failed step.
                odg = Login(pkCertB64, virCertifikata, institucija);
                if (odg.Status != S11StatusOperacije.OK)
                {
                    throw new SplosnaIzjema("Napaka ob ponovni prijavi (pretekla varnostna seja): " + odg.GetSporocilo(), odg.GetSporociloCode());
                }
            }

            if (requiredGrants != null && requiredGrants.Length > 0)
            {
                foreach (string grant in requiredGrants)
                {
                    isAuthorized = true;
                    if (isAuthorized)
                    {
                        break;
                    }
                }
            }
            else
            {
                isAuthorized = true;
            }
            if (!isAuthorized)
            {
                throw new SplosnaIzjema("Nimate pravic za izvajanje želene operacije.");
            }
        }

        #endregion
    }
}
