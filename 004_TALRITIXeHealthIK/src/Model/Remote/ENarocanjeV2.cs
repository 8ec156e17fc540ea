/*
 * Request classes for versions 1 and 2 of the ordering service, each a flat property bag with an
 * int applicationVersion. Where a DateTime may be optional, a paired bool marks whether the date
 * counts, because the date itself cannot be null. The create, update, cancel and sign requests
 * near the end pass the request and the referral documents as strings.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Remote
{
    // Requests of versions 1 and 2 of the ordering service that remote mode writes for the
    // integration server, in the form FileWatcherENAR sends them.

    [Serializable]
    public class podpisNapotniceOperation
    {
        /// <summary>
        /// The referral is passed as one string together with ihIdentifikacija.
        /// </summary>
        public string napotnica { get; set; }
        public string ihIdentifikacija { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class rezervirajTerminOperation
    {
        public string prostiTermin { get; set; }
        public string pacient { get; set; }
        public string idNapotnice { get; set; }
        public string diagnoza { get; set; }
        /// <summary>
        /// Plain bools here default to false, so the request cannot tell a flag that was never set
        /// from a deliberate false.
        /// </summary>
        public bool kontrolniPregled { get; set; }
        public string zahtevaPacienta { get; set; }
        public string medicinskoPogojeno { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so if unset it reads as DateTime.MinValue.
        /// </summary>
        public DateTime datumRezervacije { get; set; }
        public bool zeliDolocenegaZdravnika { get; set; }
        public bool seznanjenOstaliTermini { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class razveljaviTerminOperation
    {
        public string rezerviranTermin { get; set; }
        /// <summary>
        /// Cancellation takes a reason code and a free-text description as separate strings.
        /// </summary>
        public string razlogSifra { get; set; }
        public string razlogOpis { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class ustvariObiskNaNapotniciOperation
    {
        public string rezerviranTermin { get; set; }
        public string idNapotnice { get; set; }
        public string diagnoza { get; set; }
        public bool kontrolniPregled { get; set; }
        public string zahtevaPacienta { get; set; }
        public string medicinskoPogojeno { get; set; }
        public bool zeliDolocenegaZdravnika { get; set; }
        public bool seznanjenOstaliTermini { get; set; }
        /// <summary>
        /// The only nullable bool in this file, so when unset it stays null instead of becoming
        /// false like the other flags.
        /// </summary>
        public bool? terminPoPotekuZakonskihRokov { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class prestaviTerminOperation
    {
        public string rezerviranTermin { get; set; }
        /// <summary>
        /// This version moves the appointment to a new date and appointment type.
        /// prestaviTerminV2Operation instead names a new reserved appointment string and adds the
        /// patient-request and medical-reason fields.
        /// </summary>
        public DateTime novDatum { get; set; }
        public string tipTermina { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class prestaviTerminV2Operation
    {
        public string rezerviranTermin { get; set; }
        public string novRezerviranTermin { get; set; }
        public string zahtevaPacienta { get; set; }
        public string medicinskoPogojeno { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class razveljaviObiskNaNapotniciOperation
    {
        public string rezerviranTermin { get; set; }
        public string idNapotnice { get; set; }
        /// <summary>
        /// razveljavitelj also appears on the requests that undo porabo and sprejem further below.
        /// </summary>
        public string razveljavitelj { get; set; }
        public string razlogSifra { get; set; }
        public string razlogOpis { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class napotnicaPorabljenaOperation
    {
        public string idNapotnice { get; set; }
        public string zdravnikIzvajalecId { get; set; }
        public DateTime datumIzvedbe { get; set; }
        public string sifraStoritve { get; set; }
        /// <summary>
        /// DateTime cannot be null, so the next flag says whether this date counts. When the flag
        /// is false the date still holds a value, which is DateTime.MinValue if it was never set.
        /// </summary>
        public DateTime datumNaslKontrolnegaPregleda { get; set; }
        public bool datumNaslKontrolnegaPregledaDolocen { get; set; }
        /// <summary>
        /// Separate from the flag above, and nothing here stops both brezNaslKontrolnegaPregleda
        /// and datumNaslKontrolnegaPregledaDolocen from being true.
        /// </summary>
        public bool brezNaslKontrolnegaPregleda { get; set; }
        public bool zacetekZdravljenja { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class razveljaviPoraboNapotniceOperation
    {
        public string idNapotnice { get; set; }
        public string razveljavitelj { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class sprejemPacientaNaNapotnicoOperation
    {
        public string idNapotnice { get; set; }
        public string izvajalec { get; set; }
        public DateTime datumSprejema { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class razveljaviSprejemPacientaNaNapotnicoOperation
    {
        public string idNapotnice { get; set; }
        public string razveljavitelj { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class vrniNapotnicoOperation
    {
        public string napotnicaId { get; set; }
        public bool vrniPodpis { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class vrniSeznamNapotnicOperation
    {
        public string pacientZZZSId { get; set; }
        public string zdravnikId { get; set; }
        /// <summary>
        /// Each bound has its own bool, so a caller can give only a lower bound. For example,
        /// datumOdIzbran true and datumDoIzbran false leaves datumDo holding whatever value it has,
        /// DateTime.MinValue if never set.
        /// </summary>
        public DateTime datumOd { get; set; }
        public bool datumOdIzbran { get; set; }
        public DateTime datumDo { get; set; }
        public bool datumDoIzbran { get; set; }
        /// <summary>
        /// Statuses are passed as a single string, not as a list.
        /// </summary>
        public string statusi { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class vrniRezerviranTerminOperation
    {
        public string idTermina { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class vrniRezerviraneTerminePacientaOperation
    {
        public string pacientZZZSId { get; set; }
        public string sifraStoritve { get; set; }
        public bool vrniSprejeteTermine { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class queryDocumentByIdOperation
    {
        /// <summary>
        /// The whole query request is one string, and the cancel, update, create and sign requests
        /// below follow the same pattern.
        /// </summary>
        public string queryRequest { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class cancelReferralOperation
    {
        public string cancelReferralRequest { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class cancelReferralWithSignOperation
    {
        public string cancelReferralRequest { get; set; }
        /// <summary>
        /// Besides the request string, this variant also carries the document XML and the referral
        /// XML as strings.
        /// </summary>
        public string documentXML { get; set; }
        public string referralXML { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class updateReferralOperation
    {
        public string updateReferralRequest { get; set; }
        public string documentXML { get; set; }
        public string referralXml { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class updateReferralWithSignOperation
    {
        public string updateReferralRequest { get; set; }
        public string documentXML { get; set; }
        public string referralXML { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class createReferralOperation
    {
        public string createReferralRequest { get; set; }
        public string documentXML { get; set; }
        public string referralXML { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class signReferralOperation
    {
        public string signReferralRequest { get; set; }
        /// <summary>
        /// The signature is carried as a string next to the sign request.
        /// </summary>
        public string podpis { get; set; }
        public int applicationVersion { get; set; }
    }

    [Serializable]
    public class prekinitevNapotniceOpozorilaOperation
    {
        public string napotnicaId { get; set; }
        /// <summary>
        /// The action is a free string, and no set of allowed values is defined here.
        /// </summary>
        public string prekinitevNapotniceAkcija { get; set; }
        public int applicationVersion { get; set; }
    }
}
