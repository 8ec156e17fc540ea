/*
 * Response contract extending IOdgovor with an operation status, processing messages and a
 * SeznamTerminov array of AvtomatskiZakljucekTermin records.
 */
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniSeznamTerminovZaAvtomatskiZakljucekOdgovor : IOdgovor
    {
        S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        AvtomatskiZakljucekTermin[] SeznamTerminov { get; set; }
    }
}
