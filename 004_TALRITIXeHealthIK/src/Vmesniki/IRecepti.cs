/*
 * Declares the prescription client's contract as typed calls, with twins for most operations that
 * take and return XML strings in place of model objects. The calls cover setup and configuration,
 * login and session status, work on prescription packages and dispensings (preparing, visualizing,
 * signing, submitting, cancelling, rejecting), lookups and searches, messages, code lists,
 * audit-trail queries and reachability checks. Cross-border calls sit on a separate interface,
 * exposed through the Recepti_SiNCP property. The typed and XML forms of one operation do not
 * always match in shape, so check both signatures before switching a caller from one form to the
 * other.
 */
namespace TALRITIX.eHealth.IK.Vmesniki
{
    using System;

    using Model;
    using Model.EHealthBase;
    using Model.Enum;
    using Model.Recepti;
    using Model.Dokumenti;
    using Model.Recepti.Dokumenti;

    /// <summary>
    /// COM interface of Recepti: the public methods of the class, XML twins included.
    /// </summary>
    public interface IRecepti
    {
        /// <summary>
        /// Get-only property that hands out the IRecepti_SiNCP object; callers cannot assign their
        /// own implementation through this interface.
        /// </summary>
        IRecepti_SiNCP Recepti_SiNCP { get; }

        Odgovor KonfigurirajOkolje(string okolje);

        Odgovor Konfiguriraj(string konfiguracija);

        /// <summary>
        /// The certificate arrives as a Base64 string of its public key, while its source and the
        /// institution are typed values; LoginXML takes the same three inputs but passes source and
        /// institution as strings.
        /// </summary>
        Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija);

        Odgovor Logout();

        IzbiraCertifikataOdgovor IzbiraCertifikata();

        VrniStatusPrijaveOdgovor VrniStatusPrijave();

        /// <summary>
        /// The only argument is an int count of seconds named varnostnaRezervaSekunde;
        /// ZagotoviSamlZetonXML takes the same int instead of a string.
        /// </summary>
        VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde);

        VrniUrlZaOddajoVlogeOdgovor VrniUrlZaOddajoVloge(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso, bool zdravnik);

        PripraviPaketReceptovOdgovor PripraviPaketReceptov(PaketReceptov paketReceptov);

        VizualizacijaOdgovor VizualizacijaPaketaReceptov(PaketReceptov paketReceptov);

        /// <summary>
        /// Package submission takes the package and one signature string; unlike
        /// OddajIzdajoZdravila, it has no flag saying whether a signature is required.
        /// </summary>
        OddajaDokumentaOdgovor OddajPaketReceptov(PaketReceptov paketReceptov, string podpis);

        /// <summary>
        /// Cancel and reject share one shape (package, reason text, signature), so swapping
        /// RazveljaviPaketReceptov for ZavrniPaketReceptov still compiles; only the method name
        /// tells them apart.
        /// </summary>
        OddajaDokumentaOdgovor RazveljaviPaketReceptov(PaketReceptov paketReceptov, string razlog, string podpis);

        OddajaDokumentaOdgovor ZavrniPaketReceptov(PaketReceptov paketReceptov, string razlog, string podpis);

        /// <summary>
        /// The id comes with a bool named vrniPodpis; VrniIzdajoZdravila follows the same
        /// id-plus-flag pattern.
        /// </summary>
        VrniPaketReceptovOdgovor VrniPaketReceptov(string paketReceptovId, bool vrniPodpis);

        VrniReceptOdgovor VrniRecept(string predpisZdravilaId);

        /// <summary>
        /// This parameter name starts with a capital letter, and C# named arguments are
        /// case-sensitive, so callers must write IdIzdanegaZdravila.
        /// </summary>
        VrniIzdanoZdraviloOdgovor VrniIzdanoZdravilo(string IdIzdanegaZdravila);

        VizualizacijaOdgovor VizualizacijaRazveljavitvePaketaReceptov(PaketReceptov paketReceptov, string razlog);

        VizualizacijaOdgovor VizualizacijaZavrnitvePaketaReceptov(PaketReceptov paketReceptov, string razlog);

        PripraviIzdajoZdravilaOdgovor PripraviIzdajoZdravila(IzdajaZdravila izdajaZdravila);

        VizualizacijaOdgovor VizualizacijaIzdajeZdravila(IzdajaZdravila izdajaZdravila);

        /// <summary>
        /// Dispensing submission, unlike package submission, carries a bool podpisZahtevan next to
        /// the signature string.
        /// </summary>
        OddajaDokumentaOdgovor OddajIzdajoZdravila(IzdajaZdravila izdajaZdravila, string podpis, bool podpisZahtevan);

        VizualizacijaOdgovor VizualizacijaRazveljavitveIzdajeZdravila(IzdajaZdravila izdajaZdravila, string razlog);

        OddajaDokumentaOdgovor RazveljaviIzdajoZdravila(IzdajaZdravila izdajaZdravila, string razlog, string podpis);

        VrniIzdajoZdravilaOdgovor VrniIzdajoZdravila(string izdajaZdravilaId, bool vrniPodpis);

        /// <summary>
        /// Takes an array of prescription ids with a single dispensing id, so one call can name
        /// several prescriptions; the new status is the typed S07StatusRecepta here, whereas
        /// SpremeniStatusReceptaXML takes it as a string.
        /// </summary>
        SpremeniStatusReceptaOdgovor SpremeniStatusRecepta(string[] predpisiZdravilId, string izdajaZdravilaId, Farmacevt farmacevt, Pacient pacient, S07StatusRecepta noviStatus, string razlogRazveljavitve);

        /// <summary>
        /// Marked obsolete with a message that points to IsciRecepte; calls still build, but
        /// callers get a warning.
        /// </summary>
        [Obsolete("Metoda je ukinjena. Funkcionalnost iskanja zagotavlja metoda IsciRecepte.")]
        IsciPaketReceptovOdgovor IsciPaketReceptov(string zzzsIdPacienta, string EMSO, DateTime datumOd, DateTime datumDo);

        /// <summary>
        /// IsciRecepte and IsciRecepte2 take the same ReceptIskalniFilter and differ only in their
        /// response types, so the caller chooses between them by the result it wants back.
        /// </summary>
        IsciRecepteOdgovor IsciRecepte(ReceptIskalniFilter filter);

        IsciRecepte2Odgovor IsciRecepte2(ReceptIskalniFilter filter);

        /// <summary>
        /// Each VizualizacijaInPodpis method mirrors a Vizualizacija method with the same
        /// parameters but returns PodpisOdgovor instead of VizualizacijaOdgovor.
        /// </summary>
        PodpisOdgovor VizualizacijaInPodpisPaketaReceptov(PaketReceptov paketReceptov);

        PodpisOdgovor VizualizacijaInPodpisIzdajeZdravila(IzdajaZdravila izdajaZdravila);

        PodpisOdgovor VizualizacijaInPodpisRazveljavitvePaketaReceptov(PaketReceptov paketReceptov, string razlog);

        PodpisOdgovor VizualizacijaInPodpisZavrnitvePaketaReceptov(PaketReceptov paketReceptov, string razlog);

        PodpisOdgovor VizualizacijaInPodpisRazveljavitveIzdajeZdravila(IzdajaZdravila izdajaZdravila, string razlog);

        /// <summary>
        /// There are two overloads: this one takes the document and its signature as text, and the
        /// next one names a stored document by id and S01TipDokumenta. Both end in bool prikaz, so
        /// a string second argument selects this overload.
        /// </summary>
        Odgovor PreveriPodpisDokumenta(string dokument, string podpis, bool prikaz);

        Odgovor PreveriPodpisDokumenta(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz);

        /// <summary>
        /// Ping returns a plain bool, whereas PingEER, PingVS and PingIKServer return an Odgovor
        /// and Echo returns a string.
        /// </summary>
        bool Ping();

        Odgovor PingEER();

        string Echo(string echo);

        Odgovor PingVS();

        Odgovor PingIKServer();

        /// <summary>
        /// From here the XML forms return a string instead of a response object, so a caller has to
        /// parse the returned XML to read results.
        /// </summary>
        string PripraviPaketReceptovXML(string paketReceptovXML);

        string OddajPaketReceptovXML(string paketReceptovXML, string podpis);

        /// <summary>
        /// This method has no typed counterpart in this interface; it takes a package of
        /// dispensings as XML, with the same signature and podpisZahtevan pair as
        /// OddajIzdajoZdravilaXML.
        /// </summary>
        string OddajPaketIzdajZdravilXML(string paketIzdajZdravilXML, string podpis, bool podpisZahtevan);

        string RazveljaviPaketReceptovXML(string paketReceptovXML, string razlog, string podpis);

        string ZavrniPaketReceptovXML(string paketReceptovXML, string razlog, string podpis);

        string PripraviIzdajoZdravilaXML(string izdajaZdravilaXML);

        string OddajIzdajoZdravilaXML(string izdajaZdravilaXML, string podpis, bool podpisZahtevan);

        string RazveljaviIzdajoZdravilaXML(string izdajaZdravilaXML, string razlog, string podpis);

        string VrniPaketReceptovXML(string paketReceptovId, bool vrniPodpis);

        /// <summary>
        /// Obsolete like its typed twin, and the only XML method here that returns string[] instead
        /// of a single string.
        /// </summary>
        [Obsolete("Metoda je ukinjena. Funkcionalnost iskanja zagotavlja metoda IsciRecepte.")]
        string[] IsciPaketReceptovXML(string zzzsIdPacienta, string EMSO, DateTime datumOd, DateTime datumDo);

        string VrniReceptXML(string predpisZdravilaId);

        string VrniIzdajoZdravilaXML(string izdajaZdravilaId, bool vrniPodpis);

        string VrniIzdanoZdraviloXML(string IdIzdanegaZdravila);

        string IsciRecepteXML(string receptIskalniFilterXML);

        string IsciRecepte2XML(string receptIskalniFilterXML);

        /// <summary>
        /// The prescription ids stay a string[] even in the XML form, while the pharmacist, the
        /// patient and the new status all travel as strings.
        /// </summary>
        string SpremeniStatusReceptaXML(string[] predpisiZdravilId, string izdajaZdravilaId, string farmacevtXML, string pacientXML, string noviStatus, string razlogRazveljavitve);

        string LoginXML(string b64EncodedCertPublicKey, string virCertifikata, string institucija);

        string LogoutXML();

        string KonfigurirajOkoljeXML(string okolje);

        string KonfigurirajXML(string konfiguracija);

        string VizualizacijaPaketaReceptovXML(string paketReceptovXML);

        string VizualizacijaInPodpisPaketaReceptovXML(string paketReceptovXML);

        string VizualizacijaInPodpisRazveljavitvePaketaReceptovXML(string paketReceptovXML, string razlog);

        string VizualizacijaInPodpisZavrnitvePaketaReceptovXML(string paketReceptovXML, string razlog);

        string VizualizacijaIzdajeZdravilaXML(string izdajaZdravilaXML);

        string VizualizacijaInPodpisIzdajeZdravilaXML(string izdajaZdravilaXML);

        string VizualizacijaRazveljavitveIzdajeZdravilaXML(string izdajaZdravilaXML, string razlog);

        string VizualizacijaInPodpisRazveljavitveIzdajeZdravilaXML(string izdajaZdravilaXML, string razlog);

        string PreveriPodpisDokumentaXML(string dokument, string podpis, bool prikaz);

        /// <summary>
        /// This XML overload keeps the typed S01TipDokumenta instead of a string, so it is not a
        /// pure string-in, string-out call.
        /// </summary>
        string PreveriPodpisDokumentaXML(string dokumentId, S01TipDokumenta tipDokumenta, bool prikaz);

        string IzbiraCertifikataXML();

        string VrniStatusPrijaveXML();

        string ZagotoviSamlZetonXML(int varnostnaRezervaSekunde);

        string VrniUrlZaOddajoVlogeXML(string zdravstveniDelavecBPI, string institucijaBPI, string email, string tel, string emso, bool zdravnik);

        /// <summary>
        /// A single string sender replaces the two typed overloads of NovoSporocilo that take a
        /// Zdravnik or a Farmacevt.
        /// </summary>
        string NovoSporociloXML(string idPredpisa, string sporocilo, string posiljatelj);

        /// <summary>
        /// The dates stay DateTime values, which cannot be null, so both are passed on every call
        /// along with the bool datumIzbran; tipKonzultacije is a plain int, not an enum, in this
        /// form and in IsciSporocila.
        /// </summary>
        string IsciSporocilaXML(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI, DateTime datumOd, DateTime datumDo, bool datumIzbran, int tipKonzultacije);

        /// <summary>
        /// Declared with System.String instead of string; the two names denote the same type.
        /// </summary>
        String IsciSistemskaSporocilaXML(string idPredpisa, string poizvedovalec);

        String PreberiSistemskaSporocilaXML(string idPredpisa, string poizvedovalec);

        string NaloziSifrantXML(string sifrantTip, DateTime datumZadnjeSpremembe);

        string PingEERXML();

        string PingVSXML();

        string PingIKServerXML();

        /// <summary>
        /// The three overloads take a general document, a dispensing or a package; a call with only
        /// the document uses stornacija false and a null reason. The overload is chosen by the
        /// argument's static type.
        /// </summary>
        string ToHL7String(EHealthDocumentBase doc, bool stornacija = false, string razlogStornacije = null);

        string ToHL7String(IzdajaZdravila izdajaZdravila, bool stornacija = false, string razlogStornacije = null);

        string ToHL7String(PaketReceptov paketReceptov, bool stornacija = false, string razlogStornacije = null);

        NaloziSifrantOdgovor NaloziSifrant(string sifrantTip, DateTime datumZadnjeSpremembe);

        Odgovor NovoSporocilo(string idPredpisa, string sporocilo, Zdravnik posiljatelj);

        Odgovor NovoSporocilo(string idPredpisa, string sporocilo, Farmacevt posiljatelj);

        IsciSporocilaOdgovor IsciSporocila(string idPredpisa, string idPacienta, string poizvedovalecBPI, string poizvedovalecInstitucijaBPI, DateTime datumOd, DateTime datumDo, bool datumIzbran, int tipKonzultacije);

        /// <summary>
        /// The typed forms take a ZdravstveniDelavec as the querier, whereas
        /// IsciSistemskaSporocilaXML and PreberiSistemskaSporocilaXML take a plain string.
        /// </summary>
        IsciSistemskaSporocilaOdgovor IsciSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec);

        Odgovor PreberiSistemskaSporocila(string idPredpisa, ZdravstveniDelavec poizvedovalec);

        String PregledRevizijskeSlediZaPacientaXML(string pacientZzzsId);

        /// <summary>
        /// The XML form takes both dates as strings named datumOdXml and datumDoXml, while the
        /// typed form takes NullableDateTime values.
        /// </summary>
        String PregledRevizijskeSlediZaBpiXML(string pacientZzzsId, string institucijaBpi, string izvajalecBpi, string datumOdXml, string datumDoXml);

        /// <summary>
        /// Returns a raw byte array instead of a response object like most members here.
        /// </summary>
        byte[] GetClientCertificate();

        PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaPacienta(string pacientZzzsId);

        /// <summary>
        /// The dates are NullableDateTime here, a different type from the DateTime parameters of
        /// IsciSporocila.
        /// </summary>
        PregledRevizijskeSlediOdgovor PregledRevizijskeSlediZaBpi(string pacientZzzsId, string institucijaBpi, string izvajalecBpi, NullableDateTime datumOd, NullableDateTime datumDo);
    }
}
