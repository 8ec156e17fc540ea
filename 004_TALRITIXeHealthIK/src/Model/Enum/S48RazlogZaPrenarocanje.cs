/*
 * Holds the reason for rebooking an order. Apart from the unset zero default, Koeficient is its
 * only code, written as "1".
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S48RazlogZaPrenarocanje
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,

        [XmlValue(Value = "1"), Description("Prenaročanje zaradi koeficienta")]
        Koeficient = 1
    }
}
