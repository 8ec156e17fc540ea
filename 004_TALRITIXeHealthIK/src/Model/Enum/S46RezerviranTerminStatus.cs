/*
 * Reserved-appointment status with two string forms per coded member: XmlValue holds 1 to 4, while
 * XmlEnum gives XmlSerializer the codes CONF, INPR, DONE and CANC.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    ///Glej slovar Rezerviran.Termin.Status
    /// </summary>
    public enum S46RezerviranTerminStatus
    {
        /// <summary>
        /// Implicit value 0; without an XmlEnum attribute, XmlSerializer writes the member name
        /// Null.
        /// </summary>
        [Description("Neznano")]
        Null,
        [XmlValue(Value = "1")]
        [Description("Vpisan")]
        [XmlEnum("CONF")]
        Vpisan,
        [XmlValue(Value = "2")]
        [Description("V izvajanju")]
        [XmlEnum("INPR")]
        VIzvajanju,
        [XmlValue(Value = "3")]
        [Description("Izveden")]
        [XmlEnum("DONE")]
        Izveden,
        [XmlValue(Value = "4")]
        [Description("Preklican")]
        [XmlEnum("CANC")]
        Preklican
    }
}
