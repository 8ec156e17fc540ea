using TALRITIX.eHealth.IK.Model.Enum;
using System;
using System.ComponentModel;
using System.ServiceModel;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using System.Web.Services.Protocols;

namespace TALRITIX.eHealth.IK.Vmesniki
{
    /// <summary>
    /// Storitve COS za V3
    /// </summary>
    [ServiceContract]
    public interface INapotnice_COSv3
    {
        #region Napotnice

        /// <summary>
        /// Pridobi nov ID napotnice.
        /// </summary>
        [OperationContract]
        PridobiNoviIdNapotniceV3Odgovor PridobiNoviIdNapotnice(string napotnicaId);

        /// <summary>
        /// Preveri smernice za VZS.
        /// </summary>
        [OperationContract]
        PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaVzs(string vzsSifra);

        /// <summary>
        /// Oddaj novo napotnico.
        /// </summary>
        [OperationContract]
        OddajaDokumentaOdgovor OddajNovoNapotnico(Napotnica napotnica, string podpis, string razlogZaDuplikat, string smernicaID, string adminSestraBpi, string napotnincaPapirniId, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta);

        /// <summary>
        /// Oddaj popravek napotnice.
        /// </summary>
        [OperationContract]
        OddajaDokumentaOdgovor OddajPopravekNapotnice(Napotnica napotnica, string razlog, string podpis, string adminSestraBPI, string smerniceId, string razlogZaDuplikat, string napotnicaPapirniId, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string razlogZaSprememboStopnjeNujnosti, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta);

        /// <summary>
        /// Oddaj razveljavitev napotnice.
        /// </summary>
        [OperationContract]
        OddajaDokumentaOdgovor OddajRazveljavitevNapotnice(Napotnica napotnica, string razveljavitelj, string podpis);

        /// <summary>
        /// Popravi veljavnost napotnice.
        /// </summary>
        [OperationContract]
        Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZzzsId, int veljavnost);

        /// <summary>
        /// Popravi stopnjo nujnosti napotnice.
        /// </summary>
        [OperationContract]
        Odgovor PopraviStopnjoNujnostiNapotnice(string napotnicaId, string pacientZzzsId, S22StopnjaNujnosti stopnjaNujnosti, string razlogZaSprememboStopnjeNujnosti);

        /// <summary>
        /// Vrni spremembe na napotnici.
        /// </summary>
        [OperationContract]
        VrniSpremembeNaNapotniciV3Odgovor VrniSpremembeNaNapotnici(string pacientZzzsId, string napotnicaId, S42TipOpravila tipNaloge, NullableDateTime datumOd, NullableDateTime datumDo);

        /// <summary>
        /// Vrni casovnico napotnice.
        /// </summary>
        [OperationContract]
        VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZzzsId);

        /// <summary>
        /// Vrni napotnico.
        /// </summary>
        [OperationContract]
        VrniNapotnicoV3Odgovor VrniNapotnico(string napotnicaId, string pacientZzzsId, bool vrniPodpis);

        /// <summary>
        /// Vrni napotnico v PDF obliki.
        /// </summary>
        [OperationContract]
        VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZzzsId);

        /// <summary>
        /// Vrni seznam napotnic.
        /// </summary>
        [OperationContract]
        VrniSeznamNapotnicV3Odgovor VrniSeznamNapotnic(string pacientZzzsId, string zdravnikId, NullableDateTime datumOd, NullableDateTime datumDo, S26StatusNapotnice[] statusi);

        /// <summary>
        /// Vrni opozorila ob prekinitvi napotnice.
        /// </summary>
        [OperationContract]
        PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, string terminId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija);

        /// <summary>
        /// Prekinitev napotnice.
        /// </summary>
        [OperationContract]
        PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId);

        #endregion

        #region Delovni nalogi

        /// <summary>
        /// Oddaj nov delovni nalog.
        /// </summary>
        [OperationContract]
        OddajaDokumentaOdgovor OddajNovDelovniNalog(DelovniNalog delovniNalog, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta);

        /// <summary>
        /// Oddaj popravek delovnega naloga.
        /// </summary>
        [OperationContract]
        OddajaDokumentaOdgovor OddajPopravekDelovnegaNaloga(DelovniNalog delovniNalog, string razlog, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, string razlogZaSprememboStopnjeNujnosti, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta);

        /// <summary>
        /// Oddaj razveljavitev delovnega naloga.
        /// </summary>
        [OperationContract]
        OddajaDokumentaOdgovor OddajRazveljavitevDelovnegaNaloga(DelovniNalog delovniNalog, string razveljavitelj, string podpis);

        #endregion

        #region Priloge

        /// <summary>
        /// Oddaj prilogo napotnice.
        /// </summary>
        [OperationContract]
        OddajaPrilogeOdgovor OddajPrilogoNapotnice(string napotnicaId, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov);

        /// <summary>
        /// Popravi prilogo napotnice.
        /// </summary>
        [OperationContract]
        OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string napotnicaId, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo);

        /// <summary>
        /// Brisi prilogo napotnice.
        /// </summary>
        [OperationContract]
        Odgovor BrisiPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje);

        /// <summary>
        /// Vrni prilogo napotnice.
        /// </summary>
        [OperationContract]
        VrniPrilogoOdgovor VrniPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija);

        /// <summary>
        /// Vrni seznam prilog napotnice.
        /// </summary>
        [OperationContract]
        VrniVsePrilogeOdgovor VrniSeznamPrilogNapotnice(string napotnicaId);

        #endregion

        #region Termini

        /// <summary>
        /// Ustvari termine.
        /// </summary>
        [OperationContract]
        Odgovor UstvariTermine(RezerviranTerminV3[] rezerviraniTermini, string zdravnikBpi);

        /// <summary>
        /// Spremeni termine.
        /// </summary>
        [OperationContract]
        Odgovor SpremeniTermine(SpremenjenTerminV3[] spremenjeniTermini);

        /// <summary>
        /// Razveljavi termine.
        /// </summary>
        [OperationContract]
        Odgovor RazveljaviTermine(RazveljavljenTerminV3[] razveljavljeniTermini);

        /// <summary>
        /// Sprejem pacienta.
        /// </summary>
        [OperationContract]
        Odgovor SprejemPacienta(string napotnicaId, string terminId, Izvajalec izvajalec, DateTime datumSprejema);

        /// <summary>
        /// Razveljavi sprejem pacienta.
        /// </summary>
        [OperationContract]
        Odgovor RazveljaviSprejemPacienta(string napotnicaId, string terminId, string razveljavitelj);

        /// <summary>
        /// Termin izveden.
        /// </summary>
        [OperationContract]
        TerminIzvedenOdgovor TerminIzveden(string napotnicaId, string terminId, string izvajalecId, DateTime datumIzvedbe, string vzs, NullableDateTime datumNaslKontrolnegaPregleda, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja);

        /// <summary>
        /// Razveljavi izvedbo termina.
        /// </summary>
        [OperationContract]
        Odgovor RazveljaviIzvedboTermina(string napotnicaId, string terminId, string razveljavitelj);

        /// <summary>
        /// Vrni rezerviran termin.
        /// </summary>
        [OperationContract]
        VrniRezerviranTerminV3Odgovor VrniRezerviranTermin(string pacientZzzsId, string terminId);

        /// <summary>
        /// Vrni rezervirane termine pacienta.
        /// </summary>
        [OperationContract]
        VrniRezerviraneTerminePacientaV3Odgovor VrniRezerviraneTerminePacienta(string pacientZzzsId, string vzs, string napotnicaId, S46RezerviranTerminStatus statusTermina, NullableDateTime datumOd, NullableDateTime datumDo);

        /// <summary>
        /// Vrni rezerviran termin v PDF obliki.
        /// </summary>
        [OperationContract]
        VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost);

        /// <summary>
        /// Oddaj cezmejni termin.
        /// </summary>
        [OperationContract]
        Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin);

        /// <summary>
        /// Vrni seznam terminov za avtomatski zakljucek.
        /// </summary>
        [OperationContract]
        VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor VrniSeznamTerminovZaAvtomatskiZakljucek();

        /// <summary>
        /// Vrni seznam terminov kandidatov za prenarocanje.
        /// </summary>
        [OperationContract]
        VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor VrniSeznamTerminovKandidatovZaPrenarocanje(string vzs, string terminId);

        #endregion

        #region Opravila

        /// <summary>
        /// Novo opravilo.
        /// </summary>
        [OperationContract]
        NovoOpraviloV3Odgovor NovoOpravilo(string napotnicaId, string pacientZzzsId, S42TipOpravila opraviloTip, string opraviloOpis, string posiljateljEmail, NullableBoolean zdravnikSpecialist);

        /// <summary>
        /// Zakljuci opravilo.
        /// </summary>
        [OperationContract]
        Odgovor ZakljuciOpravilo(string opraviloId);

        /// <summary>
        /// Vrni seznam opravil.
        /// </summary>
        [OperationContract]
        VrniSeznamOpravilV3Odgovor VrniSeznamOpravil(string napotnicaId, S42TipOpravila opraviloTip, S44StatusOpravila opraviloStatus, NullableDateTime datumOd, NullableDateTime datumDo, string opraviloId, NullableBoolean zdravnikSpecialist);

        /// <summary>
        /// Novo sporocilo opravila.
        /// </summary>
        [OperationContract]
        Odgovor NovoOpraviloSporocilo(string opraviloId, string sporocilo);

        #endregion

        #region COS_HOS

        /// <summary>
        /// Vrni proste blok termine.
        /// </summary>
        [OperationContract]
        VrniProsteBlokTermineV3Odgovor VrniProsteBlokTermineCOS_HOS(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti);

        /// <summary>
        /// Priklic termina.
        /// </summary>
        [OperationContract]
        PriklicTerminaV3Odgovor PriklicTerminaCOS_HOS(string sifraInstitucije, string sifraStoritve, string napotnicaId, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, NullableBoolean zaNavedenimCasom);

        /// <summary>
        /// Rezerviraj termin.
        /// </summary>
        [OperationContract]
        RezervirajTerminV3Odgovor RezervirajTerminCOS_HOS(RezerviranTerminV3 rezerviranTermin);

        /// <summary>
        /// Razveljavi termin.
        /// </summary>
        [OperationContract]
        Odgovor RazveljaviTerminCOS_HOS(RazveljavljenTerminV3 razveljavljenTermin);

        #endregion

        #region Login/Logout

        /// <summary>
        /// Izbira certifikata.
        /// </summary>
        /// <returns></returns>
        [OperationContract(IsInitiating = true)]
        IzbiraCertifikataOdgovor IzbiraCertifikata();

        /// <summary>
        /// Login
        /// </summary>
        /// <param name="b64EncodedCertPublicKey">b64 zakodiran public key certifikata</param>
        /// <param name="virCertifikata">Vir certifikata</param>
        /// <param name="institucija">institucija</param>
        /// <returns></returns>
        [OperationContract]
        Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija);

        /// <summary>
        /// Logout
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Odgovor Logout();

        /// <summary>
        /// Vrni status prijave.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        VrniStatusPrijaveOdgovor VrniStatusPrijave();

        /// <summary>
        /// prijava/odjava iz posrednika.
        /// na odjavo posrednik vrne razveljavitveni zeton.
        /// napaka, ce nismo prijavljeni.
        /// default varnostna rezerva default 60 s.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde);

        #endregion

        #region Vizualizacije

        /// <summary>
        /// Dobi vizualizacijo nove napotnice za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotnica">Napotnica.</param>
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaNoveNapotnice(Napotnica napotnica);

        /// <summary>
        /// Dobi vizualizacijo novega delovnega naloga za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="delovniNalog">Delovni nalog.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaNovegaDelovnegaNaloga(DelovniNalog delovniNalog, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo novega napotnega dokumenta za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>        
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaNovegaNapotnegaDokumenta(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnice za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotnica">Napotnica.</param>
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaPopravkaNapotnice(Napotnica napotnica);

        /// <summary>
        /// Dobi vizualizacijo popravka delovnega naloga za potrbe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="delovniNalog">Delovni nalog.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaPopravkaDelovnegaNaloga(DelovniNalog delovniNalog, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnega dokumenta za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>      
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaPopravkaNapotnegaDokumenta(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnice za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotnica">Napotnica.</param>
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaRazveljavitveNapotnice(Napotnica napotnica);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve delovnega naloga za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="delovniNalog">Delovni nalog.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaRazveljavitveDelovnegaNaloga(DelovniNalog delovniNalog, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnega dokumenta za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>      
        /// <returns></returns>
        [OperationContract]
        VizualizacijaOdgovor VizualizacijaRazveljavitveNapotnegaDokumenta(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo nove napotnice za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotnica">Napotnica.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisNoveNapotnice(Napotnica napotnica, IHIdentifikacija ihIdentifikacija);

        /// <summary>
        /// Dobi vizualizacijo novega delovnega naloga za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="delovniNalog">Delovni nalog.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisNovegaDelovnegaNaloga(DelovniNalog delovniNalog, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo novega napotnega dokumenta za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>        
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisNovegaNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnice za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotnica">Napotnica.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisPopravkaNapotnice(Napotnica napotnica, IHIdentifikacija ihIdentifikacija);

        /// <summary>
        /// Dobi vizualizacijo popravka delovnega naloga za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="delovniNalog">Delovni nalog.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisPopravkaDelovnegaNaloga(DelovniNalog delovniNalog, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnega dokumenta za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>        
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisPopravkaNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnice za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotnica">Napotnica.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisRazveljavitveNapotnice(Napotnica napotnica, IHIdentifikacija ihIdentifikacija);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve delovnega naloga za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="delovniNalog">Delovni nalog.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisRazveljavitveDelovnegaNaloga(DelovniNalog delovniNalog, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnega dokumenta za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotnicaOpenapotniDokumentOpenEhrStringnEhrString">OpenEHR v string.</param>
        /// <param name="ihIdentifikacija">IHIdentifikacija.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>
        /// <returns></returns>
        [OperationContract]
        PodpisOdgovor VizualizacijaInPodpisRazveljavitveNapotnegaDokumenta(string napotnicaOpenapotniDokumentOpenEhrStringnEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Preveri podpis dokumenta.
        /// </summary>
        /// <param name="dokument">Dokument.</param>
        /// <param name="podpis">Podpis.</param>
        /// <param name="prikaz">Prikaz soglasja PZZ</param>
        /// <returns></returns>
        [OperationContract]
        Odgovor PreveriPodpisDokumenta(string dokument, string podpis, bool prikaz);

        /// <summary>
        /// Preveri podpis dokumenta.
        /// </summary>
        /// <param name="dokumentId">Napotnica ID.</param>
        /// <param name="pacientZzzsId">Pacient ID.</param>
        /// <param name="tipDokumenta">Tip dokumenta.</param>
        /// <param name="prikaz">Prikaz soglasja PZZ</param>
        /// <returns></returns>
        [OperationContract(Name = "PreveriPodpisDokumentaId")]
        Odgovor PreveriPodpisDokumenta(string dokumentId, string pacientZzzsId, S01TipDokumenta tipDokumenta, bool prikaz);

        #endregion

        #region Napotnice XML

        /// <summary>
        /// Pridobi nov ID napotnice.
        /// </summary>
        [OperationContract]
        string PridobiNoviIdNapotniceXml(string napotnicaId);

        /// <summary>
        /// Preveri smernice za VZS.
        /// </summary>
        [OperationContract]
        string PreveriSmerniceZaVzsXml(string vzsSifra);

        /// <summary>
        /// Oddaj novo napotnico.
        /// </summary>
        [OperationContract]
        string OddajNovoNapotnicoXml(string napotnicaXml, string podpis, string razlogZaDuplikat, string smernicaID, string adminSestraBPI, string napotnicaPapirniId, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string starostPacientaPotrjenaXml, string datumPrejemaPapirnegaNapotnegaDokumentaXml);

        /// <summary>
        /// Oddaj popravek napotnice.
        /// </summary>
        [OperationContract]
        string OddajPopravekNapotniceXml(string napotnicaXml, string razlog, string podpis, string adminSestraBPI, string smerniceId, string razlogZaDuplikat, string napotnicaPapirniId, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, string razlogZaSprememboStopnjeNujnosti, string datumPrejemaPapirnegaNapotnegaDokumentaXml);

        /// <summary>
        /// Oddaj razveljavitev napotnice.
        /// </summary>
        [OperationContract]
        string OddajRazveljavitevNapotniceXml(string napotnicaXml, string razveljavitelj, string podpis);

        /// <summary>
        /// Popravi veljavnost napotnice.
        /// </summary>
        [OperationContract]
        string PopraviVeljavnostNapotniceXml(string napotnicaId, string pacientZzzsId, int veljavnost);

        /// <summary>
        /// Popravi stopnjo nujnosti napotnice.
        /// </summary>
        [OperationContract]
        string PopraviStopnjoNujnostiNapotniceXml(string napotnicaId, string pacientZzzsId, S22StopnjaNujnosti stopnjaNujnosti, string razlogZaSprememboStopnjeNujnosti);

        /// <summary>
        /// Vrni spremembe na napotnici.
        /// </summary>
        [OperationContract]
        string VrniSpremembeNaNapotniciXml(string pacientZzzsId, string napotnicaId, S42TipOpravila tipNaloge, string datumOdXml, string datumDoXml);

        /// <summary>
        /// Vrni casovnico napotnice.
        /// </summary>
        [OperationContract]
        string VrniCasovnicoNapotniceXml(string napotnicaId, string pacientZzzsId);

        /// <summary>
        /// Vrni napotnico.
        /// </summary>
        [OperationContract]
        string VrniNapotnicoXml(string napotnicaId, string pacientZzzsId, bool vrniPodpis);

        /// <summary>
        /// Vrni napotnico v PDF obliki.
        /// </summary>
        [OperationContract]
        string VrniNapotnicoPdfXml(string napotnicaId, string pacientZzzsId);

        /// <summary>
        /// Vrni seznam napotnic.
        /// </summary>
        [OperationContract]
        string VrniSeznamNapotnicXml(string pacientZzzsId, string zdravnikId, string datumOdXml, string datumDoXml, S26StatusNapotnice[] statusi);

        /// <summary>
        /// Vrni opozorila ob prekinitvi napotnice.
        /// </summary>
        [OperationContract]
        string PrekinitevNapotniceOpozorilaXml(string napotnicaId, string terminId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija);

        /// <summary>
        /// Prekinitev napotnice.
        /// </summary>
        [OperationContract]
        string PrekinitevNapotniceXml(string napotnicaId);

        #endregion

        #region Delovni nalogi XML

        /// <summary>
        /// Oddaj nov delovni nalog.
        /// </summary>
        [OperationContract]
        string OddajNovDelovniNalogXml(string delovniNalogXml, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, string datumPrejemaPapirnegaNapotnegaDokumentaXml);

        /// <summary>
        /// Oddaj popravek delovnega naloga.
        /// </summary>
        [OperationContract]
        string OddajPopravekDelovnegaNalogaXml(string delovniNalogXml, string razlog, string podpis, string razlogZaDuplikat, string adminSestraBpi, string delovniNalogPapirniId, string razlogZaSprememboStopnjeNujnosti, string datumPrejemaPapirnegaNapotnegaDokumentaXml);

        /// <summary>
        /// Oddaj razveljavitev delovnega naloga.
        /// </summary>
        [OperationContract]
        string OddajRazveljavitevDelovnegaNalogaXml(string delovniNalogXml, string razveljavitelj, string podpis);

        #endregion

        #region Priloge XML

        /// <summary>
        /// Oddaj prilogo napotnice.
        /// </summary>
        [OperationContract]
        string OddajPrilogoNapotniceXml(string napotnicaId, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov);

        /// <summary>
        /// Popravi prilogo napotnice.
        /// </summary>
        [OperationContract]
        string PopraviPrilogoNapotniceXml(string napotnicaId, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, string ihIdentifikacijaXml, string razlogZaSpremembo);

        /// <summary>
        /// Brisi prilogo napotnice.
        /// </summary>
        [OperationContract]
        string BrisiPrilogoNapotniceXml(string napotnicaId, string ihIdentifikacijaXml, string razlogZaBrisanje);

        /// <summary>
        /// Vrni prilogo napotnice.
        /// </summary>
        [OperationContract]
        string VrniPrilogoNapotniceXml(string napotnicaId, string ihIdentifikacijaXml);

        /// <summary>
        /// Vrni seznam prilog napotnice.
        /// </summary>
        [OperationContract]
        string VrniSeznamPrilogNapotniceXml(string napotnicaId);

        #endregion

        #region Termini XML

        /// <summary>
        /// Ustvari termine.
        /// </summary>
        [OperationContract]
        string UstvariTermineXml(string rezerviraniTerminiXml, string zdravnikBpi);

        /// <summary>
        /// Spremeni termine.
        /// </summary>
        [OperationContract]
        string SpremeniTermineXml(string spremenjeniTerminiXml);

        /// <summary>
        /// Razveljavi termine.
        /// </summary>
        [OperationContract]
        string RazveljaviTermineXml(string razveljavljeniTerminiXml);

        /// <summary>
        /// Sprejem pacienta.
        /// </summary>
        [OperationContract]
        string SprejemPacientaXml(string napotnicaId, string terminId, string izvajalecXml, DateTime datumSprejema);

        /// <summary>
        /// Razveljavi sprejem pacienta.
        /// </summary>
        [OperationContract]
        string RazveljaviSprejemPacientaXml(string napotnicaId, string terminId, string razveljavitelj);

        /// <summary>
        /// Termin izveden.
        /// </summary>
        [OperationContract]
        string TerminIzvedenXml(string napotnicaId, string terminId, string izvajalecId, DateTime datumIzvedbe, string vzs, string datumNaslKontrolnegaPregledaXml, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja);

        /// <summary>
        /// Razveljavi izvedbo termina.
        /// </summary>
        [OperationContract]
        string RazveljaviIzvedboTerminaXml(string napotnicaId, string terminId, string razveljavitelj);

        /// <summary>
        /// Vrni rezerviran termin.
        /// </summary>
        [OperationContract]
        string VrniRezerviranTerminXml(string pacientZzzsId, string terminId);

        /// <summary>
        /// Vrni rezervirane termine pacienta.
        /// </summary>
        [OperationContract]
        string VrniRezerviraneTerminePacientaXml(string pacientZzzsId, string vzs, string napotnicaId, S46RezerviranTerminStatus statusTermina, string datumOdXml, string datumDoXml);

        /// <summary>
        /// Vrni rezerviran termin v PDF obliki.
        /// </summary>
        [OperationContract]
        string VrniRezerviranTerminPdfXml(string rezerviranTerminId, string pdfStranVelikostXml);

        /// <summary>
        /// Oddaj cezmejni termin.
        /// </summary>
        [OperationContract]
        string OddajCezmejniTerminXml(string cezmejniTerminXml);

        /// <summary>
        /// Vrni seznam terminov za avtomatski zakljucek.
        /// </summary>
        [OperationContract]
        string VrniSeznamTerminovZaAvtomatskiZakljucekXml();

        /// <summary>
        /// Vrni seznam terminov kandidatov za prenarocanje.
        /// </summary>
        [OperationContract]
        string VrniSeznamTerminovKandidatovZaPrenarocanjeXml(string vzs, string terminId);

        #endregion

        #region Opravila XML

        /// <summary>
        /// Novo opravilo.
        /// </summary>
        [OperationContract]
        string NovoOpraviloXml(string napotnicaId, string pacientZzzsId, S42TipOpravila opraviloTip, string opraviloOpis, string posiljateljEmail, string zdravnikSpecialistXml);

        /// <summary>
        /// Zakljuci opravilo.
        /// </summary>
        [OperationContract]
        string ZakljuciOpraviloXml(string opraviloId);

        /// <summary>
        /// Vrni seznam opravil.
        /// </summary>
        [OperationContract]
        string VrniSeznamOpravilXml(string napotnicaId, S42TipOpravila opraviloTip, S44StatusOpravila opraviloStatus, string datumOdXml, string datumDoXml, string opraviloId, string zdravnikSpecialistXml);

        /// <summary>
        /// Novo sporocilo opravila.
        /// </summary>
        [OperationContract]
        string NovoOpraviloSporociloXml(string opraviloId, string sporocilo);

        #endregion

        #region COS_HOS XML

        /// <summary>
        /// Vrni proste blok termine.
        /// </summary>
        [OperationContract]
        string VrniProsteBlokTermineCOS_HOSXml(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti);

        /// <summary>
        /// Priklic termina.
        /// </summary>
        [OperationContract]
        string PriklicTerminaCOS_HOSXml(string sifraInstitucije, string sifraStoritve, string napotnicaId, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, string pacientXml, string diagnoza, string cas, string zaNavedenimCasomXml);

        /// <summary>
        /// Rezerviraj termin.
        /// </summary>
        [OperationContract]
        string RezervirajTerminCOS_HOSXml(string rezerviranTerminXml);

        /// <summary>
        /// Razveljavi termin.
        /// </summary>
        [OperationContract]
        string RazveljaviTerminCOS_HOSXml(string razveljavljenTerminXml);

        #endregion

        #region Login/Logout XML

        /// <summary>
        /// Izbira certifikata.
        /// </summary>
        [OperationContract]
        string IzbiraCertifikataXml();

        /// <summary>
        /// Login
        /// </summary>
        /// <param name="b64EncodedCertPublicKey">b64 zakodiran public key certifikata</param>
        /// <param name="virCertifikata">Vir certifikata</param>
        /// <param name="institucijaXml">Institucija v XML obliki.</param>
        [OperationContract(Name = "LoginXml")]
        string Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, string institucijaXml);

        /// <summary>
        /// Logout
        /// </summary>
        [OperationContract]
        string LogoutXml();

        /// <summary>
        /// Vrni status prijave.
        /// </summary>
        [OperationContract]
        string VrniStatusPrijaveXml();

        /// <summary>
        /// Zagotovi SAML zeton.
        /// </summary>
        [OperationContract]
        string ZagotoviSamlZetonXml(int varnostnaRezervaSekunde);

        #endregion

        #region Vizualizacije XML

        /// <summary>
        /// Dobi vizualizacijo nove napotnice.
        /// </summary>
        /// <param name="napotnicaXml">Napotnica v XML obliki.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo nove napotnice.")]
        string VizualizacijaNoveNapotniceXml(string napotnicaXml);

        /// <summary>
        /// Dobi vizualizacijo novega delovnega naloga.
        /// </summary>
        /// <param name="delovniNalogXml">Delovni nalog v XML obliki.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo novega delovnega naloga.")]
        string VizualizacijaNovegaDelovnegaNalogaXml(string delovniNalogXml, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo novega napotnega dokumenta za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>        
        /// <returns></returns>
        [OperationContract]
        string VizualizacijaNovegaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnice.
        /// </summary>
        /// <param name="napotnicaXml">Napotnica v XML obliki.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo popravka napotnice.")]
        string VizualizacijaPopravkaNapotniceXml(string napotnicaXml);

        /// <summary>
        /// Dobi vizualizacijo popravka delovnega naloga.
        /// </summary>
        /// <param name="delovniNalogXml">Delovni nalog v XML obliki.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo popravka delovnega naloga.")]
        string VizualizacijaPopravkaDelovnegaNalogaXml(string delovniNalogXml, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnega dokumenta za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>      
        /// <returns></returns>
        [OperationContract]
        string VizualizacijaPopravkaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnice.
        /// </summary>
        /// <param name="napotnicaXml">Napotnica v XML obliki.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo razveljavitve napotnice.")]
        string VizualizacijaRazveljavitveNapotniceXml(string napotnicaXml);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve delovnega naloga.
        /// </summary>
        /// <param name="delovniNalogXml">Delovni nalog v XML obliki.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo razveljavitve delovnega naloga.")]
        string VizualizacijaRazveljavitveDelovnegaNalogaXml(string delovniNalogXml, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnega dokumenta za potrebe generiranja PDF dokumenta.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>  
        /// <returns></returns>
        [OperationContract]
        string VizualizacijaRazveljavitveNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo nove napotnice + podpis.
        /// </summary>
        /// <param name="napotnicaXml">Napotnica v XML obliki.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo nove napotnice + podpis.")]
        string VizualizacijaInPodpisNoveNapotniceXml(string napotnicaXml, string ihIdentifikacijaXml);

        /// <summary>
        /// Dobi vizualizacijo novega delovnega naloga za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="delovniNalogXml">Delovni nalog v XML obliki.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo novega delovnega naloga + podpis.")]
        string VizualizacijaInPodpisNovegaDelovnegaNalogaXml(string delovniNalogXml, string ihIdentifikacijaXml, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo novega napotnega dokumenta za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>      
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo novega napotnega dokumenta za potrebe generiranja PDF dokumenta.")]
        string VizualizacijaInPodpisNovegaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, string ihIdentifikacijaXml, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnice + podpis.
        /// </summary>
        /// <param name="napotnicaXml">Napotnica v XML obliki.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo popravka napotnice + podpis.")]
        string VizualizacijaInPodpisPopravkaNapotniceXml(string napotnicaXml, string ihIdentifikacijaXml);

        /// <summary>
        /// Dobi vizualizacijo popravka delovnega naloga + podpis.
        /// </summary>
        /// <param name="delovniNalogXml">Delovni nalog v XML obliki.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo popravka delovnega naloga + podpis.")]
        string VizualizacijaInPodpisPopravkaDelovnegaNalogaXml(string delovniNalogXml, string ihIdentifikacijaXml, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo popravka napotnega dokumenta za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param>     
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo novega napotnega dokumenta za potrebe generiranja PDF dokumenta.")]
        string VizualizacijaInPodpisPopravkaNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, string ihIdentifikacijaXml, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnice + podpis.
        /// </summary>
        /// <param name="napotnicaXml">Napotnica v XML obliki.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo razveljavite napotnice + podpis.")]
        string VizualizacijaInPodpisRazveljavitveNapotniceXml(string napotnicaXml, string ihIdentifikacijaXml);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve delovnega naloga + podpis.
        /// </summary>
        /// <param name="delovniNalogXml">Delovni nalog v XML obliki.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <param name="delovniNalogTip">Delovni nalog tip.</param>
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo razveljavitve delovnega naloga + podpis.")]
        string VizualizacijaInPodpisRazveljavitveDelovnegaNalogaXml(string delovniNalogXml, string ihIdentifikacijaXml, S51NapotniDokumentTip delovniNalogTip);

        /// <summary>
        /// Dobi vizualizacijo razveljavitve napotnega dokumenta za potrebe generiranja PDF dokumenta + podpis.
        /// </summary>
        /// <param name="napotniDokumentOpenEhrString">OpenEHR v string.</param>
        /// <param name="ihIdentifikacijaXml">IHIdentifikacija v XML obliki.</param>
        /// <param name="napotniDokumentTip">Napotni dokument tip.</param> 
        /// <returns></returns>
        [OperationContract]
        [Description("Dobi vizualizacijo novega napotnega dokumenta za potrebe generiranja PDF dokumenta.")]
        string VizualizacijaInPodpisRazveljavitveNapotnegaDokumentaXml(string napotniDokumentOpenEhrString, string ihIdentifikacijaXml, S51NapotniDokumentTip napotniDokumentTip);

        /// <summary>
        /// Preveri podpis dokumenta.
        /// </summary>
        /// <param name="dokument">Dokument.</param>
        /// <param name="podpis">Podpis.</param>
        /// <param name="prikaz">Prikaz soglasja PZZ</param>
        /// <returns></returns>
        [OperationContract]
        string PreveriPodpisDokumentaXml(string dokument, string podpis, bool prikaz);

        /// <summary>
        /// Preveri podpis dokumenta.
        /// </summary>
        /// <param name="dokumentId">Napotnica ID.</param>
        /// <param name="pacientZzzsId">Pacient ID.</param>
        /// <param name="tipDokumenta">Tip dokumenta.</param>
        /// <param name="prikaz">Prikaz soglasja PZZ</param>
        /// <returns></returns>
        [OperationContract(Name = "PreveriPodpisDokumentaIdXml")]
        string PreveriPodpisDokumentaXml(string dokumentId, string pacientZzzsId, S01TipDokumenta tipDokumenta, bool prikaz);

        #endregion
    }
}
