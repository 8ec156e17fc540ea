/*
 * The V3 counterpart of IVrniRezerviraneTerminePacientaOdgovor, in which Termini holds
 * DetajliTerminaV3 entries instead of RezerviranTermin.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniRezerviraneTerminePacientaV3Odgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        DetajliTerminaV3[] Termini { get; set; }
    }
}
