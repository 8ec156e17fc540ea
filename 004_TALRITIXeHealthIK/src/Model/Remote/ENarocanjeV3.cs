/*
 * Plain data holders for the referral, appointment and task operations, each pairing one
 * operation's parameters with an int applicationVersion. Every class here has only auto-properties
 * and no logic, so nothing is checked, converted or defaulted beyond the language defaults: null
 * for strings and arrays, 0 for ints, false for bools and DateTime.MinValue for dates. Most
 * identifiers, dates and nested documents travel as strings, already formatted or serialized by
 * the caller. No attribute renames any property, so a serializer keyed on member names emits each
 * one exactly as spelled, and renaming a property changes what the receiver sees.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Remote
{
    // Requests FileWatcherENARV3 writes for the integration server (remote mode), one class per operation.

    /// <summary>
    /// Podpis napotnega dokumenta.
    /// </summary>
    [Serializable]
    public class PodpisNapotniceOperation
    {
        /// <summary>
        /// The referral document arrives as a single prebuilt string; this class neither builds nor
        /// inspects it, so its format is wholly the caller's responsibility.
        /// </summary>
        public string napotniDokumentOpenEhrString { get; set; }
        public string napotniDokumentTip { get; set; }
        public string ihIdentifikacija { get; set; }
        /// <summary>
        /// Being an int, a request built without setting this carries 0; each class in this file
        /// declares the same member and must be filled in separately.
        /// </summary>
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne PDF napotnice.
    /// </summary>
    [Serializable]
    public class VrniNapotnicoPdfOperation
    {
        public string napotnicaId { get; set; }
        /// <summary>
        /// Spelled pacientZZZSId here and in the validity, timeline and change-list requests, but
        /// pacientZzzsId in the V3 classes; because names are emitted as spelled, the two casings
        /// are distinct names and must not be unified.
        /// </summary>
        public string pacientZZZSId { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Popravi veljavnost napotnice.
    /// </summary>
    [Serializable]
    public class PopraviVeljavnostNapotniceOperation
    {
        public string napotnicaId { get; set; }
        public string pacientZZZSId { get; set; }
        /// <summary>
        /// Plain int with no range check, so an unset value reaches the receiver as 0.
        /// </summary>
        public int veljavnost { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Oddaja čezmejnega termina.
    /// </summary>
    [Serializable]
    public class OddajCezmejniTerminOperation
    {
        public string cezmejniTermin { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne časovnico napotnice.
    /// </summary>
    [Serializable]
    public class VrniCasovnicoNapotniceOperation
    {
        public string napotnicaId { get; set; }
        public string pacientZZZSId { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Pridobi nov ID napotnice.
    /// </summary>
    [Serializable]
    public class PridobiNoviIdNapotniceOperation
    {
        public string napotnicaId { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne napotnico.
    /// </summary>
    [Serializable]
    public class VrniNapotnicoV3Operation
    {
        /// <summary>
        /// The V3 classes use napotnicaId while the appointment classes use idNapotnice for what
        /// they call the referral; the two spellings are separate member names.
        /// </summary>
        public string napotnicaId { get; set; }
        public string pacientZzzsId { get; set; }
        /// <summary>
        /// Defaults to false, so a caller that wants the signature returned must set it explicitly.
        /// </summary>
        public bool vrniPodpis { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne seznam napotnic.
    /// </summary>
    [Serializable]
    public class VrniSeznamNapotnicV3Operation
    {
        public string pacientZzzsId { get; set; }
        public string zdravnikId { get; set; }
        /// <summary>
        /// Dates here are strings rather than DateTime, so their format is fixed by whoever fills
        /// them and a missing bound stays null.
        /// </summary>
        public string datumOd { get; set; }
        public string datumDo { get; set; }
        /// <summary>
        /// A null array and an empty array are different values here; the class does not turn one
        /// into the other.
        /// </summary>
        public string[] statusi { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Popravi stopnjo nujnosti napotnice.
    /// </summary>
    [Serializable]
    public class PopraviStopnjoNujnostiNapotniceOperation
    {
        public string napotnicaId { get; set; }
        public string pacientZzzsId { get; set; }
        public string novaStopnjaNujnosti { get; set; }
        public string razlogZaSprememboStopnjeNujnosti { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Sprejem pacienta.
    /// </summary>
    [Serializable]
    public class SprejemPacientaV3Operation
    {
        public string idNapotnice { get; set; }
        public string idTermina { get; set; }
        public string izvajalec { get; set; }
        /// <summary>
        /// Unlike the string dates elsewhere, this is a DateTime, so an unset value is
        /// DateTime.MinValue rather than null, and its Kind is whatever the caller supplies.
        /// </summary>
        public DateTime datumSprejema { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Razveljavi sprejem pacienta.
    /// </summary>
    [Serializable]
    public class RazveljaviSprejemPacientaV3Operation
    {
        public string idNapotnice { get; set; }
        public string idTermina { get; set; }
        public string razveljavitelj { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Termin izveden.
    /// </summary>
    [Serializable]
    public class TerminIzvedenV3Operation
    {
        public string idNapotnice { get; set; }
        public string idTermina { get; set; }
        public string izvajalecId { get; set; }
        public DateTime datumIzvedbe { get; set; }
        public string vzs { get; set; }
        /// <summary>
        /// The follow-up check is described by two independent members, a date string and the bool
        /// below; nothing here stops both being set or both being left empty.
        /// </summary>
        public string datumNaslKontrolnegaPregleda { get; set; }
        public bool brezNaslKontrolnegaPregleda { get; set; }
        public bool zacetekZdravljenja { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Razveljavi izvedbo termina.
    /// </summary>
    [Serializable]
    public class RazveljaviIzvedboTerminaV3Operation
    {
        public string idNapotnice { get; set; }
        public string idTermina { get; set; }
        public string razveljavitelj { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne rezerviran termin.
    /// </summary>
    [Serializable]
    public class VrniRezerviranTerminV3Operation
    {
        public string pacientZzzsId { get; set; }
        public string idTermina { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne rezervirane termine pacienta.
    /// </summary>
    [Serializable]
    public class VrniRezerviraneTerminePacientaV3Operation
    {
        public string pacientZzzsId { get; set; }
        public string vzs { get; set; }
        public string idNapotnice { get; set; }
        public string statusTermina { get; set; }
        public string datumOd { get; set; }
        public string datumDo { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne PDF rezerviranega termina.
    /// </summary>
    [Serializable]
    public class VrniRezerviranTerminPdfOperation
    {
        public string rezerviranTerminId { get; set; }
        /// <summary>
        /// Page size is passed as XML text, not as numeric fields.
        /// </summary>
        public string pdfStranVelikostXml { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Razveljavi termine.
    /// </summary>
    [Serializable]
    public class RazveljaviTermineOperation
    {
        /// <summary>
        /// The whole set of appointments is one string, so the caller serializes the collection;
        /// the create and change requests below follow the same pattern.
        /// </summary>
        public string razveljavljeniTermini { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Ustvari termine.
    /// </summary>
    [Serializable]
    public class UstvariTermineOperation
    {
        public string rezerviraniTermini { get; set; }
        public string zdravnikBpi { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Spremeni termine.
    /// </summary>
    [Serializable]
    public class SpremeniTermineOperation
    {
        public string spremenjeniTermini { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Oddaja novega napotnega dokumenta.
    /// </summary>
    [Serializable]
    public class OddajNovoNapotnicoOperation
    {
        public string idNapotnice { get; set; }
        public string razlogZaDuplikat { get; set; }
        public string smernicaID { get; set; }
        public string adminSestraBPI { get; set; }
        public string papirniIdNapotnice { get; set; }
        public string napotnicaXml { get; set; }
        public string podpis { get; set; }
        /// <summary>
        /// Flags such as these two are strings rather than bools, so an unset value is null, not
        /// false.
        /// </summary>
        public string trajnaNapotnicaKronicnoStanje { get; set; }
        public string starostPacientaPotrjena { get; set; }
        public string napotniDokumentTip { get; set; }
        public string datumPrejemaPapirnegaNapotnegaDokumenta { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Oddaja razveljavitve napotnega dokumenta.
    /// </summary>
    [Serializable]
    public class OddajRazveljavitevNapotniceOperation
    {
        public string idNapotnice { get; set; }
        public string razveljavitelj { get; set; }
        public string razlogSifra { get; set; }
        public string razlogOpis { get; set; }
        public string napotnicaXml { get; set; }
        public string podpis { get; set; }
        public string napotniDokumentTip { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Oddaja popravka napotnega dokumenta.
    /// </summary>
    [Serializable]
    public class OddajPopravekNapotniceOperation
    {
        public string idNapotnice { get; set; }
        public string razlogZaDuplikat { get; set; }
        public string smernicaID { get; set; }
        public string adminSestraBPI { get; set; }
        public string papirniIdNapotnice { get; set; }
        /// <summary>
        /// The correction request shares most members with the new-referral request and adds razlog
        /// and razlogZaSprememboStopnjeNujnosti but has no starostPacientaPotrjena, so copying one
        /// request into the other is not one-to-one.
        /// </summary>
        public string razlog { get; set; }
        public string napotnicaXml { get; set; }
        public string podpis { get; set; }
        public string trajnaNapotnicaKronicnoStanje { get; set; }
        public string napotniDokumentTip { get; set; }
        public string razlogZaSprememboStopnjeNujnosti { get; set; }
        public string datumPrejemaPapirnegaNapotnegaDokumenta { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne spremembe na napotnici.
    /// </summary>
    [Serializable]
    public class VrniSpremembeNaNapotniciOperation
    {
        public string pacientZZZSId { get; set; }
        public string idNapotnice { get; set; }
        public string tipNaloge { get; set; }
        public string datumOd { get; set; }
        public string datumDo { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Novo opravilo.
    /// </summary>
    [Serializable]
    public class NovoOpraviloV3Operation
    {
        public string napotnicaId { get; set; }
        public string pacientZzzsId { get; set; }
        public string opraviloTip { get; set; }
        public string opraviloOpis { get; set; }
        /// <summary>
        /// Stored as given, with no format check.
        /// </summary>
        public string posiljateljEmail { get; set; }
        public string zdravnikSpecialist { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Zaključi opravilo.
    /// </summary>
    [Serializable]
    public class ZakljuciOpraviloV3Operation
    {
        public string opraviloId { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne seznam opravil.
    /// </summary>
    [Serializable]
    public class VrniSeznamOpravilV3Operation
    {
        public string napotnicaId { get; set; }
        public string opraviloTip { get; set; }
        public string opraviloStatus { get; set; }
        public string datumOd { get; set; }
        public string datumDo { get; set; }
        public string opraviloId { get; set; }
        public string zdravnikSpecialist { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Novo sporočilo opravila.
    /// </summary>
    [Serializable]
    public class NovoOpraviloSporociloV3Operation
    {
        public string opraviloId { get; set; }
        public string sporocilo { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne seznam terminov za avtomatski zaključek.
    /// </summary>
    [Serializable]
    public class VrniSeznamTerminovZaAvtomatskiZakljucekOperation
    {
        /// <summary>
        /// The only parameter of this request is the version; there is no filter.
        /// </summary>
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Vrne seznam terminov kandidatov za prenaročanje.
    /// </summary>
    [Serializable]
    public class VrniSeznamTerminovKandidatovZaPrenarocanjeOperation
    {
        public string vzs { get; set; }
        public string terminId { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Opozorila pred prekinitvijo napotnice.
    /// </summary>
    [Serializable]
    public class PrekinitevNapotniceOpozorilaOperation
    {
        public string napotnicaId { get; set; }
        public string terminId { get; set; }
        /// <summary>
        /// The action is a free string, not an enum, so its accepted values are not enforced here.
        /// </summary>
        public string prekinitevNapotniceAkcija { get; set; }
        public int applicationVersion { get; set; }
    }

    /// <summary>
    /// Prekinitev napotnice.
    /// </summary>
    [Serializable]
    public class PrekinitevNapotniceOperation
    {
        /// <summary>
        /// Unlike the warnings request above, this carries no terminId or action, only the referral
        /// id.
        /// </summary>
        public string napotnicaId { get; set; }
        public int applicationVersion { get; set; }
    }
}
