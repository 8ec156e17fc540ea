/*
 * Lists three values, each with a Description, an XmlValue code and an XmlValueNumeric code one
 * more than its integer value; for example, PacientSam is 0 but has numeric code "1".
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S21VlogaKontakta
    {
        [Description("Pacient sam")]
        [XmlValue(Value = "at0.0.0.53")]
        [XmlValueNumeric(Value = "1")]
        PacientSam = 0,
        [Description("Zakoniti zastopnik")]
        [XmlValue(Value = "at0.0.0.54")]
        [XmlValueNumeric(Value = "2")]
        ZakonitiZastopnik = 1,
        [Description("Pooblaščena oseba")]
        [XmlValue(Value = "at0.0.0.55")]
        [XmlValueNumeric(Value = "3")]
        PooblascenaOseba = 2
    }
}
