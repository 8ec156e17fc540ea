/*
 * Response contract extending IOdgovor with an operation status, processing messages and a
 * SeznamTerminov array of KandidatZaPrenarocanjeTermin records.
 */
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Enum;

namespace TALRITIX.eHealth.IK.Model.Vmesniki
{
    public interface IVrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor : IOdgovor
    {
        S11StatusOperacije Status { get; set; }
        Sporocilo[] SeznamSporocil { get; set; }
        KandidatZaPrenarocanjeTermin[] SeznamTerminov { get; set; }
    }
}
