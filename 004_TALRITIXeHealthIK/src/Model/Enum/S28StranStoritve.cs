/*
 * Lists three values with XmlValue and XmlValueNumeric codes but no Description; each numeric code
 * equals the integer value, with Neznano being 0.
 */
using TALRITIX.eHealth.IK.Model.Attributes;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S28StranStoritve
    {
        [XmlValue(Value = "at0.0.2")]
        [XmlValueNumeric(Value = "0")]
        Neznano = 0,
        [XmlValue(Value = "at0.0.3")]
        [XmlValueNumeric(Value = "1")]
        Leva = 1,
        [XmlValue(Value = "at0.0.13")]
        [XmlValueNumeric(Value = "2")]
        Desna = 2
    }
}
