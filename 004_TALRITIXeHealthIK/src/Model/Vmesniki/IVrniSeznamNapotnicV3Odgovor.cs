/*
 * The same contract as IVrniSeznamNapotnicOdgovor, except that its array holds PovzetekNapotniceV3
 * summaries.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniSeznamNapotnicV3Odgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        PovzetekNapotniceV3[] Napotnice { get; set; }
    }
}
