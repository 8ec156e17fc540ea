namespace TALRITIX.eHealth.IK.Model.Enum
{
    using System.ComponentModel;
    using TALRITIX.eHealth.IK.Model.Attributes;

    /// <summary>
    /// Tip naslova (S25).
    /// </summary>
    public enum S25TipNaslova
    {
        /// <summary>
        /// Stalni
        /// </summary>
        [XmlValue(Value = "at0011")]
        [Description("Stalni")]
        Stalni = 0,

        /// <summary>
        /// Začasni
        /// </summary>
        [XmlValue(Value = "at0014")]
        [Description("Začasni")]
        Zacasni
    }
}
