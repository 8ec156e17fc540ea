/*
 * Lists three values with Description, XmlValue and XmlValueNumeric attributes; the numeric code
 * is one more than the integer value.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S31VeljavnostNapotnice
    {
        /// <summary>
        /// Enkratna is 0, the default, yet its numeric code is "1".
        /// </summary>
        [Description("Enkratna")]
        [XmlValue(Value = "at0.0.0.65")]
        [XmlValueNumeric(Value = "1")]
        Enkratna = 0,
        [Description("Obdobna")]
        [XmlValue(Value = "at0.0.0.66")]
        [XmlValueNumeric(Value = "2")]
        Obdobna = 1,
        [Description("Do začetka zdravljenja")]
        [XmlValue(Value = "at0.0.0.67")]
        [XmlValueNumeric(Value = "3")]
        DoZacetkaZdravljenja = 2
    }
}
