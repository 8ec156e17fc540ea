/*
 * The same contract as IVrniProsteBlokTermineOdgovor, except that its array holds ProstiTerminV3
 * entries.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniProsteBlokTermineV3Odgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        ProstiTerminV3[] ProstiTermini { get; set; }
    }
}
