using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Napotnice;
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    /// <summary>
    /// Patient data exchanged with the e-health services. DatumRojstva, LetoRojstva and
    /// MesecRojstva are independent setters, and nothing here keeps them consistent, so set them
    /// together; MesecRojstva should match DatumRojstva.Month, in the range 1 to 12. ZZZSId may
    /// hold other kinds of patient id, so do not assume one format. CelotenNaslov has only a
    /// getter, so implementations compute it and callers cannot assign it. Phone numbers live in
    /// both Telefon and TelefonskeStevilke. PisarnaTelefon and PisarnaOpombe belong to the office,
    /// not the patient. SifraDrzave takes three-letter Alpha-3 codes from the insurer's list. The
    /// PZZ codes are plain strings, with no check against S09, S30 or S31 here.
    /// </summary>
    public interface IPacient
    {
        /// <summary>
        /// ZZZSId (ali CKZ ali lokalni id pacienta) v bazi zavarovanj
        /// </summary>
        string ZZZSId
        { get; set; }

        /// <summary>
        /// Primarni Id je EMSO
        /// </summary>
        string EMSO
        { get; set; }

        /// <summary>
        /// Ostali pacientovi Id
        /// </summary>
        string DrugiId
        { get; set; }

        /// <summary>
        /// Ime
        /// </summary>
        string Ime
        { get; set; }

        /// <summary>
        /// Dodatno ime
        /// </summary>
        string Ime2
        { get; set; }

        /// <summary>
        /// Priimek
        /// </summary>
        string Priimek
        { get; set; }

        /// <summary>
        /// Dodaten priimek
        /// </summary>
        string Priimek2
        { get; set; }

        /// <summary>
        /// Datum rojstva
        /// </summary>
        DateTime DatumRojstva
        { get; set; }

        /// <summary>
        /// Leto rojstva
        /// </summary>
        int LetoRojstva
        { get; set; }

        /// <summary>
        /// Mesec Rojstva
        /// </summary>
        int MesecRojstva
        { get; set; }

        /// <summary>
        /// Oznaka Spola
        /// </summary>
        S08Spol Spol
        { get; set; }

        /// <summary>
        /// Vrsta osnove zavarovanja
        /// </summary>
        string PodlagaZavarovanja
        { get; set; }

        /// <summary>
        /// Tip zavarovane osebe
        /// Doplačnik/Vzdrževane osebe
        /// </summary>
        S29TipZavarovaneOsebe TipZavarovaneOsebe
        { get; set; }

        /// <summary>
        /// Registrska številka nosilca zavarovanja
        /// </summary>
        string RegistrskaStevilkaNosilcaZavarovanja
        { get; set; }

        /// <summary>
        /// Rizicne skupine
        /// </summary>
        S10RizicnaSkupina[] RizicneSkupine
        { get; set; }

        /// <summary>
        /// Telefonska številka
        /// </summary>
        string Telefon
        { get; set; }

        /// <summary>
        /// Elektronska posta - email
        /// </summary>
        string Email
        { get; set; }

        /// <summary>
        /// Naslov pacienta
        /// </summary>
        Naslov Naslov
        { get; set; }

        /// <summary>
        /// Celoten naslov v obliki UE (String)
        /// </summary>
        string CelotenNaslov
        { get; }

        /// <summary>
        /// Šifra države pacienta (Alpha-3) po šifrantu zavarovalnice!
        /// </summary>
        string SifraDrzave
        { get; set; }

        /// <summary>
        /// Telefonske številke pacienta
        /// </summary>
        TelefonskaStevilka[] TelefonskeStevilke
        { get; set; }

        /// <summary>
        /// Telefonska številka pisarne
        /// </summary>
        string PisarnaTelefon
        { get; set; }

        /// <summary>
        /// Opombe za nadaljnje delo pisarne
        /// </summary>
        string PisarnaOpombe
        { get; set; }

        /// <summary>
        /// Lokacija pregleda
        /// </summary>
        string LokacijaOpis
        { get; set; }

        /// <summary>
        /// Ali je pacient novorojenček
        /// </summary>
        bool Novorojencek
        { get; set; }

        /// <summary>
        /// Šifra zavarovalnice po šifrantu S09 (KZZ-01)
        /// </summary>
        string PZZSifraZavarovalnice
        { get; set; }

        /// <summary>
        /// Šifra zavarovanja po šifrantu S30 (KZZ-03-02)
        /// </summary>
        string PZZSifraZavarovanja
        { get; set; }

        /// <summary>
        /// Šifra stroškovne police po šifrantu S31 (KZZ-03-03)
        /// </summary>
        string PZZSifraPolice
        { get; set; }

        /// <summary>
        /// Šifra podatkovnega vira
        /// </summary>
        S53VirPodatkov VirPodatkov
        { get; set; }
    }
}
