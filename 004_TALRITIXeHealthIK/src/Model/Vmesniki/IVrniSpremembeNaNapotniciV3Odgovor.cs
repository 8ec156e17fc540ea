/*
 * Response contract pairing operation status and messages with an array of SpremembaNaNapotniciV3
 * entries from the Napotnice model.
 */
using System;

using TALRITIX.eHealth.IK.Model.Napotnice;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniSpremembeNaNapotniciV3Odgovor : IOdgovor
    {
        TALRITIX.eHealth.IK.Model.Enum.S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        SpremembaNaNapotniciV3[] SpremembeNaNapotnici { get; set; }
    }
}
