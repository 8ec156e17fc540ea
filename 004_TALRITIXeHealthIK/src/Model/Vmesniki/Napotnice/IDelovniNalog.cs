namespace TALRITIX.eHealth.IK.Model.Vmesniki.Napotnice
{
    using TALRITIX.eHealth.IK.Model.Enum;
    using TALRITIX.eHealth.IK.Model.EHealthBase;
    using TALRITIX.eHealth.IK.Model.Napotnice;
    using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
    using TALRITIX.eHealth.IK.Model.Vmesniki.Recepti;
    using System;
    #region using

    #endregion

    /// <summary>
    /// Predstavlja vmesnik za napotnico v dokumentu NIJ-ZZV-779.
    /// </summary>
    public interface IDelovniNalog : IEHealthDocumentBase
    {
        /// <summary>
        /// Dočasno se doda spremenljivka TipDokumenta, ki pohada na enak vmesnik 
        /// </summary>
        S01TipDokumenta TipDokumenta { get; }

        /// <summary>
        /// Id delovnega naloga 
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// DatumDokumenta - datum, uporabljen za enolično identifikacijo IH poziva. Zahteva se v HL7 sporočilu, v dokumentu pa je to datum dokumenta.
        /// </summary>
        DateTime DatumDokumenta { get; set; }

        /// <summary>
        /// Identifikator napotovanja
        /// </summary>
        S51NapotniDokumentTip DelovniNalogTip { get; set; }

        /// <summary>
        /// Enolična identifikacija dokumenta - izdelana na izdajatelju
        /// </summary>
        IHIdentifikacija IHEnolicnaIdentifikacija { get; }

        /// <summary>
        /// Posredovana identifikacija dokumenta - izdelana pri posredovanju v ELGA
        /// </summary>
        string InternaIdentifikacija { get; set; }

        /// <summary>
        /// Identifikacija papirnate verzije napotnice za CrossBorder (tujino)
        /// </summary>
        string PapirnataIdentifikacija { get; set; }

        /// <summary>
        /// Podatki o napotovalcu
        /// </summary>
        Napotovalec Napotovalec { get; set; }

        /// <summary>
        /// Podatke o naročilu
        /// </summary>
        Napotnica Napotnica { get; set; }

        /// <summary>
        /// Podatki o pacientu
        /// </summary>
        Pacient Pacient { get; set; }

        /// <summary>
        /// Status napotnice
        /// </summary>
        S26StatusNapotnice Status { get; set; }

        /// <summary>
        /// Uporabljen medij pri prenosu dokumenta
        /// </summary>
        S27Medij Medij { get; set; }

        /// <summary>
        /// Datum nastanka
        /// </summary>
        NullableDateTime DatumNastanka { get; set; }

        /// <summary>
        /// Fizioterapevtska obravnava
        /// </summary>
        S52VrstaFizioterapevtskeObravnave VrstaFizioterapevtskeObravnave { get; set; }

        /// <summary>
        /// Šifrant zdravstvenih ustanov
        /// </summary>
        EHealthCatalogValue Vzs { get; set; }

        /// <summary>
        /// Razlog obravnave
        /// </summary>
        S14RazlogObravnave RazlogObravnave { get; set; }

        /// <summary>
        /// Stopnja nujnosti
        /// </summary>
        S22StopnjaNujnosti Nujnost { get; set; }

        /// <summary>
        /// Tip veljavnosti
        /// </summary>
        S31VeljavnostNapotnice TipVeljavnosti { get; set; }

        /// <summary>
        /// Do kdaj velja napotnica
        /// </summary>
        string Veljavnost { get; set; }

        /// <summary>
        /// Podatki o kontaktu
        /// </summary>
        Kontakt Kontakt { get; set; }

        /// <summary>
        /// Vzrok za napotitev
        /// </summary>
        VzrokZaNapotitev VzrokZaNapotitev { get; set; }

        /// <summary>
        /// Vrsta fizioterapevtske obravnave
        /// </summary>
        VsebinaFizioterapevtskeObravnave VsebinaFizioterapevtskeObravnave { get; set; }

        /// <summary>
        /// Cilj fizioterapevtske obravnave
        /// </summary>
        string CiljFizioterapevtskeObravnave { get; set; }

        /// <summary>
        /// Razlog razveljavitve naročila (SIFRA)
        /// </summary>
        S36RazlogRazveljavitveNapotnice RazlogRazveljavitveSifra { get; set; }

        /// <summary>
        /// Razlog razveljavitve naročila (OPIS)
        /// </summary>
        string RazlogRazveljavitve { get; set; }

    }
}
