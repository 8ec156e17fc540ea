/*
 * Kinds of task tied to a referral: correcting it, consultation, cancelling it, correcting its
 * urgency level, or a new referral, with XmlValue strings 1 to 5 equal to the numbers.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S42TipOpravila
    {
        /// <summary>
        /// Unset default; it has no XmlValue.
        /// </summary>
        [Description("Ni določeno")]
        NiDoloceno = 0,
        [XmlValue(Value = "1")]
        [Description("Popravek napotnice")]
        PopravekNapotnice = 1,
        [XmlValue(Value = "2")]
        [Description("Konzultacija")]
        Konzultacija = 2,
        [XmlValue(Value = "3")]
        [Description("Razveljavitev napotnice")]
        RazveljavitevNapotnice = 3,
        [XmlValue(Value = "4")]
        [Description("Popravek stopnje nujnosti napotnice")]
        PopravekStopnjeNujnostiNapotnice = 4,
        [XmlValue(Value = "5")]
        [Description("Nova napotnica")]
        NovaNapotnica = 5,
    }
}
