/*
 * Countries for a cross-border appointment; the numeric values 1 to 10 only order the members,
 * while XmlValue and Description both hold the two-letter country code.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S41CezmejniTerminDrzava
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,
        [XmlValue(Value = "AT")]
        [Description("AT")]
        Avstrija = 1,
        [XmlValue(Value = "BA")]
        [Description("BA")]
        BosnaInHercegovina = 2,
        [XmlValue(Value = "DE")]
        [Description("DE")]
        Nemcija = 3,
        [XmlValue(Value = "HR")]
        [Description("HR")]
        Hrvaska = 4,
        [XmlValue(Value = "HU")]
        [Description("HU")]
        Madzarska = 5,
        [XmlValue(Value = "IT")]
        [Description("IT")]
        Italija = 6,
        [XmlValue(Value = "MK")]
        [Description("MK")]
        Makedonija = 7,
        [XmlValue(Value = "RS")]
        [Description("RS")]
        Srbija = 8,
        [XmlValue(Value = "CH")]
        [Description("CH")]
        Svica = 9,
        /// <summary>
        /// The integer and the code share no pattern: Kosovo is 10 but its code is XK, so lookups
        /// must go by the attribute, not by the number.
        /// </summary>
        [XmlValue(Value = "XK")]
        [Description("XK")]
        Kosovo = 10,
    }
}
