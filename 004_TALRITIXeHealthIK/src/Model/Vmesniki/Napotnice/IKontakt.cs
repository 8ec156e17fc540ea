namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    #region using

    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.Napotnice;
    using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
    using System;

    #endregion

    /// <summary>
    /// Predstavlja vmesnik za kontakt napotnice v dokumentu NIJ-ZZV-779.
    /// </summary>
    public interface IKontakt : IPacient
    {
        /// <summary>
        /// Geslo pacienta v ZZZS - tudi ZZZS številka. Priporočen podatek.
        /// </summary>
        string ZZZSId { get; set; }

        /// <summary>
        /// E-MSO, Enolični matični številko občana
        /// </summary>
        string EMSO { get; set; }

        /// <summary>
        /// Drugi identifikator
        /// </summary>
        string DrugiId { get; set; }

        /// <summary>
        /// Ime
        /// </summary>
        string Ime { get; set; }

        /// <summary>
        /// Drugo ime
        /// </summary>
        string Ime2 { get; set; }

        /// <summary>
        /// Priimek
        /// </summary>
        string Priimek { get; set; }

        /// <summary>
        /// Drug priimek
        /// </summary>
        string Priimek2 { get; set; }

        /// <summary>
        /// Datum rojstva
        /// </summary>
        DateTime DatumRojstva { get; set; }

        /// <summary>
        /// Spol
        /// </summary>
        S08Spol Spol { get; set; }

        /// <summary>
        /// Podlaga zavarovanja, šifrantna vrednost.
        /// </summary>
        string PodlagaZavarovanja { get; set; }

        /// <summary>
        /// Registrska številka nosilca zavarovanja
        /// </summary>
        string RegistrskaStevilkaNosilcaZavarovanja { get; set; }

        /// <summary>
        /// Elektronski naslov
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Domači naslov
        /// </summary>
        Naslov Naslov { get; set; }

        /// <summary>
        /// Domači naslov
        /// </summary>
        string CelotenNaslov { get; }

        /// <summary>
        /// Telefonske številke.
        /// </summary>
        TelefonskaStevilka[] TelefonskeStevilke { get; set; }

        /// <summary>
        /// Telefon pisarne
        /// </summary>
        string PisarnaTelefon { get; set; }

        /// <summary>
        /// Opombe pisarne
        /// </summary>
        string PisarnaOpombe { get; set; }

        /// <summary>
        /// Šifra zavarovalnice, šifra z 2 znakoma.
        /// </summary>
        string PZZSifraZavarovalnice { get; set; }

        /// <summary>
        /// Šifra razreda zavarovalne pogodbe.
        /// </summary>
        string PZZSifraZavarovanja { get; set; }

        /// <summary>
        /// Šifra vrste pogodbe z zavarovancem.
        /// </summary>
        string PZZSifraPolice { get; set; }

        /// <summary>
        /// Vir podatkov
        /// </summary>
        S53VirPodatkov VirPodatkov { get; set; }

        /// <summary>
        /// Vloga kontakta
        /// </summary>
        S21VlogaKontakta Vloga { get; set; }

        /// <summary>
        /// Tuj naslov
        /// </summary>
        string NaslovTujina { get; set; }
    }
}
