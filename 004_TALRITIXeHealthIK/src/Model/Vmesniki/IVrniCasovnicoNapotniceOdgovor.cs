/*
 * Response contract returning operation status, messages, the NapotnicaCasovnica string and the
 * NapotnicaId it relates to.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniCasovnicoNapotniceOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        string NapotnicaCasovnica { get; set; }
        string NapotnicaId { get; set; }
    }
}
