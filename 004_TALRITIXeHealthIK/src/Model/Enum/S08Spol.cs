/*
 * Lists three values, each tagged with a Description label, an XmlValue code, a SincpValue and a
 * SincpCdaValue.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S08Spol
    {
        /// <summary>
        /// Null is 0, the default, and is the only member whose SincpCdaValue is null.
        /// </summary>
        [XmlValue(Value = "at0022")]
        [Description("Nedoločeno")]
        [SincpValue("UNKNOWN")]
        [SincpCdaValue(null)]
        Null = 0,
        [XmlValue(Value = "at0020")]
        [Description("Moški")]
        [SincpValue("MALE")]
        [SincpCdaValue("M")]
        Moski = 1,
        [XmlValue(Value = "at0021")]
        [Description("Ženski")]
        [SincpValue("FEMALE")]
        [SincpCdaValue("F")]
        Zenski = 2
    }
}
