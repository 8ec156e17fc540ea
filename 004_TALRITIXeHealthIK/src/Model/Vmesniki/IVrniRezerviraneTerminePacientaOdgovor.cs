/*
 * Response contract pairing operation status and messages with an array of RezerviranTermin
 * entries, which is exposed as Termini.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniRezerviraneTerminePacientaOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        RezerviranTermin[] Termini { get; set; }
    }
}
