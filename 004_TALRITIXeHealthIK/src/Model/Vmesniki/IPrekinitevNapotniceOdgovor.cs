/*
 * Response contract extending IOdgovor, with an operation status, processing messages and an array
 * of InfoTerminNapotnica records.
 */
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IPrekinitevNapotniceOdgovor : IOdgovor
    {
        S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        InfoTerminNapotnica[] SeznamInfoTerminNapotnica { get; set; }
    }
}
