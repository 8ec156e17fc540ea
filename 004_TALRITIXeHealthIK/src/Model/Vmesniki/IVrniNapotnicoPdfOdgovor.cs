/*
 * Response contract returning operation status, messages, the Napotnica as PDF bytes and its
 * NapotnicaId.
 */
using System;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniNapotnicoPdfOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        byte[] NapotnicaPdf { get; set; }
        string NapotnicaId { get; set; }
    }
}
