namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;

    /// <summary>
    /// Tip telefona (S24).
    /// </summary>
    public enum S24TipTelefona
    {
        /// <summary>
        /// Telefon
        /// </summary>
        [XmlValue(Value = "at0013")]
        Telefon = 0,

        /// <summary>
        /// Mobilni telefon
        /// </summary>
        [XmlValue(Value = "at0015")]
        MobilniTelefon
    }
}
