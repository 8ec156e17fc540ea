/*
 * Declares, as signatures only, what the calling program can ask of the referral and appointment
 * service: configuration and sign-in, finding, booking, moving and cancelling appointments,
 * submitting, correcting and cancelling referrals, attachments, visualisation and signing,
 * signature checks and pings. The typed methods take and return model objects from the Model
 * namespaces. Their XML twins are not uniform: most replace model objects and some enum or
 * NullableBoolean values with strings, but several keep enums, arrays, dates and byte arrays as
 * they are. Nothing in the interface fixes an order of calls; any such order belongs to the
 * implementation.
 */
namespace TALRITIX.eHealth.IK.Vmesniki
{
    using System;
    using Model;
    using Model.EHealthBase;
    using Model.Enum;
    using Model.Napotnice;
    using Model.Napotnice.Dokumenti;

    /// <summary>
    /// Referrals and appointments of versions 1 and 2 of the ordering service, as Napotnice offers
    /// them to the calling program; version 3 is reached through COSv3. Each typed method with an
    /// XML twin takes and returns the same data as text.
    /// </summary>
    public interface INapotnice
    {
        /// <summary>
        /// Only a getter is declared, so callers read whatever object the implementation hands out
        /// and cannot replace it through this interface.
        /// </summary>
        INapotnice_COSv3 COSv3 { get; }

        Odgovor KonfigurirajOkolje(string okolje);

        Odgovor Konfiguriraj(string konfiguracija);

        /// <summary>
        /// The certificate source and the institution come in as model types here, while LoginXML
        /// takes all three values as plain strings.
        /// </summary>
        Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija);

        Odgovor Logout();

        VrniStatusPrijaveOdgovor VrniStatusPrijave();

        VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde);

        VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso);

        VrniProsteBlokTermineOdgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti);

        /// <summary>
        /// zaNavedenimCasom is a NullableBoolean rather than a bool; PriklicTerminaXML takes the
        /// same value as the string zaNavedenimCasomXML and the patient as pacientXML.
        /// </summary>
        PriklicTerminaOdgovor PriklicTermina(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, NullableBoolean zaNavedenimCasom);

        /// <summary>
        /// Version 1 takes the patient's request and the medical grounds as bools.
        /// </summary>
        RezervirajTerminOdgovor RezervirajTermin(ProstiTermin prostiTermin, Pacient pacient, string idNapotnice, string diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno, DateTime datumRezervacije);

        /// <summary>
        /// Version 2 takes S38 and S39 values in place of those two bools and adds two bools of its
        /// own, yet returns the same RezervirajTerminOdgovor, so the answer is read the same way in
        /// both versions.
        /// </summary>
        RezervirajTerminOdgovor RezervirajTerminV2(ProstiTermin prostiTermin, Pacient pacient, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, DateTime datumRezervacije, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini);

        Odgovor RazveljaviTermin(RezerviranTermin rezerviranTermin, string razlogPreklica);

        /// <summary>
        /// Unlike version 1, which takes one free-text reason, the reason comes as an S37 code plus
        /// a description.
        /// </summary>
        Odgovor RazveljaviTerminV2(RezerviranTermin rezerviranTermin, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis);

        Odgovor UstvariObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno);

        Odgovor UstvariObiskNaNapotniciV2(RezerviranTermin rezerviranTermin, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini, NullableBoolean terminPoPotekuZakonskihRokov);

        Odgovor PrestaviTermin(RezerviranTermin rezerviranTermin, DateTime novDatum, string tipTermina);

        /// <summary>
        /// Version 1 moves by a new DateTime and a type string, while version 2 takes a second
        /// RezerviranTermin and no date at all.
        /// </summary>
        Odgovor PrestaviTerminV2(RezerviranTermin rezerviranTermin, RezerviranTermin novRezerviranTermin, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno);

        Odgovor RazveljaviObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string razveljavitelj);

        Odgovor RazveljaviObiskNaNapotniciV2(RezerviranTermin rezerviranTermin, string idNapotnice, string razveljavitelj, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis);

        /// <summary>
        /// A DateTime cannot be null, so the next-check date travels with two bools beside it; a
        /// caller must pass some DateTime even when the bools say there is none.
        /// </summary>
        NapotnicaPorabljenaOdgovor NapotnicaPorabljena(string idNapotnice, string zdravnikIzvajalecId, DateTime datumIzvedbe, string sifraStoritve, DateTime datumNaslKontrolnegaPregleda, bool datumNaslKontrolnegaPregledaDolocen, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja);

        Odgovor RazveljaviPoraboNapotnice(string idNapotnice, string razveljavitelj);

        Odgovor SprejemPacientaNaNapotnico(string idNapotnice, Izvajalec izvajalec, DateTime datumSprejema);

        Odgovor RazveljaviSprejemPacientaNaNapotnico(string idNapotnice, string razveljavitelj);

        OddajaPrilogeOdgovor OddajPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov);

        /// <summary>
        /// Takes the same data as OddajPrilogoNapotnice plus an IHIdentifikacija and a reason, and
        /// returns the same OddajaPrilogeOdgovor type.
        /// </summary>
        OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo);

        Odgovor BrisiPrilogoNapotnice(string idNapotnice, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje);

        /// <summary>
        /// The identification comes first and the referral id second, the reverse of
        /// BrisiPrilogoNapotnice; here the two types differ, so a swapped call does not compile.
        /// </summary>
        VrniPrilogoOdgovor VrniPrilogoNapotnice(IHIdentifikacija ihIdentifikacija, string idNapotnice);

        VrniVsePrilogeOdgovor VrniVsePrilogeNapotnice(string idNapotnice);

        /// <summary>
        /// The referral already comes in as a string here; the typed and XML forms differ only in
        /// returning VizualizacijaOdgovor or a string.
        /// </summary>
        VizualizacijaOdgovor VizualizacijaNapotnice(string napotnica);

        VizualizacijaOdgovor VizualizacijaPopravkaNapotnice(string napotnica);

        VizualizacijaOdgovor VizualizacijaRazveljavitveNapotnice(string napotnica);

        PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaStoritev(string sifraStoritve);

        OddajaDokumentaOdgovor OddajNapotnico(Napotnica napotnica, string podpis, string razlogZaDuplikat, string smernicaID, string adminSestraBPI, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena);

        /// <summary>
        /// The string parameters are in a different order than in OddajNapotnico (razlog second,
        /// smerniceId before razlogZaDuplikat); since they are all strings, a positional call
        /// copied from OddajNapotnico compiles and passes values into the wrong slots, so named
        /// arguments are the way to call it.
        /// </summary>
        OddajaDokumentaOdgovor PopraviNapotnico(Napotnica napotnica, string razlog, string podpis, string adminSestraBPI, string smerniceId, string razlogZaDuplikat, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena);

        Odgovor RazveljaviNapotnico(Napotnica napotnica, string razveljavitelj, string podpis);

        /// <summary>
        /// Version 1 returns a plain Odgovor; version 2 returns an OddajaDokumentaOdgovor.
        /// </summary>
        OddajaDokumentaOdgovor RazveljaviNapotnicoV2(Napotnica napotnica, string razveljavitelj, string podpis);

        VrniNapotnicoOdgovor VrniNapotnico(string napotnicaId, bool vrniPodpis);

        VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId);

        Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZZZSId, int veljavnost);

        Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin);

        VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZZZSId);

        PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija);

        PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId);

        /// <summary>
        /// Each date has its own bool; a DateTime cannot be null, so a date must always be passed
        /// even when its bool is false.
        /// </summary>
        VrniSeznamNapotnicOdgovor VrniSeznamNapotnic(string pacientZZZSId, string zdravnikId, DateTime datumOd, bool datumOdIzbran, DateTime datumDo, bool datumDoIzbran, S26StatusNapotnice[] statusi);

        VrniRezerviranTerminOdgovor VrniRezerviranTermin(string idTermina);

        VrniRezerviraneTerminePacientaOdgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string sifraStoritve, bool vrniSprejeteTermine);

        VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost);

        /// <summary>
        /// Returns a PodpisOdgovor rather than a VizualizacijaOdgovor and also takes an
        /// IHIdentifikacija.
        /// </summary>
        PodpisOdgovor VizualizacijaInPodpisNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija);

        PodpisOdgovor VizualizacijaInPodpisPopravkaNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija);

        PodpisOdgovor VizualizacijaInPodpisRazveljavitveNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija);

        /// <summary>
        /// The two overloads differ only in their second parameter. A null there cannot convert to
        /// the non-nullable enum, so it picks this string overload, while a literal 0 converts to
        /// any enum and picks the S01TipDokumenta overload.
        /// </summary>
        Odgovor PreveriPodpisDokumenta(string dokument, string podpis, bool prikaz);

        Odgovor PreveriPodpisDokumenta(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz);

        /// <summary>
        /// Returns a bool, whereas the other pings return an Odgovor.
        /// </summary>
        bool Ping();

        Odgovor PingENAR();

        Odgovor PingVS();

        string Echo(string echo);

        Odgovor PingIKServer();

        string PreveriSmerniceZaStoritevXML(string sifraStoritve);

        /// <summary>
        /// The S45 value stays an enum in this twin; only the referral and the NullableBoolean
        /// become strings.
        /// </summary>
        string OddajNapotnicoXML(string napotnicaXML, string podpis, string razlogZaDuplikat, string smernicaID, string adminSestraBPI, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string starostPacientaPotrjenaXml);

        string PopraviNapotnicoXML(string napotnicaXML, string razlog, string podpis, string adminSestraBPI, string smerniceId, string razlogZaDuplikat, string papirniIdNapotnice, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string starostPacientaPotrjenaXml);

        string RazveljaviNapotnicoXML(string napotnicaXML, string razveljavitelj, string podpis);

        string RazveljaviNapotnicoV2XML(string napotnicaXML, string razveljavitelj, string podpis);

        string LoginXML(string b64EncodedCertPublicKey, string virCertifikata, string institucija);

        string VrniStatusPrijaveXML();

        string ZagotoviSamlZetonXML(int varnostnaRezervaSekunde);

        string LogoutXML();

        string KonfigurirajOkoljeXML(string okolje);

        string KonfigurirajXML(string konfiguracija);

        string VizualizacijaInPodpisNapotniceXML(string napotnicaXML, string ihIdentifikacijaXML);

        string VizualizacijaInPodpisPopravkaNapotniceXML(string napotnicaXML, string ihIdentifikacijaXML);

        string VizualizacijaInPodpisRazveljavitveNapotniceXML(string napotnicaXML, string ihIdentifikacijaXML);

        string VizualizacijaNapotniceXML(string napotnicaXML);

        string VizualizacijaPopravkaNapotniceXML(string napotnicaXML);

        string VizualizacijaRazveljavitveNapotniceXML(string napotnicaXML);

        string VrniNapotnicoXML(string napotnicaId, bool vrniPodpis);

        string VrniRezerviranTerminXML(string idTermina);

        string VrniRezerviraneTerminePacientaXML(string pacientZZZSId, string sifraStoritve, bool vrniSprejeteTermine);

        string VrniRezerviranTerminPdfXML(string rezerviranTerminId, string pdfStranVelikostXml);

        string VrniVsePrilogeNapotniceXML(string idNapotnice);

        /// <summary>
        /// The dates, their bools and the status array stay typed here rather than becoming
        /// strings.
        /// </summary>
        string VrniSeznamNapotnicXML(string pacientId, string zdravnikId, DateTime datumOd, bool datumOdIzbran, DateTime datumDo, bool datumDoIzbran, S26StatusNapotnice[] statusi);

        string VrniProsteBlokTermineXML(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti);

        string PriklicTerminaXML(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, string pacientXML, string diagnoza, string cas, string zaNavedenimCasomXML);

        /// <summary>
        /// The version-1 twin keeps the patient's request and the medical grounds as bools.
        /// </summary>
        string RezervirajTerminXML(string prostiTerminXML, string pacientXML, string idNapotnice, string diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno, DateTime datumRezervacije);

        /// <summary>
        /// The version-2 twin takes the S38 and S39 values as strings.
        /// </summary>
        string RezervirajTerminV2XML(string prostiTerminXML, string pacientXML, string idNapotnice, string diagnoza, bool kontrolniPregled, string zahtevaPacienta, string medicinskoPogojeno, DateTime datumRezervacije, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini);

        string RazveljaviTerminXML(string rezerviranTerminXML, string razlogPreklica);

        string RazveljaviTerminV2XML(string rezerviranTerminXML, string razlogSifra, string razlogOpis);

        string UstvariObiskNaNapotniciXML(string rezerviranTerminXML, string idNapotnice, string diagnoza, bool kontrolniPregled, bool zahtevaPacienta, bool medicinskoPogojeno);

        string UstvariObiskNaNapotniciV2XML(string rezerviranTerminXML, string idNapotnice, string diagnoza, bool kontrolniPregled, string zahtevaPacienta, string medicinskoPogojeno, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini, string terminPoPotekuZakonskihRokovXML);

        string PrestaviTerminXML(string rezerviranTerminXML, DateTime novDatum, string tipTermina);

        string PrestaviTerminV2XML(string rezerviranTerminXML, string novRezerviranTerminXML, string zahtevaPacienta, string medicinskoPogojeno);

        string RazveljaviObiskNaNapotniciXML(string rezerviranTerminXML, string idNapotnice, string razveljavitelj);

        string RazveljaviObiskNaNapotniciV2XML(string rezerviranTerminXML, string idNapotnice, string razveljavitelj, string razlogSifra, string razlogOpis);

        string NapotnicaPorabljenaXML(string idNapotnice, string zdravnikIzvajalecId, DateTime datumIzvedbe, string sifraStoritve, DateTime datumNaslKontrolnegaPregleda, bool datumNaslKontrolnegaPregledaDolocen, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja);

        string RazveljaviPoraboNapotniceXML(string idNapotnice, string razveljavitelj);

        string SprejemPacientaNaNapotnicoXML(string idNapotnice, string izvajalecXML, DateTime datumSprejema);

        string RazveljaviSprejemPacientaNaNapotnicoXML(string idNapotnice, string razveljavitelj);

        /// <summary>
        /// The attachment stays a byte array in this twin.
        /// </summary>
        string OddajPrilogoNapotniceXML(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov);

        string PopraviPrilogoNapotniceXML(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, string ihIdentifikacijaXML, string razlogZaSpremembo);

        string BrisiPrilogoNapotniceXML(string idNapotnice, string ihIdentifikacijaXML, string razlogZaBrisanje);

        /// <summary>
        /// Both parameters are strings in the reverse order of BrisiPrilogoNapotniceXML, so
        /// swapping them still compiles.
        /// </summary>
        string VrniPrilogoNapotniceXML(string ihIdentifikacijaXML, string idNapotnice);

        string PreveriPodpisDokumentaXML(string dokument, string podpis, bool prikaz);

        /// <summary>
        /// Keeps the S01TipDokumenta enum, so the overload choice between the two XML versions
        /// follows the same null and 0 rule as the typed pair.
        /// </summary>
        string PreveriPodpisDokumentaXML(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz);

        /// <summary>
        /// Has no typed twin in this interface.
        /// </summary>
        string IzbiraCertifikataXML();

        /// <summary>
        /// A default value on an interface parameter is supplied at the call site from the declared
        /// type, so calls through INapotnice that omit stornacija pass false, whatever default the
        /// implementing class declares.
        /// </summary>
        string ToOpenEHRString(Napotnica napotnica, bool stornacija = false);

        byte[] GetClientCertificate();
    }
}
