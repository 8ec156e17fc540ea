/*
 * Declares a second WCF contract. It carries the same Configure, Login, Logout, identity,
 * authorization and ping members as IOperations, together with referral, appointment and
 * attachment operations. Neither interface inherits from the other, so a signature change made to
 * a shared member in one must be repeated in the other by hand. Few members here are marked
 * OperationContract. The rest of the referral and appointment API is callable only on an
 * in-process implementation.
 */
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.External.Messages;
using System;
using System.ServiceModel;

namespace TALRITIX.eHealth.IK.IKServer
{
    [ServiceContract]
    public interface IOperationsENAR
    {
        [OperationContract]
        void Configure(string configuration);

        [OperationContract]
        Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija);

        [OperationContract]
        Odgovor Logout();

        #region E_NAPOTNICE

        /// <summary>
        /// This is the only member in the E_NAPOTNICE region that is exposed through WCF.
        /// </summary>
        [OperationContract]
        PodpisOdgovor PodpisNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija);

        VrniProsteBlokTermineOdgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti);

        PriklicTerminaOdgovor PriklicTermina(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost,
            DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, bool? zaNavedenimCasom);

        /// <summary>
        /// Several bool parameters sit next to each other in positional order, so swapping two of
        /// them at a call site still compiles. Named arguments guard against that.
        /// </summary>
        RezervirajTerminOdgovor RezervirajTermin(ProstiTermin prostiTermin, Pacient pacient, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, DateTime datumRezervacije, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini);

        Odgovor RazveljaviTermin(RezerviranTermin rezerviranTermin, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis);

        /// <summary>
        /// The nullable bool at the end is optional in meaning but not in position: callers must
        /// still pass null explicitly.
        /// </summary>
        Odgovor UstvariObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini, bool? terminPoPotekuZakonskihRokov);

        Odgovor PrestaviTermin(RezerviranTermin rezerviranTermin, DateTime novDatum, string tipTermina);

        /// <summary>
        /// Where PrestaviTermin takes only a new DateTime and a string, the V2 form takes a
        /// complete second RezerviranTermin plus the two reason codes used by RezervirajTermin.
        /// </summary>
        Odgovor PrestaviTerminV2(RezerviranTermin rezerviranTermin, RezerviranTermin novRezerviranTermin, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno);

        Odgovor RazveljaviObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string razveljavitelj, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis);

        /// <summary>
        /// DateTime is a non-nullable value type, so this method carries separate bool parameters
        /// next to the control-examination date. The same pattern appears in VrniSeznamNapotnic
        /// with datumOdIzbran and datumDoIzbran.
        /// </summary>
        NapotnicaPorabljenaOdgovor NapotnicaPorabljena(string idNapotnice, string zdravnikIzvajalecId, DateTime datumIzvedbe, string sifraStoritve, DateTime datumNaslKontrolnegaPregleda, bool datumNaslKontrolnegaPregledaDolocen, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja);

        Odgovor RazveljaviPoraboNapotnice(string idNapotnice, string razveljavitelj);

        Odgovor SprejemPacientaNaNapotnico(string idNapotnice, Izvajalec izvajalec, DateTime datumSprejema);

        Odgovor RazveljaviSprejemPacientaNaNapotnico(string idNapotnice, string razveljavitelj);

        OddajaPrilogeOdgovor OddajPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov);

        /// <summary>
        /// Compared with OddajPrilogoNapotnice, this adds an IHIdentifikacija and a reason string.
        /// BrisiPrilogoNapotnice also takes an IHIdentifikacija, which identifies the attachment
        /// being corrected or removed.
        /// </summary>
        OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo);

        Odgovor BrisiPrilogoNapotnice(string idNapotnice, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje);

        VrniPrilogoOdgovor VrniPrilogoNapotnice(IHIdentifikacija ihIdentifikacija, string idNapotnice);

        VrniVsePrilogeOdgovor VrniVsePrilogeNapotnice(string idNapotnice);

        VizualizacijaOdgovor VizualizacijaNapotnice(string napotnica, OperacijeNapotnica tipVizualizacije);

        PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaStoritev(string sifraStoritve);

        VrniNapotnicoOdgovor VrniNapotnico(string napotnicaId, bool vrniPodpis);

        /// <summary>
        /// Statuses are passed as an array, so one call can filter on several S26StatusNapotnice
        /// values at once.
        /// </summary>
        VrniSeznamNapotnicOdgovor VrniSeznamNapotnic(string pacientZZZSId, string zdravnikId, DateTime datumOd, bool datumOdIzbran, DateTime datumDo, bool datumDoIzbran, S26StatusNapotnice[] statusi);

        VrniRezerviranTerminOdgovor VrniRezerviranTermin(string idTermina);

        VrniRezerviraneTerminePacientaOdgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string sifraStoritve, bool vrniSprejeteTermine);

        VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost);

        #endregion E_NAPOTNICE

        /// <summary>
        /// This is one of the few document-level members marked for WCF; the referral operations
        /// further down are not.
        /// </summary>
        [OperationContract]
        string queryDocumentById(string queryRequest);

        [OperationContract]
        void SetReturnSignature(bool vrniPodpis);
        /// <summary>
        /// The cancel, update and create referral operations take a request object, and most also
        /// take XML strings. The plain cancel takes no XML, while its WithSign variant takes two
        /// XML strings and returns a V2 response type.
        /// </summary>
        OddajaDokumentaOdgovor cancelReferralOperation(CancelReferralRequest cancelReferralRequest);
        RazveljaviDokumentV2Odgovor cancelReferralWithSignOperation(CancelReferralRequest cancelReferralRequest, string documentXML, string referralXML);
        PopraviDokumentOdgovor updateReferralOperation(UpdateReferralRequest updateReferralRequest, string documentXML, string referralXml);
        PopraviDokumentV2Odgovor updateReferralWithSignOperation(UpdateReferralRequest updateReferralRequest, string documentXML, string referralXML);
        UstvariDokumentOdgovor createReferralOperation(CreateReferralRequest createReferralRequest, string documentXML, string referralXML);
        /// <summary>
        /// The signature arrives as a plain string next to the SignDocumentRequest.
        /// </summary>
        PodpisiDokumentOdgovor signReferralOperation(SignDocumentRequest signReferralRequest, string podpis);
        VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId);
        Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZZZSId, int veljavnost);
        Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin);
        VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZZZSId);
        /// <summary>
        /// Both interruption methods return PrekinitevNapotniceOdgovor. Only this one takes an
        /// S49PrekinitevNapotniceAkcija.
        /// </summary>
        PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija);
        PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId);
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

        /// <summary>
        /// The full namespace is spelled out because this file does not import
        /// System.Collections.Generic, unlike IOperations.
        /// </summary>
        [OperationContract]
        System.Collections.Generic.List<string> VrniVloge();

        [OperationContract]
        S35VirCertifikata VrniVirCertifikata();

        [OperationContract]
        string GetClientCertificatePublicKey();

        [OperationContract]
        DateTime GetTokenExpirationDate();

        /// <summary>
        /// As in IOperations, this member is not marked OperationContract, so only in-process
        /// callers can use it.
        /// </summary>
        bool HasInstitutionAuthorization(string idBPI);

        [OperationContract]
        bool IsAuthorized(string permission);

        [OperationContract]
        VrniStatusPrijaveOdgovor VrniStatusPrijave();

        [OperationContract]
        VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde);
        [OperationContract]
        string ping();

        [OperationContract]
        Odgovor pingIKServer();
    }
}
