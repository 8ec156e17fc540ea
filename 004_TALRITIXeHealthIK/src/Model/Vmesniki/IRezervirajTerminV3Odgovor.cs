/*
 * The same contract as IRezervirajTerminOdgovor, except that the RezerviranTermin property is
 * typed RezerviranTerminV3.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IRezervirajTerminV3Odgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        RezerviranTerminV3 RezerviranTermin { get; set; }
    }
}
