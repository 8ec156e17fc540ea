/*
 * Countries, each with a Slovenian display name and an XmlValue equal to its two-letter member
 * name.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S91SiNCPCountry
    {
        /// <summary>
        /// Only SI has an explicit 0; each later member counts up by one in declaration order, so
        /// CZ is 1 and HU is 10, and inserting a country mid-list shifts the numbers of all that
        /// follow.
        /// </summary>
        [Description("Slovenija")]
        [XmlValue(Value = "SI")]
        SI = 0,

        [Description("Češka")]
        [XmlValue(Value = "CZ")]
        CZ,

        [Description("Estonija")]
        [XmlValue(Value = "EE")]
        EE,

        [Description("Hrvaška")]
        [XmlValue(Value = "HR")]
        HR,

        [Description("Grčija")]
        [XmlValue(Value = "GR")]
        GR,

        [Description("Litva")]
        [XmlValue(Value = "LT")]
        LT,

        [Description("Poljska")]
        [XmlValue(Value = "PL")]
        PL,

        [Description("Portugalska")]
        [XmlValue(Value = "PT")]
        PT,

        [Description("Španija")]
        [XmlValue(Value = "ES")]
        ES,

        [Description("Ciper")]
        [XmlValue(Value = "CY")]
        CY,

        [Description("Madžarska")]
        [XmlValue(Value = "HU")]
        HU
    }
}
