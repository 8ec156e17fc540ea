namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;
    using TALRITIX.eHealth.IK.Model.Attributes;

    /// <summary>
    /// S34 - Region
    /// </summary>
    public enum S34Regija
    {
        /// <summary>
        /// Prazno
        /// </summary>
        [XmlValue(Value = "")]
        [Description("")]
        Null = 0,

        /// <summary>
        /// Pomurska
        /// </summary>
        [XmlValue(Value = "01")]
        [Description("Pomurska")]
        Pomurska = 1,

        /// <summary>
        /// Podravska
        /// </summary>
        [XmlValue(Value = "02")]
        [Description("Podravska")]
        Podravska,

        /// <summary>
        /// Koroška
        /// </summary>
        [XmlValue(Value = "03")]
        [Description("Koroška")]
        Koroska,

        /// <summary>
        /// Savinjska
        /// </summary>
        [XmlValue(Value = "04")]
        [Description("Savinjska")]
        Savinjska,

        /// <summary>
        /// Zasavska
        /// </summary>
        [XmlValue(Value = "05")]
        [Description("Zasavska")]
        Zasavska,

        /// <summary>
        /// Posavska
        /// </summary>
        [XmlValue(Value = "06")]
        [Description("Posavska")]
        Posavska,

        /// <summary>
        /// Jugovzhodna Slovenija
        /// </summary>
        [XmlValue(Value = "07")]
        [Description("Jugovzhodna Slovenija")]
        JugovzhodnaSlovenija,

        /// <summary>
        /// Osrednjeslovenska
        /// </summary>
        [XmlValue(Value = "08")]
        [Description("Osrednjeslovenska")]
        Osrednjeslovenska,

        /// <summary>
        /// Gorenjska
        /// </summary>
        [XmlValue(Value = "09")]
        [Description("Gorenjska")]
        Gorenjska,

        /// <summary>
        /// Primorsko-notranjska
        /// </summary>
        [XmlValue(Value = "10")]
        [Description("Primorsko-notranjska")]
        PrimorskoNotranjska,

        /// <summary>
        /// Goriška
        /// </summary>
        [XmlValue(Value = "11")]
        [Description("Goriška")]
        Goriska,

        /// <summary>
        /// Obalno-kraška
        /// </summary>
        [XmlValue(Value = "12")]
        [Description("Obalno-kraška")]
        ObalnoKraska,
    }
}
