/*
 * Patient-request reasons for a shifted appointment, each pairing a Slovene Description with an
 * XmlValue string equal to its number; NiDoloceno (0) has no XmlValue and is what an unassigned
 * field of this type holds.
 */
namespace TALRITIX.eHealth.IK.Model.Enum
{
    using TALRITIX.eHealth.IK.Model.Attributes;
    using System;
    using System.ComponentModel;

    public enum S38ZeljePacienta
    {
        [Description("Ni določeno")]
        NiDoloceno = 0,
        [XmlValue(Value = "1")]
        [Description("Kasnejši termin na željo pacienta")]
        KasnejsiTermin = 1,
        [XmlValue(Value = "2")]
        [Description("Prestavljen termin na željo pacienta")]
        PrestavljenTermin = 2,
        [XmlValue(Value = "3")]
        [Description("Prestavljen termin iz razlogov na strani ustanove")]
        PrestavljenTerminUstanova = 3,
        [XmlValue(Value = "4")]
        [Description("Zgodnejši termin na zahtevo zdravnika ZZZS")]
        ZgodnejsiTerminZdravnikZZZS = 4,
    }
}
