/*
 * Declares a WCF service contract in which only members marked OperationContract become callable
 * operations: the session, ping and identity or token queries, queryReferralById,
 * PodpisNapotnegaDokumenta and SetReturnSignature. The many napotnica, priloga, termin and
 * opravilo methods carry no such attribute. They are ordinary interface members that every
 * implementing class must provide, but the contract does not publish them over the channel. Many
 * methods answer with Odgovor or another Odgovor-named type, and the interface itself fixes no
 * order in which they must be called.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.IKServer
{
	/// <summary>
	/// Only members carrying OperationContract become operations of this contract; members without
	/// it still bind every implementer but are not exposed through it.
	/// </summary>
	[ServiceContract]
	public interface IOperationsENARv3
	{
		/// <summary>
		/// Configuration arrives as one string and nothing is returned, so unlike Login and Logout
		/// there is no Odgovor to report an outcome.
		/// </summary>
		[OperationContract]
		void Configure(string configuration);

		/// <summary>
		/// The certificate key travels as a string next to the certificate source and the
		/// institution; the ZVemConnect contract's Login additionally takes a ZdravstveniDelavec.
		/// </summary>
		[OperationContract]
		Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija);

		[OperationContract]
		Odgovor Logout();

		/// <summary>
		/// Pridobi nov ID napotnice.
		/// </summary>
		PridobiNoviIdNapotniceV3Odgovor PridobiNoviIdNapotnice(string napotnicaId);

		/// <summary>
		/// Preveri smernice za VZS šifro.
		/// </summary>
		PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaVzs(string vzsCode);

		/// <summary>
		/// The document XML and its podpis are separate string arguments, with the type given as
		/// S51NapotniDokumentTip, the same three values OddajNovNapotniDokument and
		/// OddajPopravekNapotnegaDokumenta below also take.
		/// </summary>
		OddajaNapotnegaDokumentaV3Odgovor OddajRazveljavitevNapotnegaDokumenta(
			string id,
			string razveljavitelj,
			S36RazlogRazveljavitveNapotnice razlogSifra,
			string razlogOpis,
			string napotniDokumentXml,
			string podpis,
			S51NapotniDokumentTip napotniDokumentTip);

		OddajaNapotnegaDokumentaV3Odgovor OddajNovNapotniDokument(
			string id,
			string razlogZaDuplikat,
			string smernicaId,
			string adminSestraBpi,
			string napotniDokumentPapirniId,
			string napotniDokumentXml,
			string podpis,
			S45KronicnoStanje trajnaNapotnicaKronicnoStanje,
			NullableBoolean starostPacientaPotrjena,
			S51NapotniDokumentTip napotniDokumentTip,
			NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta);

		/// <summary>
		/// Takes the same arguments as OddajNovNapotniDokument except that starostPacientaPotrjena
		/// is dropped and razlog and razlogZaSprememboStopnjeNujnosti are added;
		/// datumPrejemaPapirnegaNapotnegaDokumenta stays last in both.
		/// </summary>
		OddajaNapotnegaDokumentaV3Odgovor OddajPopravekNapotnegaDokumenta(
			string id,
			string razlogZaDuplikat,
			string smernicaId,
			string adminSestraBpi,
			string napotniDokumentPapirniId,
			string razlog,
			string napotniDokumentXml,
			string podpis,
			S45KronicnoStanje trajnaNapotnicaKronicnoStanje,
			S51NapotniDokumentTip napotniDokumentTip,
			string razlogZaSprememboStopnjeNujnosti,
			NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta);

		/// <summary>
		/// veljavnost is a plain int and the contract states no range for it.
		/// </summary>
		Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZzzsId, int veljavnost);

		/// <summary>
		/// Changing the urgency takes a reason string, the same kind
		/// OddajPopravekNapotnegaDokumenta accepts.
		/// </summary>
		Odgovor PopraviStopnjoNujnostiNapotnice(
			string napotnicaId,
			string pacientZzzsId,
			S22StopnjaNujnosti stopnjaNujnosti,
			string razlogZaSprememboStopnjeNujnosti);

		VrniSpremembeNaNapotniciV3Odgovor VrniSpremembeNaNapotnici(
			string pacientZZZSId,
			string idNapotnice,
			S42TipOpravila tipNaloge,
			NullableDateTime datumOd,
			NullableDateTime datumDo);

		VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZzzsId);

		VrniNapotnicoV3Odgovor VrniNapotnico(string napotnicaId, string pacientZzzsId, bool vrniPodpis);

		VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId);

		/// <summary>
		/// statusi is an array; the contract says nothing of what a null or empty array selects.
		/// </summary>
		VrniSeznamNapotnicV3Odgovor VrniSeznamNapotnic(
			string pacientZzzsId,
			string zdravnikId,
			NullableDateTime datumOd,
			NullableDateTime datumDo,
			S26StatusNapotnice[] statusi);

		/// <summary>
		/// Prekini napotnico.
		/// </summary>
		PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(
			string napotnicaId,
			string terminId,
			S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija);

		/// <summary>
		/// Prekini napotnico brez opozaril.
		/// </summary>
		PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId);

		/// <summary>
		/// Unlike the other napotnica lookups, this one is an operation and returns a bare string
		/// rather than an Odgovor type.
		/// </summary>
		[OperationContract]
		string queryReferralById(string referralId, string patientInsuranceId);

		/// <summary>
		/// Two separate ping operations exist; both answer with a plain Odgovor.
		/// </summary>
		[OperationContract]
		Odgovor Ping();

		[OperationContract]
		Odgovor PingIKServer();

		OddajaPrilogeOdgovor OddajPrilogoNapotnice(
			string napotnicaId,
			byte[] priloga,
			DateTime datumNastanka,
			string metadataClassCode,
			string metadataTypeCode,
			string naslov);

		/// <summary>
		/// Takes every argument of OddajPrilogoNapotnice plus an IHIdentifikacija and a reason;
		/// BrisiPrilogoNapotnice and VrniPrilogoNapotnice likewise take napotnicaId together with
		/// an IHIdentifikacija.
		/// </summary>
		OddajaPrilogeOdgovor PopraviPrilogoNapotnice(
			string napotnicaId,
			byte[] priloga,
			DateTime datumNastanka,
			string metadataClassCode,
			string metadataTypeCode,
			string naslov,
			IHIdentifikacija ihIdentifikacija,
			string razlogZaSpremembo);

		Odgovor BrisiPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje);

		VrniPrilogoOdgovor VrniPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija);

		VrniVsePrilogeOdgovor VrniSeznamPrilogNapotnice(string napotnicaId);

		/// <summary>
		/// UstvariTermine and RazveljaviTermine take arrays of the types that RezervirajTermin and
		/// RazveljaviTermin further down take one at a time.
		/// </summary>
		Odgovor UstvariTermine(RezerviranTerminV3[] rezerviraniTermini, string zdravnikBpi);

		Odgovor SpremeniTermine(SpremenjenTerminV3[] spremenjeniTermini);

		Odgovor RazveljaviTermine(RazveljavljenTerminV3[] razveljavljeniTermini);

		Odgovor SprejemPacienta(string idNapotnice, string idTermina, Izvajalec izvajalec, DateTime datumSprejema);

		Odgovor RazveljaviSprejemPacienta(string idNapotnice, string idTermina, string razveljavitelj);

		/// <summary>
		/// datumNaslKontrolnegaPregleda and the brezNaslKontrolnegaPregleda flag are passed side by
		/// side; the contract does not say how they must agree.
		/// </summary>
		TerminIzvedenOdgovor TerminIzveden(
			string idNapotnice,
			string idTermina,
			string izvajalecId,
			DateTime datumIzvedbe,
			string vzs,
			NullableDateTime datumNaslKontrolnegaPregleda,
			bool brezNaslKontrolnegaPregleda,
			bool zacetekZdravljenja);

		Odgovor RazveljaviIzvedboTermina(string idNapotnice, string idTermina, string razveljavitelj);

		VrniRezerviranTerminV3Odgovor VrniRezerviranTermin(string pacientZzzsId, string idTermina);

		VrniRezerviraneTerminePacientaV3Odgovor VrniRezerviraneTerminePacienta(
			string pacientZZZSId,
			string vzs,
			string idNapotnice,
			S46RezerviranTerminStatus statusTermina,
			NullableDateTime datumOd,
			NullableDateTime datumDo);

		VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string terminId, S47PdfStranVelikost pdfStranVelikost);

		Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin);

		VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor VrniSeznamTerminovZaAvtomatskiZakljucek();

		VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor VrniSeznamTerminovKandidatovZaPrenarocanje(string vzs, string terminId);

		NovoOpraviloV3Odgovor NovoOpravilo(
			string napotnicaId,
			string pacientZzzsId,
			S42TipOpravila opraviloTip,
			string opraviloOpis,
			string posiljateljEmail,
			NullableBoolean zdravnikSpecialist);

		Odgovor ZakljuciOpravilo(string opraviloId);

		VrniSeznamOpravilV3Odgovor VrniSeznamOpravil(
			string napotnicaId,
			S42TipOpravila opraviloTip,
			S44StatusOpravila opraviloStatus,
			NullableDateTime datumOd,
			NullableDateTime datumDo,
			string opraviloId,
			NullableBoolean zdravnikSpecialist);

		Odgovor NovoOpraviloSporocilo(string sporociloId, string sporocilo);

		VrniProsteBlokTermineV3Odgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti);

		PriklicTerminaV3Odgovor PriklicTermina(
			string sifraInstitucije,
			string sifraStoritve,
			string idNapotnice,
			S22StopnjaNujnosti nujnost,
			DateTime zacetniDatum,
			Pacient pacient,
			string diagnoza,
			string cas,
			NullableBoolean zaNavedenimCasom);

		RezervirajTerminV3Odgovor RezervirajTermin(RezerviranTerminV3 rezerviranTermin);

		Odgovor RazveljaviTermin(RazveljavljenTerminV3 razveljavljenTermin);

		[OperationContract]
		Institucija VrniInstitucijo();

		[OperationContract]
		string VrniIdBPI();

		[OperationContract]
		string VrniId();

		[OperationContract]
		string VrniNaziv();

		[OperationContract]
		bool IsFarmacevt();

		[OperationContract]
		bool IsSestraAdministrator();

		[OperationContract]
		List<string> VrniVloge();

		[OperationContract]
		S35VirCertifikata VrniVirCertifikata();

		[OperationContract]
		string GetClientCertificatePublicKey();

		[OperationContract]
		DateTime GetTokenExpirationDate();

		/// <summary>
		/// The only member between VrniInstitucijo and ZagotoviSamlZeton without OperationContract,
		/// so it stays off the contract.
		/// </summary>
		bool HasInstitutionAuthorization(string idBPI);

		[OperationContract]
		bool IsAuthorized(string permission);

		[OperationContract]
		VrniStatusPrijaveOdgovor VrniStatusPrijave();

		[OperationContract]
		VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde);

		/// <summary>
		/// Takes the document both as text and as an EHealthDocumentBase object; unlike
		/// PodpisNapotnegaDokumenta below, it is not an operation.
		/// </summary>
		VizualizacijaOdgovor VizualizacijaNapotnegaDokumenta(
			string napotniDokumentOpenEhrString,
			EHealthDocumentBase napotniDokument,
			S51NapotniDokumentTip napotniDokumentTip,
			OperacijeNapotnica tipVizualizacije);

		[OperationContract]
		PodpisOdgovor PodpisNapotnegaDokumenta(
			string napotniDokumentOpenEhrString,
			IHIdentifikacija ihIdentifikacija,
			S51NapotniDokumentTip napotniDokumentTip);

		/// <summary>
		/// A void operation, so no Odgovor confirms the call.
		/// </summary>
		[OperationContract]
		void SetReturnSignature(bool returnSignature);
	}
}
