/*
 * Response contract pairing operation status and messages with a single DetajliTerminaV3 object,
 * which is exposed through the Termin property.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniRezerviranTerminV3Odgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        DetajliTerminaV3 Termin { get; set; }
    }
}
