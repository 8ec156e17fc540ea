/*
 * Lists four values with Description, XmlValue and XmlValueNumeric attributes, the numeric code
 * being the integer value plus one.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S33VlogaNapotovalca
    {
        [Description("Osebni")]
        [XmlValue(Value = "at0.4")]
        [XmlValueNumeric(Value = "1")]
        Osebni = 0,
        [Description("Nadomestni")]
        [XmlValue(Value = "at0.5")]
        [XmlValueNumeric(Value = "2")]
        Nadomestni = 1,
        [Description("NMP")]
        [XmlValue(Value = "at0.6")]
        [XmlValueNumeric(Value = "3")]
        NMP = 2,
        /// <summary>
        /// Napotni is 3 in code but "4" as numeric code, so converting between them needs the
        /// attribute, not a cast.
        /// </summary>
        [Description("Napotni")]
        [XmlValue(Value = "at0.7")]
        [XmlValueNumeric(Value = "4")]
        Napotni = 3
    }
}
