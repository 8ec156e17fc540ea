namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System;
    using System.ComponentModel;
    using TALRITIX.eHealth.IK.Model.Attributes;

    /// <summary>
    /// Status termina (S23) tabela 12.
    /// </summary>
    public enum S23StatusTermina
    {
        /// <summary>
        /// Neznano
        /// </summary>
        [Description("Neznano")]
        Null = 0,

        /// <summary>
        /// Točni termin
        /// </summary>
        [XmlValue(Value = "01")]
        [Description("Točni termin")]
        TocniTermin,

        /// <summary>
        /// Okvirni termin
        /// </summary>
        [XmlValue(Value = "02")]
        [Description("Okvirni termin")]
        OkvirniTermin,

        /// <summary>
        /// Ne izvajamo storitve
        /// </summary>
        [XmlValue(Value = "03")]
        [Description("Ne izvajamo storitve")]
        NeIzvajamoStoritve,

        /// <summary>
        /// Ni terminov
        /// </summary>
        [XmlValue(Value = "04")]
        [Description("Ni terminov")]
        NiTerminov,

        /// <summary>
        /// Prosti sprejem, naročanje ni potrebno
        /// </summary>
        [XmlValue(Value = "05")]
        [Description("Prosti sprejem, naročanje ni potrebno")]
        ProstiSprejemNarocanjeNiPotrebno,

        /// <summary>
        /// Izvajamo v okviru hierarhije
        /// </summary>
        [XmlValue(Value = "06")]
        [Description("Izvajamo v okviru hierarhije")]
        IzvajamoVOkviruHierarhije,

        /// <summary>
        /// Ekvivalentno vrednosti TocniTermin
        /// </summary>
        [Obsolete("Ekvivalentno vrednosti TocniTermin")]
        [XmlValue(Value = "01")]
        [Description("Obstaja prost termin; ekvivalentno vrednosti TocniTermin")]
        ObstajaProstTermin,

        /// <summary>
        /// Ekvivalentno vrednosti OkvirniTermin
        /// </summary>
        [Obsolete("Ekvivalentno vrednosti OkvirniTermin")]
        [XmlValue(Value = "02")]
        [Description("Rezervacija v bolnici; ekvivalentno vrednosti OkvirniTermin")]
        RezervacijaVBolnici,

        /// <summary>
        /// Ekvivalentno vrednosti NeIzvajamoStoritve
        /// </summary>
        [Obsolete("Ekvivalentno vrednosti NeIzvajamoStoritve")]
        [XmlValue(Value = "03")]
        [Description("Storitev ni podprta; ekvivalentno vrednosti NeIzvajamoStoritve")]
        StoritevNiPodprta,

        /// <summary>
        /// Ekvivalentno vrednosti NiTerminov
        /// </summary>
        [Obsolete("Ekvivalentno vrednosti NiTerminov")]
        [XmlValue(Value = "04")]
        [Description("Ni prostih terminov; ekvivalentno vrednosti NiTerminov")]
        NiProstihTerminov,

        /// <summary>
        /// Ekvivalentno vrednosti ProstiSprejemNarocanjeNiPotrebno
        /// </summary>
        [Obsolete("Ekvivalentno vrednosti ProstiSprejemNarocanjeNiPotrebno")]
        [XmlValue(Value = "05")]
        [Description("Naročanje ni potrebno; ekvivalentno vrednosti ProstiSprejemNarocanjeNiPotrebno")]
        NarocanjeNiPotrebno,

        /// <summary>
        /// Ekvivalentno vrednosti IzvajamoVOkviruHierarhije
        /// </summary>
        [Obsolete("Ekvivalentno vrednosti IzvajamoVOkviruHierarhije")]
        [XmlValue(Value = "06")]
        [Description("Storitev se izvaja znotraj druge storitve; ekvivalentno vrednosti IzvajamoVOkviruHierarhije")]
        StoritevSeIzvajaZnotrajDrugeStoritve
    }
}
