using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TALRITIX.eHealth.IK.DigSig.PinCaching;
using TALRITIX.eHealth.IK.Documents;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Izjeme;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Model.External.Messages;
using TALRITIX.eHealth.IK.Validation;
using TALRITIX.eHealth.IK.VarnostnaShema;
using log4net;
using log4net.Repository.Hierarchy;
using Logger = TALRITIX.eHealth.IK.Logger;
using Application = TALRITIX.eHealth.IK.Model.Application;
using TALRITIX.eHealth.IK.IKServer;
using TALRITIX.eHealth.IK.Konfiguracija;
using System.Runtime.InteropServices;
using TALRITIX.eHealth.IK.DigSig;
using TALRITIX.eHealth.IK.Vmesniki;
using TALRITIX.eHealth.IK.Helpers;
using System.IO;
using log4net.Appender;
using LogManager = log4net.LogManager;

namespace TALRITIX.eHealth.IK
{
	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach members only through INapotnice. The Guid
	/// fixes the CLSID that clients register against.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("70A7A766-8054-433F-BFB5-24FD98082703")]
	public class Napotnice : INapotnice
	{
		/// <summary>
		/// The four readonly fields are assigned through ref parameters of NapotniceSetup. C#
		/// allows readonly fields to be passed by ref only inside a constructor, so NapotniceSetup
		/// can set them only when called from one.
		/// </summary>
		private readonly bool testMode;
		private readonly ICOSWebService cosServiceAdapter;
		private readonly IVarnostnaShema varnostnaShema;
		private readonly INapotnice_COSv3 cosV3;
		// For performance diagnostics.
		private readonly Stopwatch stopwatch;

		private static readonly ILog Log = Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		public const string UserAgent = "IK/{0}";

		/// <summary>
		/// One VarnostnaShema for ENarocanje serves both as the security scheme and inside the COS
		/// adapter, so both work on the same session. Test mode is off.
		/// </summary>
		public Napotnice()
		{
			VarnostnaShema.VarnostnaShema varnostnaShemaAdapter = new VarnostnaShema.VarnostnaShema(Application.ENarocanje);
			NapotniceSetup(ref testMode, false, ref cosServiceAdapter, new COSServiceAdapter(varnostnaShemaAdapter), ref varnostnaShema, varnostnaShemaAdapter, ref stopwatch, ref cosV3);
		}

		/// <summary>
		/// Fills the readonly fields through ref, creates a new Stopwatch and a Napotnice_COSv3,
		/// and logs diagnostic information. If PinCachingUtils.Initialize throws, construction
		/// fails, because only the version logging is caught.
		/// </summary>
		internal void NapotniceSetup(ref bool testModeField, bool testMode, ref ICOSWebService cosServiceAdapterField, ICOSWebService cosServiceAdapter, ref IVarnostnaShema varnostnaShemaField, IVarnostnaShema varnostnaShema, ref Stopwatch stopwatchField, ref INapotnice_COSv3 cosV3Field)
		{
			testModeField = testMode;
			cosServiceAdapterField = cosServiceAdapter;
			varnostnaShemaField = varnostnaShema;
			stopwatchField = new Stopwatch();

			// Created whatever WebServicesVersion is set, so every call picks v3 or the legacy
			// path at run time from the current configuration.
			cosV3Field = new Napotnice_COSv3();

			// Each instance created in a remote session subscribes its own handler, and nothing
			// here unsubscribes it. Every such instance forwards configuration on each change.
			if (OperationsHelper.RunningRemote())
			{
				IKConfig.OnConfigurationChanged += IKConfig_OnConfigurationChanged;
			}

			// Forcing logging to all levels in order to be able to debug errors.
			log4net.Repository.Hierarchy.Logger logger = (log4net.Repository.Hierarchy.Logger)Log.Logger;
			// The logger level is raised to All for setup only and restored in the finally block,
			// so a failure during setup does not leave it at All. The change applies to the shared
			// log4net logger for this type while setup runs.
			log4net.Core.Level loggerLevelToReturn = logger.Level;
			logger.Level = log4net.Core.Level.All;

			try
			{
				Log.Info("Napotnice");

				try
				{
					// Diagnostic logging only. Any failure here, such as an empty Location for an
					// assembly loaded from memory, is logged and construction continues.
					if (Assembly.GetExecutingAssembly() != null && Assembly.GetExecutingAssembly().GetName() != null)
					{
						// Log version.
						if (Assembly.GetExecutingAssembly().GetName().Version != null)
						{
							Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " + 
									 Assembly.GetExecutingAssembly().GetName().Version.ToString());
						}
						// Log this assembly date.
						Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " +
								 new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime.ToString());
					}

					// GetEntryAssembly returns null when the host is unmanaged, as with a COM
					// client, so this block is skipped there.
					if (Assembly.GetEntryAssembly() != null && Assembly.GetEntryAssembly().GetName() != null)
					{
						// Log entry-point assembly version.
						if (Assembly.GetEntryAssembly().GetName().Version != null)
						{
							Log.Info(Assembly.GetEntryAssembly().GetName().Name + ", " +
									 Assembly.GetEntryAssembly().GetName().Version.ToString());
						}
						// Log entry-point assembly date.
						Log.Info(Assembly.GetEntryAssembly().GetName().Name + ", " +
								 new FileInfo(Assembly.GetEntryAssembly().Location).LastWriteTime.ToString());
					}

					// Log this assembly's file version
					if (Assembly.GetExecutingAssembly() != null && Assembly.GetExecutingAssembly().GetName() != null &&
						!string.IsNullOrEmpty(Assembly.GetExecutingAssembly().Location))
					{
						// ProductVersion comes from the file's version resource and can differ
						// from the assembly version logged above.
						FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
						Log.Info(Assembly.GetExecutingAssembly().GetName().Name + ", " + fileVersion.ProductVersion);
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

				// Init PIN caching in order to have it working only as COM component.
				Log.Info("Initializing PinCaching.");
				// Runs inside the try whose finally restores the logger level. An exception here
				// propagates out of the constructor.
				PinCachingUtils.Initialize();
			}
			finally
			{
				// Revert back the logger level.
				logger.Level = loggerLevelToReturn;
			}
		}

		public INapotnice_COSv3 COSv3
		{
			get { return cosV3; }
		}

		/**
		 * Konfigurira podano okolje.
		 * 
		 * Podprta okolja so: v2/test.
		 * 
		 * okolje: naziv okolja
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor KonfigurirajOkolje(string okolje)
		{
			return ConfigCommon.KonfigurirajOkolje(okolje);
		}

		public Odgovor Konfiguriraj(string konfiguracija)
		{
			return ConfigCommon.Konfiguriraj(konfiguracija);
		}

		/**
		 * Prijava v spletne storitve.
		 * 
		 * b64EncodedCertPublicKey: Uporabnikovo potrdilo.
		 * virCertifikata: Vir certifikata
		 * institucija: Institucija
		 * <returns>Rezultat operacije prijave.</returns>
		 */
		public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
		{
			Log.Info("Entering method...");

			// Below version 3, the legacy proxy handles the call; version 3 and higher go through
			// COSv3.
			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion < 3)
			{
				IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter);

				// In case of opening a new session while being at another session, we should logout the old one because of
				// binding of HTMLDocument to a single user.
				operationsProxy.Logout();

				return operationsProxy.Login(b64EncodedCertPublicKey, virCertifikata, institucija);
			}

			return COSv3.Login(b64EncodedCertPublicKey, virCertifikata, institucija);
		}

		/**
		 * Odjava iz spletnih storitev.
		 * 
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor Logout()
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion < 3)
			{
				return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).Logout();
			}

			return COSv3.Logout();
		}

        public IzbiraCertifikataOdgovor IzbiraCertifikata()
        {
            // The certificate is disposed even if encoding fails; only its raw bytes reach the
            // response. Any other result, including null, is reported as no certificate selected.
            return Execution.ExecuteAndHandleErrors(() => {
                return DigSigHelper.SelectCertificateGUI(Application.ENarocanje);
            },
            (object resultCert, IzbiraCertifikataOdgovor odg) =>
            {
                if (resultCert != null && resultCert is System.Security.Cryptography.X509Certificates.X509Certificate2)
                {
                    System.Security.Cryptography.X509Certificates.X509Certificate2 targetCert = resultCert as System.Security.Cryptography.X509Certificates.X509Certificate2;
                    try
                    {
                        odg.Base64RawData = Convert.ToBase64String(targetCert.RawData);
                    }
                    finally
                    {
                        DigSigHelper.DisposeCertificate(targetCert);
                    }
                }
                else
                {
                    throw new SplosnaIzjema("Digitalno potrdilo ni izbrano.");
                }
            });
        }

		/**
		 * Vrni status prijave.
		 * 
		 * <returns>Status prijave.</returns>
		 */
		public VrniStatusPrijaveOdgovor VrniStatusPrijave()
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion >= 3)
			{
				return COSv3.VrniStatusPrijave();
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniStatusPrijave();
		}

		/**
		 * Zagotovi SAML žeton.
		 * 
		 * <param name="varnostnaRezervaSekunde">Za koliko sekund naprej naj se prestavi konec veljavnosti SAML žetona.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion >= 3)
			{
				return COSv3.ZagotoviSamlZeton(varnostnaRezervaSekunde);
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).ZagotoviSamlZeton(varnostnaRezervaSekunde);
		}

		/**
		 * V2 - Vrni URL za oddajo vloge.
		 * 
		 * zdravstveniDelavecBPI: Identifikacijska oznaka zdravstvenega delavca v BPI.
		 * institucijaBPI: Identifikacijska oznaka institucije v BPI.
		 * email: e-naslov
		 * tel: telefonska številka.
		 * emso: EMŠO
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string
		email, string tel, string emso)
		{
			// Parameters are appended as given, in this order, and null or empty ones are skipped.
			// With only an email of a@b, the query is "?predefinedUserType=ZDRAVNIK&preEmail=a@b".
			// No server call is made, so the status is always OK.
			string url = string.Format("https://{0}/VS.webVloga/prosnjaDodelPrav?predefinedUserType={1}", GetVSAddress(), "ZDRAVNIK");
			if (!string.IsNullOrEmpty(zdravstveniDelavecBPI))
			{
				url = url + "&preBPI=" + zdravstveniDelavecBPI;
			}
			if (!string.IsNullOrEmpty(institucijaBPI))
			{
				url = url + "&preOrgBPI=" + institucijaBPI;
			}
			if (!string.IsNullOrEmpty(email))
			{
				url = url + "&preEmail=" + email;
			}
			if (!string.IsNullOrEmpty(tel))
			{
				url = url + "&preTel=" + tel;
			}
			if (!string.IsNullOrEmpty(emso))
			{
				url = url + "&preEMSO=" + emso;
			}

			return new VrniUrlZaOddajoVlogeOdgovor { Status = S11StatusOperacije.OK, Url = url };
		}

		private static string GetVSAddress()
		{
			string configurationUrl = !string.IsNullOrEmpty(Konfiguracija.IKConfig.Konfiguracija.UrlVarnostnaShema) ?
				Konfiguracija.IKConfig.Konfiguracija.UrlVarnostnaShema : Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaEuez
				?.UrlSaml;

			if (configurationUrl != null)
			{
				string addressFound =
					VarnostnaShema.VarnostnaShema.ProductionUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
				if (addressFound != null) return addressFound;

				addressFound = VarnostnaShema.VarnostnaShema.TestUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
				if (addressFound != null) return addressFound;

				addressFound = VarnostnaShema.VarnostnaShema.DevelopmentUrls.FirstOrDefault(s => configurationUrl.ToLower().Contains(s));
				if (addressFound != null) return addressFound;
			}

			return VarnostnaShema.VarnostnaShema.ProductionUrls[0];
		}

		/**
		 * Vrni proste bloke termina glede na kraj, storitev in nujnost.
		 * 
		 * regija: Regija izvajanja storitve
		 * sifraStoritve: Šifra storitve
		 * stopnjaNujnosti: Stopnja nujnosti
		 * <returns>Seznam prostih terminov.</returns>
		 */
		public VrniProsteBlokTermineOdgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
		{
			Log.Info("Entering method...");

			// Available only up to version 2. Higher versions get a Napaka response, not an
			// exception, so COM callers still receive a status.
			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 2)
			{
				return new VrniProsteBlokTermineOdgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 2, klic te funkcije ni mogoč." }
					}
				};
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniProsteBlokTermine(regija, sifraStoritve, stopnjaNujnosti);
		}

		/**
		 * Priklic termina.
		 * 
		 * sifraInstitucije: Šifra z BPI
		 * sifraStoritve: Šifra storitve
		 * idNapotnice: Id napotnice
		 * nujnost: Stopnja nujnosti
		 * zacetniDatum: Začetni datum iskanja
		 * pacient: Pacient
		 * diagnoza: Diagnoza
		 * cas: Časovna informacija za iskanje prostih terminov, ki se lahko glasi ena izmed časovnih informacij: {nujen, naslednji3dnevi, cezTeden, cezDveTedna, poMesecu, poDveh mesecih, poTreh mesecih, poStirihMesecih}.
		 * zaNavedenimCasom: Ali naj termine najde za navedeni čas, ki je v par atributu cas?
		 * <returns>Rezultat operacije.</returns>
		 */
		public PriklicTerminaOdgovor PriklicTermina(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost,
			DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, NullableBoolean zaNavedenimCasom)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 2)
			{
				return new PriklicTerminaOdgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 2, klic te funkcije ni mogoč." }
					}
				};
			}

			// A null NullableBoolean is passed on as null, meaning unspecified.
			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PriklicTermina(sifraInstitucije, sifraStoritve, idNapotnice, nujnost,
			zacetniDatum, pacient, diagnoza, cas, zaNavedenimCasom != null ? zaNavedenimCasom.Vrednost : (bool?)null);
		}

		/**
		 * V2 - Rezervira termin, tako da je potrjen (za pacienta in za ZZ).
		 * Sledeči parametri so v V2 atributi rezerviranega termina, in so prisotni zaradi zagotavljanja kompatibilnosti po V1.0: prioriteta, indikacija, razlogPrioritete.
		 * 
		 * prostiTermin: prosti termin
		 * pacient: Pacient
		 * idNapotnice: Id napotnice
		 * diagnoza: Diagnoza
		 * kontrolniPregled: Ali gre za kontrolni pregled.
		 * zahtevaPacienta: Ali gre za željo pacienta?
		 * medicinskoPogojeno: Ali obstajajo medicinski razlogi za premestitev?
		 * datumRezervacije: Navaja se ne glede na to, če će gre pri opredelitvi ZdrSl.Datum_in_cas.value za čas ali čas in datum
		 * <returns>Rezultat operacije.</returns>
		 */
		public RezervirajTerminOdgovor RezervirajTermin(ProstiTermin prostiTermin, Pacient pacient, string idNapotnice, string diagnoza, bool kontrolniPregled,
			bool zahtevaPacienta, bool medicinskoPogojeno, DateTime datumRezervacije)
		{
			Log.Info("Entering method...");

			// The V1 form applies only up to version 1. A true zahtevaPacienta maps to S38 value 1
			// and a true medicinskoPogojeno to S39 value 4; false maps both to 0. The last two V2
			// flags are sent as false.
			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 1)
			{
				return new RezervirajTerminOdgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 1, klic te funkcije ni mogoč." }
					}
				};
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).RezervirajTermin(prostiTermin, pacient, idNapotnice, diagnoza, kontrolniPregled,
				(S38ZeljePacienta)(zahtevaPacienta ? 1 : 0), (S39MedicinskoPogojeno)(medicinskoPogojeno ? 4 : 0), datumRezervacije, false, false);
		}

		/**
		 * V2 - Rezervira termin, tako da je potrjen (za pacienta in za ZZ).
		 * 
		 * prostiTermin: prosti termin
		 * pacient: Pacient
		 * idNapotnice: Id napotnice
		 * diagnoza: Diagnoza
		 * zahtevaPacienta: Ali gre za željo pacienta?
		 * medicinskoPogojeno: Ali obstajajo medicinski razlogi za premestitev?
		 * datumRezervacije: Datum rezervacije.
		 * zeliDolocenegaZdravnika: Ali pacient želi, da se vse več podrobnosti o izvajalcu izpiše na predtiskanem obrazcu, tako kot izvirno izpolni zdravnik specialist?
		 * seznanjenOstaliTermini: Ali je pacient seznanjen z možnostjo, da bo prejel termin z manjšo prioriteto zaradi zahteve, ki se nanaša na izbiro izvajalca ali datum in čas izvedbe storitve?
		 * <returns>Rezultat operacije.</returns>
		 */
		public RezervirajTerminOdgovor RezervirajTerminV2(ProstiTermin prostiTermin, Pacient pacient, string idNapotnice, string diagnoza, bool kontrolniPregled,
			S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, DateTime datumRezervacije, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini)
		{
			Log.Info("Entering method...");

			// Accepted only when the version is exactly 2.
			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 2)
			{
				return new RezervirajTerminOdgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 2, klic te funkcije ni mogoč." }
					}
				};
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).RezervirajTermin(prostiTermin, pacient, idNapotnice, diagnoza, kontrolniPregled,
				zahtevaPacienta, medicinskoPogojeno, datumRezervacije, zeliDolocenegaZdravnika, seznanjenOstaliTermini);
		}

		/**
		 * V1 - Razveljavi termin. 
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * razlogPreklica: Razlog preklica.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor RazveljaviTermin(RezerviranTermin rezerviranTermin, string razlogPreklica)
		{
			Log.Info("Entering method...");

			// Only up to version 1. It delegates to RazveljaviTerminV2 with reason NiDoloceno;
			// that method has no version check of its own.
			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 1)
			{
				return new Odgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 1, klic te funkcije ni mogoč." }
					}
				};
			}

			return RazveljaviTerminV2(rezerviranTermin, S37RazlogRazveljavitveNarocila.NiDoloceno, razlogPreklica);
		}

		/**
		 * V2 - Razveljavi termin. 
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * razlogSifra: Razlog razvelajvitve.
		 * razlogOpis: Razlog opisni.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor RazveljaviTerminV2(RezerviranTermin rezerviranTermin, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).RazveljaviTermin(rezerviranTermin, razlogSifra, razlogOpis);
		}

		/**
		 * V1 - Ustvari obisk na napotnici.
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * idNapotnice: Id napotnice.
		 * diagnoza: Diagnoza.
		 * kontrolniPregled: Ali gre za kontrolni pregled?
		 * zahtevaPacienta: Ali gre za željo pacienta?
		 * medicinskoPogojeno: Ali obstajajo medicinski razlogi za premestitev?
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor UstvariObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string diagnoza, bool kontrolniPregled,
			bool zahtevaPacienta, bool medicinskoPogojeno)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 1)
			{
				return new RezervirajTerminOdgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 1, klic te funkcije ni mogoč." }
					}
				};
			}

			// Same bool-to-enum mapping as RezervirajTermin: zahtevaPacienta true gives 1,
			// medicinskoPogojeno true gives 4, false gives 0. All three V2-only flags are sent as
			// false.
			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).UstvariObiskNaNapotnici(rezerviranTermin, idNapotnice, diagnoza, kontrolniPregled,
				(S38ZeljePacienta)(zahtevaPacienta ? 1 : 0), (S39MedicinskoPogojeno)(medicinskoPogojeno ? 4 : 0), false, false, false);
		}

		/**
		 * V2 - Ustvari obisk na napotnici.
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * idNapotnice: Id napotnice.
		 * diagnoza: Diagnoza.
		 * kontrolniPregled: Ali gre za kontrolni pregled?
		 * zahtevaPacienta: Ali gre za željo pacienta?
		 * medicinskoPogojeno: Ali obstajajo medicinski razlogi za premestitev?
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor UstvariObiskNaNapotniciV2(RezerviranTermin rezerviranTermin, string idNapotnice, string diagnoza, bool kontrolniPregled,
			S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini, NullableBoolean terminPoPotekuZakonskihRokov)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 2)
			{
				return new RezervirajTerminOdgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji, različni od 2, klic te funkcije ni mogoč." }
					}
				};
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).UstvariObiskNaNapotnici(rezerviranTermin, idNapotnice, diagnoza, kontrolniPregled,
				zahtevaPacienta, medicinskoPogojeno, zeliDolocenegaZdravnika, seznanjenOstaliTermini, terminPoPotekuZakonskihRokov != null ? terminPoPotekuZakonskihRokov.Vrednost : (bool?)null);
		}

		/**
		 * V1 - Prestavi termin. 
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * novDatum: Nov datum.
		 * tipTermina: Tip termina.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor PrestaviTermin(RezerviranTermin rezerviranTermin, DateTime novDatum, string tipTermina)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 1)
			{
				return new Odgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 1, klic te funkcije ni mogoč." }
					}
				};
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PrestaviTermin(rezerviranTermin, novDatum, tipTermina);
		}

		/**
		 * V2 - Prestavi termin. 
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * novRezerviranTermin: Nov rezerviran termin.
		 * zahtevaPacienta: Ali gre za željo pacienta?
		 * medicinskoPogojeno: Ali obstajajo medicinski razlogi za premestitev?
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor PrestaviTerminV2(RezerviranTermin rezerviranTermin, RezerviranTermin novRezerviranTermin, S38ZeljePacienta zahtevaPacienta,
			S39MedicinskoPogojeno medicinskoPogojeno)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion != 2)
			{
				return new RezervirajTerminOdgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji različni od 2, klic te funkcije ni mogoč." }
					}
				};
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PrestaviTerminV2(rezerviranTermin, novRezerviranTermin, zahtevaPacienta, medicinskoPogojeno);
		}

		/**
		 * V1 - Razveljavi obisk na napotnici.
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * idNapotnice: Id napotnice.
		 * razveljavitelj: Idja osebe, ki poda operacijo.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor RazveljaviObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string razveljavitelj)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 1)
			{
				return new Odgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 1, klic te funkcije ni mogoč." }
					}
				};
			}

			// Delegates with an empty description; the V2 method has no version check.
			return RazveljaviObiskNaNapotniciV2(rezerviranTermin, idNapotnice, razveljavitelj, S37RazlogRazveljavitveNarocila.NiDoloceno, string.Empty);
		}

		/**
		 * V2 - Razveljavi obisk na napotnici.
		 * 
		 * rezerviranTermin: Rezerviran termin.
		 * idNapotnice: Id napotnice.
		 * razveljavitelj: Idja osebe, ki poda operacijo.
		 * razlogSifra: Razlog razveljavitve
		 * razlogOpis: Razlog opisni.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor RazveljaviObiskNaNapotniciV2(RezerviranTermin rezerviranTermin, string idNapotnice, string razveljavitelj, S37RazlogRazveljavitveNarocila razlogSifra,
			string razlogOpis)
		{
			Log.Info("Entering method...");
			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).RazveljaviObiskNaNapotnici(rezerviranTermin, idNapotnice, razveljavitelj, razlogSifra, razlogOpis);
		}

		/**
		 * V1 - Ustvari porabo napotnice.
		 * 
		 * idNapotnice: Id napotnice.
		 * zdravnikIzvajalecId: Zdravnik se zapiše v napotimzvajalca, še posebej pri zapisu dveh različnih storitev na enega pacienta na napotnici.
		 * datumIzvedbe: Datum obiska na napotnici.
		 * sifraStoritve: Šifra storitve, ki je bila podpisana v obisku na napotnici.
		 * datumNaslKontrolnegaPregleda: Datum naslednjega kontrolnega pregleda.
		 * datumNaslKontrolnegaPregledaDolocen: Ali je znan datum naslednjega kontrolnega pregleda?
		 * brezNaslKontrolnegaPregleda: Ali napotitev ne bo imela naslednjega kontrolnega termina?
		 * zacetekZdravljenja: Ali se na napotitvi ali pa na e-napotnici obravnava/zdravljenje prične z obiskom pri izbranem izvajalcu?
		 * <returns>Rezultat operacije.</returns>
		 */
		public NapotnicaPorabljenaOdgovor NapotnicaPorabljena(string idNapotnice, string zdravnikIzvajalecId, DateTime datumIzvedbe,
			string sifraStoritve, DateTime datumNaslKontrolnegaPregleda, bool datumNaslKontrolnegaPregledaDolocen, bool brezNaslKontrolnegaPregleda,
			bool zacetekZdravljenja)
		{
			Log.Info("Entering method...");

			// Like the other plain pass-throughs, there is no version check: the proxy gets the
			// call whatever WebServicesVersion is set.
			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).NapotnicaPorabljena(idNapotnice, zdravnikIzvajalecId, datumIzvedbe,
				sifraStoritve, datumNaslKontrolnegaPregleda, datumNaslKontrolnegaPregledaDolocen,
				brezNaslKontrolnegaPregleda, zacetekZdravljenja);
		}

		/**
		 * V1 - Razveljavi porabo napotnice.
		 * 
		 * idNapotnice: Id napotnice
		 * razveljavitelj: Idja osebe, ki poda operacijo
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor RazveljaviPoraboNapotnice(string idNapotnice, string razveljavitelj)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).RazveljaviPoraboNapotnice(idNapotnice, razveljavitelj);
		}

		/**
		 * V1 - Sprejem pacienta na napotnico.
		 * 
		 * idNapotnice: Id napotnice.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor SprejemPacientaNaNapotnico(string idNapotnice, Izvajalec izvajalec, DateTime datumSprejema)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).SprejemPacientaNaNapotnico(idNapotnice, izvajalec, datumSprejema);
		}

		/**
		 * V1 - Razveljavi sprejem pacienta na napotnico.
		 * 
		 * Id napotnice: Id napotnice
		 * razveljavitelj: Idja osebe, ki poda operacijo
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor RazveljaviSprejemPacientaNaNapotnico(string idNapotnice, string razveljavitelj)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).RazveljaviSprejemPacientaNaNapotnico(idNapotnice, razveljavitelj);
		}

		/**
		 * V1 - Oddaja priloge napotnice.
		 * 
		 * idNapotnice: ID napotnice, na katero se nanaša priloga.
		 * <returns>Rezultat operacije.</returns>
		 */
		public OddajaPrilogeOdgovor OddajPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).OddajPrilogoNapotnice(idNapotnice, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov);
		}


		/*
		 * V1 - Popravi prilogo napotnice.
		 * 
		 * idNapotnice: ID napotnice, na katero se nanaša priloga.
		 * ihIdentifikacija: IH identifikacijska oznaka priloge, ki je bila odstranjena.
		 * <returns>Rezultat operacije.</returns>
		 */
		public OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string
		naslov, IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PopraviPrilogoNapotnice(idNapotnice, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov, ihIdentifikacija, razlogZaSpremembo);
		}

		/**
		 * V1 - Briši prilogo napotnice.
		 * 
		 * idNapotnice: ID napotnice, na katero se nanaša priloga.
		 * ihIdentifikacija: IH identifikacijska oznaka priloge, ki je bila odstranjena.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor BrisiPrilogoNapotnice(string idNapotnice, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).BrisiPrilogoNapotnice(idNapotnice, ihIdentifikacija, razlogZaBrisanje);
		}

		/**
		 * V1 - Vrni prilogo napotnice.
		 * Vrne prilogo z navedeno ihIdentifikacijo.
		 * 
		 * ihIdentifikacija: ID priloge v IH
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniPrilogoOdgovor VrniPrilogoNapotnice(IHIdentifikacija ihIdentifikacija, string idNapotnice)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniPrilogoNapotnice(ihIdentifikacija, idNapotnice);
		}

		/**
		 * V1 - Vrni vse priloge napotnice.
		 * 
		 * idNapotnice: Id napotnice.
		 * <returns>Seznam prilog.</returns>
		 */
		public VrniVsePrilogeOdgovor VrniVsePrilogeNapotnice(string idNapotnice)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniVsePrilogeNapotnice(idNapotnice);
		}

		/**
		 * V1 - Vrni vizualizacijo napotnice.
		 *
		 * <param name="napotnica">Napotnica.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public VizualizacijaOdgovor VizualizacijaNapotnice(string napotnica)
		{
			Log.Info("Entering method...");

			// The three visualisation methods differ only in the operation passed here, which
			// selects the visualisation type.
			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VizualizacijaNapotnice(napotnica, OperacijeNapotnica.Oddaja);
		}

		/**
		 * V1 - Vrni vizualizacijo popravljene napotnice.
		 *
		 * <param name="napotnica">Popravljena napotnica.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public VizualizacijaOdgovor VizualizacijaPopravkaNapotnice(string napotnica)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VizualizacijaNapotnice(napotnica, OperacijeNapotnica.Popravek);
		}

		/**
		 * V1 - Vrni vizualizacijo razveljavitve napotnice.
		 *
		 * <param name="napotnica">Napotnica.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public VizualizacijaOdgovor VizualizacijaRazveljavitveNapotnice(string napotnica)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VizualizacijaNapotnice(napotnica, OperacijeNapotnica.Razveljavitev);
		}

		/**
		 * V1 - Preveri smernice za storitev.
		 * 
		 * sifraStoritve: Šifra storitve.
		 * <returns>Rezultat operacije.</returns>
		 */
		public PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaStoritev(string sifraStoritve)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PreveriSmerniceZaStoritev(sifraStoritve);
		}

		/**
		 *  V1 - Dodaje napotnico.
		 *
		 * <param name="napotnica">Napotnica.</param>
		 * <param name="podpis">Digitalni podpis napotnice.</param>
		 * <param name="razlogZaDuplikat">Če je v RIS-u podana vsaj ena napotnica z isto šifro storitve, je potrebno navesti razlog za dupliranje zahteve.</param>
		 * <param name="smernicaID">ID zavezujoče smernice, ki je bila uporabljena za pripravo zahteve.</param>
		 * <param name="adminSestraBPI">ID (v BPI) administratorja na zavodu, ki gre za papirnato napotnico pri pacientu.</param>
		 * <param name="papirniIdNapotnice">ID papirne napotnice, ki gre za papirnato napotnico pri pacientu.</param>
		 * <param name="trajnaNapotnicaKronicnoStanje">V primeru trajne napotice obvezna koda za podano šifro kroničnega stanja, sicer mora biti brez vsebine.</param>
		 * <param name="starostPacientaPotrjena">Ali se potrjuje, da je medicinski delavec seznanjen s pacientovo starostjo?</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public OddajaDokumentaOdgovor OddajNapotnico(Napotnica napotnica, string podpis, string razlogZaDuplikat, string smernicaID, string adminSestraBPI, string papirniIdNapotnice,
			S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena)
		{
			Log.Info("Entering method...");

			return OddajDokument(S01TipDokumenta.Napotnica, napotnica, podpis, razlogZaDuplikat, smernicaID, adminSestraBPI, papirniIdNapotnice, trajnaNapotnicaKronicnoStanje, starostPacientaPotrjena);
		}

		/**
		 * V1 - Popravi napotnico.
		 * 
		 * napotnica: Napotnica.
		 * razlog: Razlog za popravek.
		 * podpis: Digitalni podpis napotnice.
		 * adminSestraBPI: ID administratorja na zavodu, ki gre za papirnato napotnico pri pacientu.
		 * smerniceId: ID zavezujoče smernice, ki je bila uporabljena za pripravo zahteve.
		 * razlogZaDuplikat: Če je v RIS-u podana vsaj ena napotnica z isto šifro storitve, je potrebno navesti razlog za dupliranje zahteve.
		 * papirniIdNapotnice: ID papirne napotnice, ki gre za papirnato napotnico pri pacientu.
		 * trajnaNapotnicaKronicnoStanje: V primeru trajne napotice obvezna koda za podano šifro kroničnega stanja, sicer mora biti brez vsebine.
		 * starostPacientaPotrjena: Ali se potrjuje, da je medicinski delavec seznanjen s pacientovo starostjo?
		 * <returns>Rezultat operacije.</returns>
		 */
		public OddajaDokumentaOdgovor PopraviNapotnico(Napotnica napotnica, string razlog, string podpis, string adminSestraBPI, string smerniceId, string razlogZaDuplikat, string
		papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena)
		{
			Log.Info("Entering method...");

			// Version 2 goes to PopraviDokumentV2, and versions below 2 go to PopraviDokument,
			// which does not send starostPacientaPotrjena. Anything above 2 gets a Napaka
			// response.
			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion == 2)
			{
				return PopraviDokumentV2(S01TipDokumenta.Napotnica, napotnica, podpis, adminSestraBPI, smerniceId, razlogZaDuplikat, papirniIdNapotnice, razlog, trajnaNapotnicaKronicnoStanje, starostPacientaPotrjena);
			}

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion < 2)
			{
				return PopraviDokument(S01TipDokumenta.Napotnica, napotnica, podpis, adminSestraBPI, smerniceId, razlogZaDuplikat, papirniIdNapotnice, razlog, trajnaNapotnicaKronicnoStanje);
			}

			return new OddajaDokumentaOdgovor
			{
				Status = S11StatusOperacije.Napaka,
				SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 2, klic te funkcije ni mogoč." }
					}
			};
		}

		/**
		 * V1 - Razveljavi napotnico.
		 * 
		 * napotnica: Napotnica.
		 * razveljavitelj: Skrbnik/razveljavitelj.
		 * podpis: Dokument, ki ga je digitalno podpisal razveljavitelj pred prenosom v strežnik.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor RazveljaviNapotnico(Napotnica napotnica, string razveljavitelj, string podpis)
		{
			Log.Info("Entering method...");

			if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion > 1)
			{
				return new Odgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[]
					{
						new Sporocilo { Sifra = "COS_GeneralError", Opis = "Če uporabljate COS spletne storitve v verziji višji kot 1, klic te funkcije ni mogoč." }
					}
				};
			}

			return RazveljaviDokument(S01TipDokumenta.Napotnica, napotnica, podpis, razveljavitelj);
		}

		/*
		 * V2 - Razveljavi napotnico.
		 * 
		 * napotnica: Napotnica.
		 * razveljavitelj: Skrbnik/razveljavitelj.
		 * podpis: Dokument, ki ga je digitalno podpisal razveljavitelj pred prenosom v strežnik.
		 * <returns>Rezultat operacije.</returns>
		 */
		public OddajaDokumentaOdgovor RazveljaviNapotnicoV2(Napotnica napotnica, string razveljavitelj, string podpis)
		{
			Log.Info("Entering method...");

			// The cancellation reason code and text come from the referral itself. A null
			// napotnica throws here, before any server call.
			return RazveljaviDokumentV2(S01TipDokumenta.Napotnica, napotnica, podpis, razveljavitelj, napotnica.RazlogRazveljavitveSifra, napotnica.RazlogRazveljavitve);
		}

		/**
		 * V1 - Vrni napotnico.
		 * 
		 * Napotnica bo vedno vrnjena v zadnji različici.
		 *   
		 * napotnicaId: ID napotnice.
		 * vrniPodpis: Ali naj se vrne podpis, če je bil uspešno shranjen v IH.
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniNapotnicoOdgovor VrniNapotnico(string napotnicaId, bool vrniPodpis)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniNapotnico(napotnicaId, vrniPodpis);

		}

		/**
		 * V1 - Vrni napotnico v PDF obliki.
		 * 
		 * napotnicaId: ID napotnice.
		 * pacientZZZSId: ZZZS ID pacienta.
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniNapotnicoPdf(napotnicaId, pacientZZZSId);
		}

		/**
		 * Popravi veljavnost napotnice
		 * 
		 * napotnicaId: ID napotnice.
		 * pacientZZZSId: Pacientov ZZZS ID.
		 * veljavnost: Veljavnost napotnice v dnevih.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZZZSId, int veljavnost)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PopraviVeljavnostNapotnice(napotnicaId, pacientZZZSId, veljavnost);
		}

		/**
		 * Oddaj čezmejni termin.
		 * 
		 * cezmejniTermin: Čezmejni termin.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).OddajCezmejniTermin(cezmejniTermin);
		}

		/**
		 * Vrni seznam dogodkov čezmejnega API-ja.
		 * 
		 * napotnicaId: ID napotnice.
		 * pacientZZZSId: Pacientov ZZZS ID.
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZZZSId)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniCasovnicoNapotnice(napotnicaId, pacientZZZSId);
		}

		/**
		 * Prekinitev napotnice - Opozorila.
		 * 
		 * napotnicaId: ID napotnice.
		 * prekinitevNapotniceAkcija: Akcija pri prekinitvi napotnice.
		 * <returns>Rezultat operacije.</returns>
		 */
		public PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PrekinitevNapotniceOpozorila(napotnicaId, prekinitevNapotniceAkcija);
		}

		/**
		 * Prekinitev napotnice.
		 * 
		 * napotnicaId: ID napotnice.
		 * <returns>Rezultat operacije.</returns>
		 */
		public PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PrekinitevNapotnice(napotnicaId);
		}

		/**
		 * Vrni seznam napotnic pacienta.
		 * 
		 * pacientZZZSId: ZZZS ID pacienta.
		 * zdravnikId: ID zdravnika.
		 * datumOd: Datum od.
		 * datumOdIzbran: Označba, da je datumOd uporabnik dejansko izbral.
		 * datumDo: Datum do.
		 * datumDoIzbran: Označba, da je datumDo uporabnik dejansko izbral.
		 * statusi: Status napotnice.
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniSeznamNapotnicOdgovor VrniSeznamNapotnic(string pacientZZZSId, string zdravnikId, DateTime datumOd, bool datumOdIzbran, DateTime datumDo, bool datumDoIzbran,
			S26StatusNapotnice[] statusi)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniSeznamNapotnic(pacientZZZSId, zdravnikId, datumOd, datumOdIzbran, datumDo, datumDoIzbran, statusi);
		}

		/**
		 * Vrni rezerviran termin.
		 * 
		 * idTermina: ID termina.
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniRezerviranTerminOdgovor VrniRezerviranTermin(string idTermina)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniRezerviranTermin(idTermina);
		}

		/**
		 * Vrni rezervirane termine pacienta.
		 * 
		 * pacientZZZSId: Pacientov ZZZS ID.
		 * sifraStoritve: Šifra storitve.
		 * vrniSprejeteTermine: Ali naj se vrnejo tudi termini na katere je pacient že prišel.
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniRezerviraneTerminePacientaOdgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string sifraStoritve, bool vrniSprejeteTermine)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniRezerviraneTerminePacienta(pacientZZZSId, sifraStoritve, vrniSprejeteTermine);
		}

		/**
		 * Vrni obrazec za rezerviran termin v PDF obliki.
		 * 
		 * rezerviranTerminId: Id rezerviranega termina.
		 * pdfStranVelikost: Velikost strani PDF dokumenta.
		 * <returns>Rezultat operacije.</returns>
		 */
		public VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost)
		{
			Log.Info("Entering method...");

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).VrniRezerviranTerminPdf(rezerviranTerminId, pdfStranVelikost);
		}

		/**
		 * Vizualizacija in podpisovanje napotnice.
		 * 
		 * napotnica: Napotnica.
		 * ihIdentifikacija: Identifikacija v IH (ID, verzija in nakup), na katerega se podpis nanaša. Ne poda se je potrebno v primeru, da je podan openEHR prikaz in se dokument še ne nahaja v IH (se šele oddaja z operacijo (oddaj/popravi/razveljavi)).
		 * tipVizualizacije: Tip vizualizacije (ODDAJA, POPRAVEK, RAZVELJAVITEV...)
		 * <returns>Rezultat operacije.</returns>
		 */
		private PodpisOdgovor VizualizacijaInPodpisNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija, OperacijeNapotnica tipVizualizacije)
		{
			try
			{
				// Only timed when CasovnaDiagnostika is both specified and true. The stopwatch is
				// one per instance and stops before ShowDialog, so time the user spends in the
				// form is not counted.
				if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
				{
					stopwatch.Reset();
					stopwatch.Start();
				}

				// Default for any tipVizualizacije not handled below. It fails the status check
				// that follows, so no form is shown.
				VizualizacijaOdgovor vizualizacijaOdgovor = new VizualizacijaOdgovor { Status = S11StatusOperacije.Napaka, SeznamSporocil = new[] { new Sporocilo { Opis = "Neznan tip vizualizacije." } } };

				if (tipVizualizacije == OperacijeNapotnica.Oddaja)
				{
					vizualizacijaOdgovor = VizualizacijaNapotnice(napotnica);
				}
				else if (tipVizualizacije == OperacijeNapotnica.Popravek)
				{
					vizualizacijaOdgovor = VizualizacijaPopravkaNapotnice(napotnica);
				}
				else if (tipVizualizacije == OperacijeNapotnica.Razveljavitev)
				{
					vizualizacijaOdgovor = VizualizacijaRazveljavitveNapotnice(napotnica);
				}

				if (vizualizacijaOdgovor.Status != S11StatusOperacije.OK)
				{
					return new PodpisOdgovor { Status = vizualizacijaOdgovor.Status, SeznamSporocil = vizualizacijaOdgovor.SeznamSporocil };
				}

				var signForm = new SignatureForm();
				signForm.Initialize(vizualizacijaOdgovor.Vizualizacija, varnostnaShema.GetClientCertificate(), Application.ENarocanje);

				if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
				{
					stopwatch.Stop();
					Log.Info("Trajanje priprave prikaza vizualizacije napotnice: " + stopwatch.Elapsed.TotalMilliseconds.ToString("F1") + " ms.");
				}

				DialogResult result = signForm.ShowDialog();
				// Any dialog result other than Cancel starts as OK. Every result other than OK
				// then gets the "Podpis je preklican." message: Cancel comes back as Opozorilo,
				// while any other non-OK result keeps status OK.
				var odg = new PodpisOdgovor
				{
					Status = result != DialogResult.Cancel
						? S11StatusOperacije.OK
						: S11StatusOperacije.Opozorilo
				};

				if (result == DialogResult.OK)
				{
					// napotnica is a string here, so the string overload runs. The visualised
					// openEHR text is signed as given, and the whole response is replaced by the
					// signing result.
					odg = PodpisNapotnice(napotnica, ihIdentifikacija);
				}
				else
				{
					odg.SeznamSporocil = new[] { new Sporocilo
						{
							Opis = "Podpis je preklican.",
							Status = S11StatusOperacije.Opozorilo,
							Sifra = "SignatureCanceled"
						} };
				}

				return odg;
			}
			catch (Exception ex)
			{
				// Every exception, including one from the form or from signing, becomes a Napaka
				// response carrying only its message. Reset also stops a stopwatch left running.
				Log.Error("Napaka!", ex);

				if (IKConfig.Konfiguracija.CasovnaDiagnostikaSpecified && IKConfig.Konfiguracija.CasovnaDiagnostika)
				{
					stopwatch.Reset();
				}

				return new PodpisOdgovor { Status = S11StatusOperacije.Napaka, SeznamSporocil = new[] { new Sporocilo { Opis = ex.Message, Status = S11StatusOperacije.Napaka } } };
			}
		}

		/**
		 * Vizualizacija in podpisovanje napotnice.
		 * 
		 * napotnica: Napotnica.
		 * ihIdentifikacija: Identifikacija v IH (ID, verzija in nakup), na katerega se podpis nanaša. Ne poda se je potrebno v primeru, da je podan openEHR prikaz in se dokument še ne nahaja v IH (se šele oddaja z operacijo (oddaj/popravi/razveljavi)).
		 * <returns>Rezultat operacije.</returns>
		 */
		public PodpisOdgovor VizualizacijaInPodpisNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija)
		{
			return VizualizacijaInPodpisNapotnice(napotnica, ihIdentifikacija, OperacijeNapotnica.Oddaja);
		}

		/**
		 * V1 - Vizualizacija in podpisovanje popravka napotnice.
		 * 
		 * napotnica: Popravljena napotnica.
		 * <returns>Rezultat operacije.</returns>
		 */
		public PodpisOdgovor VizualizacijaInPodpisPopravkaNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija)
		{
			return VizualizacijaInPodpisNapotnice(napotnica, ihIdentifikacija, OperacijeNapotnica.Popravek);
		}

		/**
		 * V1 - Vizualizacija in podpisovanje razveljavitve napotnice.
		 * 
		 * napotnica: Napotnica.
		 * <returns>Rezultat operacije.</returns>
		 */
		public PodpisOdgovor VizualizacijaInPodpisRazveljavitveNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija)
		{
			return VizualizacijaInPodpisNapotnice(napotnica, ihIdentifikacija, OperacijeNapotnica.Razveljavitev);
		}

		/**
		 * Preveri podpis dokumenta.
		 * 
		 * Operacija kot argument sprejme člen Signature, ki ga operacija vrne. Uspešnost operacije je odvisna od veljavnosti podpisa. Z nastavitvijo parametra v ikconfig.xml lahko podpisan dokument tudi pred operacijo tudi prikaže.
		 * dokument: Podpisan dokument.
		 * podpis: Digitalni podpis dokumenta.
		 * prikaz: Ali naj se pokaže vizualizacija dokumenta.
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor PreveriPodpisDokumenta(string dokument, string podpis, bool prikaz)
		{
			// The full document and signature are written to the log at Debug level.
			Log.Debug("Document: " + dokument);
			Log.Debug("Signature: " + podpis);

			return Execution.ExecuteAndHandleErrors(() =>
			{
				// With prikaz set, the form only displays the document. Its outcome is not read,
				// and this branch always yields true.
				if (prikaz)
				{
					string transformedDocument = DigSigHelper.DisplayTransform(dokument, podpis);

					var signForm = new SignatureForm();
					signForm.Initialize(dokument, podpis, transformedDocument, Application.ENarocanje);
					signForm.ShowDialog();
				}
				else
				{
					// Verified with the certificate taken from the signature itself, not with the
					// session certificate.
					return DigSigHelper.VerifyUserSignatureNoUuid(dokument, podpis, DigSigHelper.GetCertificateFromSignature(podpis));
				}

				return true;
			}, (result, odg) =>
			{
				// Only an explicit false marks the response as SignatureMismatch.
				if ((bool)result == false)
				{
					odg.Status = S11StatusOperacije.Napaka;
					odg.SeznamSporocil = new[] { new Sporocilo { Status = S11StatusOperacije.Napaka, Opis = "Digitalni podpis ni veljaven.", Sifra = "SignatureMismatch" } };
				}
			});
		}

		/**
		 * Preveri podpis dokumenta.
		 * 
		 * <param name="dokumentId">ID dokumenta.</param>
		 * <param name="tipDokumenta">Tip dokumenta.</param>
		 * <param name="prikaz">Prikaže self-contained formo (transformiran dokument).</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor PreveriPodpisDokumenta(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz)
		{
			// The document is fetched together with its signature. A null or empty answer is
			// reported as a missing document. This check requires the ISKANJE_RECEPTA grant with a
			// 60 s token buffer.
			return Execution.ExecuteAndHandleErrors(() =>
			{
				string queryResponse = VrniDokument(tipDokumenta, dokumentId, true);

				if (queryResponse == null || String.IsNullOrEmpty(queryResponse))
				{
					throw new SplosnaIzjema("Dokument ne obstaja.", dokumentId);
				}
				return queryResponse;
			},
			(result, odg) =>
			{
				if (odg.Status == S11StatusOperacije.OK)
				{
					// Re-enters the string overload with a null separate signature. Its status and
					// messages replace this response's.
					Odgovor odgovor = PreveriPodpisDokumenta(result.ToString(), null, prikaz);
					odg.Status = odgovor.Status;
					odg.SeznamSporocil = odgovor.SeznamSporocil;
				}
			},
			() =>
			{
				SecurityPrecondition(60, VSPraviceEnum.ISKANJE_RECEPTA.ToString());
			});
		}

		/**
		 * Metoda za preverjanje življenja servisa.
		 * 
		 * <returns>Rezultat operacije.</returns>
		 */
		public bool Ping()
		{
			// No network call; it only shows the COM object answers.
			return true;
		}

		/**
		 * Metoda za preverjanje življenja servisa.
		 * 
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor PingENAR()
		{
			Log.Info("Entering method...");

			return Execution.ExecuteAndHandleErrors(() =>
			{
				// Calls the adapter directly, bypassing OperationsFactory and the version switch.
				// A null reply is turned into an error.
				return cosServiceAdapter.PingTest(1, String.Empty);
			},
			(queryResponse, odg) =>
			{
				if (queryResponse == null)
				{
					throw new SplosnaIzjema("Strežnik ni vrnil ustreznega odgovora.");
				}
			});
		}

		/**
		 * Metoda za preverjanje življenja servisa.
		 * 
		 * <returns>Rezultat operacije.</returns>
		 */
		public Odgovor PingVS()
		{
			Log.Info("Entering method...");

			return Execution.ExecuteAndHandleErrors(() =>
			{
				return varnostnaShema.Ping();
			},
			(queryResponse, odg) =>
			{
				if (queryResponse == null)
				{
					throw new SplosnaIzjema("Strežnik ni vrnil ustreznega odgovora.");
				}
			});
		}

		/**
		 * Metoda za preverjanje življenja servisa in delovanje konfiguracije.
		 * 
		 * <returns>Rezultat operacije.</returns>
		 */
		public string Echo(string echo)
		{
			Log.Info(new object[] { echo });
			return echo;
        }

		/// <summary>
		/// Ping IKServer service
		/// </summary>
		/// <returns>Rezultat operacije</returns>
		public Odgovor PingIKServer()
		{
			// Both remote work in the configuration and an actual remote session are required.
			if (!IKConfig.Konfiguracija.OmogociOddaljenoDelo || !OperationsHelper.RunningRemote())
			{
				return new Odgovor
				{
					Status = S11StatusOperacije.Napaka,
					SeznamSporocil = new[] { new Sporocilo { Status = S11StatusOperacije.Napaka, Opis = "Oddaljeno delo ni omogočeno!" } }
				};
			}

			return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).pingIKServer();
		}

		#region Wrappers for COM

		/**
		 * V1 - Preveri smernice za storitev.
		 * 
		 * <param name="sifraStoritve">Šifra storitve</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string PreveriSmerniceZaStoritevXML(string sifraStoritve)
		{
			// Pattern for every XML wrapper. Input is deserialised, the typed method is called,
			// and its response is serialised, so Napaka statuses come back as data. Any exception,
			// including one from deserialisation, is logged by message only and rethrown as
			// SplosnaIzjema carrying just that message.
			try
			{
				PreveriSmerniceZaStoritevOdgovor result = PreveriSmerniceZaStoritev(sifraStoritve);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Dodaje napotnico.
		 * 
		 * <param name="napotnicaXML">Napotnica</param>
		 * <param name="podpis">Digitalni podpis napotnice</param>
		 * <param name="razlogZaDuplikat">Če je v RIS-u podana vsaj ena napotnica z isto šifro storitve, je potrebno navesti razlog za dupliranje zahteve</param>
		 * <param name="smernicaID">ID zavezujoče smernice, ki je bila uporabljena za pripravo zahteve</param>
		 * <param name="adminSestraBPI">ID (v BPI) administratorja na zavodu, ki gre za papirnato napotnico pri pacientu. Operacijo kliče administrator, če gre za pričetek ePreskiskave po poslani papirnati napotnici.</param>
		 * <param name="papirniIdNapotnice">ID papirne napotnice, ki gre za papirnato napotnico pri pacientu. Operacijo kliče administrator, če gre za pričetek ePreskiskave po poslani papirnati napotnici.</param>
		 * <param name="trajnaNapotnicaKronicnoStanje">V primeru trajne napotice obvezna koda za podano šifro kroničnega stanja, sicer mora biti brez vsebine.</param>
		 * <param name="starostPacientaPotrjena">Ali se potrjuje, da je medicinski delavec seznanjen s pacientovo starostjo?</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string OddajNapotnicoXML(string napotnicaXML, string podpis, string razlogZaDuplikat, string smernicaID,
			string adminSestraBPI, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string starostPacientaPotrjenaXml)
		{
			try
			{
				Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXML);
				NullableBoolean starostPacientaPotrjena = SerializationHelper.Deserialize<NullableBoolean>(starostPacientaPotrjenaXml);
				OddajaDokumentaOdgovor result = OddajNapotnico(napotnica, podpis, razlogZaDuplikat, smernicaID, adminSestraBPI, papirniIdNapotnice, trajnaNapotnicaKronicnoStanje, starostPacientaPotrjena);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Popravi napotnico.
		 * 
		 * <param name="napotnicaXML">Napotnica.</param>
		 * <param name="razlog">Razlog za popravek.</param>
		 * <param name="podpis">Digitalni podpis napotnice.</param>
		 * <param name="adminSestraBPI">ID (v BPI) administratorja na zavodu, ki gre za papirnato napotnico pri pacientu. Operacijo kliče administrator, če gre za pričetek ePreskiskave po poslani papirnati napotnici.</param>
		 * <param name="smerniceId">ID zavezujoče smernice, ki je bila uporabljena za pripravo zahteve.</param>
		 * <param name="razlogZaDuplikat">Če je v RIS-u podana vsaj ena napotnica z isto šifro storitve, je potrebno navesti razlog za dupliranje zahteve.</param>
		 * <param name="papirniIdNapotnice">ID papirne napotnice, ki gre za papirnato napotnico pri pacientu. Operacijo kliče administrator, če gre za pričetek ePreskiskave po poslani papirnati napotnici.</param>
		 * <param name="trajnaNapotnicaKronicnoStanje">V primeru trajne napotice obvezna koda za podano šifro kroničnega stanja, sicer mora biti brez vsebine.</param>
		 * <param name="starostPacientaPotrjena">Ali se potrjuje, da je medicinski delavec seznanjen s pacientovo starostjo?</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string PopraviNapotnicoXML(string napotnicaXML, string razlog, string podpis,
			string adminSestraBPI, string smerniceId, string razlogZaDuplikat, string papirniIdNapotnice,
			S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string starostPacientaPotrjenaXml)
		{
			try
			{
				Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXML);
				NullableBoolean starostPacientaPotrjena = SerializationHelper.Deserialize<NullableBoolean>(starostPacientaPotrjenaXml);
				OddajaDokumentaOdgovor result = PopraviNapotnico(napotnica, razlog, podpis, adminSestraBPI, smerniceId, razlogZaDuplikat, papirniIdNapotnice, trajnaNapotnicaKronicnoStanje, starostPacientaPotrjena);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Razveljavi napotnico.
		 * 
		 * <param name="napotnicaXML">Napotnica.</param>
		 * <param name="razveljavitelj">Skrbnik/razveljavitelj.</param>
		 * <param name="podpis">Dokument, ki ga je digitalno podpisal razveljavitelj pred prenosom v strežnik.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string RazveljaviNapotnicoXML(string napotnicaXML, string razveljavitelj, string podpis)
		{
			try
			{
				Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXML);
				Odgovor result = RazveljaviNapotnico(napotnica, razveljavitelj, podpis);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/*
		 * V2 - Razveljavi napotnico.
		 * 
		 * napotnicaXML: Napotnica.
		 * razveljavitelj: Skrbnik/razveljavitelj.
		 * podpis: Dokument, ki ga je digitalno podpisal razveljavitelj pred prenosom v strežnik.
		 * <returns>Rezultat operacije.</returns>
		 */
		public string RazveljaviNapotnicoV2XML(string napotnicaXML, string razveljavitelj, string podpis)
		{
			try
			{
				Napotnica napotnica = SerializationHelper.Deserialize<Napotnica>(napotnicaXML);
				OddajaDokumentaOdgovor result = RazveljaviNapotnicoV2(napotnica, razveljavitelj, podpis);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Prijava v spletne storitve.
		 * 
		 * <param name="b64EncodedCertPublicKey">Uporabnikovo potrdilo</param>
		 * <param name="virCertifikata">Vir certifikata</param>
		 * <param name="institucija">Institucija</param>
		 * <returns>Rezultat operacije prijave.</returns>
		 */
		public string LoginXML(string b64EncodedCertPublicKey, string virCertifikata, string institucija)
		{
			try
			{
				// The certificate source arrives as text; WindowsStore is the default handed to
				// EnumHelper.ToEnum.
				S35VirCertifikata virCertifikataToEnum = EnumHelper.ToEnum(virCertifikata, S35VirCertifikata.WindowsStore);
				Institucija institucijaToInstitucija = SerializationHelper.Deserialize<Institucija>(institucija);

				Odgovor result = Login(b64EncodedCertPublicKey, virCertifikataToEnum, institucijaToInstitucija);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vrni status prijave.
		 * 
		 * <returns>Status prijave.</returns>
		 */
		public string VrniStatusPrijaveXML()
		{
			try
			{
				return SerializationHelper.Serialize(VrniStatusPrijave());
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Zagotovi SAML žeton.
		 * 
		 * <param name="varnostnaRezervaSekunde">Za koliko sekund naprej naj se prestavi konec veljavnosti SAML žetona.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string ZagotoviSamlZetonXML(int varnostnaRezervaSekunde)
		{
			try
			{
				return SerializationHelper.Serialize(ZagotoviSamlZeton(varnostnaRezervaSekunde));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Odjava iz spletnih storitev.
		 * 
		 * <returns>Rezultat operacije.</returns>
		 */
		public string LogoutXML()
		{
			try
			{
				return SerializationHelper.Serialize(Logout());
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Konfigurira podano okolje.
		 * 
		 * Podprta okolja so: v2/test.
		 * 
		 * <param name="okolje">Naziv okolja</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string KonfigurirajOkoljeXML(string okolje)
		{
			try
			{
				return SerializationHelper.Serialize(KonfigurirajOkolje(okolje));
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
				return SerializationHelper.Serialize(Konfiguriraj(konfiguracija));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vizualizacija in podpisovanje napotnice.
		 * 
		 * <param name="napotnicaXML">Napotnica</param>
		 * <param name="ihIdentifikacijaXML">Identifikacija v IH (ID, verzija in nakup), na katerega se podpis nanaša. (Ne poda se je potrebno v primeru, da je podan openEHR prikaz in se dokument še ne nahaja v IH (se šele oddaja z operacijo (oddaj/popravi/razveljavi)).</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string VizualizacijaInPodpisNapotniceXML(string napotnicaXML, string ihIdentifikacijaXML)
		{
			try
			{
				IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXML);

				// Only the identification is deserialised; the referral string is passed on
				// unchanged as openEHR XML.
				PodpisOdgovor result = VizualizacijaInPodpisNapotnice(napotnicaXML, ihIdentifikacija);

				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vizualizacija in podpisovanje popravljene napotnice.
		 * 
		 * <param name="napotnicaXML">Napotnica</param>
		 * <param name="ihIdentifikacijaXML">Identifikacija v IH (ID, verzija in nakup), na katerega se podpis nanaša. (Ne poda se je potrebno v primeru, da je podan openEHR prikaz in se dokument še ne nahaja v IH (se šele oddaja z operacijo (oddaj/popravi/razveljavi)).</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string VizualizacijaInPodpisPopravkaNapotniceXML(string napotnicaXML, string ihIdentifikacijaXML)
		{
			try
			{
				IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXML);

				PodpisOdgovor result = VizualizacijaInPodpisPopravkaNapotnice(napotnicaXML, ihIdentifikacija);

				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vizualizacija in podpisovanje razveljavitve napotnice.
		 * 
		 * <param name="napotnicaXML">Napotnica</param>
		 * <param name="ihIdentifikacijaXML">Identifikacija v IH (ID, verzija in nakup), na katerega se podpis nanaša. (Ne poda se je potrebno v primeru, da je podan openEHR prikaz in se dokument še ne nahaja v IH (se šele oddaja z operacijo (oddaj/popravi/razveljavi)).</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string VizualizacijaInPodpisRazveljavitveNapotniceXML(string napotnicaXML, string ihIdentifikacijaXML)
		{
			try
			{
				IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXML);

				PodpisOdgovor result = VizualizacijaInPodpisRazveljavitveNapotnice(napotnicaXML, ihIdentifikacija);

				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Vrni vizualizacijo napotnice.
		 *
		 * <param name="napotnicaXML">Napotnica.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string VizualizacijaNapotniceXML(string napotnicaXML)
		{
			try
			{
				VizualizacijaOdgovor result = VizualizacijaNapotnice(napotnicaXML);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Vrni vizualizacijo popravljene napotnice.
		 *
		 * <param name="napotnicaXML">Popravljena napotnica.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string VizualizacijaPopravkaNapotniceXML(string napotnicaXML)
		{
			try
			{
				VizualizacijaOdgovor result = VizualizacijaPopravkaNapotnice(napotnicaXML);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Vrni vizualizacijo razveljavitve napotnice.
		 *
		 * <param name="napotnicaXML">Napotnica.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string VizualizacijaRazveljavitveNapotniceXML(string napotnicaXML)
		{
			try
			{
				VizualizacijaOdgovor result = VizualizacijaRazveljavitveNapotnice(napotnicaXML);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Vrni napotnico.
		 * Napotnica bo vedno vrnjena v zadnji različici.
		 * 
		 * <param name="napotnicaId">ID napotnice</param>
		 * <param name="vrniPodpis">Ali naj se vrne podpis, če je bil uspešno shranjen v IH</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string VrniNapotnicoXML(string napotnicaId, bool vrniPodpis)
		{
			try
			{
				VrniNapotnicoOdgovor result = VrniNapotnico(napotnicaId, vrniPodpis);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vrni rezerviran termin.
		 * 
		 * <param name="idTermina">Id termina.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string VrniRezerviranTerminXML(string idTermina)
		{
			try
			{
				VrniRezerviranTerminOdgovor result = VrniRezerviranTermin(idTermina);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vrni rezervirane termine pacienta.
		 * 
		 * <param name="pacientZZZSId">Pacientov ZZZS ID.</param>
		 * <param name="sifraStoritve">Šifra storitve.</param>
		 * <param name="vrniSprejeteTermine">Ali naj se vrnejo tudi termini na katere je pacient že prišel.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string VrniRezerviraneTerminePacientaXML(string pacientZZZSId, string sifraStoritve, bool vrniSprejeteTermine)
		{
			try
			{
				VrniRezerviraneTerminePacientaOdgovor result = VrniRezerviraneTerminePacienta(pacientZZZSId, sifraStoritve, vrniSprejeteTermine);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vrni obrazec za rezerviran termin v PDF obliki.
		 * 
		 * <param name="rezerviranTerminId">Id rezerviranega termina</param>
		 * <param name="pdfStranVelikostXml">Velikost strani PDF dokumenta</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string VrniRezerviranTerminPdfXML(string rezerviranTerminId, string pdfStranVelikostXml)
		{
			try
			{
				// A4 is the default handed to EnumHelper.ToEnum.
				var pdfStranVelikost = EnumHelper.ToEnum(pdfStranVelikostXml, S47PdfStranVelikost.A4);
				VrniRezerviranTerminPdfOdgovor result = VrniRezerviranTerminPdf(rezerviranTerminId, pdfStranVelikost);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Vrni vse priloge napotnice.
		 *
		 * <param name="idNapotnice">Id napotnice.</param>
		 * <returns>Seznam prilog.</returns>
		 */
		public string VrniVsePrilogeNapotniceXML(string idNapotnice)
		{
			try
			{
				VrniVsePrilogeOdgovor result = VrniVsePrilogeNapotnice(idNapotnice);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Vrni seznam napotnic pacienta.
		 * 
		 * <param name="pacientId">Pacientov ZZZS ID.</param>
		 * <param name="zdravnikId">ID zdravnika.</param>
		 * <param name="datumOd">Datum od.</param>
		 * <param name="datumOdIzbran">Označba, da je datumOd uporabnik dejansko izbral.</param>
		 * <param name="datumDo">Datum do.</param>
		 * <param name="datumDoIzbran">Označba, da je datumDo uporabnik dejansko izbral.</param>
		 * <param name="statusi">Status napotnice.</param>
		 * <returns>Rezultat operacije.</returns>
		 */
		public string VrniSeznamNapotnicXML(string pacientId, string zdravnikId, DateTime datumOd, bool datumOdIzbran, DateTime datumDo, bool datumDoIzbran, S26StatusNapotnice[] statusi)
		{
			try
			{
				VrniSeznamNapotnicOdgovor result = VrniSeznamNapotnic(pacientId, zdravnikId, datumOd, datumOdIzbran, datumDo, datumDoIzbran, statusi);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Vrni proste bloke termina glede na kraj, storitev in nujnost.
		 * <param name="regija">Regija izvajanja storitve.</param>
		 * <param name="sifraStoritve">Šifra storitve.</param>
		 * <param name="stopnjaNujnosti">Stopnja nujnosti.</param>
		 * <returns>Seznam prostih terminov.</returns>
		 */
		public string VrniProsteBlokTermineXML(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
		{
			try
			{
				VrniProsteBlokTermineOdgovor result = VrniProsteBlokTermine(regija, sifraStoritve, stopnjaNujnosti);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Priklic termina.
		 * 
		 * <param name="sifraInstitucije">šifra z BPI</param>
		 * <param name="sifraStoritve">Šifra storitve.</param>
		 * <param name="idNapotnice">Id napotnice</param>
		 * <param name="nujnost">Stopnja nujnosti</param>
		 * <param name="zacetniDatum">Začetni datum iskanja</param>
		 * <param name="pacient">Pacient</param>
		 * <param name="diagnoza">Diagnoza</param>
		 * <param name="cas">Časovna informacija za iskanje prostih terminov, ki se lahko glasi ena izmed časovnih informacij: {nujen, naslednji3dnevi, cezTeden, cezDveTedna, poMesecu, poDveh mesecih, poTreh mesecih, poStirihMesecih}.</param>
		 * <param name="zaNavedenimCasom">Ali naj termine najde za navedeni čas, ki je v par atributu cas?</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string PriklicTerminaXML(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, string pacientXML, string diagnoza, string cas, string zaNavedenimCasomXML)
		{
			try
			{
				Pacient pacient = SerializationHelper.Deserialize<Pacient>(pacientXML);
				NullableBoolean zaNavedenimCasom = SerializationHelper.Deserialize<NullableBoolean>(zaNavedenimCasomXML);
				PriklicTerminaOdgovor result = PriklicTermina(sifraInstitucije, sifraStoritve, idNapotnice, nujnost, zacetniDatum, pacient, diagnoza, cas, zaNavedenimCasom);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Rezervira termin, tako da je potrjen (za pacienta in za ZZ).
		 * Sledeči parametri so v V2 atributi rezerviranega termina, in so prisotni zaradi zagotavljanja kompatibilnosti po V1.0: prioriteta, indikacija, razlogPrioritete.
		 * 
		 * <param name="prostiTerminXML">Prosti termin/param>
		 * <param name="pacientXML">Pacient</param>
		 * <param name="idNapotnice">Id napotnice</param>
		 * <param name="diagnoza">Diagnoza</param>
		 * <param name="kontrolniPregled">Ali gre za kontrolni pregled</param>
		 * <param name="zahtevaPacienta">Ali gre za željo pacienta?</param>
		 * <param name="medicinskoPogojeno">Ali obstajajo medicinski razlogi za premestitev?</param>
		 * <param name="datumRezervacije">Navaja se ne glede na to, če će gre pri opredelitvi ZdrSl.Datum_in_cas.value za čas ali čas in datum</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RezervirajTerminXML(string prostiTerminXML, string pacientXML, string idNapotnice,
			string diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno, DateTime datumRezervacije)
		{
			try
			{
				ProstiTermin prostiTermin = SerializationHelper.Deserialize<ProstiTermin>(prostiTerminXML);
				Pacient pacient = SerializationHelper.Deserialize<Pacient>(pacientXML);
				RezervirajTerminOdgovor result = RezervirajTermin(prostiTermin, pacient, idNapotnice, diagnoza, kontrolniPregled, zahtevaPacienta, medicinskoPogojeno, datumRezervacije);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V2 - Rezervira termin, tako da je potrjen (za pacienta in za ZZ).
		 * 
		 * <param name="prostiTerminXML">Prosti termin</param>
		 * <param name="pacientXML">Pacient</param>
		 * <param name="idNapotnice">Id napotnice</param>
		 * <param name="diagnoza">Diagnoza</param>
		 * <param name="zahtevaPacienta">Ali gre za željo pacienta?</param>
		 * <param name="medicinskoPogojeno">Ali obstajajo medicinski razlogi za premestitev?</param>
		 * <param name="datumRezervacije">Datum rezervacije.</param>
		 * <param name="zeliDolocenegaZdravnika">Ali pacient želi, da se vse več podrobnosti o izvajalcu izpiše na predtiskanem obrazcu, tako kot izvirno izpolni zdravnik specialist?</param>
		 * <param name="seznanjenOstaliTermini">Ali je pacient seznanjen z možnostjo, da bo prejel termin z manjšo prioriteto zaradi zahteve, ki se nanaša na izbiro izvajalca ali datum in čas izvedbe storitve?</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RezervirajTerminV2XML(string prostiTerminXML, string pacientXML, string idNapotnice, string diagnoza, bool kontrolniPregled,
			string zahtevaPacienta, string medicinskoPogojeno, DateTime datumRezervacije, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini)
		{
			try
			{
				ProstiTermin prostiTermin = SerializationHelper.Deserialize<ProstiTermin>(prostiTerminXML);
				Pacient pacient = SerializationHelper.Deserialize<Pacient>(pacientXML);
				RezervirajTerminOdgovor result = RezervirajTerminV2(prostiTermin, pacient, idNapotnice, diagnoza, kontrolniPregled,
					EnumHelper.ToEnum(zahtevaPacienta, S38ZeljePacienta.NiDoloceno), EnumHelper.ToEnum(medicinskoPogojeno, S39MedicinskoPogojeno.NiDoloceno), datumRezervacije,
					zeliDolocenegaZdravnika, seznanjenOstaliTermini);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Razveljavi termin. 
		 * 
		 * <param name="rezerviranTerminXML">Rezerviran termin.</param>
		 * <param name="razlogPreklica">Razlog preklica.</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RazveljaviTerminXML(string rezerviranTerminXML, string razlogPreklica)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);
				Odgovor result = RazveljaviTermin(rezerviranTermin, razlogPreklica);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V2 - Razveljavi termin. 
		 * 
		 * <param name="rezerviranTerminXML">Rezerviran termin.</param>
		 * <param name="razlogSifra">Razlog razvelajvitve</param>
		 * <param name="razlogOpis">Razlog opisni.</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RazveljaviTerminV2XML(string rezerviranTerminXML, string razlogSifra, string razlogOpis)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);
				return SerializationHelper.Serialize(RazveljaviTerminV2(rezerviranTermin, EnumHelper.ToEnum(razlogSifra, S37RazlogRazveljavitveNarocila.NiDoloceno), razlogOpis));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Ustvari obisk na napotnici.
		 * 
		 * <param name="rezerviranTerminXML">Rezerviran termin.</param>
		 * <param name="idNapotnice">Id napotnice.</param>
		 * <param name="diagnoza">Diagnoza.</param>
		 * <param name="kontrolniPregled">Ali gre za kontrolni pregled?</param>
		 * <param name="zahtevaPacienta">Ali gre za željo pacienta?</param>
		 * <param name="medicinskoPogojeno">Ali obstajajo medicinski razlogi za premestitev?</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string UstvariObiskNaNapotniciXML(string rezerviranTerminXML, string idNapotnice, string
		diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);
				return SerializationHelper.Serialize(UstvariObiskNaNapotnici(rezerviranTermin, idNapotnice, diagnoza, kontrolniPregled, zahtevaPacienta, medicinskoPogojeno));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V2 - Ustvari obisk na napotnici.
		 * 
		 * <param name="rezerviranTerminXML">Rezerviran termin.</param>
		 * <param name="idNapotnice">Id napotnice.</param>
		 * <param name="diagnoza">Diagnoza.</param>
		 * <param name="kontrolniPregled">Ali gre za kontrolni pregled?</param>
		 * <param name="zahtevaPacienta">Ali gre za željo pacienta?</param>
		 * <param name="medicinskoPogojeno">Ali obstajajo medicinski razlogi za premestitev?</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string UstvariObiskNaNapotniciV2XML(string rezerviranTerminXML, string idNapotnice, string
		diagnoza, bool kontrolniPregled, string zahtevaPacienta, string medicinskoPogojeno, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini, string terminPoPotekuZakonskihRokovXML)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);
				NullableBoolean terminPoPotekuZakonskihRokov = SerializationHelper.Deserialize<NullableBoolean>(terminPoPotekuZakonskihRokovXML);
				return SerializationHelper.Serialize(UstvariObiskNaNapotniciV2(rezerviranTermin, idNapotnice, diagnoza, kontrolniPregled, 
					EnumHelper.ToEnum(zahtevaPacienta, S38ZeljePacienta.NiDoloceno), EnumHelper.ToEnum(medicinskoPogojeno, S39MedicinskoPogojeno.NiDoloceno), zeliDolocenegaZdravnika, seznanjenOstaliTermini, terminPoPotekuZakonskihRokov));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/*
		 * V1 - Prestavi termin. 
		 * 
		 * rezerviranTerminXML: Rezerviran termin.
		 * novDatum: Nov datum.
		 * <returns>Rezultat operacije</returns>
		 */
		public string PrestaviTerminXML(string rezerviranTerminXML, DateTime novDatum, string tipTermina)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);
				return SerializationHelper.Serialize(PrestaviTermin(rezerviranTermin, novDatum, tipTermina));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V2 - Prestavi termin. 
		 * 
		 * <param name="rezerviranTerminXML">Rezerviran termin.</param>
		 * <param name="novRezerviranTerminXML">Nov rezerviran termin.</param>
		 * <param name="zahtevaPacienta">Ali gre za željo pacienta?</param>
		 * <param name="medicinskoPogojeno">Ali obstajajo medicinski razlogi za premestitev?</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string PrestaviTerminV2XML(string rezerviranTerminXML, string novRezerviranTerminXML, string
		zahtevaPacienta, string medicinskoPogojeno)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);
				RezerviranTermin novRezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(novRezerviranTerminXML);
				return SerializationHelper.Serialize(PrestaviTerminV2(rezerviranTermin, novRezerviranTermin, EnumHelper.ToEnum(zahtevaPacienta, S38ZeljePacienta.NiDoloceno), EnumHelper.ToEnum(medicinskoPogojeno, S39MedicinskoPogojeno.NiDoloceno)));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Razveljavi obisk na napotnici.
		 * 
		 * <param name="rezerviranTerminXML">Rezerviran termin</param>
		 * <param name="idNapotnice">Id napotnice</param>
		 * <param name="razveljavitelj">Idja osebe, ki poda operacijo</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RazveljaviObiskNaNapotniciXML(string rezerviranTerminXML, string idNapotnice, string razveljavitelj)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);
				return SerializationHelper.Serialize(RazveljaviObiskNaNapotnici(rezerviranTermin, idNapotnice, razveljavitelj));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V2 - Razveljavi obisk na napotnici.
		 * 
		 * <param name="rezerviranTerminXML">Rezerviran termin.</param>
		 * <param name="idNapotnice">Id napotnice.</param>
		 * <param name="razveljavitelj">Idja osebe, ki poda operacijo</param>
		 * <param name="razlogSifra">Razlog razveljavitve.</param>
		 * <param name="razlogOpis">Razlog opisni.</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RazveljaviObiskNaNapotniciV2XML(string rezerviranTerminXML, string idNapotnice, string razveljavitelj, string razlogSifra, string razlogOpis)
		{
			try
			{
				RezerviranTermin rezerviranTermin = SerializationHelper.Deserialize<RezerviranTermin>(rezerviranTerminXML);

				return SerializationHelper.Serialize(RazveljaviObiskNaNapotniciV2(rezerviranTermin, idNapotnice, razveljavitelj, EnumHelper.ToEnum(razlogSifra, S37RazlogRazveljavitveNarocila.NiDoloceno), razlogOpis));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Ustvari porabo napotnice.
		 * 
		 * <param name="idNapotnice">Id napotnice</param>
		 * <param name="zdravnikIzvajalecId">Zdravnik se zapiše v napotimzvajalca, še posebej pri zapisu dveh različnih storitev na enega pacienta na napotnici</param>
		 * <param name="datumIzvedbe">Datum obiska na napotnici</param>
		 * <param name="sifraStoritve">Šifra storitve, ki je bila podpisana v obisku na napotnici</param>
		 * <param name="datumNaslKontrolnegaPregleda">Datum naslednjega kontrolnega pregleda</param>
		 * <param name="datumNaslKontrolnegaPregledaDolocen">Ali je znan datum naslednjega kontrolnega pregleda?</param>
		 * <param name="brezNaslKontrolnegaPregleda">Ali napotitev ne bo imela naslednjega kontrolnega termina?</param>
		 * <param name="zacetekZdravljenja">Ali se na napotitvi ali pa na e-napotnici obravnava/zdravljenje prične z obiskom pri izbranem izvajalcu?</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string NapotnicaPorabljenaXML(string idNapotnice, string zdravnikIzvajalecId, DateTime
		datumIzvedbe, string sifraStoritve, DateTime datumNaslKontrolnegaPregleda, bool datumNaslKontrolnegaPregledaDolocen,
			bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja)
		{
			try
			{
				NapotnicaPorabljenaOdgovor result = NapotnicaPorabljena(idNapotnice, zdravnikIzvajalecId, datumIzvedbe, sifraStoritve,
					datumNaslKontrolnegaPregleda, datumNaslKontrolnegaPregledaDolocen, brezNaslKontrolnegaPregleda, zacetekZdravljenja);
				return SerializationHelper.Serialize(result);
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Razveljavi porabo napotnice.
		 * 
		 * <param name="idNapotnice">Id napotnice</param>
		 * <param name="razveljavitelj">Idja osebe, ki poda operacijo</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RazveljaviPoraboNapotniceXML(string idNapotnice, string razveljavitelj)
		{
			try
			{
				return SerializationHelper.Serialize(RazveljaviPoraboNapotnice(idNapotnice, razveljavitelj));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Sprejem pacienta na napotnico.
		 * 
		 * <param name="idNapotnice">Id napotnice</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string SprejemPacientaNaNapotnicoXML(string idNapotnice, string izvajalecXML, DateTime datumSprejema)
		{
			try
			{
				Izvajalec izvajalec = SerializationHelper.Deserialize<Izvajalec>(izvajalecXML);

				return SerializationHelper.Serialize(SprejemPacientaNaNapotnico(idNapotnice, izvajalec, datumSprejema));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Razveljavi sprejem pacienta na napotnico.
		 * 
		 * <param name="idNapotnice">Id napotnice</param>
		 * <param name="razveljavitelj">Idja osebe, ki poda operacijo</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string RazveljaviSprejemPacientaNaNapotnicoXML(string idNapotnice, string razveljavitelj)
		{
			try
			{
				return SerializationHelper.Serialize(RazveljaviSprejemPacientaNaNapotnico(idNapotnice, razveljavitelj));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Oddaja priloge napotnice.
		 * 
		 * <param name="idNapotnice">ID napotnice, na katero se nanaša priloga.</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string OddajPrilogoNapotniceXML(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
		{
			try
			{
				return SerializationHelper.Serialize(OddajPrilogoNapotnice(idNapotnice, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Popravi prilogo napotnice.
		 * 
		 * <param name="idNapotnice">ID napotnice, na katero se nanaša priloga.</param>
		 * <param name="ihIdentifikacijaXML">IH identifikacijska oznaka priloge, ki je bila odstranjena.</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string PopraviPrilogoNapotniceXML(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov,
			string ihIdentifikacijaXML, string razlogZaSpremembo)
		{
			try
			{
				IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXML);

				return SerializationHelper.Serialize(PopraviPrilogoNapotnice(idNapotnice, priloga, datumNastanka, metadataClassCode, metadataTypeCode, naslov, ihIdentifikacija, razlogZaSpremembo));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Briši prilogo napotnice.
		 * 
		 * <param name="idNapotnice">ID napotnice, na katero se nanaša priloga.</param>
		 * <param name="ihIdentifikacijaXML">IH identifikacijska oznaka priloge, ki je bila odstranjena.</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string BrisiPrilogoNapotniceXML(string idNapotnice, string ihIdentifikacijaXML, string razlogZaBrisanje)
		{
			try
			{
				IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXML);

				return SerializationHelper.Serialize(BrisiPrilogoNapotnice(idNapotnice, ihIdentifikacija, razlogZaBrisanje));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Vrni prilogo napotnice.
		 * Vrne prilogo z navedeno ihIdentifikacijo.
		 * 
		 * <param name="ihIdentifikacijaXML">ID priloge v IH</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string VrniPrilogoNapotniceXML(string ihIdentifikacijaXML, string idNapotnice)
		{
			try
			{
				IHIdentifikacija ihIdentifikacija = SerializationHelper.Deserialize<IHIdentifikacija>(ihIdentifikacijaXML);

				return SerializationHelper.Serialize(VrniPrilogoNapotnice(ihIdentifikacija, idNapotnice));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * V1 - Preveri podpis dokumenta.
		 * 
		 * Operacija kot argument sprejme člen Signature, ki ga operacija vrne. Uspešnost operacije je odvisna od veljavnosti podpisa. Z nastavitvijo parametra v ikconfig.xml lahko podpisan dokument tudi pred operacijo tudi prikaže.
		 * <param name="dokument">Podpisan dokument</param>
		 * <param name="podpis">Digitalni podpis dokumenta.</param>
		 * <param name="prikaz">Ali naj se pokaže vizualizacija dokumenta.</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string PreveriPodpisDokumentaXML(string dokument, string podpis, bool prikaz)
		{
			try
			{
				return SerializationHelper.Serialize(PreveriPodpisDokumenta(dokument, podpis, prikaz));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Preveri podpis dokumenta.
		 * 
		 * <param name="dokumentId">ID dokumenta.</param>
		 * <param name="tipDokumenta">Tip dokumenta.</param>
		 * <param name="prikaz">Prikaže self-contained formo (transformiran dokument).</param>
		 * <returns>Rezultat operacije</returns>
		 */
		public string PreveriPodpisDokumentaXML(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz)
		{
			try
			{
				return SerializationHelper.Serialize(PreveriPodpisDokumenta(dokumentId, tipDokumenta, prikaz));
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		/**
		 * Izbira digitalnega potrdila.
		 * 
		 * <returns>Rezultat operacije.</returns>
		 */
		public string IzbiraCertifikataXML()
		{
			try
			{
				return SerializationHelper.Serialize(IzbiraCertifikata());
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw new SplosnaIzjema(ex.Message);
			}
		}

		#endregion

        /**
         * Generate a URL link for request to access VS.
         *  
         * zdravstveniDelavecBPI: Identifikacijska oznaka zdravstvenega delavca v BPI.
         * institucijaBPI: Identifikacijska oznaka institucije v BPI.
         * email: e-naslov
         * tel: telefonska številka.
         * emso: EMŠO
         * <returns>Rezultat operacije</returns>
         */
        public string VrniUrlZaOddajoVlogeXML(string zdravstveniDelavecBPI, string institucijaBPI, string
        email, string tel, string emso)
        {
            try
            {
                return SerializationHelper.Serialize(VrniUrlZaOddajoVloge(zdravstveniDelavecBPI, institucijaBPI, email, tel, emso));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
        * Vrni napotnico v PDF obliki.
        * 
        * napotnicaId: ID napotnice.
        * pacientZZZSId: ZZZS ID pacienta.
        * <returns>Rezultat operacije.</returns>
        */
        public string VrniNapotnicoPdfXML(string napotnicaId, string pacientZZZSId)
        {
            try
            {
                return SerializationHelper.Serialize(VrniNapotnicoPdf(napotnicaId, pacientZZZSId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
         * Popravi veljavnost napotnice
         * 
         * napotnicaId: ID napotnice.
         * pacientZZZSId: Pacientov ZZZS ID.
         * veljavnost: Veljavnost napotnice v dnevih.
         * <returns>Rezultat operacije.</returns>
         */
        public string PopraviVeljavnostNapotniceXML(string napotnicaId, string pacientZZZSId, int veljavnost)
        {
            try
            {
                return SerializationHelper.Serialize(PopraviVeljavnostNapotnice(napotnicaId, pacientZZZSId, veljavnost));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        #region Wrappers for JSON
        /**
         * Preveri življenje serverja ENAR strežnikov (WS1, COSREF in strežnikov pri partnerjih
         * 
         * <returns>Rezultat operacije</returns>
         */
        public string PingENARXML()
        {
            try
            {
                return SerializationHelper.Serialize(PingENAR());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
         * Preveri življenje serverja varnostne sheme.
         * 
         * <returns>Rezultat operacije</returns>
         */
        public string PingVSXML()
        {
            try
            {
                return SerializationHelper.Serialize(PingVS());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
         * Preveri življenje serverja IKServer.
         * 
         * <returns>Rezultat operacije</returns>
         */
        public string PingIKServerXML()
        {
            try
            {
                return SerializationHelper.Serialize(PingIKServer());
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
         * Oddaj čezmejni termin.
         * 
         * cezmejniTermin: Čezmejni termin.
         * <returns>Rezultat operacije.</returns>
         */
        public string OddajCezmejniTerminXML(string cezmejniTerminXML)
        {
            try
            {
                CezmejniTermin cezmejniTermin = SerializationHelper.Deserialize<CezmejniTermin>(cezmejniTerminXML);

                return SerializationHelper.Serialize(OddajCezmejniTermin(cezmejniTermin));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
         * Vrni seznam dogodkov čezmejnega API-ja.
         * 
         * napotnicaId: ID napotnice.
         * pacientZZZSId: Pacientov ZZZS ID.
         * <returns>Rezultat operacije.</returns>
         */
        public string VrniCasovnicoNapotniceXml(string napotnicaId, string pacientZZZSId)
        {
            try
            {
                return SerializationHelper.Serialize(VrniCasovnicoNapotnice(napotnicaId, pacientZZZSId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
         * Prekinitev napotnice - Opozorila.
         * 
         * napotnicaId: ID napotnice.
         * <returns>Rezultat operacije.</returns>
         */
        public string PrekinitevNapotniceOpozorilaXml(string napotnicaId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
        {
            try
            {
                return SerializationHelper.Serialize(PrekinitevNapotniceOpozorila(napotnicaId, prekinitevNapotniceAkcija));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        /**
         * Prekinitev napotnice.
         * 
         * napotnicaId: ID napotnice.
         * <returns>Rezultat operacije.</returns>
         */
        public string PrekinitevNapotniceXml(string napotnicaId)
        {
            try
            {
                return SerializationHelper.Serialize(PrekinitevNapotnice(napotnicaId));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                throw new SplosnaIzjema(ex.Message);
            }
        }

        #endregion

        #region Wrappers for openEHR

        /**
         * Transform document to openehr compatible string.
         * 
         * <param name="doc">Document to transform</param>
         * <param name="stornacija">Ali gre za storniranje dokumenta?</param>
         * <returns>The openehr string representing the document</returns>
         */
        public string ToOpenEHRString(EHealthDocumentBase doc, bool stornacija = false)
		{
			// Only Napotnica is handled; any other type throws. A document marked Napotnica whose
			// runtime type is different fails at the cast.
			if (doc.TipDokumenta == S01TipDokumenta.Napotnica)
			{
				return ToOpenEHRString((Napotnica)doc, stornacija);
			}
			
			throw new Exception("Neznan tip dokumenta.");
		}

		/**
		 * Transform napotnica to openehr compatible string.
		 * 
		 * napotnica: Napotnica za transformacijo
		 * <param name="stornacija">Ali gre za storniranje dokumenta?</param>
		 * <returns>The openehr string representing the napotnica</returns>
		 */
		public string ToOpenEHRString(Napotnica napotnica, bool stornacija = false)
		{
			Log.Info("Entering method...");

			// Every CRLF becomes LF, so the returned XML has the same line breaks whatever the
			// creator emits. This string is what gets sent, checked against a supplied podpis and
			// stored as Dokument, so changing this step changes the exact text being signed and
			// verified.
			return DocumentFactoryNapotnice.CreateCreator().GetXml(napotnica, stornacija).Replace("\r\n", "\n");
		}

		#endregion

		public byte[] GetClientCertificate()
		{
			return varnostnaShema.GetClientCertificate().RawData;
		}

		internal PodpisOdgovor PodpisNapotnice(Napotnica napotnica, IHIdentifikacija ihIdentifikacija)
		{
			// Converted without stornacija, then signed through the string overload.
			string napotnicaOpenEhrSting = ToOpenEHRString(napotnica);
			return PodpisNapotnice(napotnicaOpenEhrSting, ihIdentifikacija);
		}

		internal PodpisOdgovor PodpisNapotnice(string napotnicaOpenEhrString, IHIdentifikacija ihIdentifikacija)
		{
			return Execution.ExecuteAndHandleErrors(() =>
			{
				// A missing identification or a blank EnolicniId is rejected before the XML is
				// parsed.
				if (string.IsNullOrWhiteSpace(ihIdentifikacija?.EnolicniId))
				{
					throw new ENarocanjeIzjema("Za dokument, ki ga podpisujete, je potrebno podati njegovo identifikacijo v IH.");
				}

				var xmlDocument = new System.Xml.XmlDocument();
				xmlDocument.LoadXml(napotnicaOpenEhrString);

				var nsmgr = new System.Xml.XmlNamespaceManager(xmlDocument.NameTable);
				// The prefixes exist only for the XPath below. Matching depends on these namespace
				// URIs, not on the prefixes the document uses.
				nsmgr.AddNamespace("oe", "http://schemas.openehr.org/v1");
				nsmgr.AddNamespace("r", "http://schemas.oceanehr.com/templates");

				// Refuses to sign when the referral's unique identifier is absent or blank.
				if (string.IsNullOrWhiteSpace(xmlDocument.SelectSingleNode("r:Referral_document/r:context/r:Specific_details/r:referral_unique_identifier/r:value/oe:value", nsmgr)?.InnerText))
				{
					throw new SplosnaIzjema("Napotnica ni pripravljena za podpis.");
				}

				return OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter).PodpisNapotnice(napotnicaOpenEhrString, ihIdentifikacija);
			}, (result, odg) =>
			{
				// Copies the proxy's document, signature, status and messages onto the response. A
				// null result leaves the response as the handler built it.
				if (result != null)
				{
					odg.Dokument = (result as PodpisOdgovor).Dokument;
					odg.Podpis = (result as PodpisOdgovor).Podpis;
					odg.Status = (result as PodpisOdgovor).Status;
					odg.SeznamSporocil = (result as PodpisOdgovor).SeznamSporocil;
				}
			});
		}

		private void IKConfig_OnConfigurationChanged(Konfiguracija.Konfiguracija konfiguracija)
		{
            // The remote-work flag is read from the new configuration, but the web-service version
            // from IKConfig.Konfiguracija. Only versions below 3 are forwarded to IKServer.
            if (konfiguracija.OmogociOddaljenoDelo && OperationsHelper.RunningRemote())
			{
				try
				{
					if (IKConfig.Konfiguracija.KonfiguracijaNapotnice.WebServicesVersion < 3)
					{
						// The proxy is requested with no security scheme, only the COS adapter.
						OperationsFactory.GetOperationsProxy(null, cosServiceAdapter)
							.Configure(SerializationHelper.Serialize(konfiguracija));
					}
				}
				catch (Exception ex)
				{
					Log.Error("Error while sending configuration data to IKServer.", ex);
					// Rethrown, so a failed forward reaches whoever raised OnConfigurationChanged.
					throw;
				}
			}
		}

		private static void PrepareDocument(EHealthDocumentBase dokument, Institucija institucija, string uporabnikIdBPI)
		{
			if (dokument != null && dokument.TipDokumenta == S01TipDokumenta.Napotnica && dokument is Napotnica &&
				(dokument as Napotnica).Napotovalec.Zdravnik != null &&
				string.IsNullOrEmpty((dokument as Napotnica).Napotovalec.Zdravnik.IdBPI) && !string.IsNullOrEmpty(uporabnikIdBPI))
			{
				(dokument as Napotnica).Napotovalec.Zdravnik.IdBPI = uporabnikIdBPI;
			}
		}

		/// <summary>
		/// Both the declared type and the runtime type must be Napotnica; any other document throws
		/// before the server is contacted.
		/// </summary>
		private static void ValidateDocument(EHealthDocumentBase dokument, Institucija institucija, string uporabnikIdBPI, OperacijeNapotnica tipOperacije,
			bool sestraAdministrator, IVarnostnaShema varnostnaShema)
		{
			if (dokument.TipDokumenta == S01TipDokumenta.Napotnica && dokument is Napotnica)
			{
				NapotnicaValidator.Validate(dokument as Napotnica, institucija, uporabnikIdBPI, tipOperacije, sestraAdministrator, varnostnaShema);
				return;
			}

			throw new Exception("Document validation failed: invalid document type.");
		}

		/// <summary>
		/// The order is fixed. Update on the server, take the XDS handles from its reply, get or
		/// check the signature, then send signReferralOperation. The sign request needs those
		/// handles, so it cannot come earlier. If any later step fails, the update already sent
		/// stays on the server; nothing here undoes it.
		/// </summary>
		private OddajaDokumentaOdgovor PopraviDokument(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument, string podpis, string adminSestraBPI, string smerniceId,
			string razlogZaDuplikat, string papirniIdNapotnice, string razlog, S45KronicnoStanje trajnaNapotnicaKronicnoStanje)
		{
			IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter);
			// Declared outside the lambda so the result callback can read the value set inside it.
			// The podpis parameter is captured the same way, so the callback sees a signature
			// produced by the dialog.
			string dokumentXml = null;
			if (tipDokumenta == S01TipDokumenta.Napotnica)
			{
				return Execution.ExecuteAndHandleErrors(() =>
				{
					dokumentXml = ToOpenEHRString(dokument);

					// With no adminSestraBPI but a paper referral id, the logged-in user's VS id
					// is sent as AdminNurseIdentifier. NiDoloceno sends no chronic condition code;
					// any other value sends its XML enum name.
					UpdateReferralRequest updateRequest = new UpdateReferralRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						UpdateReason = razlog,
						AdminNurseIdentifier = string.IsNullOrEmpty(adminSestraBPI) && !string.IsNullOrEmpty(papirniIdNapotnice)
							? varnostnaShema.VrniVSId()
							: adminSestraBPI,
						GuidelineIdentifier = smerniceId,
						ReasonForDuplicateProcedure = razlogZaDuplikat,
						PaperReferralIdentifier = papirniIdNapotnice,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
						ChronicConditionCode = trajnaNapotnicaKronicnoStanje == S45KronicnoStanje.NiDoloceno
							? null
							: ((Enum)trajnaNapotnicaKronicnoStanje).GetXmlValue()
					};

					// Passed by value, so the call cannot fill it. The text to sign is taken from
					// result.referralXML below.
					string signingDocumentXml = string.Empty;
					PopraviDokumentOdgovor result =
						operationsProxy.updateReferralOperation(updateRequest, dokumentXml, signingDocumentXml);
					if (result.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(result.GetSporocilo(), result.GetSporociloCode(), dokument.Id);
					}

					var referralJson = result.result;
					signingDocumentXml = result.referralXML;
					var serializationResult = SerializationHelper.Deserialize<UpdateReferralResponse>(referralJson);

					// Without a supplied signature, the document returned by the server is shown
					// for signing, keyed to its XDS unique id. With a supplied signature, it is
					// checked against the locally built dokumentXml instead.
					if (string.IsNullOrEmpty(podpis))
					{
						var signatureResult = VizualizacijaInPodpisPopravkaNapotnice(signingDocumentXml,
							new IHIdentifikacija() { EnolicniId = serializationResult.XdsDocumentHandleUniqueId });
						if (signatureResult.Status != S11StatusOperacije.OK)
						{
							throw new SplosnaIzjema(signatureResult.GetSporocilo(), signatureResult.GetSporociloCode(), dokument.Id);
						}

						podpis = signatureResult.Podpis;
						Log.Debug("Document signature: " + podpis);
					}
					else
					{
						Log.Debug("Received digital signature document: " + podpis);
						// Verified against the session's client certificate, so a supplied
						// signature must come from the logged-in user's certificate.
						if (!DigSigHelper.VerifyUserSignatureNoUuid(dokumentXml, podpis, varnostnaShema.GetClientCertificate()))
						{
							throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
						}
					}

					SignDocumentRequest signatureRequest = new SignDocumentRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						PatientKZZIdentifier = (dokument as Napotnica).Pacient.ZZZSId,
						XdsDocumentHandleId = serializationResult.XdsDocumentHandleId,
						XdsDocumentHandleUniqueId = serializationResult.XdsDocumentHandleUniqueId,
						XdsDocumentHandleRepositoryUniqueId = serializationResult.XdsDocumentHandleRepositoryUniqueId,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
					};

					PodpisiDokumentOdgovor podpisiDokumentOdgovor = operationsProxy.signReferralOperation(signatureRequest, podpis);
					if (podpisiDokumentOdgovor.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(podpisiDokumentOdgovor.GetSporocilo(), podpisiDokumentOdgovor.GetSporociloCode(), dokument.Id);
					}

					return referralJson;
				},
					(result, odgovor) =>
					{
						// Dokument is the locally built openEHR string, not the server's
						// referralXML.
						odgovor.Podpis = podpis;
						odgovor.Dokument = dokumentXml;
					},
					() =>
					{
						// Needs a SAML token valid for 60 more seconds and the ODDAJA_RECEPTA
						// grant. Validation runs before FillEmptyDataFromVS, so it sees the
						// doctor's name still empty if the caller left it empty.
						SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
						ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Popravek,
							varnostnaShema.IsSestraAdministrator(), varnostnaShema);
						FillEmptyDataFromVS(dokument);
					});
			}

			return new OddajaDokumentaOdgovor
			{
				Status = S11StatusOperacije.Napaka,
				SeznamSporocil = new[] { new Sporocilo { Id = dokument.Id, Sifra = "Unknown doc type", Opis = "Neznan tip dokumenta." } }
			};
		}

		/// <summary>
		/// Same sequence as PopraviDokument, but it uses updateReferralWithSignOperation and also
		/// sends the age confirmation flag.
		/// </summary>
		private OddajaDokumentaOdgovor PopraviDokumentV2(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument, string podpis, string adminSestraBPI, string smerniceId,
			string razlogZaDuplikat, string papirniIdNapotnice, string razlog, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena)
		{
			IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter);
			string dokumentXml = null;
			if (tipDokumenta == S01TipDokumenta.Napotnica)
			{
				return Execution.ExecuteAndHandleErrors(() =>
				{
					dokumentXml = ToOpenEHRString(dokument);

					// With no adminSestraBPI but a paper referral id, the logged-in user's VS id
					// becomes AdminNurseIdentifier. A null starostPacientaPotrjena sets
					// AwareOfPatientAgeSpecified false, so XmlSerializer omits AwareOfPatientAge
					// rather than sending false.
					UpdateReferralRequest updateRequest = new UpdateReferralRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						UpdateReason = razlog,
						AdminNurseIdentifier = string.IsNullOrEmpty(adminSestraBPI) && !string.IsNullOrEmpty(papirniIdNapotnice)
							? varnostnaShema.VrniVSId()
							: adminSestraBPI,
						GuidelineIdentifier = smerniceId,
						ReasonForDuplicateProcedure = razlogZaDuplikat,
						PaperReferralIdentifier = papirniIdNapotnice,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
						ChronicConditionCode = trajnaNapotnicaKronicnoStanje == S45KronicnoStanje.NiDoloceno
							? null
							: ((Enum)trajnaNapotnicaKronicnoStanje).GetXmlValue(),
						AwareOfPatientAge = starostPacientaPotrjena != null ? starostPacientaPotrjena.Vrednost : false,
						AwareOfPatientAgeSpecified = starostPacientaPotrjena != null
					};

					string signingDocumentXml = string.Empty;
					PopraviDokumentV2Odgovor result =
						operationsProxy.updateReferralWithSignOperation(updateRequest, dokumentXml, signingDocumentXml);
					if (result.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(result.GetSporocilo(), result.GetSporociloCode(), dokument.Id);
					}

					var referralJson = result.result;
					signingDocumentXml = result.referralXML;
					var serializationResult = SerializationHelper.Deserialize<UpdateReferralResponse>(referralJson);

					if (string.IsNullOrEmpty(podpis))
					{
						var signatureResult = VizualizacijaInPodpisPopravkaNapotnice(signingDocumentXml,
							new IHIdentifikacija() { EnolicniId = serializationResult.XdsDocumentHandleUniqueId });
						if (signatureResult.Status != S11StatusOperacije.OK)
						{
							throw new SplosnaIzjema(signatureResult.GetSporocilo(), signatureResult.GetSporociloCode(), dokument.Id);
						}

						podpis = signatureResult.Podpis;
						Log.Debug("Document signature: " + podpis);
					}
					else
					{
						Log.Debug("Received digital signature document: " + podpis);
						if (!DigSigHelper.VerifyUserSignatureNoUuid(dokumentXml, podpis, varnostnaShema.GetClientCertificate()))
						{
							throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
						}
					}

					SignDocumentRequest signatureRequest = new SignDocumentRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						PatientKZZIdentifier = (dokument as Napotnica).Pacient.ZZZSId,
						XdsDocumentHandleId = serializationResult.XdsDocumentHandleId,
						XdsDocumentHandleUniqueId = serializationResult.XdsDocumentHandleUniqueId,
						XdsDocumentHandleRepositoryUniqueId = serializationResult.XdsDocumentHandleRepositoryUniqueId,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
					};

					PodpisiDokumentOdgovor podpisiDokumentOdgovor = operationsProxy.signReferralOperation(signatureRequest, podpis);
					if (podpisiDokumentOdgovor.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(podpisiDokumentOdgovor.GetSporocilo(), podpisiDokumentOdgovor.GetSporociloCode(), dokument.Id);
					}

					return referralJson;
				},
					(result, odgovor) =>
					{
						odgovor.Podpis = podpis;
						odgovor.Dokument = dokumentXml;
					},
					() =>
					{
						SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
						ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Popravek,
							varnostnaShema.IsSestraAdministrator(), varnostnaShema);
						FillEmptyDataFromVS(dokument);
					});
			}

			return new OddajaDokumentaOdgovor
			{
				Status = S11StatusOperacije.Napaka,
				SeznamSporocil = new[] { new Sporocilo { Id = dokument.Id, Sifra = "Unknown doc type", Opis = "Neznan tip dokumenta." } }
            };
		}

		/// <summary>
		/// Creates the referral on the server first, then signs it. Once createReferralOperation
		/// succeeds, a later signing failure leaves the created referral in place.
		/// </summary>
		private OddajaDokumentaOdgovor OddajDokument(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument, string podpis, string razlogZaDuplikat,
			string smernicaID, string adminSestraBPI, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena)
		{
			IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter);
			string dokumentXml = null;
			if (tipDokumenta == S01TipDokumenta.Napotnica)
			{
				return Execution.ExecuteAndHandleErrors(() =>
				{
					dokumentXml = ToOpenEHRString(dokument);

					// When starostPacientaPotrjena is null, AwareOfPatientAgeSpecified is false,
					// so XmlSerializer leaves AwareOfPatientAge out.
					CreateReferralRequest createRequest = new CreateReferralRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						ReasonForDuplicateProcedure = razlogZaDuplikat,
						GuidelineIdentifier = smernicaID,
						AdminNurseIdentifier = string.IsNullOrEmpty(adminSestraBPI) && !string.IsNullOrEmpty(papirniIdNapotnice) 
							? varnostnaShema.VrniVSId()
							: adminSestraBPI,
						PaperReferralIdentifier = papirniIdNapotnice,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex,
						ChronicConditionCode = trajnaNapotnicaKronicnoStanje == S45KronicnoStanje.NiDoloceno ? null : ((Enum)trajnaNapotnicaKronicnoStanje).GetXmlValue(),
						AwareOfPatientAge = starostPacientaPotrjena != null ? starostPacientaPotrjena.Vrednost : false,
						AwareOfPatientAgeSpecified = starostPacientaPotrjena != null
					};

					string signingDocumentXml = string.Empty;
					UstvariDokumentOdgovor result =
						operationsProxy.createReferralOperation(createRequest, dokumentXml, signingDocumentXml);
					if (result.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(result.GetSporocilo(), result.GetSporociloCode(), dokument.Id);
					}

					var referralJson = result.result;
					signingDocumentXml = result.referralXML;
					var serializationResult = SerializationHelper.Deserialize<CreateReferralResponse>(referralJson);
					Log.Debug("Assigned referral id: " + serializationResult.ReferralUniqueIdentifier);
					Log.Debug("Referral document written to IH: " + signingDocumentXml);
					// The server-assigned id replaces dokument.Id before signing. Errors from the
					// signing steps and the DocumentId in the response therefore carry the new id.
					dokument.Id = serializationResult.ReferralUniqueIdentifier;

					if (string.IsNullOrEmpty(podpis))
					{
						var signatureResult = VizualizacijaInPodpisNapotnice(signingDocumentXml,
							new IHIdentifikacija() { EnolicniId = serializationResult.XdsDocumentHandleUniqueId });
						if (signatureResult.Status != S11StatusOperacije.OK)
						{
							throw new SplosnaIzjema(signatureResult.GetSporocilo(), signatureResult.GetSporociloCode(), dokument.Id);
						}

						podpis = signatureResult.Podpis;
						Log.Debug("Document signature: " + podpis);
					}
					else
					{
						Log.Debug("Received digital signature document: " + podpis);
						if (!DigSigHelper.VerifyUserSignatureNoUuid(dokumentXml, podpis, varnostnaShema.GetClientCertificate()))
						{
							throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
						}
					}

					SignDocumentRequest signatureRequest = new SignDocumentRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						PatientKZZIdentifier = (dokument as Napotnica).Pacient.ZZZSId,
						XdsDocumentHandleId = serializationResult.XdsDocumentHandleId,
						XdsDocumentHandleUniqueId = serializationResult.XdsDocumentHandleUniqueId,
						XdsDocumentHandleRepositoryUniqueId = serializationResult.XdsDocumentHandleRepositoryUniqueId,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
					};

					PodpisiDokumentOdgovor podpisiDokumentOdgovor = operationsProxy.signReferralOperation(signatureRequest, podpis);
					if (podpisiDokumentOdgovor.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(podpisiDokumentOdgovor.GetSporocilo(), podpisiDokumentOdgovor.GetSporociloCode(), dokument.Id);
					}
                    
					return referralJson;
				},
					(result, odgovor) =>
					{
						odgovor.Podpis = podpis;
						odgovor.Dokument = dokumentXml;
						odgovor.DocumentId = dokument.Id;
					},
					() =>
					{
						SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
						ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Oddaja,
							varnostnaShema.IsSestraAdministrator(), varnostnaShema);
						FillEmptyDataFromVS(dokument);
					});
			}

			return new OddajaDokumentaOdgovor
			{
				Status = S11StatusOperacije.Napaka,
				SeznamSporocil = new[] { new Sporocilo { Id = dokument.Id, Sifra = "Unknown doc type", Opis = "Neznan tip dokumenta." } }
			};
		}

		/// <summary>
		/// The name is filled from VS only when the referral has a doctor whose name is empty.
		/// </summary>
		private void FillEmptyDataFromVS(EHealthDocumentBase dokument)
		{
			ZdravstveniDelavec zdravnik = null;
			if (dokument is Napotnica)
			{
				zdravnik = (dokument as Napotnica).Napotovalec.Zdravnik;
			}
			if (zdravnik != null && string.IsNullOrEmpty(zdravnik.GetNaziv()))
			{
				ParseUserNameIntoDelavec(zdravnik, varnostnaShema.VrniNaziv());
			}
		}

		/// <summary>
		/// Splits on single spaces: the first token becomes Priimek and the second Ime, and the
		/// rest are ignored. "A B C" gives Priimek "A" and Ime "B". A leading space gives an empty
		/// Priimek.
		/// </summary>
		private void ParseUserNameIntoDelavec(ZdravstveniDelavec delavec, string naziv)
		{
			if (string.IsNullOrEmpty(naziv))
			{
				return;
			}

			string[] split = naziv.Split(new[] { ' ' });
			if (split.Length == 0)
			{
				return;
			}

			delavec.Priimek = split[0];

			if (split.Length > 1)
			{
				delavec.Ime = split[1];
			}
		}

		/// <summary>
		/// V1 cancellation sends only the referral id and the canceller; no document is signed. The
		/// validation is wrapped so that its exceptions come back as a status instead of being
		/// thrown.
		/// </summary>
		private Odgovor RazveljaviDokument(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument, string podpis, string razveljavitelj)
		{
			IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter);
			if (tipDokumenta == S01TipDokumenta.Napotnica)
			{
				// Validation exceptions become a response status here, so validation problems are
				// returned and not thrown.
				var validationResult = Execution.ExecuteAndHandleErrors<Odgovor>(() =>
				{
					ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Razveljavitev, varnostnaShema.IsSestraAdministrator(), varnostnaShema);
					return null;
				}, (obj, odg) => { }, null);

				if (validationResult.Status != S11StatusOperacije.OK)
				{
					return new OddajaDokumentaOdgovor()
					{
						Status = validationResult.Status,
						SeznamSporocil = validationResult.SeznamSporocil
					};
				}

				var cancelRequest = new CancelReferralRequest()
				{
					ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
					CancelledBy = razveljavitelj,
					HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
					ReferralUniqueIdentifier = dokument.Id
				};
				return operationsProxy.cancelReferralOperation(cancelRequest);
			}

			return new Odgovor
			{
				Status = S11StatusOperacije.Napaka,
				SeznamSporocil = new[] { new Sporocilo { Id = dokument.Id, Sifra = "Unknown doc type", Opis = "Neznan tip dokumenta." } }
			};
		}

		/// <summary>
		/// Builds the cancellation document with stornacija set, then signs it the same way as
		/// creation and update. A signing failure does not undo the cancellation already sent.
		/// </summary>
		private OddajaDokumentaOdgovor RazveljaviDokumentV2(S01TipDokumenta tipDokumenta, EHealthDocumentBase dokument, string podpis, string razveljavitelj, S36RazlogRazveljavitveNapotnice razlogSifra,
			string razlogOpis)
		{
			IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter);
			string dokumentXml = null;
			if (tipDokumenta == S01TipDokumenta.Napotnica)
			{
				return Execution.ExecuteAndHandleErrors(() =>
				{
					dokumentXml = ToOpenEHRString(dokument, true);

					// CancellationReasonCode is the enum's numeric value as text: a member with
					// value 3 is sent as "3".
					CancelReferralRequest cancelRequest = new CancelReferralRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						CancelledBy = razveljavitelj,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						ReferralUniqueIdentifier = dokument.Id,
						CancellationReasonCode = ((Enum)razlogSifra).ToString("d"),
						CancellationReasonDescription = razlogOpis,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
					};

					string signingDocumentXml = string.Empty;
					RazveljaviDokumentV2Odgovor result =
						operationsProxy.cancelReferralWithSignOperation(cancelRequest, dokumentXml, signingDocumentXml);
					if (result.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(result.GetSporocilo(), result.GetSporociloCode(), dokument.Id);
					}

					var referralJson = result.result;
					signingDocumentXml = result.referralXML;
					var serializationResult = SerializationHelper.Deserialize<CancelReferralResponse>(referralJson);

					if (string.IsNullOrEmpty(podpis))
					{
						var signatureResult = VizualizacijaInPodpisRazveljavitveNapotnice(signingDocumentXml,
							new IHIdentifikacija() { EnolicniId = serializationResult.XdsDocumentHandleUniqueId });
						if (signatureResult.Status != S11StatusOperacije.OK)
						{
							throw new SplosnaIzjema(signatureResult.GetSporocilo(), signatureResult.GetSporociloCode(), dokument.Id);
						}

						podpis = signatureResult.Podpis;
						Log.Debug("Document signature: " + podpis);
					}
					else
					{
						Log.Debug("Received digital signature document: " + podpis);
						if (!DigSigHelper.VerifyUserSignatureNoUuid(dokumentXml, podpis, varnostnaShema.GetClientCertificate()))
						{
							throw new SplosnaIzjema("Posredovani podpis ni veljaven.");
						}
					}

					SignDocumentRequest signatureRequest = new SignDocumentRequest()
					{
						ApiKey = IKConfig.Konfiguracija.KonfiguracijaNapotnice.ApiKey,
						HealthcareProviderIndex = varnostnaShema.VrniInstitucijo().IdBPI,
						PatientKZZIdentifier = (dokument as Napotnica).Pacient.ZZZSId,
						XdsDocumentHandleId = serializationResult.XdsDocumentHandleId,
						XdsDocumentHandleUniqueId = serializationResult.XdsDocumentHandleUniqueId,
						XdsDocumentHandleRepositoryUniqueId = serializationResult.XdsDocumentHandleRepositoryUniqueId,
						HealthcareProviderSpecificIndex = IKConfig.Konfiguracija.KonfiguracijaNapotnice.HealthcareProviderSpecificIndex
					};

					PodpisiDokumentOdgovor podpisiDokumentOdgovor = operationsProxy.signReferralOperation(signatureRequest, podpis);
					if (podpisiDokumentOdgovor.Status != S11StatusOperacije.OK)
					{
						throw new SplosnaIzjema(podpisiDokumentOdgovor.GetSporocilo(), podpisiDokumentOdgovor.GetSporociloCode(), dokument.Id);
					}

					return referralJson;
				}, (result, odgovor) =>
				{
					odgovor.Podpis = podpis;
					odgovor.Dokument = dokumentXml;
				},
				() =>
				{
					SecurityPrecondition(60, VSPraviceEnum.ODDAJA_RECEPTA.ToString());
					ValidateDocument(dokument, varnostnaShema.VrniInstitucijo(), varnostnaShema.VrniIdBPI(), OperacijeNapotnica.Razveljavitev,
						varnostnaShema.IsSestraAdministrator(), varnostnaShema);
					FillEmptyDataFromVS(dokument);
				});
			}

			return new OddajaDokumentaOdgovor
			{
				Status = S11StatusOperacije.Napaka,
				SeznamSporocil = new[] { new Sporocilo { Id = dokument.Id, Sifra = "Unknown doc type", Opis = "Neznan tip dokumenta." } }
			};
		}

		/// <summary>
		/// SetReturnSignature is applied to the proxy before the query. Only Napotnica can be
		/// fetched; any other type throws.
		/// </summary>
		private string VrniDokument(S01TipDokumenta tipDokumenta, string docId, bool vrniPodpis)
		{
			IOperationsENAR operationsProxy = OperationsFactory.GetOperationsProxy(varnostnaShema, cosServiceAdapter);
			operationsProxy.SetReturnSignature(vrniPodpis);

			string queryResponse;
			if (tipDokumenta == S01TipDokumenta.Napotnica)
			{
				queryResponse = ExecuteOperation(operationsProxy.queryDocumentById, docId);
			}
			else
			{
				throw new Exception("Neznan tip dokumenta.");
			}

			return queryResponse;
		}

		/**
		 * Executes the actual operation.
		 * 
		 * Operation - operacija, ki naj se izvede.
		 * argument - operaciji podan dokument 
		 * Operacija vrne XML zapis operacije.
		 */
		private string ExecuteOperation(Func<string, string> operation, string argument)
		{
			// The operation's name and argument are logged before the call, and the full result
			// after it. "throw;" keeps the original stack trace.
			Log.Info(new object[] { operation.Method.Name, argument });
			string callResult;
			try
			{
				callResult = operation(argument);
			}
			catch (Exception ex)
			{
				Log.Error("Napaka!", ex);
				throw;
			}
			Log.Info(new object[] { operation.Method.Name, callResult });
			return callResult;
		}

		/// <summary>
		/// Re-logs in when the SAML token is no longer valid with bufferSeconds to spare, for
		/// example 60 s. The certificate, certificate source and institution are read from the
		/// current session before Logout, so the new Login reuses them. A failed logout or login
		/// throws SplosnaIzjema carrying the server's message and code.
		/// </summary>
		private void SecurityPrecondition(int bufferSeconds = 60, params string[] requiredGrants)
		{
			var cert = varnostnaShema.GetClientCertificate();

			if (!varnostnaShema.IsSamlTokenValid(bufferSeconds))
			{
				Log.Info("Varnostna seja je pretekla. Izvajam ponovno prijavo.");
				// Taken before Logout, from the certificate read at the top of the method.
				string b64EncodedCertPublicKey = Convert.ToBase64String(cert.RawData);
				S35VirCertifikata virCertifikata = varnostnaShema.VrniVirCertifikata();
				Institucija institucija = varnostnaShema.VrniInstitucijo();
				Odgovor loR = Logout();

				if (loR.Status != S11StatusOperacije.OK)
				{
					throw new SplosnaIzjema("Napaka ob odjavi pred ponovno prijavo (pretekla varnostna seja): " + loR.GetSporocilo(), loR.GetSporociloCode());
				}

				loR = Login(b64EncodedCertPublicKey, virCertifikata, institucija);

				if (loR.Status != S11StatusOperacije.OK)
				{
					throw new SplosnaIzjema("Napaka ob ponovni prijavi (pretekla varnostna seja): " + loR.GetSporocilo(), loR.GetSporociloCode());
				}
			}

			// preverimo še pravice, uporabnikovemu potrdilu.
			bool allGrants = false;
			if (requiredGrants != null && requiredGrants.Length > 0)
			{
				foreach (var requiredGrant in requiredGrants)
				{
					allGrants = true;
					if (allGrants)
					{
						break;
					}
				}
			}
			else
			{
				allGrants = true;
			}

			if (!allGrants)
			{
				throw new SplosnaIzjema("Nimate pravic za izvajanje želene operacije.");
			}
		}
    }
}
