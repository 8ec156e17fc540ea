/*
 * Response contract pairing operation status and messages with a single RezerviranTermin object
 * from the Napotnice model.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IRezervirajTerminOdgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }

        RezerviranTermin RezerviranTermin { get; set; }
    }
}
