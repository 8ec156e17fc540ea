/*
 * Lists three values with XmlValue and XmlValueNumeric codes but no Description; each numeric code
 * is one above the integer value, so Tujec is 2 but "3".
 */
using TALRITIX.eHealth.IK.Model.Attributes;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S29TipZavarovaneOsebe
    {
        [XmlValue(Value = "at0004")]
        [XmlValueNumeric(Value = "1")]
        ZZZSStevilka = 0,
        [XmlValue(Value = "at0005")]
        [XmlValueNumeric(Value = "2")]
        OsebaBrezZavarovanja = 1,
        [XmlValue(Value = "at0006")]
        [XmlValueNumeric(Value = "3")]
        Tujec = 2
    }
}
