/*
 * Response contract pairing operation status and messages with a single RezerviranTermin, which is
 * exposed through the Termin property.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniRezerviranTerminOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        RezerviranTermin Termin { get; set; }
    }
}
