/*
 * Lists values whose XmlValueNumeric code equals the integer value; NiDoloceno alone has no XML
 * codes.
 */
using TALRITIX.eHealth.IK.Model.Attributes;
using System.ComponentModel;

namespace TALRITIX.eHealth.IK.Model.Enum
{
    public enum S22StopnjaNujnosti
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,
        /// <summary>
        /// Redno is declared first but has value 3, and Enum.GetValues sorts by value, so it yields
        /// NiDoloceno, Nujno, Hitro, Redno, ZeloHitro.
        /// </summary>
        [Description("Redno")]
        [XmlValue(Value = "at0.0.45")]
        [XmlValueNumeric(Value = "3")]
        Redno = 3,
        [Description("Nujno")]
        [XmlValue(Value = "at0137")]
        [XmlValueNumeric(Value = "1")]
        Nujno = 1,
        [Description("Hitro")]
        [XmlValue(Value = "at0.0.44")]
        [XmlValueNumeric(Value = "2")]
        Hitro = 2,
        [Description("Zelo hitro")]
        [XmlValue(Value = "at0.0.62")]
        [XmlValueNumeric(Value = "4")]
        ZeloHitro = 4
    }
}
