/*
 * Response contract pairing operation status and messages with an array of ProstiTermin entries
 * from the Napotnice model.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPriklicTerminaOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        ProstiTermin[] ProstiTermini { get; set; }
    }
}
