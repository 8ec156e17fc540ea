/*
 * Response contract pairing operation status and messages with an array of PovzetekPriloge
 * attachment summaries from the Napotnice model.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniVsePrilogeOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        PovzetekPriloge[] Priloge { get; set; }
    }
}
