using System;

namespace TALRITIX.eHealth.IK.Konfiguracija
{
	/// <summary>
	/// Konfiguracija
	/// </summary>
	public interface IKonfiguracija
	{
		/// <summary>
		/// Nivo logiranja.
		/// </summary>
		int NivoLogiranja { get; set; }

		/// <summary>
		/// Ime imenika za logiranje.
		/// </summary>
		string ImenikLogiranja { get; set; }

		/// <summary>
		/// Izpisa casovno porabo posameznih operacij.
		/// </summary>
		bool CasovnaDiagnostika { get; set; }

		/// <summary>
		/// Ali se nove (neznane) koren certifikate namesti v trusted ali ne?
		/// </summary>
		bool NamestiVTKorenskaPotrdila { get; set; }

		/// <summary>
		/// Ali se nove (neznane) koren certifikate namesti v client ali ne?
		/// </summary>
		bool NamestiPKKorenskaPotrdila { get; set; }

		/// <summary>
		/// Ali se registrira PK potrdilo?
		/// </summary>
		bool RegistrirajPKPotrdilo { get; set; }

		/// <summary>
		/// URL for default authentication settings
		/// </summary>
		string UrlVarnostnaShema { get; set; }

		/// <summary>
		/// Cas zakasnitve, da se ne zbasamo po strezniku
		/// </summary>
		int CakajNaSpletnoStoritev { get; set; }

		/// <summary>
		/// Ali se kesira PIN za ID smart kartico ali postavi v requesto ob vsakem klicu?
		/// </summary>
		bool PinCachingEnabled { get; set; }

		/// <summary>
		/// Ali se kesira PIN za ID smart kartico v ix procesu ali v ločenem procesu?
		/// </summary>
		[Obsolete]
		DigSig.PinCaching.PinCacherImplementation PinCacherImplementation { get; set; }

		/// <summary>
		/// Zakasnitev odgovora celice za PIN
		/// </summary>
		int PinManagerResponseDelayMs { get; set; }

		/// <summary>
		/// Ali PinManager (ce je caching) preverja expirane threade ali ne
		/// </summary>
		bool PinManagerCheckThreadEnabled { get; set; }

		/// <summary>
		/// Konfiguracija eUEZ
		/// </summary>
		KonfiguracijaEuez KonfiguracijaEuez { get; set; }

		/// <summary>
		/// Konfiguracija eRecepti
		/// </summary>
		KonfiguracijaRecepti KonfiguracijaRecepti { get; set; }

		/// <summary>
		/// Konfiguracija interakcij
		/// </summary>
		KonfiguracijaInterakcije KonfiguracijaInterakcije { get; set; }

		/// <summary>
		/// Konfiguracija eNaročanje
		/// </summary>
		KonfiguracijaNapotnice KonfiguracijaNapotnice { get; set; }

		/// <summary>
		/// Konfiguracija zVem Connect
		/// </summary>
		KonfiguracijaZVemConnect KonfiguracijaZVemConnect { get; set; }

		/// <summary>
		/// CakajNaOdgovor is a plain int with no unit or range fixed here, so negative values are
		/// not excluded.
		/// </summary>
		int CakajNaOdgovor { get; set; }

		string LokalnaMapa { get; set; }

		string OddaljenaMapa { get; set; }

		bool IzbrisiDatotekoPoBranju { get; set; }

		bool OmogociOddaljenoDelo { get; set; }
	}

	/// <summary>
	/// Konfiguracija eRecepti
	/// </summary>
	public interface IKonfiguracijaRecepti
	{
		/// <summary>
		/// Konfiguracija eRecepti Poizvedbe
		/// </summary>
		string UrlPoizvedbe { get; set; }

		/// <summary>
		/// Konfiguracija eRecepti Predpisi
		/// </summary>
		string UrlPredpis { get; set; }

		/// <summary>
		/// Konfiguracija eRecepti Izdaje
		/// </summary>
		string UrlIzdaja { get; set; }

		/// <summary>
		/// Konfiguracija eRecepti Sporocila
		/// </summary>
		string UrlSporocila { get; set; }

		/// <summary>
		/// URL za audit.
		/// </summary>
		string UrlAudit { get; set; }

		string UrlSincp { get; set; }

		/// <summary>
		/// Flag in configuration file to enable and disable digital signature revoke func
		/// </summary>
		bool OmogociPreklicPodpisa { get; set; }

		/// <summary>
		/// IKonfiguracijaNapotnice also declares SamlAvtZetonRazlicica. The two are separate
		/// settings and may hold different values.
		/// </summary>
		string SamlAvtZetonRazlicica { get; set; }
	}

	/// <summary>
	/// Konfiguracija interakcij
	/// </summary>
	public interface IKonfiguracijaInterakcije
	{
		string Url { get; set; }

		bool Http10Protokol { get; set; }

		string InterakcijeClientId { get; set; }

		string KontraindikacijeClientId { get; set; }

		string WADAClientId { get; set; }

		bool NewApi2024 { get; set; }

		string UrlClinicalDecision { get; set; }

		string UrlClinicalDecisionApiPathInterakcije { get; set; }

		string UrlClinicalDecisionApiPathKontraindikacije { get; set; }

		string UrlSloado { get; set; }

		string UrlSloadoApiPathAuth { get; set; }

		string UrlSloadoApiPathDrug { get; set; }

		string SloadoApiAuthUsername { get; set; }

		string SloadoApiAuthPassword { get; set; }
	}
}
