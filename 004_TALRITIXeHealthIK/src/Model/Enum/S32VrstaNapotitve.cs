namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;
    using TALRITIX.eHealth.IK.Model.Attributes;

    /// <summary>
    /// S32 - Vrsta napotitve
    /// </summary>
    public enum S32VrstaNapotitve
    {
        /// <summary>
        /// Ničelna vrednost
        /// </summary>
        [Description("Ni določeno")]
        NiDoloceno = 0,

        /// <summary>
        /// Napotitev na ambulantno obravnavo pri specialistu na pobudo izbranega zdravnika
        /// </summary>
        [XmlValue(Value = "at0.0.0.59")]
        [Description("Napotitev na ambulantno obravnavo pri specialistu na pobudo izbranega zdravnika")]
        AmbulantnaObravnava = 1,

        /// <summary>
        /// Napotitev, ki jo je naročil specialist (kontrolni pregled)
        /// </summary>
        [XmlValue(Value = "at0.0.0.60")]
        [Description("Napotitev, ki jo je naročil specialist (kontrolni pregled)")]
        NarociloSpecialista = 2,

        /// <summary>
        /// Napotitev v bolnišnico
        /// </summary>
        [XmlValue(Value = "at0.0.0.61")]
        [Description("Napotitev v bolnišnico")]
        VBolnisnico = 3,

        /// <summary>
        /// Napotitev na diagnostično preiskavo na pobudo izbranega zdravnika
        /// </summary>
        [XmlValue(Value = "at0.0.0.62")]
        [Description("Napotitev na diagnostično preiskavo na pobudo izbranega zdravnika")]
        DiagPreiskavaPobudaZdravnika = 4,

        /// <summary>
        /// Napotitev na diagnostično preiskavo na pobudo specialista
        /// </summary>
        [XmlValue(Value = "at0.0.0.63")]
        [Description("Napotitev na diagnostično preiskavo na pobudo specialista")]
        DiagPreiskavaPobudaSpecialista = 5,

        /// <summary>
        /// Napotitve v času dežurne in urgentne službe
        /// </summary>
        [XmlValue(Value = "at0.0.0.64")]
        [Description("Napotitve v času dežurne in urgentne službe")]
        DezurnaInUrgentnaSluzba = 6
    }
}
