/*
 * Response contract returning operation status, messages and two string identifiers: IdNapotnice
 * and IhEnolicniId.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPridobiNoviIdNapotniceV3Odgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        string IdNapotnice { get; set; }
        string IhEnolicniId { get; set; }
    }
}
