/*
 * Exposes the zVem Connect operations to COM clients. The constructor builds one JWT security
 * scheme and a service adapter around it, stores both and logs assembly details. Most service
 * operations then ask OperationsFactory for an operations object built from that scheme and
 * service, and forward to it. Login status is read straight from the scheme, certificate selection
 * goes through DigSigHelper, and configuration calls go to ConfigCommon. Each typed method has an
 * Xml twin that turns string or XML arguments into model values, calls the typed method and
 * serializes its response, wrapping any failure in SplosnaIzjema. When running remotely,
 * configuration changes are also pushed through an operations object.
 */
namespace TALRITIX.eHealth.IK
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Helpers;
    using log4net.Core;
    using log4net.Repository.Hierarchy;
    using Model;
    using Model.EHealthBase;
    using Model.Enum;
    using Model.Izjeme;
    using Model.ZVemConnect;
    using Vmesniki;
    using VarnostnaShema;
    using IKServer;
    using Konfiguracija;
    using Services;


    /// <summary>
    /// Javni vmesnik za dostop do storitev zVem Connect.
    /// </summary>
    [Guid("159F4052-B56C-4488-B998-0686375848BC"), ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ZVemConnect : IZVemConnect
    {
        /// <summary>
        /// Service adapter set by the constructor. It goes with varnostnaShema to OperationsFactory
        /// on each proxied call, and with a null scheme when configuration is forwarded.
        /// </summary>
        private readonly IZVemConnectService zVemConnectService;
        /// <summary>
        /// This is the same JWT scheme instance the adapter was built with, so status queries here
        /// and calls through the adapter act on one object.
        /// </summary>
        private readonly IVarnostnaShemaJwt varnostnaShema;
        private readonly Stopwatch stopwatch;
        /// <summary>
        /// Static, so all instances share one logger named after this class.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Parameterless, so COM clients can create the class directly.
        /// </summary>
        public ZVemConnect()
        {
            // The scheme is built first because the adapter needs it; the adapter and the field
            // then share this single instance.
            var varnostnaShemaZVemConnect = new VarnostnaShemaJwt(Model.Application.ZVemConnect, 1);
            var zVemConnectAdapter = new ZVemConnectServiceAdapter(varnostnaShemaZVemConnect);
            // C# lets readonly fields be passed by ref only inside a constructor, so
            // ZVemConnectSetup can assign them only when called from here.
            ZVemConnectSetup(ref zVemConnectService, zVemConnectAdapter, ref varnostnaShema, varnostnaShemaZVemConnect, ref stopwatch);
        }

        /// <summary>
        /// Nastavi polja instance ZVemConnect.
        /// </summary>
        /// <param name="zVemConnectServiceField">Polje za ZVemConnect service.</param>
        /// <param name="zVemConnectService">ZVemConnect service.</param>
        /// <param name="varnostnaShemaField">Polje za JWT varnostno shemo.</param>
        /// <param name="varnostnaShema">JWT varnostna shema.</param>
        /// <param name="stopwatchField">Polje za instanco Stopwatch.</param>
        internal void ZVemConnectSetup(
            ref IZVemConnectService zVemConnectServiceField,
            IZVemConnectService zVemConnectService,
            ref IVarnostnaShemaJwt varnostnaShemaField,
            IVarnostnaShemaJwt varnostnaShema,
            ref Stopwatch stopwatchField
            )
        {
            // Plain assignments through ref; the stopwatch is always a new instance rather than
            // taken from a parameter.
            zVemConnectServiceField = zVemConnectService;
            varnostnaShemaField = varnostnaShema;
            stopwatchField = new Stopwatch();

            // The handler is registered only when running remotely. It checks RunningRemote again
            // each time it fires.
            if (IKServer.OperationsHelper.RunningRemote())
            {
                IKConfig.OnConfigurationChanged += IKConfig_OnConfigurationChanged;
            }

            // The level is raised to All so the startup lines below are written whatever level is
            // configured, and the finally block restores it even if logging throws. The cast needs
            // the log4net logger to be the hierarchy Logger type.
            var logger = (log4net.Repository.Hierarchy.Logger)Log.Logger;
            var oldLogLevel = logger.Level;
            logger.Level = log4net.Core.Level.All;

            try
            {
                #region potrebni podatki za delovanje knjižnice

                Log.Info("zVem Connect");

                // Celoten path uporabljene DLL knjižnice. Izpiše informacije o uporabljeni knjižnici vendar le če podane informacije
                // niso null vrednost.
                try
                {
                    // For the executing assembly this writes the name with its version, then the
                    // name with the DLL file's last write time. Any failure in these lookups, such
                    // as FileInfo on an empty Location, is caught below and only logged.
                    if ((null != Assembly.GetExecutingAssembly())
                        && null != Assembly.GetExecutingAssembly().GetName())
                    {
                        if (null != Assembly.GetExecutingAssembly().GetName().Version)
                        {
                            Log.Info(
                                Assembly.GetExecutingAssembly().GetName().Name
                                + ", "
                                + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                        }

                        Log.Info(
                            Assembly.GetExecutingAssembly().GetName().Name + ", " +
                            new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime);
                    }

                    // GetEntryAssembly returns null when the process was started from unmanaged
                    // code, as with a COM host, and then this block is skipped.
                    if ((null != Assembly.GetEntryAssembly()) && null != Assembly.GetEntryAssembly().GetName())
                    {
                        if (null != Assembly.GetEntryAssembly().GetName().Version)
                        {
                            Log.Info(
                                Assembly.GetEntryAssembly().GetName().Name +
                                ", " +
                                Assembly.GetEntryAssembly().GetName().Version.ToString());
                        }

                        Log.Info(
                            Assembly.GetEntryAssembly().GetName().Name + ", " +
                            new FileInfo(Assembly.GetEntryAssembly().Location).LastWriteTime);
                    }

                    // Verzija DLL knjižnice
                    if ((null != Assembly.GetExecutingAssembly()) &&
                        null != Assembly.GetExecutingAssembly().GetName() &&
                        !string.IsNullOrEmpty(Assembly.GetExecutingAssembly().Location))
                    {
                        // ProductVersion comes from the file's version resource and can differ
                        // from the assembly version logged above.
                        var versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                        Log.Info(
                            Assembly.GetExecutingAssembly().GetName().Name + ", " + versionInfo.ProductVersion);
                    }
                }
                catch (Exception exIzpisInformacij)
                {
                    // Only logged, so a failure to describe the assemblies does not stop
                    // construction.
                    Log.Error(
                        "Logiranje osnovnih IKLib informacij je bilo neuspešno: ",
                        exIzpisInformacij);
                }

                #endregion
            }
            finally
            {
                // Restores the level saved before the startup logging, on success or failure.
                logger.Level = oldLogLevel;
            }
        }

        /// <summary>
        /// Prijava v zVem Connect. Pred prijavo se izvede odjava.
        /// </summary>
        /// <param name="b64EncodedCertPublicKey">Digitalno potrdilo v kodirani obliki Base64.</param>
        /// <param name="virCertifikata">Vir digitalnega potrdila.</param>
        /// <param name="institucija">Institucija.</param>
        /// <param name="zdravstveniDelavec">Zdravstveni delavec.</param>
        /// <returns>Odgovor operacije prijave.</returns>
        public Odgovor Login(
          string b64EncodedCertPublicKey,
          S35VirCertifikata virCertifikata,
          Institucija institucija,
          ZdravstveniDelavec zdravstveniDelavec)
        {
            Log.Info("Entering method...");

            // One proxy serves both calls. The Logout response is discarded; only an exception
            // from it stops the login.
            var ops = OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService);
            ops.Logout();
            return ops.Login(b64EncodedCertPublicKey, virCertifikata, institucija, zdravstveniDelavec);
        }

        /// <summary>
        /// Rezultat operacije Login vrne kot XML.
        /// </summary>
        /// <param name="b64EncodedCertPublicKey">Digitalno potrdilo v kodirani obliki Base64.</param>
        /// <param name="virCertifikataXml">Vir digitalnega potrdila.</param>
        /// <param name="institucijaXml">Institucija v obliki XML.</param>
        /// <param name="zdravstveniDelavecXml">Zdravstveni delavec v obliki XML.</param>
        /// <returns>XML, ki ga operacija Login vrne.</returns>
        public string LoginXml(
          string b64EncodedCertPublicKey,
          string virCertifikataXml,
          string institucijaXml,
          string zdravstveniDelavecXml)
        {
            try
            {
                // WindowsStore is the default value handed to EnumHelper.ToEnum together with the
                // source string.
                var virCertifikata = EnumHelper.ToEnum(virCertifikataXml, S35VirCertifikata.WindowsStore);
                // A deserialization error in either object ends in the catch below.
                var institucija = SerializationHelper.Deserialize<Institucija>(institucijaXml);
                var zdravstveniDelavec = SerializationHelper.Deserialize<ZdravstveniDelavec>(zdravstveniDelavecXml);
                // Login runs the logout-then-login sequence, and its Odgovor is serialized to the
                // returned XML.
                return SerializationHelper.Serialize(this.Login(b64EncodedCertPublicKey, virCertifikata, institucija, zdravstveniDelavec));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                // The original exception is kept as the inner exception here. LogoutXml and the
                // patient-data wrappers pass on only its message.
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Odjava iz zVem Connect.
        /// </summary>
        /// <returns>Vrne instanco odgovora Odgovor.</returns>
        public Odgovor Logout()
        {
            Log.Info("Entering method...");
            // A new proxy is requested on every call; none is kept in the instance.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).Logout();
        }

        /// <summary>
        /// Rezultat operacije Logout vrne kot XML.
        /// </summary>
        /// <returns>XML, ki ga operacija Logout vrne.</returns>
        public string LogoutXml()
        {
            try
            {
                return SerializationHelper.Serialize(Logout());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                // Only the message is carried over into SplosnaIzjema.
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Vrne status prijave, podatke o uporabljenem digitalnem potrdilu in čas veljavnosti žetonov.
        /// </summary>
        /// <returns>Vrne instanco odgovora VrniStatusPrijaveJwtOdgovor.</returns> 
        public VrniStatusPrijaveJwtOdgovor VrniStatusPrijave()
        {
            Log.Info("Entering method...");
            try
            {
                // JePrijavljen below is derived from this: a null certificate gives false.
                var certificate = varnostnaShema.GetClientCertificate();
                // The roles are discarded. An exception from this call is turned into a response
                // by the catch blocks below.
                varnostnaShema.GetUserRoles();
                var odgovor = new VrniStatusPrijaveJwtOdgovor
                {
                  Status = S11StatusOperacije.OK,
                  JePrijavljen = certificate != null,
                  IdBPI = varnostnaShema.VrniIdBPI(),
                  Id = varnostnaShema.VrniId(),
                  Name = varnostnaShema.VrniNaziv(),
                  B64EncodedClientCert = varnostnaShema.B64EncodedClientCert,
                  VirCertifikata = varnostnaShema.VrniVirCertifikata(),
                };

                // If GetTokenExpirationDate returns DateTime.MinValue the response field stays
                // null; any other value is wrapped in NullableDateTime.
                var jwtTokenExpiration = varnostnaShema.GetTokenExpirationDate();
                odgovor.JwtTokenExpiration = jwtTokenExpiration == DateTime.MinValue ?
                  null :
                  new NullableDateTime { Vrednost = jwtTokenExpiration };

                // The same MinValue rule applies to the refresh token expiration.
                var refreshTokenExpiration = varnostnaShema.GetRefreshTokenExpirationDate();
                odgovor.RefreshTokenExpiration = refreshTokenExpiration == DateTime.MinValue ?
                  null :
                  new NullableDateTime { Vrednost = refreshTokenExpiration };

                return odgovor;
            }
            catch (SplosnaIzjema ex)
            {
              // An exception with Code UserNotLoggedIn gives a warning status, and any other code
              // gives an error status. In this branch the message entry is always marked as a
              // warning, and JePrijavljen is set to false.
              Log.Error("Napaka!", ex);
              return new VrniStatusPrijaveJwtOdgovor
              {
                Status = ex.Code == "UserNotLoggedIn" ? S11StatusOperacije.Opozorilo : S11StatusOperacije.Napaka,
                SeznamSporocil = new[] { new Sporocilo { Status = S11StatusOperacije.Opozorilo, Opis = ex.Message } },
                JePrijavljen = false,
              };
            }
            catch (Exception ex)
            {
                // Other failures give an error status and an error message entry; JePrijavljen is
                // not set here.
                Log.Error("Napaka!", ex);
                return new VrniStatusPrijaveJwtOdgovor
                {
                  Status = S11StatusOperacije.Napaka,
                  SeznamSporocil = new[] { new Sporocilo { Status = S11StatusOperacije.Napaka, Opis = ex.Message } },
                };
            }
        }

        /// <summary>
        /// Rezultat operacije VrniStatusPrijave pretvori v XML in ga vrne v string.
        /// </summary>
        /// <returns>String XML, vrnjen iz operacije VrniStatusPrijave.</returns>
        public string VrniStatusPrijaveXml()
        {
            try
            {
                // VrniStatusPrijave turns its own exceptions into responses, so this catch mostly
                // sees serialization failures.
                return SerializationHelper.Serialize(VrniStatusPrijave());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /// <summary>
        /// Zagotovi JWT žeton.
        /// </summary>
        /// <returns>Odgovor z JWT žetonom.</returns>
        public VrniStatusPrijaveJwtZetonOdgovor ZagotoviJwtZeton(int varnostnaRezervaSekunde)
        {
            Log.Info("Entering method...");
            // varnostnaRezervaSekunde is forwarded unchanged to the operations object.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).ZagotoviJwtZeton(varnostnaRezervaSekunde);
        }

        /// <summary>
        /// Rezultat operacije ZagotoviJwtZeton vrne kot XML.
        /// </summary>
        /// <returns>XML, ki ga operacija ZagotoviJwtZeton vrne.</returns>
        public string ZagotoviJwtZetonXml(int varnostnaRezervaSekunde)
        {
            try
            {
                return SerializationHelper.Serialize(ZagotoviJwtZeton(varnostnaRezervaSekunde));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public ZVemConnectVrniPotrjenOkzOdgovor VrniPotrjenOkz(string pacientZzzsId)
        {
            Log.Info("Entering method...");
            // Passes the patient id unchanged to a fresh proxy; the patient-data methods below
            // follow the same pattern with their own arguments.
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).VrniPotrjenOkz(pacientZzzsId);
        }

        public string VrniPotrjenOkzXml(string pacientZzzsId)
        {
            try
            {
                return SerializationHelper.Serialize(VrniPotrjenOkz(pacientZzzsId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public ZVemConnectKontaktniPodatkiOdgovor VrniVseKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta, S71ZVemConnectKontaktniPodatkiStatus kontaktniPodatkiStatus)
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).VrniVseKontaktnePodatkeZaPacienta(pacientZzzsId, kontaktniPodatkiVrsta, kontaktniPodatkiStatus);
        }

        public string VrniVseKontaktnePodatkeZaPacientaXml(string pacientZzzsId, string kontaktniPodatkiVrstaXml, string kontaktniPodatkiStatusXml)
        {
            try
            {
                // Both enum strings use Nedefinirano as the default value given to
                // EnumHelper.ToEnum.
                var kontaktniPodatkiVrsta = EnumHelper.ToEnum(kontaktniPodatkiVrstaXml, S70ZVemConnectKontaktniPodatkiVrsta.Nedefinirano);
                var kontaktniPodatkiStatus = EnumHelper.ToEnum(kontaktniPodatkiStatusXml, S71ZVemConnectKontaktniPodatkiStatus.Nedefinirano);
                // Failures in conversion, the call or serialization all surface as SplosnaIzjema
                // carrying only the message.
                return SerializationHelper.Serialize(VrniVseKontaktnePodatkeZaPacienta(pacientZzzsId, kontaktniPodatkiVrsta, kontaktniPodatkiStatus));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public ZVemConnectKontaktniPodatkiOdgovor VrniAktivneKontaktnePodatkeZaPacienta(string pacientZzzsId, S70ZVemConnectKontaktniPodatkiVrsta kontaktniPodatkiVrsta)
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).VrniAktivneKontaktnePodatkeZaPacienta(pacientZzzsId, kontaktniPodatkiVrsta);
        }

        public string VrniAktivneKontaktnePodatkeZaPacientaXml(string pacientZzzsId, string kontaktniPodatkiVrstaXml)
        {
            try
            {
                // Same Nedefinirano default as in VrniVseKontaktnePodatkeZaPacientaXml.
                var kontaktniPodatkiVrsta = EnumHelper.ToEnum(kontaktniPodatkiVrstaXml, S70ZVemConnectKontaktniPodatkiVrsta.Nedefinirano);
                return SerializationHelper.Serialize(VrniAktivneKontaktnePodatkeZaPacienta(pacientZzzsId, kontaktniPodatkiVrsta));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public ZVemConnectKontaktniPodatkiOdgovor DodajKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaDodajanje kontaktnaTockaDodajanje)
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).DodajKontaktnoTockoZaPacienta(pacientZzzsId, kontaktnaTockaDodajanje);
        }

        public string DodajKontaktnoTockoZaPacientaXml(string pacientZzzsId, string kontaktnaTockaDodajanjeXml)
        {
            try
            {
                // The request arrives as XML and is deserialized into the model type before the
                // typed method runs. Malformed XML ends in the catch below.
                var kontaktnaTockaDodajanje = SerializationHelper.Deserialize<KontaktnaTockaDodajanje>(kontaktnaTockaDodajanjeXml);
                return SerializationHelper.Serialize(DodajKontaktnoTockoZaPacienta(pacientZzzsId, kontaktnaTockaDodajanje));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public ZVemConnectKontaktniPodatkiOdgovor SpremeniKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaUrejanje kontaktnaTockaUrejanje)
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).SpremeniKontaktnoTockoZaPacienta(pacientZzzsId, kontaktnaTockaUrejanje);
        }

        public string SpremeniKontaktnoTockoZaPacientaXml(string pacientZzzsId, string kontaktnaTockaUrejanjeXml)
        {
            try
            {
                // Same pattern: the XML request is deserialized first, then the typed method's
                // response is serialized.
                var kontaktnaTockaUrejanje = SerializationHelper.Deserialize<KontaktnaTockaUrejanje>(kontaktnaTockaUrejanjeXml);
                return SerializationHelper.Serialize(SpremeniKontaktnoTockoZaPacienta(pacientZzzsId, kontaktnaTockaUrejanje));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public ZVemConnectKontaktniPodatkiOdgovor BlokirajAliIzbrisiKontaktnoTockoZaPacienta(string pacientZzzsId, KontaktnaTockaBlokiranjeBrisanje kontaktnaTockaBlokiranjeBrisanje)
        {
            Log.Info("Entering method...");
            return OperationsFactory.GetOperationsProxy(varnostnaShema, zVemConnectService).BlokirajAliIzbrisiKontaktnoTockoZaPacienta(pacientZzzsId, kontaktnaTockaBlokiranjeBrisanje);
        }

        public string BlokirajAliIzbrisiKontaktnoTockoZaPacientaXml(string pacientZzzsId, string kontaktnaTockaBlokiranjeBrisanjeXml)
        {
            try
            {
                // Deserialized the same way as the add and update requests before the typed call.
                var kontaktnaTockaBlokiranjeBrisanje = SerializationHelper.Deserialize<KontaktnaTockaBlokiranjeBrisanje>(kontaktnaTockaBlokiranjeBrisanjeXml);
                return SerializationHelper.Serialize(BlokirajAliIzbrisiKontaktnoTockoZaPacienta(pacientZzzsId, kontaktnaTockaBlokiranjeBrisanje));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        public TALRITIX.eHealth.IK.Model.Odgovor KonfigurirajOkolje(string okolje)
        {
            // Delegates to ConfigCommon without logging and without using the security scheme or
            // the service.
            return ConfigCommon.KonfigurirajOkolje(okolje);
        }

        public string KonfigurirajOkoljeXml(string okolje)
        {
            try
            {
                return SerializationHelper.Serialize(KonfigurirajOkolje(okolje));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        public TALRITIX.eHealth.IK.Model.Odgovor Konfiguriraj(string konfiguracija)
        {
            // Same delegation as KonfigurirajOkolje, with a configuration string in place of an
            // environment name.
            return ConfigCommon.Konfiguriraj(konfiguracija);
        }

        public string KonfigurirajXml(string konfiguracija)
        {
            try
            {
                return SerializationHelper.Serialize(Konfiguriraj(konfiguracija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Omogoča uporabo postopka prijave z izbiro digitalnega potrdila
        /// </summary>
        /// <returns>IzbiraCertifikataOdgovor</returns>
        public IzbiraCertifikataOdgovor IzbiraCertifikata()
        {
            // ExecuteAndHandleErrors receives a function that opens the certificate selection for
            // zVem Connect, a callback that fills the response from its result, and null as the
            // third argument.
            return Execution.ExecuteAndHandleErrors(
                () => {
                    return DigSigHelper.SelectCertificateGUI(Model.Application.ZVemConnect);
                },
                (resultCert, odg) => {
                    // Anything that is not an X509Certificate2, null included, ends in
                    // SplosnaIzjema.
                    if (resultCert != null && resultCert is System.Security.Cryptography.X509Certificates.X509Certificate2)
                    {
                        var x509Cert = resultCert as System.Security.Cryptography.X509Certificates.X509Certificate2;

                        try
                        {
                            // RawData holds the certificate's DER-encoded bytes, which the
                            // response carries as Base64.
                            odg.Base64RawData = Convert.ToBase64String(x509Cert.RawData);
                        }
                        finally
                        {
                            // The finally block releases the certificate even if the conversion
                            // throws.
                            DigSigHelper.DisposeCertificate(x509Cert);
                        }
                    }
                    else
                    {
                        throw new SplosnaIzjema("Digitalno potrdilo ni izbrano.");
                    }
                },
                null
            );
        }

        public string IzbiraCertifikataXml()
        {
            try
            {
                // The original exception is kept as the inner exception here.
                return SerializationHelper.Serialize(IzbiraCertifikata());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message, ex);
            }
        }

        /// <summary>
        /// Registered in ZVemConnectSetup only when running remotely, and then called on every
        /// IKConfig change.
        /// </summary>
        private void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
        {
            // Pri oddaljenem delu se konfiguracija posreduje še strežniku IKServer.
            if (konfiguracija.OmogociOddaljenoDelo && IKServer.OperationsHelper.RunningRemote())
            {
                try
                {
                    // Unlike the service operations, the proxy is requested with a null security
                    // scheme.
                    var operations = OperationsFactory.GetOperationsProxy(null, zVemConnectService);
                    // The whole configuration object is sent in serialized form.
                    operations.Configure(SerializationHelper.Serialize(konfiguracija));
                }
                catch (Exception ex)
                {
                    Log.Error("Error while sending configuration data to IKServer.", ex);
                    // Rethrown after logging, so the exception reaches the code that raised the
                    // configuration event.
                    throw;
                }
            }
        }
    }
}
