/*
 * Marks a referral as carried out or terminated. Its Descriptions hold English terms instead of
 * Slovenian text, and XmlValue gives "1" or "2".
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S49PrekinitevNapotniceAkcija
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,

        [XmlValue(Value = "1"), Description("ReferralRealisation")]
        Izvedena = 1,

        [XmlValue(Value = "2"), Description("ReferralTermination")]
        Prekinjena = 2
    }
}
